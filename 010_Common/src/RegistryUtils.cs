/*
 * A lazily created singleton that keeps per-user settings under a registry path built in its
 * constructor. It also has helpers that write the working directory to another registry key and
 * the executable path into an INI file in the Windows folder. Typed properties read through
 * ReadRegistry and write through WriteRegistry. Integer settings are stored as text and converted
 * with ConversionUtils. Registry and file exceptions are logged to ServerLogger and not rethrown,
 * so callers get default values instead of errors.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using System.Windows.Forms;
using Common.ServerLogger;

namespace Common
{
    public class RegistryUtils
    {
        #region Variables Definition

        private string registryPath;
        private string registrySubKeyPath;
        private static RegistryUtils instance;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// The instance is created on first access and returned on every later access.
        /// </summary>
        public static RegistryUtils Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RegistryUtils();
                }
                return instance;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private RegistryUtils()
        {
            n.bh.vp();

            // For a user who is not an administrator, the constructor stops here. registryPath and
            // registrySubKeyPath stay null and no key is created.
            if (!OsUtils.IsAdminstratorUser())
            {
                return;
            }

            // Both paths are built from format strings filled with the platform directory
            // separator character.
            registryPath = string.Format(l.ap.tE1kD1vbB(1261907622 >> 6 ^ 19698574), System.IO.Path.DirectorySeparatorChar);
            registrySubKeyPath = string.Format(l.ap.tE1kD1vbB(-2119370360 ^ -2119387584), System.IO.Path.DirectorySeparatorChar);
            // Create the key if it doesn't exist

            try
            {
                // The key is opened for writing only to see whether it exists. An existing key is
                // closed at once, and a missing one is created under HKEY_CURRENT_USER.
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(registrySubKeyPath, true);
                if (registryKey == null)
                {
                    Registry.CurrentUser.CreateSubKey(registrySubKeyPath);
                }
                else
                {
                    registryKey.Close();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Imports

        /// <summary>
        /// This is the Win32 call that writes one key value into a named section of an INI file.
        /// The ANSI entry point is bound explicitly.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int WritePrivateProfileString
        (string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        #endregion Imports

        #region Private Methods

        /// <summary>
        /// Returns the stored text for key. If the read text equals one particular string, the
        /// default is written back and returned. After an exception, the default is returned once
        /// the error is logged.
        /// </summary>
        private string ReadRegistry(string key, string defaultValue)
        {
            try
            {
                // Computer().Registry.GetValue takes a full key path that starts with a hive name,
                // and returns the given default when the value name is absent.
                string registryValue = ConversionUtils.ToString(new Computer().Registry.GetValue(registryPath, key, l.ap.tE1kD1vbB(886195031 ^ 886201443)));
                if (registryValue == l.ap.tE1kD1vbB(1216118423 >> 6 ^ 19001038))
                {
                    new Computer().Registry.SetValue(registryPath, key, defaultValue);
                    return defaultValue;
                }
                return registryValue;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return defaultValue;
        }

        /// <summary>
        /// Errors are logged and not rethrown, so a caller cannot tell when a write was lost.
        /// </summary>
        private void WriteRegistry(string key, string value)
        {
            try
            {
                new Computer().Registry.SetValue(registryPath, key, value);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stores Environment.CurrentDirectory, the working directory of the process, under a key
        /// that is separate from registryPath.
        /// </summary>
        public void UpdateWinrowsPath()
        {
            try
            {
                string key = string.Format(l.ap.tE1kD1vbB(-1732173153 << 3 ^ -972471092), Path.DirectorySeparatorChar);
                new Computer().Registry.SetValue(key, l.ap.tE1kD1vbB(~1006863667 ^ -1006884290), Environment.CurrentDirectory);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns without doing anything when the INI file does not exist, so the file is never
        /// created here. Otherwise it writes Application.ExecutablePath under one section and key.
        /// </summary>
        public void UpdateWinrosINIFile()
        {
            try
            {
                string filePath = FilesPaths.PATH_WINDOWS + ConversionUtils.ToString(Path.DirectorySeparatorChar) + l.ap.tE1kD1vbB(301951573 << 5 ^ 1072503390);

                if (!File.Exists(filePath))
                {
                    return;
                }

                WritePrivateProfileString(
                    l.ap.tE1kD1vbB(-1982731255 ^ -1982743265), l.ap.tE1kD1vbB(590435108 ^ -334067700 ^ -819492338),
                    Application.ExecutablePath, filePath);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads from its own key path instead of registryPath, so it does not depend on the
        /// administrator check in the constructor. It returns null when GetValue gives null, an
        /// empty string when only the value is missing, and a fixed l.ap.tE1kD1vbB string after an
        /// exception.
        /// </summary>
        public string AmiBrokerPath
        {
            get
            {
                try
                {
                    string key = string.Format(l.ap.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765358316), Path.DirectorySeparatorChar);
                    const string registryKey = "AmibrokerPath";
                    const string registryDefaultValue = "";

                    var amiBrokerPath =
                        new Computer().Registry.GetValue(key, registryKey, registryDefaultValue);

                    return (amiBrokerPath == null) ? null : ConversionUtils.ToString(amiBrokerPath);
                }
                catch (Exception e)
                {
                    ServerLogger.ServerLogger.Instance.LogError(e);
                }

                return l.ap.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457596152);
            }
        }

        public int AmiBrokerPort
        {
            get
            {
                // The default 14249 is passed as text, and the result is parsed with
                // ConversionUtils.ToInt.
                return ConversionUtils.ToInt(ReadRegistry(l.ap.tE1kD1vbB(1261907622 >> 6 ^ 19697010), ConversionUtils.ToString(14249)));
            }

            set
            {
                WriteRegistry(l.ap.tE1kD1vbB(1367462090 ^ 1367441666), ConversionUtils.ToString(value));
            }
        }

        public string MdiPageSaveDir
        {
            get
            {
                // This directory setting and the three after it default to an empty string.
                return ReadRegistry(l.ap.tE1kD1vbB(-1361941312 ^ -1361960930), string.Empty);
            }
            set
            {
                WriteRegistry(l.ap.tE1kD1vbB(-2063618334 ^ -2063605188), value);
            }
        }

        public string ChartCenterPageSaveDir
        {
            get
            {
                return ReadRegistry(l.ap.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508553601), string.Empty);
            }
            set
            {
                WriteRegistry(l.ap.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24415330), value);
            }
        }

        public string ChartCenterTemplateSaveDir
        {
            get
            {
                return ReadRegistry(l.ap.tE1kD1vbB(-340941255 ^ -340923543), string.Empty);
            }
            set
            {
                WriteRegistry(l.ap.tE1kD1vbB(-390272926 ^ -390290126), value);
            }
        }

        public string ChartScreenShotSaveDir
        {
            get
            {
                return ReadRegistry(l.ap.tE1kD1vbB(-1603629743 >> 3 ^ -200467422), string.Empty);
            }
            set
            {
                WriteRegistry(l.ap.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682703637), value);
            }
        }

        public int FrmNewConditionWidth
        {
            get
            {
                // The default width 885 is turned into text for storage, and the stored text is
                // parsed back to an integer.
                return ConversionUtils.ToInt(ReadRegistry(l.ap.tE1kD1vbB(2086189940 ^ 2086205132), ConversionUtils.ToString(885)));
            }
            set
            {
                WriteRegistry(l.ap.tE1kD1vbB(~92743403 ^ -92760916), ConversionUtils.ToString(value));
            }
        }

        public int FrmNewConditionHeight
        {
            get
            {
                return
                    ConversionUtils.ToInt(ReadRegistry(l.ap.tE1kD1vbB(-525581976 ^ -525595514), l.ap.tE1kD1vbB(-1639008251 << 6 ^ -1817292964)));
            }
            set
            {
                WriteRegistry(l.ap.tE1kD1vbB(1958162270 >> 1 ^ 979098177), ConversionUtils.ToString(value));
            }
        }

        public string ServerCheckForUpgradesPath
        {
            get
            {
                // Stored and returned as plain text, with an empty default.
                return ReadRegistry(l.ap.tE1kD1vbB(766298353 ^ 766303915), string.Empty);
            }
            set
            {
                WriteRegistry(l.ap.tE1kD1vbB(-596274364 ^ -596277986), value);
            }
        }

        #endregion
    }
}
