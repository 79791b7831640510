/*
 * Callback signature carrying a Video, its JSON token data, a link string and an untyped tag
 * object.
 */
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Recorder.Uploader
{
	#region Methods
	public delegate void OnInfoAccured(Video v, JToken data, string link, object tag);
	#endregion
}
