using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZenroZa.Classes.DataClasses;

namespace ZenroZa.Displays {
	/// <summary>
	///     The control of one playlist item in a display area; only the active one is visible.
	/// </summary>
	public abstract class PresentationControl : UserControl, IPresentation {
		protected PresentationControl(PlaylistItem playlistItem) {
			PlaylistItem = playlistItem;
			Background = Brushes.Black;
			Foreground = Brushes.White;
		}

		public PlaylistItem PlaylistItem { get; private set; }

		public bool IsActive { get; private set; }

		public virtual void Show() {
			Visibility = Visibility.Visible;
			IsActive = true;
		}

		public virtual void Hide() {
			Visibility = Visibility.Hidden;
			IsActive = false;
		}

		public virtual void Dispose() {
		}
	}
}
