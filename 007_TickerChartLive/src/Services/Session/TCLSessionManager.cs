namespace TickerChartLive.Services.Session
{
    /// <summary>
    /// Plain stand-in for the session manager of another version, which the brokers' loaders ask
    /// to check whether a temporary session is to be cleared. No part of this program holds a
    /// temporary session, so the check finds nothing to clear.
    /// </summary>
    public class TCLSessionManager
    {
        private static readonly TCLSessionManager instance = new TCLSessionManager();

        public static TCLSessionManager Instance
        {
            get { return instance; }
        }

        public void TriggerClearTempSessionCheckRequest()
        {
        }
    }
}
