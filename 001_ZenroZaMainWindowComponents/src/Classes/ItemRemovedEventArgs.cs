/*
 * Event data that carries the item PlaylistMenu removed to ItemRemoved handlers.
 */
using System;
using ZenroZa.Classes.DataClasses;

namespace ZenroZa.Classes {
	public class ItemRemovedEventArgs : EventArgs {
		public PlaylistItem RemovedItem { get; set; }
	}
}
