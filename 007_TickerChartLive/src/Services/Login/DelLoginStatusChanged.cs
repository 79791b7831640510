/*
 * Login status callback signature carrying a single message string.
 */
namespace TickerChartLive.Services.Login
{
	#region Methods
	public delegate void DelLoginStatusChanged(string msg);
	#endregion
}
