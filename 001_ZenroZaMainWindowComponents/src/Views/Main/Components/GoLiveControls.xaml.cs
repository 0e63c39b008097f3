/*
 * Raises SentToLive with the playlist's current selection, marked visible, when the go-live button
 * is clicked. It reads the playlist through the static MainWindow.instance, so the main window
 * must already exist.
 */
using System;
using System.Windows;
using ZenroZa.Classes;

namespace ZenroZa.Views.Main.Components {
	/// <summary>
	///     Sends the playlist's selected item to the live output.
	/// </summary>
	public partial class GoLiveControls {
		public GoLiveControls() {
			InitializeComponent();
		}

		public event EventHandler<PlaylistItemChangedEventArgs> SentToLive;

		private void GoLive_Click(object sender, RoutedEventArgs e) {
			var playlist = MainWindow.instance.PlaylistMenu;
			if (SentToLive != null) {
				// With nothing selected, handlers get a null item and index -1.
				SentToLive(this, new PlaylistItemChangedEventArgs {
					SelectedItem = playlist.SelectedItem,
					SelectedIndex = playlist.SelectedIndex,
					Visible = true
				});
			}
		}
	}
}
