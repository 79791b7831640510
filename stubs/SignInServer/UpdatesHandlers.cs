// A part of the sign-in stand-in: the program's updates (CHECK_FOR_UPDATES, TcDataLoader.GetActionsFileContent,
// and the files the upgrade dialog downloads). The update it holds is the folder Updates of its
// data folder: the program's files of a new version, its HashFiles.txt giving that version on
// its first line. The answer is the actions file that the updater (TickerChartUpdater) applies.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace SignInServer
{
    public static class UpdatesHandlers
    {
        static string Folder { get { return Path.Combine(Program.DataFolder, "Updates"); } }

        static string FirstLine(string text)
        {
            return text.Split('\n').Select(line => line.Trim()).FirstOrDefault(line => line.Length > 0) ?? "";
        }

        /// <summary>
        /// POST, the body the program's hash file (its version on the first line). When the
        /// update held is of another version: "ACTIONS", a line per file of the update
        /// ("CCOPY_FILE|D{name}|H{md5}|U{address}"), "END"; otherwise the actions file that says
        /// the version is current (UPGRADEVERSION). GET Updates/{name} gives a file of the update.
        /// </summary>
        [Path("/Updates")]
        public static object Updates(Request request)
        {
            string hashFile = Path.Combine(Folder, "HashFiles.txt");
            if (request.Http.HttpMethod != "POST")
            {
                string file = Path.Combine(Folder, Path.GetFileName(request.Rest));
                return File.Exists(file) ? File.ReadAllBytes(file) : (object)"";
            }
            request.ContentType = "text/plain; charset=utf-8";
            if (!File.Exists(hashFile) || FirstLine(File.ReadAllText(hashFile)) == FirstLine(request.Body))
                return "ACTIONS\r\nUPGRADEVERSION\r\nEND";
            var actions = new StringBuilder("ACTIONS\r\n");
            foreach (string file in Directory.GetFiles(Folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                string name = Path.GetFileName(file);
                actions.Append("CCOPY_FILE|D" + name + "|H" + WorkSpacesHandlers.Md5(File.ReadAllBytes(file)).ToUpper() + "|U" + request.BaseUrl + "/Updates/" + Uri.EscapeDataString(name) + "\r\n");
            }
            return actions.Append("END").ToString();
        }
    }
}
