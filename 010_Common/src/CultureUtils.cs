using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using IOPath = System.IO.Path;

namespace Common
{
    /// <summary>
    /// Hands out one shared culture for culture-independent formatting and parsing.
    /// </summary>
    public class CultureUtils
    {
        /// <summary>
        /// Always returns CultureInfo.InvariantCulture. It is cached on first read, and every
        /// caller gets the same read-only instance.
        /// </summary>
        public static CultureInfo AppInvariantCulture
        {
            get
            {
                if (appInvariantCulture == null)
                {
                    appInvariantCulture = CultureInfo.InvariantCulture;
                }
                return appInvariantCulture;
            }
        }

        static CultureInfo appInvariantCulture;
    }
}

namespace Common
{
    /// <summary>
    /// The culture that imported files are read in.
    /// </summary>
    public static class customFilesCulture
    {
        /// <summary>
        /// Makes the current thread's string and number conversions culture-independent.
        /// </summary>
        public static void SetCustomCulture()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureUtils.AppInvariantCulture;
        }
    }
}
