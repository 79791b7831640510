using System.Security.Principal;

namespace Common
{
    public static class OsUtils
    {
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
