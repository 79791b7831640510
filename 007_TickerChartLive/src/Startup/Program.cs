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
			Application.ThreadException += OnThreadException;
			Application.Run(new MDI { Args = args });
		}

		/// <summary>
		/// An error in a form's event handler is logged as the program logs its other errors, and the
		/// program goes on (Windows offers to continue; Mono would end the program). Mono frees the
		/// mouse that a clicked control holds only after its Click handler returns (Windows frees it
		/// whatever the handler does), so after a failed click the control would take every later
		/// click: after such an error no control keeps the mouse.
		/// </summary>
		private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			Common.ServerLogger.ServerLogger.Instance.LogError(e.Exception);
			foreach (Form form in Application.OpenForms)
				FreeMouse(form);
		}

		private static void FreeMouse(Control control)
		{
			control.Capture = false;
			foreach (Control child in control.Controls)
				FreeMouse(child);
		}
	}
}
