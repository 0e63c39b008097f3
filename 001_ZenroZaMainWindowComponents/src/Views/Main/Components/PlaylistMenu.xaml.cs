/*
 * Keeps the playlist in an observable collection bound to the list control, and turns chosen files
 * or typed links into items: web links by their host, files by their extension, and any other file
 * parsed as song text. Each added item raises PreloadItem as hidden, a change of the list's own
 * selection raises SelectionChanged as visible, and removing or clearing raises ItemRemoved or
 * PlaylistCleared after the collection has changed. Other components read Items, SelectedItem and
 * SelectedIndex, and set SelectedItem to move the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using ZenroZa.Classes;
using ZenroZa.Classes.DataClasses;
using ZenroZa.Shared.Classes.Conversion;

namespace ZenroZa.Views.Main.Components {
	/// <summary>
	///     The playlist: songs, images, videos, PowerPoint files and web links, added, selected and removed.
	/// </summary>
	public partial class PlaylistMenu {
		/// <summary>
		/// Entries are lowercase with their dot, matching the lowercased result of
		/// Path.GetExtension.
		/// </summary>
		private static readonly string[] imageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };
		private static readonly string[] videoExtensions = { ".avi", ".m4v", ".mkv", ".mov", ".mp4", ".mpeg", ".mpg", ".wmv" };
		private static readonly string[] powerPointExtensions = { ".ppt", ".pptx" };

		/// <summary>
		/// The single source of the playlist's contents; the list control only displays it.
		/// </summary>
		private readonly ObservableCollection<PlaylistItem> items = new ObservableCollection<PlaylistItem>();

		public PlaylistMenu() {
			InitializeComponent();
			playlist.ItemsSource = items;
		}

		/// <summary>
		/// Returns a new list on each call, so changing the result does not change the playlist.
		/// </summary>
		public List<PlaylistItem> Items {
			get { return items.ToList(); }
		}

		public PlaylistItem SelectedItem {
			get { return (PlaylistItem)playlist.SelectedItem; }
			set { playlist.SelectedItem = value; }
		}

		public int SelectedIndex {
			get { return playlist.SelectedIndex; }
		}

		#region Events

		public event EventHandler<PlaylistItemChangedEventArgs> SelectionChanged;
		public event EventHandler<PlaylistItemChangedEventArgs> PreloadItem;
		public event EventHandler<ItemRemovedEventArgs> ItemRemoved;
		public event EventHandler PlaylistCleared;

		#endregion

		// A YouTube or other web address, an image, a video or a PowerPoint file; any other file is read as a song.
		private static PlaylistItem CreateItem(string path) {
			Uri uri;
			// Only http and https count as links: a local path such as C:\a.jpg also parses as an
			// absolute file URI, so the scheme test is what sends it on to the extension checks.
			if (Uri.TryCreate(path, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)) {
				var isYouTube = uri.Host.Contains("youtube.") || uri.Host == "youtu.be";
				return CreateMediaItem(path, isYouTube ? MediaItem.MediaType.YouTube : MediaItem.MediaType.Reference);
			}

			// A path with no extension gives an empty string, matches no list and is read as a
			// song.
			var extension = Path.GetExtension(path).ToLowerInvariant();
			if (imageExtensions.Contains(extension)) {
				return CreateMediaItem(path, MediaItem.MediaType.Image);
			}
			if (videoExtensions.Contains(extension)) {
				return CreateMediaItem(path, MediaItem.MediaType.Video);
			}
			if (powerPointExtensions.Contains(extension)) {
				return CreateMediaItem(path, MediaItem.MediaType.PowerPoint);
			}

			// ReadAllText throws on a missing or unreadable file, and AddItems catches that.
			var song = MusicDataConverter.ImportSong(File.ReadAllText(path));
			// The item is named after the song's title, or after the file name without its
			// extension when the song has none.
			return new PlaylistItem { Name = song.SongName ?? Path.GetFileNameWithoutExtension(path), PlaylistSong = song };
		}

		private static PlaylistItem CreateMediaItem(string path, MediaItem.MediaType type) {
			// Media items are named by their full path or link.
			return new PlaylistItem { Name = path, MediaItem = new MediaItem { Path = path, Type = type } };
		}

		// Adds each item, and has the display areas preload it hidden.
		private void AddItems(IEnumerable<string> paths) {
			foreach (var path in paths) {
				PlaylistItem item;
				try {
					item = CreateItem(path);
				}
				catch (Exception ex) {
					// A failed path is reported and skipped, and the remaining paths are still
					// added.
					MessageBox.Show(ex.Message, "Cannot add " + path);
					continue;
				}

				items.Add(item);
				if (PreloadItem != null) {
					// The index is Count - 1 because the item was just appended at the end.
					PreloadItem(this, new PlaylistItemChangedEventArgs { SelectedItem = item, SelectedIndex = items.Count - 1, Visible = false });
				}
			}
		}

		private void Add_Click(object sender, RoutedEventArgs e) {
			var dialog = new OpenFileDialog { Multiselect = true, Title = "Add songs, images, videos or PowerPoint files" };
			if (dialog.ShowDialog() == true) {
				AddItems(dialog.FileNames);
			}
		}

		private void AddLink_Click(object sender, RoutedEventArgs e) {
			// A link that is empty or only whitespace is ignored, and the trimmed text is what
			// gets added.
			if (link.Text.Trim().Length != 0) {
				AddItems(new[] { link.Text.Trim() });
				link.Clear();
			}
		}

		private void Remove_Click(object sender, RoutedEventArgs e) {
			var item = SelectedItem;
			if (item != null) {
				// Removing the selected item from the bound collection clears the list's
				// selection, so SelectionChanged handlers see a null item before ItemRemoved is
				// raised.
				items.Remove(item);
				if (ItemRemoved != null) {
					ItemRemoved(this, new ItemRemovedEventArgs { RemovedItem = item });
				}
			}
		}

		private void Clear_Click(object sender, RoutedEventArgs e) {
			// The event carries no items, so handlers must drop everything they hold for the
			// playlist.
			items.Clear();
			if (PlaylistCleared != null) {
				PlaylistCleared(this, EventArgs.Empty);
			}
		}

		private void Playlist_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (SelectionChanged != null) {
				// A selection made in the list marks the item as one to show, unlike the hidden
				// preload.
				SelectionChanged(this, new PlaylistItemChangedEventArgs { SelectedItem = SelectedItem, SelectedIndex = SelectedIndex, Visible = true });
			}
		}
	}
}
