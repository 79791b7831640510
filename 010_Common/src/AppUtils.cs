using System.IO;
using System.Linq;

namespace Common
{
    public static partial class AppUtils
    {
        /// <summary>
        /// The program's version: the first line of the hash file that ships beside the program
        /// (FilesPaths.PATH_HASH_FILE); "" when there is no such file.
        /// </summary>
        public static string ReadVersionFromHashFile()
        {
            if (!File.Exists(FilesPaths.PATH_HASH_FILE))
                return "";
            return File.ReadLines(FilesPaths.PATH_HASH_FILE).Select(line => line.Trim()).FirstOrDefault(line => line.Length > 0) ?? "";
        }
    }
}
