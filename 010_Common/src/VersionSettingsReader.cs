using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// The settings of the running version that the dialogs size themselves by.
    /// </summary>
    public class VersionSettingsReader
    {
        private static readonly VersionSettingsReader versionInstance = new VersionSettingsReader();

        public static VersionSettingsReader VersionInstance
        {
            get { return versionInstance; }
        }

        /// <summary>
        /// The largest size a window may grow to: the whole of the screens together.
        /// </summary>
        public Size VersionWindowMaxSize
        {
            get { return SystemInformation.VirtualScreen.Size; }
        }
    }
}
