using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ZenroZa.Shared.Classes.SongObject;

namespace ZenroZa.Displays.SongDisplay {
	/// <summary>
	///     The strip of a song's sections, in order.
	/// </summary>
	public class SongOrderControl : StackPanel {
		public SongOrderControl(SongEditObject song) {
			Orientation = Orientation.Horizontal;
			Background = Brushes.DimGray;
			foreach (SongSection section in song.Sections) {
				Children.Add(new TextBlock { Text = section.HeaderDisplayString, Margin = new Thickness(6, 2, 6, 2) });
			}
		}

		/// <summary>
		///     True while the mouse button is held down on the strip.
		/// </summary>
		public bool IsDragging {
			get { return IsMouseCaptured; }
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			CaptureMouse();
		}

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			ReleaseMouseCapture();
			base.OnMouseLeftButtonUp(e);
		}
	}
}
