using System;
using System.Windows.Forms;
using TickerChartLive.Views.Screens.TickerChartMDI;

namespace Startup
{
	/// <summary>
	/// Starts the main program. MDI's constructor sets up the rest itself: the machine key, the
	/// workspace and settings (TcAppSharedMethods.InitWorkSpace), the theme, the culture and the
	/// fonts (TcAppSharedMethods.InitApplication); its Load handler reads Args.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Initializer.Initialize();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// An error in a form's event handler is logged as the program logs its other errors, and
			// the program goes on (Windows offers to continue; Mono would end the program).
			Application.ThreadException += (sender, e) => Common.ServerLogger.ServerLogger.Instance.LogError(e.Exception);
			Application.Run(new MDI { Args = args });
		}
	}
}
