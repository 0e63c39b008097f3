using ZenroZa.Displays.SongDisplay;

namespace ZenroZa {
	/// <summary>
	///     The main window: menu, playlist, go-live controls, the operator's display area (MainDisplayArea)
	///     and the live output (MainDisplayArea2).
	/// </summary>
	public partial class MainWindow {
		public static MainWindow instance;

		public MainWindow() {
			// Set first: each MainDisplayArea's constructor reads it.
			instance = this;
			InitializeComponent();
		}

		/// <summary>
		///     The song presentation visible in the operator's display area, or null.
		/// </summary>
		public SongPresentation CurrentSong {
			get { return MainDisplayArea.GetActiveSongPresentation(); }
		}
	}
}
