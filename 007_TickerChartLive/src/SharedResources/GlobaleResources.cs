using System.IO;
using Common;

namespace SharedResources
{
    /// <summary>
    /// Resources shared by the whole program that ship beside it as files.
    /// </summary>
    public static class GlobaleResources
    {
        /// <summary>
        /// The XML of the predefined ZenraNix formulas, read from PredefinedFormulas.xml in the
        /// program's folder; empty (no predefined formulas) when the file is not there.
        /// </summary>
        public static string PredefinedFormulas
        {
            get
            {
                string path = Path.Combine(FilesPaths.ApplicationStartUpPath, "PredefinedFormulas.xml");
                return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            }
        }
    }
}
