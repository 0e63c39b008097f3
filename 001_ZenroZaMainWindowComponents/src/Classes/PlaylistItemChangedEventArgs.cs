using System;
using ZenroZa.Classes.DataClasses;

namespace ZenroZa.Classes {
	/// <summary>
	///     A playlist item to show (Visible) or to preload hidden; SelectedIndex is -1 when nothing is selected.
	/// </summary>
	public class PlaylistItemChangedEventArgs : EventArgs {
		public PlaylistItem SelectedItem { get; set; }
		public int SelectedIndex { get; set; }
		public bool Visible { get; set; }
	}
}
