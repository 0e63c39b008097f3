/*
 * Shows the item's image file with uniform stretch, so the whole picture fits the area and keeps
 * its aspect ratio.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZenroZa.Classes.DataClasses;

namespace ZenroZa.Displays.ImageDisplay {
	/// <summary>
	///     An image file, scaled to fit.
	/// </summary>
	public class ImagePresentation : PresentationControl {
		public ImagePresentation(bool isLive, bool isBackground, bool isPreview, PlaylistItem playlistItem) : base(playlistItem) {
			// The path must be absolute, such as a full file path or a URI, because the Uri
			// constructor throws on a relative one.
			Content = new Image {
				Source = new BitmapImage(new Uri(playlistItem.MediaItem.Path)),
				Stretch = Stretch.Uniform
			};
		}
	}
}
