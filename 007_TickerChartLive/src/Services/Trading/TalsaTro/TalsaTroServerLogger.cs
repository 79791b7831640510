/*
 * Keeps a rolling log file for this trading service and moves it aside once it exceeds 100 MB. One
 * lazily built instance owns the current and old file paths and a lock. Each entry is stamped in
 * PrepareLogMessage, indented in LogMessageToFile and written under the lock in WriteMsgToFile,
 * while StartLogging and EndLogging bracket a section with dash lines. The static helpers format
 * HTTP requests, responses and cookies for logging.
 */
using System;
using System.IO;
using Microsoft.VisualBasic.Devices;
using Common;
using Common.ServerLogger;
using System.Net;
using Newtonsoft.Json;
using System.Text;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroServerLogger
    {
        private static TalsaTroServerLogger _instance;
        private string _serverFilePath;
        private string _serverFileOldPath;
        private object _objectLock;

        /// <summary>
        /// The first access builds the instance, and its constructor copies both paths from
        /// FilesPaths.
        /// </summary>
        public static TalsaTroServerLogger Instance => _instance ?? (_instance = new TalsaTroServerLogger());

        private TalsaTroServerLogger()
        {
            _objectLock = new object();
            _serverFilePath = FilesPaths.TalsaTro_PATH_LOG_FILE;
            _serverFileOldPath = FilesPaths.TalsaTro_PATH_OLD_LOG_FILE;
        }

        public void StartLogging(String methodName)
        {
            // A method name shorter than 100 characters is filled out with dashes to exactly 100.
            string message = methodName.PadRight(100, '-');
            LogInfoLocally(message);
        }

        public void EndLogging()
        {
            // The closing ruler is 100 dashes, then two newlines to separate it from the next
            // section.
            string message = string.Empty.PadRight(100, '-') + Environment.NewLine
                + Environment.NewLine;
            LogInfoLocally(message);
        }

        public void LogErrorMessage(String errorMessage)
        {
            errorMessage = PrepareLogMessage(ServerLogger.ConsoleMessageType.Error, errorMessage);
            LogMessageToConsole(errorMessage);
            LogMessageToFile(errorMessage);
        }

        public void LogInfoLocally(String message)
        {
            message = PrepareLogMessage(ServerLogger.ConsoleMessageType.Info, message);
            LogMessageToConsole(message);
            LogMessageToFile(message);
        }

        private string PrepareLogMessage(ServerLogger.ConsoleMessageType type, String errorMessage)
        {
            if (type == ServerLogger.ConsoleMessageType.Error)
            {
                errorMessage = ": " + errorMessage;
            }
            // The timestamp always leads the entry. For errors it is followed by ": ", and for
            // info it is followed directly by the text.
            errorMessage = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss:fff:ttt") + errorMessage;
            return errorMessage;
        }

        private void LogMessageToConsole(String errorMessage)
        {
        }

        private void LogMessageToFile(String message)
        {
            // The newline comes before the text, so each entry opens its own indented line.
            message = Environment.NewLine + "   " + message;
            WriteMsgToFile(message);
        }

        private void WriteMsgToFile(String msg)
        {
            lock (_objectLock)
            {
                // Failures anywhere in the write are caught and ignored, so callers never see an
                // exception from logging.
                try
                {
                    // Missing directories are created only when the log file does not yet exist; a
                    // root path has no parent Directory.
                    if (!File.Exists(_serverFilePath))
                    {
                        FileInfo fileInfo = new FileInfo(_serverFilePath);
                        if (fileInfo.Directory != null && !fileInfo.Directory.Exists)
                        {
                            fileInfo.Directory.Create();
                        }
                    }

                    FileInfo fileSize = new FileInfo(_serverFilePath);
                    if(fileSize.Exists)
                    {
                        // Over 104,857,600 bytes, any earlier old file is deleted and the current
                        // file is renamed to the old name, so at most two files are kept.
                        if (fileSize.Length > (100 * 1024 * 1024))
                        {
                            if (new ServerComputer().FileSystem.FileExists(_serverFileOldPath))
                                new ServerComputer().FileSystem.DeleteFile(_serverFileOldPath);
                            new ServerComputer().FileSystem.RenameFile(_serverFilePath, _serverFileOldPath);
                        }
                    }
                    
                    // Creates the file when none exists, including right after a rotation.
                    File.AppendAllText(_serverFilePath, msg);
                }
                catch (Exception)
                {
                }
            }
        }

        public static string HttpWebRequestToString(HttpWebRequest request)
        {
            return JsonConvert.SerializeObject(request, Formatting.Indented);
        }

        public static string HttpWebRequestCookiesToString(HttpWebRequest request)
        {
            StringBuilder stb = new StringBuilder();
            int index = 0;
            foreach (Cookie cookie in request.CookieContainer.GetCookies(request.RequestUri))
            {
                stb.AppendLine(String.Format("Index: {0}, Name: {1}, Value: {2}, Domain: {3}", ++index, cookie.Name, cookie.Value, cookie.Domain));
            }

            return stb.ToString();
        }

        public static string HttpWebResponseToString(HttpWebResponse response)
        {
            return JsonConvert.SerializeObject(response, Formatting.Indented);
        }
    }
}
