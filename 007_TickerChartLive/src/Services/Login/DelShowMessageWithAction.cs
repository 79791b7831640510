/*
 * Message callback signature with a message, button text and a link string.
 */
namespace TickerChartLive.Services.Login
{
	#region Methods
	public delegate void DelShowMessageWithAction(string msg, string buttonText, string link);
	#endregion
}
