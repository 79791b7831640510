using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;

namespace Common
{
    public static partial class AppUtils
    {
        /// <summary>
        /// A flag that may not have been worked out yet. NotSet, None and Unknown are one value.
        /// </summary>
        public enum ThreeStateBoolean
        {
            NotSet,
            None = NotSet,
            Unknown = NotSet,
            True,
            False
        }

        /// <summary>
        /// The support program has to be downloaded while it is not in its place.
        /// </summary>
        public static bool NeedToDownloadTeamViewer
        {
            get
            {
                return !File.Exists(FilesPaths.PATH_SUPPORT_PROGRAM);
            }
        }

        /// <summary>
        /// The video recording libraries are there when their folder holds at least one dll.
        /// </summary>
        public static bool AreVideoRecording_Dlls_Exist()
        {
            return Directory.Exists(FilesPaths.PATH_VideoRecording_Dlls)
                && Directory.GetFiles(FilesPaths.PATH_VideoRecording_Dlls, "*.dll").Length > 0;
        }

        /// <summary>
        /// Copies the settings file at path to the backup folder under the given name, replacing
        /// the previous backup of that name. Nothing is done when there is no file yet.
        /// </summary>
        public static void BackUpProperties(string name, string path)
        {
            if (!File.Exists(path))
                return;
            Directory.CreateDirectory(FilesPaths.PATH_BACKUP);
            File.Copy(path, FilesPaths.PATH_BACKUP + name, true);
        }

        /// <summary>
        /// The serial number of the machine's BIOS; "" where it cannot be read.
        /// </summary>
        public static string GetMachineSerialNumber()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BIOS"))
                {
                    foreach (ManagementObject bios in searcher.Get())
                    {
                        string serialNumber = ConversionUtils.ToString(bios["SerialNumber"]).Trim();
                        if (serialNumber.Length > 0)
                            return serialNumber;
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// An actions file is the text "ACTIONS", a line break, its command lines and "END";
        /// anything else throws.
        /// </summary>
        public static string ValidateActionsFile(string fileText)
        {
            Regex fileChecker = new Regex("ACTIONS\\r\\n(.*)END", RegexOptions.Singleline);
            if (fileChecker.IsMatch(fileText))
                return fileText;
            throw new Exception("Invalid Actions File");
        }

        /// <summary>
        /// Splits an actions file into its commands, keyed by their line. Each line is a set of
        /// arguments separated by "|", each argument a one-letter name and its value: the line
        /// "CDELETE_FILE|DDATA\file1.txt|HA5D7140F9A75805EFE0BE411F278ADA0" gives C = DELETE_FILE,
        /// D = DATA\file1.txt and H = A5D7140F9A75805EFE0BE411F278ADA0. The values SYS32PATH and
        /// WINPATH stand for the system and Windows folders. A line without "|" is no command.
        /// </summary>
        public static OrderedDictionary ConvertActionsFileToCommands(string fileText)
        {
            OrderedDictionary commands = new OrderedDictionary();
            foreach (string fileLine in fileText.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                string line = fileLine.Trim();
                if (!line.Contains("|") || commands.Contains(line))
                    continue;
                Hashtable commandArguments = new Hashtable();
                foreach (string argument in line.Split('|'))
                {
                    if (argument.Length == 0)
                        continue;
                    string argumentName = argument.Substring(0, 1).ToUpper();
                    string argumentValue = argument.Substring(1);
                    if (argumentValue.ToUpper() == "SYS32PATH")
                        argumentValue = Environment.SystemDirectory;
                    else if (argumentValue.ToUpper() == "WINPATH")
                        argumentValue = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                    if (!commandArguments.ContainsKey(argumentName))
                        commandArguments.Add(argumentName, argumentValue);
                }
                commands.Add(line, commandArguments);
            }
            return commands;
        }

        /// <summary>
        /// Checks the program's files against the hash file beside it. Its lines are written like
        /// the actions file's: a line naming a file (D, relative to the program's folder) and its
        /// MD5 (H) holds when that file is there with that hash. Without a hash file nothing can
        /// be checked, which counts as invalid.
        /// </summary>
        public static bool IsValidApplicationFiles()
        {
            if (!File.Exists(FilesPaths.PATH_HASH_FILE))
                return false;
            string hashFileText = string.Join("\r\n", File.ReadAllLines(FilesPaths.PATH_HASH_FILE));
            foreach (DictionaryEntry command in ConvertActionsFileToCommands(hashFileText))
            {
                Hashtable commandArguments = (Hashtable)command.Value;
                if (!commandArguments.ContainsKey("D") || !commandArguments.ContainsKey("H"))
                    continue;
                string filePath = Path.Combine(FilesPaths.ApplicationStartUpPath, ConversionUtils.ToString(commandArguments["D"]).Replace('\\', Path.DirectorySeparatorChar));
                if (!File.Exists(filePath))
                    return false;
                if (!string.Equals(CryptographyUtils.ComputeMD5(File.ReadAllBytes(filePath)), ConversionUtils.ToString(commandArguments["H"]), StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            return true;
        }
    }
}
