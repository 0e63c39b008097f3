using System;
using ZenroZa.Shared.Classes.SongObject;

namespace ZenroZa.Classes.DataClasses {
	/// <summary>
	///     One entry of the playlist: a song (PlaylistSong) or a media item (MediaItem).
	/// </summary>
	public class PlaylistItem {
		public PlaylistItem() {
			IdString = Guid.NewGuid().ToString();
		}

		public string IdString { get; private set; }
		public string Name { get; set; }
		public SongEditObject PlaylistSong { get; set; }
		public MediaItem MediaItem { get; set; }
	}
}
