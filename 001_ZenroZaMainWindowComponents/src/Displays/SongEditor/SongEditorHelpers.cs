namespace ZenroZa.Displays.SongEditor {
	public static class SongEditorHelpers {
		/// <summary>
		///     Moves chords in the song editor. This program has no song editor, so no chord is ever dragged.
		/// </summary>
		public static class ChordMover {
			public static bool IsDragging { get; private set; }
		}
	}
}
