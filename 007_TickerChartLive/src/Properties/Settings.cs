using System.ComponentModel;

namespace TickerChartLive.Properties
{
    /// <summary>
    /// The program's settings, as far as its dialogs call them: CheckLicense, the licence check
    /// that some dialogs make first in their constructors. The licence data and its check are not
    /// in the first commit, so no licence is found: the check refuses, as a licence check with no
    /// licence does, and the dialog does not open.
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public void CheckLicense()
        {
            throw new LicenseException(typeof(Settings));
        }
    }
}
