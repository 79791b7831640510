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
    }
}
