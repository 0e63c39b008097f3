using System;
using System.Collections.Generic;
using System.Windows;
using ZenroZa.Classes.DataClasses;
using ZenroZa.Common;
using ZenroZa.Shared.Classes.Extensions;

namespace ZenroZa.Views.Main.Components {
	/// <summary>
	///     The main window's menu: the previous and next song, and the settings, saved when changed.
	/// </summary>
	public partial class MenuBar {
		public MenuBar() {
			InitializeComponent();
			DataContext = TestSettings.Default;
		}

		public static void SelectNextSong() {
			SelectSong(ListHelper.Next);
		}

		public static void SelectPreviousSong() {
			SelectSong(ListHelper.Previous);
		}

		// Steps through the playlist from the selected item to the first item that holds a song.
		private static void SelectSong(Func<List<PlaylistItem>, PlaylistItem, PlaylistItem> step) {
			var playlist = MainWindow.instance.PlaylistMenu;
			var items = playlist.Items;
			var item = step(items, playlist.SelectedItem);
			while (item != null && item.PlaylistSong == null) {
				item = step(items, item);
			}
			if (item != null) {
				playlist.SelectedItem = item;
			}
		}

		private void NextSong_Click(object sender, RoutedEventArgs e) {
			SelectNextSong();
		}

		private void PreviousSong_Click(object sender, RoutedEventArgs e) {
			SelectPreviousSong();
		}

		private void Setting_Click(object sender, RoutedEventArgs e) {
			TestSettings.Default.Save();
		}
	}
}
