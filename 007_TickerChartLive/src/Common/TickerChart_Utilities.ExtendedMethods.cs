using System.Threading;
using Common;

namespace TickerChart_Utilities
{
    public static class ExtendedMethods
    {
        /// <summary>
        /// Gives the calling thread the application's culture, as new threads get it at start-up
        /// (CultureInfo.DefaultThreadCurrentCulture), so numbers and dates read and shown on it
        /// follow the application's formats.
        /// </summary>
        public static void SetTCThread()
        {
            Thread.CurrentThread.CurrentCulture = CultureUtils.AppInvariantCulture;
        }
    }
}
