/*
 * Builds the whole song display once, in the constructor: for each section a bold gray header and
 * then one text block per lyric line, all scaled together by a Viewbox, with the strip of section
 * names docked below.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZenroZa.Classes.DataClasses;
using ZenroZa.Shared.Classes.SongObject;

namespace ZenroZa.Displays.SongDisplay {
	/// <summary>
	///     A song's lyrics, each section under its header, scaled to fit, over the strip of its sections.
	/// </summary>
	public class SongPresentation : PresentationControl {
		public SongPresentation(PlaylistItem playlistItem, bool isPreview, bool isEditMode) : base(playlistItem) {
			var lyrics = new StackPanel { Margin = new Thickness(10) };
			foreach (SongSection section in playlistItem.PlaylistSong.Sections) {
				lyrics.Children.Add(new TextBlock {
					Text = section.HeaderDisplayString,
					FontWeight = FontWeights.Bold,
					Foreground = Brushes.Gray,
					Margin = new Thickness(0, 8, 0, 0)
				});
				foreach (SongLine line in section.Lines) {
					lyrics.Children.Add(new TextBlock { Text = line.Lyrics });
				}
			}

			SongOrderControl = new SongOrderControl(playlistItem.PlaylistSong);
			// The strip is docked at the bottom and added first, so the Viewbox, as the
			// DockPanel's last child, fills the space that is left.
			DockPanel.SetDock(SongOrderControl, Dock.Bottom);
			Content = new DockPanel { Children = { SongOrderControl, new Viewbox { Child = lyrics } } };
		}

		/// <summary>
		/// Exposes the strip, whose IsDragging tells whether the mouse button is held down on it.
		/// </summary>
		public SongOrderControl SongOrderControl { get; private set; }
	}
}
