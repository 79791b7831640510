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
			Application.Run(new MDI { Args = args });
		}
	}
}
