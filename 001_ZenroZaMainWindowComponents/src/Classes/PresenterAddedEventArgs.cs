/*
 * Event data that pairs a PresentationControl with a Type value.
 */
using System;
using ZenroZa.Displays;

namespace ZenroZa.Classes {
	public class PresenterAddedEventArgs : EventArgs {
		public Type PresentationType { get; set; }
		public PresentationControl Presenter { get; set; }
	}
}
