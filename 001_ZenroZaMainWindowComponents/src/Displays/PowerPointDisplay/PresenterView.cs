using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ZenroZa.Classes.DataClasses;

namespace ZenroZa.Displays.PowerPointDisplay {
	/// <summary>
	///     A PowerPoint file: its name, and when shown live the file opened in the program that Windows
	///     registers for it, which runs the slide show.
	/// </summary>
	public class PresenterView : PresentationControl {
		private readonly bool isLive;
		private Process slideShow;

		public PresenterView(PlaylistItem playlistItem, bool isLive) : base(playlistItem) {
			this.isLive = isLive;
			Content = new TextBlock {
				Text = Path.GetFileName(playlistItem.MediaItem.Path),
				FontSize = 24,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center
			};
		}

		public override void Show() {
			base.Show();
			if (isLive && (slideShow == null || slideShow.HasExited)) {
				slideShow = Process.Start(PlaylistItem.MediaItem.Path);
			}
		}
	}
}
