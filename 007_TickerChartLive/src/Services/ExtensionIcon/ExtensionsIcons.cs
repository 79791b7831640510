/*
 * Registers a file type under HKEY_CLASSES_ROOT by creating three keys: an extension key whose
 * default value names the iconTopic ProgID, that ProgID's icon, and an open command that starts
 * the running executable with the opened file.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace TickerChartLive.Services.ExtensionIcon
{
    public class ExtensionsIcons
    {
        public static void RegisterExtensionIcon(string iconTopic, string fileExtension, string iconFilePath)
        {
            // The key name is ".mt_s_q_" plus fileExtension, so "abc" gives ".mt_s_q_abc".
            var m_fileExtensionCreateSubKey = Registry.ClassesRoot.CreateSubKey(".mt_s_q_" + fileExtension);
            if (m_fileExtensionCreateSubKey != null)
            {
                m_fileExtensionCreateSubKey.SetValue("", iconTopic, RegistryValueKind.String);
            }

            // The icon and command keys sit under iconTopic, matching the ProgID written above,
            // which lets the extension resolve them.
            string icon = string.Format("{0}\\{1}", iconTopic, "DefaultIcon");
            var m_iconCreateSubKey = Registry.ClassesRoot.CreateSubKey(icon);
            if (m_iconCreateSubKey != null)
            {
                // iconFilePath is stored exactly as given, with no icon index appended.
                m_iconCreateSubKey.SetValue("", iconFilePath);
            }
            string command = string.Format("{0}\\{1}", iconTopic, "shell\\open\\command");
            var m_commandCreateSubKey = Registry.ClassesRoot.CreateSubKey(command);
            if (m_commandCreateSubKey != null)
            {
                // The executable path is quoted, so a path containing spaces stays a single
                // argument; "%1" passes the opened file.
                m_commandCreateSubKey.SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"", RegistryValueKind.String);
            }
        }
    }
}
