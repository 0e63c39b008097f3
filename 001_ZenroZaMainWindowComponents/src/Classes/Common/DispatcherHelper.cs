using System;
using System.Windows;
using System.Windows.Threading;

namespace ZenroZa.Classes.Common {
	public static class DispatcherHelper {
		/// <summary>
		///     Runs the function on the application's dispatcher and returns its result.
		/// </summary>
		public static T InvokeInGuiThread<T>(Func<T> function, DispatcherPriority priority) {
			return Application.Current.Dispatcher.Invoke(function, priority);
		}
	}
}
