/*
 * Queues target onto the control's UI thread, where it spins until pause milliseconds of TickCount
 * have passed and then calls target.
 */
using System.Windows.Forms;

namespace TickerChartLive.Services.Recorder.Utils
{
	public static class Helpers
	{
		public static void InvokeAt(System.Windows.Forms.Control cnt, int pause, MethodInvoker target)
		{
			MethodInvoker method = delegate
			{
				long t0 = System.Environment.TickCount;
				while (System.Math.Abs(System.Environment.TickCount - t0) < pause)
				{
				}
				target();
			};
			cnt.BeginInvoke(method);
		}
	}
}
