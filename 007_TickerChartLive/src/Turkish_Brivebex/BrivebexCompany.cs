using Microsoft.Win32;

namespace Turkish_Brivebex
{
    /// <summary>
    /// The Brivebex company's machine key: the key that its installation wrote to the registry for
    /// this machine, read before the main window builds anything. No key is made here; a machine
    /// without one keeps MachineKey null. The splash itself is the program's SplashDialog, which
    /// TcAppSharedMethods.InitApplication shows right after.
    /// </summary>
    public static class BrivebexCompany
    {
        public static string MachineKey { get; private set; }

        public static void ReadMachineKeyFromRegistryWithSplash()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Brivebex"))
            {
                MachineKey = key == null ? null : key.GetValue("MachineKey") as string;
            }
        }
    }
}
