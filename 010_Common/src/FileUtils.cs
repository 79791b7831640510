using System.IO;

namespace Common
{
    public static class FileUtils
    {
        /// <summary>
        /// Writes the text and returns only once it is flushed to the disk, so a reader that
        /// follows finds the whole file.
        /// </summary>
        public static void WriteAllTextAndBlockTillFinished(string path, string contents)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            using (var writer = new StreamWriter(stream))
            {
                writer.Write(contents);
                writer.Flush();
                stream.Flush(true);
            }
        }

        /// <summary>
        /// Every file under the folder, in its subfolders too.
        /// </summary>
        public static string[] GetAllFiles(string folder)
        {
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
        }
    }
}
