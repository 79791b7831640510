/*
 * Sends a GUID report and turns the outcome into a GUIDResponse. SendGUID fills a GUIDDataRequest
 * with the page link, host GUID, current action, stored user name and UI language. It binds
 * GUIDHttpRequests.SendGUID as the call to run and performs it, then hands a successful body to
 * GUIDParser to read an optional server message. Any failure, thrown or reported, yields the same
 * all-false response with no message.
 */
namespace TickerChartLive.Loaders.GUID
{
    public class GUIDLoader
    {
        private TickerChartLive.Loaders.GUID.GUIDParser parser;

        private TickerChartLive.Loaders.GUID.GUIDHttpRequests httpRequests;

        public GUIDLoader()
        {
            this.parser = new TickerChartLive.Loaders.GUID.GUIDParser();
            this.httpRequests = new TickerChartLive.Loaders.GUID.GUIDHttpRequests();
        }

        public TickerChartLive.Services.GUID.GUIDResponse SendGUID(string sCurrentAction, string strHostIpGUID)
        {
            try
            {
                TickerChartLive.Loaders.GUID.GUIDDataRequest request = new TickerChartLive.Loaders.GUID.GUIDDataRequest();
                request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<string>.DelegateMethodName(this.httpRequests.SendGUID);
                request.NeedAValidToken = false;
                request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739569587), Common.AppConfiguration.GetInstance.Links.Link_TickerChartSendingGUIDPage);
                request.Parameters.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407535919), strHostIpGUID);
                request.Parameters.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1190089759), sCurrentAction);
                request.Parameters.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816501160), TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                request.Parameters.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162464797), Common.GlobalFlags.ApplicationLanguageString);
                string response = request.Perform();
                // On success the first flag is true and the second is the parser's verdict on
                // whether the body carries an added message, which goes in the third argument. A
                // body without the marker gives true, false, null.
                return (request.IsSuccess)
                    ? new TickerChartLive.Services.GUID.GUIDResponse(true,
                        this.parser.ParseSendGUIDResponse(response, out string sMessage), sMessage)
                    : new TickerChartLive.Services.GUID.GUIDResponse(false, false, null);
            }
            catch (System.Exception exception)
            {
                // Exceptions from building, sending or parsing are logged here and then fall
                // through to the failure response below instead of propagating.
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }

            return new TickerChartLive.Services.GUID.GUIDResponse(false, false, null);
        }
    }
}
