using System;
using System.Collections.Generic;
using System.IO;

namespace Common.Lang.Storage
{
    /// <summary>
    /// A language table is the file Lang/&lt;code&gt;.lang in the program's folder: one "Key=Value"
    /// a line; blank lines and lines starting with '#' are skipped. A missing file is an empty
    /// table.
    /// </summary>
    public static class LangFileStorage
    {
        public static string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang");

        public static Dictionary<string, string> Read(LangCode code)
        {
            var table = new Dictionary<string, string>();
            string path = Path.Combine(Folder, code + ".lang");
            if (!File.Exists(path))
                return table;
            foreach (string line in File.ReadAllLines(path))
            {
                int separator = line.IndexOf('=');
                if (line.StartsWith("#") || separator <= 0)
                    continue;
                table[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
            return table;
        }
    }
}
