using System;
using System.Windows.Controls;
using ZenroZa.Classes.DataClasses;

namespace ZenroZa.Displays {
	/// <summary>
	///     A video file or web video in a MediaElement, with sound only when live, or a YouTube link in a
	///     WebBrowser. It plays when shown and pauses when hidden.
	/// </summary>
	public class WinVideoPresentation : PresentationControl {
		private readonly WebBrowser browser;
		private readonly MediaElement video;

		public WinVideoPresentation(bool isLive, bool isPreview, bool isYouTube, PlaylistItem playlistItem) : base(playlistItem) {
			if (isYouTube) {
				browser = new WebBrowser();
				Content = browser;
			}
			else {
				video = new MediaElement {
					Source = new Uri(playlistItem.MediaItem.Path),
					LoadedBehavior = MediaState.Manual,
					IsMuted = !isLive
				};
				Content = video;
			}
		}

		public override void Show() {
			base.Show();
			if (video != null) {
				video.Play();
			}
			else {
				browser.Navigate(PlaylistItem.MediaItem.Path);
			}
		}

		public override void Hide() {
			if (video != null) {
				video.Pause();
			}
			else if (IsActive) {
				// A page can't be paused: leaving it stops the video.
				browser.Navigate("about:blank");
			}
			base.Hide();
		}

		public override void Dispose() {
			if (video != null) {
				video.Close();
			}
			else {
				browser.Dispose();
			}
		}
	}
}
