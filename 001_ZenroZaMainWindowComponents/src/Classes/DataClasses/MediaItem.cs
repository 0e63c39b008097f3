namespace ZenroZa.Classes.DataClasses {
	/// <summary>
	///     A file or web address to show; Type says how.
	/// </summary>
	public class MediaItem {
		public enum MediaType {
			Video,
			Reference,
			YouTube,
			Image,
			PowerPoint
		}

		public MediaType Type { get; set; }
		public string Path { get; set; }
	}
}
