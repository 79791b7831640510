using System.Security.Principal;

namespace Common
{
    public static class OsUtils
    {
        private static bool? isWebViewInstalled;

        /// <summary>
        /// True when the WebView2 runtime is installed; found once, until ResetIsWebViewInstalledFlag.
        /// </summary>
        public static bool IsWebViewInstalled
        {
            get
            {
                if (isWebViewInstalled == null)
                {
                    try
                    {
                        isWebViewInstalled = !string.IsNullOrEmpty(Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString());
                    }
                    catch (System.Exception)
                    {
                        isWebViewInstalled = false;
                    }
                }
                return isWebViewInstalled.Value;
            }
        }

        public static void ResetIsWebViewInstalledFlag()
        {
            isWebViewInstalled = null;
        }

        /// <summary>
        /// True when the program runs as an administrator (root where there is no Windows).
        /// </summary>
        public static bool IsAdminstratorUser()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// The installed .NET Framework version as "v" and its numbers (for example "v4.7.2"), read
        /// from the framework's Release value in the registry; where there is none, the version of
        /// the runtime that runs the program.
        /// </summary>
        public static string GetDotNetVersion()
        {
            try
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
                {
                    object release = key == null ? null : key.GetValue("Release");
                    if (release is int)
                    {
                        int value = (int)release;
                        if (value >= 528040) return "v4.8";
                        if (value >= 461808) return "v4.7.2";
                        if (value >= 461308) return "v4.7.1";
                        if (value >= 460798) return "v4.7";
                        if (value >= 394802) return "v4.6.2";
                        if (value >= 394254) return "v4.6.1";
                        if (value >= 393295) return "v4.6";
                        if (value >= 379893) return "v4.5.2";
                        if (value >= 378675) return "v4.5.1";
                        if (value >= 378389) return "v4.5";
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return "v" + System.Environment.Version.ToString(2);
        }

        /// <summary>
        /// True on Windows 8 (version 6.2) or a later Windows.
        /// </summary>
        public static bool Is_Windows8_OrLater()
        {
            System.OperatingSystem os = System.Environment.OSVersion;
            return os.Platform == System.PlatformID.Win32NT && os.Version >= new System.Version(6, 2);
        }

        /// <summary>
        /// The Windows product name from the registry (for example "Windows 10 Pro"); where there
        /// is none, the system's version text.
        /// </summary>
        public static string GetOSFriendlyName()
        {
            try
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    object productName = key == null ? null : key.GetValue("ProductName");
                    if (productName != null)
                    {
                        return productName.ToString();
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return System.Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// The version of the installed .NET (Core) host from the registry, or null where it is
        /// not installed.
        /// </summary>
        public static string GetDotNetCoreVersion()
        {
            try
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\dotnet\Setup\InstalledVersions\x64\sharedhost"))
                {
                    object version = key == null ? null : key.GetValue("Version");
                    return version == null ? null : version.ToString();
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
