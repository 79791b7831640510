using Microsoft.VisualBasic.Devices;
using System;
using System.IO;
using System.Net;
using System.Text;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Services.Trading.LorriLix
{
    /// <summary>
    /// Singleton file logger. Every line gets a timestamp and a "[Live_API_LorriLix]" prefix, and
    /// the file rolls over to a single old file at 100 MB.
    /// </summary>
    public class LorriLixServerLogger
    {
        /// <summary>
        /// The instance of this class.
        /// </summary>
        private static LorriLixServerLogger instance;

        private string _logFileFullPath;
        private string _oldLogFileFullPath;
        private object lockObj;

        #region Properties
        /// <summary>
        /// Gets the Singleton instance of <see cref="LorriLixServerLogger"/>
        /// </summary>
        public static LorriLixServerLogger Instance
        {
            get
            {
                // Lazy creation without a lock. Two threads hitting it first at the same moment
                // can each build their own instance, and each would have its own lockObj.
                if (instance == null)
                {
                    instance = new LorriLixServerLogger();
                }

                return instance;
            }

        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates new instance of <see cref="LorriLixServerLogger"/>.
        /// </summary>
        private LorriLixServerLogger()
        {
            this.lockObj = new object();

            this._logFileFullPath = FilesPaths.LorriLix_PATH_LOG_FILE;
            this._oldLogFileFullPath = FilesPaths.LorriLix_PATH_OLD_LOG_FILE;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Starts logging before any specific method calls.
        /// </summary>
        /// <param name="methodName">The method name.</param>
        public void StartLogging(string methodName)
        {
            // The method name is padded with dashes to 100 characters, so start markers line up in
            // the file.
            string message = methodName.PadRight(100, '-');
            this.LogInfoLocally(message);
        }

        /// <summary>
        /// Ends logging before any specific method calls.
        /// </summary>
        public void EndLogging()
        {
            // The dash line plus five blank lines visually separates one logged call from the
            // next.
            string message = string.Empty.PadRight(100, '-') + "\r\n\r\n\r\n\r\n\r\n";

            this.LogInfoLocally(message);
        }

        /// <summary>
        /// Logs the selected error message.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public void LogErrorMessage(string errorMessage)
        {
            errorMessage = this.PrepareLogMessage(ServerLogger.ConsoleMessageType.Error, errorMessage);

            this.LogMessageToConsole(errorMessage);
            this.LogMessageToFile(errorMessage);
        }

        /// <summary>
        /// Logs the selected message locally.
        /// </summary>
        /// <param name="message">The message.</param>
        public void LogInfoLocally(string message)
        {
            message = this.PrepareLogMessage(ServerLogger.ConsoleMessageType.Info, message);

            this.LogMessageToConsole(message);
            this.LogMessageToFile(message);
        }

        /// <summary>
        /// Prepares the log message.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <returns>Prepared message.</returns>
        private string PrepareLogMessage(ServerLogger.ConsoleMessageType type, string errorMessage)
        {
            // The type is checked before the timestamp is added, so the timestamp stays first.
            // This gives "timestamp ERROR:\ttext".
            if (type == ServerLogger.ConsoleMessageType.Error)
            {
                errorMessage = "ERROR:\t" + errorMessage;
            }

            // This uses a 12-hour clock with an AM/PM marker, in day/month/year order, and no
            // separator comes before the message text.
            errorMessage = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.fff tt") + errorMessage;

            return errorMessage;
        }

        /// <summary>
        /// logs a message to the console.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        private void LogMessageToConsole(string errorMessage)
        {
        }

        /// <summary>
        /// Logs a message to the file.
        /// </summary>
        /// <param name="message">The message.</param>
        private void LogMessageToFile(string message)
        {
            // No newline is added anywhere, so callers must supply their own line breaks.
            message = "[Live_API_LorriLix]" + message;
            this.WriteMsgToFile(message);
        }

        /// <summary>
        /// Writes a string to a file.
        /// </summary>
        /// <param name="msg">The msg to write.</param>
        private void WriteMsgToFile(string msg)
        {
            // The lock is per instance. It serialises file writes, including the rename during
            // rotation, among callers sharing this logger.
            lock (this.lockObj)
            {
                try
                {
                    // Only the directory is created here. AppendAllText below creates the file
                    // itself.
                    if (!System.IO.File.Exists(this._logFileFullPath))
                    {
                        FileInfo newFile = new FileInfo(this._logFileFullPath);

                        if (newFile.Directory != null && !newFile.Directory.Exists)
                        {
                            newFile.Directory.Create();
                        }
                    }

                    FileInfo fi = new FileInfo(this._logFileFullPath);

                    if (fi.Exists)
                    {
                        // 104857600 bytes is 100 × 1024 × 1024, which is 100 MB. The size is
                        // checked before appending, so the file can grow past the limit by one
                        // message.
                        if (fi.Length > 104857600)
                        {
                            if (new ServerComputer().FileSystem.FileExists(this._oldLogFileFullPath))
                            {
                                // The old file is deleted first, because the rename would fail if
                                // its target already existed. Only one generation of older log is
                                // kept.
                                new ServerComputer().FileSystem.DeleteFile(this._oldLogFileFullPath);
                            }

                            new ServerComputer().FileSystem.RenameFile(this._logFileFullPath, this._oldLogFileFullPath);
                        }
                    }

                    // Any failure, including the rotation, is swallowed. Logging never throws, and
                    // a message that fails is lost silently.
                    File.AppendAllText(this._logFileFullPath, msg);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region Static
        /// <summary>
        /// Converts a <see cref="HttpWebRequest"/> value to string for logging its failitures.
        /// </summary>
        /// <param name="request">The request to connvert.</param>
        /// <returns>The string value.</returns>
        public static string HttpWebRequestToString(HttpWebRequest request)
        {
            //Convert Object To json string.
            //This method was used from Newtonsoft.Json.dll
            return Newtonsoft.Json.JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Converts a <see cref="HttpWebRequest"/> cookies value to string for logging its failitures.
        /// </summary>
        /// <param name="request">The request to connvert.</param>
        /// <returns>The string value.</returns>
        public static string HttpWebRequestCookiesToString(HttpWebRequest request)
        {
            StringBuilder cookieContainerMessage = new StringBuilder();
            int counter = 0;
            // This throws if the request has no CookieContainer.
            foreach (Cookie cookie in request.CookieContainer.GetCookies(request.RequestUri))
            {
                // The cookie value is replaced with asterisks, so only the name and domain reach
                // the log.
                cookieContainerMessage.AppendLine(string.Format("Cookie {0}:^^^^^{1}={2}:^^^^^domain={3}", ++counter, cookie.Name, "****", cookie.Domain));
            }

            return cookieContainerMessage.ToString();
        }

        /// <summary>
        /// Converts a <see cref="HttpWebResponse"/> value to string.
        /// </summary>
        /// <param name="response">The response to convert.</param>
        /// <returns>The string value.</returns>
        public static string HttpWebResponseToString(HttpWebResponse response)
        {
            //Convert Object To json string.
            //This method was used from Newtonsoft.Json.dll
            return Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented);
        }
        #endregion
    }
}
