using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;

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

        public static void WriteAllBytesAndBlockTillFinished(string path, byte[] bytes)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush(true);
            }
        }

        public static void DeleteDirectoryRecursive(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        public static void CreateDirectoryIfNotExist(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// True when another process holds the file open so that it cannot be opened alone.
        /// </summary>
        public static bool IsFileUsedByAnotherProcess(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return File.Exists(path);
            }
        }

        /// <summary>
        /// The name with each character that a file name cannot hold replaced by an underscore.
        /// </summary>
        public static string FormulateValidFileName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }

        /// <summary>
        /// Archives the files under the folder (the archive itself left out, where it is written
        /// inside it) as a tar file, each under its path below the folder (the program's paths
        /// carry a doubled separator, which the archive's root has not).
        /// </summary>
        public static bool CreateTARArchive(string sourceFolder, string tarPath)
        {
            try
            {
                string[] files = GetAllFiles(sourceFolder);
                using (var archive = TarArchive.CreateOutputTarArchive(File.Create(tarPath)))
                {
                    archive.RootPath = Path.GetFullPath(sourceFolder).Replace('\\', '/').TrimEnd('/');
                    foreach (string file in files)
                    {
                        if (Path.GetFullPath(file) == Path.GetFullPath(tarPath))
                            continue;
                        archive.WriteEntry(TarEntry.CreateEntryFromFile(Path.GetFullPath(file)), false);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool ExtractTARArchive(string tarPath, string outputFolder)
        {
            try
            {
                using (var stream = File.OpenRead(tarPath))
                using (var archive = TarArchive.CreateInputTarArchive(stream, System.Text.Encoding.UTF8))
                {
                    archive.ExtractContents(outputFolder);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Zips the files under the folder into the zip file.
        /// </summary>
        public static bool CreateZipArchive(string zipPath, string sourceFolder)
        {
            try
            {
                new FastZip().CreateZip(zipPath, sourceFolder, true, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool ExtractZipArchive(string zipPath, string outputFolder)
        {
            try
            {
                new FastZip().ExtractZip(zipPath, outputFolder, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool TryOpenFileUsingOpenFileDialog(IWin32Window owner, string title, out string fileName)
        {
            return TryOpenFileUsingOpenFileDialog(owner, title, null, null, out fileName);
        }

        public static bool TryOpenFileUsingOpenFileDialog(IWin32Window owner, string title, string initialDirectory, string filter, out string fileName)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = title;
                if (!string.IsNullOrEmpty(initialDirectory))
                    dialog.InitialDirectory = initialDirectory;
                if (!string.IsNullOrEmpty(filter))
                    dialog.Filter = filter;
                bool ok = dialog.ShowDialog(owner) == DialogResult.OK;
                fileName = ok ? dialog.FileName : null;
                return ok;
            }
        }

        public static bool TrySaveFileUsingSaveFileDialog(IWin32Window owner, string defaultFileName, string initialDirectory, string filter, out string fileName)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.FileName = defaultFileName;
                if (!string.IsNullOrEmpty(initialDirectory))
                    dialog.InitialDirectory = initialDirectory;
                if (!string.IsNullOrEmpty(filter))
                    dialog.Filter = filter;
                bool ok = dialog.ShowDialog(owner) == DialogResult.OK;
                fileName = ok ? dialog.FileName : null;
                return ok;
            }
        }

        /// <summary>
        /// The path that Windows registers for an installed program (App Paths), or null.
        /// </summary>
        public static string GetPathOfInstalledApplication(string exeName)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + exeName))
            {
                return key == null ? null : key.GetValue(null) as string;
            }
        }

        public static void ShowExternalApplication(string exeName, string arguments)
        {
            string path = GetPathOfInstalledApplication(exeName);
            if (!string.IsNullOrEmpty(path))
                Process.Start(path, arguments);
        }
    }
}
