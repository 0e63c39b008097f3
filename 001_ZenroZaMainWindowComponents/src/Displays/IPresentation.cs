using System;

namespace ZenroZa.Displays {
	/// <summary>
	///     Something a display area shows: a song, an image, a video or a slide show.
	/// </summary>
	public interface IPresentation : IDisposable {
		void Show();
		void Hide();
	}
}
