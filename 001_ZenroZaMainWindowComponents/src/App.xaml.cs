namespace ZenroZa {
	/// <summary>
	///     The program: it opens the MainWindow.
	/// </summary>
	public partial class App {
	}
}
