/*
 * Message callback signature taking text and a message box type.
 */
using FenvoVo.Forms.MessageBox.Service;

namespace TickerChartLive.Services.Login
{
	#region Methods
	public delegate void DelShowMessage(string msg, MessageBoxType msgType);
	#endregion
}
