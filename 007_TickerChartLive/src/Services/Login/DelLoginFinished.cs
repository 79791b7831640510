/*
 * Parameterless callback signature for a finished login.
 */
namespace TickerChartLive.Services.Login
{
	#region Methods
	public delegate void DelLoginFinished();
	#endregion
}
