using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Common.ServerLogger
{
    /// <summary>
    /// The program's log. Every entry is written, with the time, user, language and version, to
    /// the local log file; errors only while Application_EnableExceptionLogs is on and user
    /// actions only while Application_EnableUsageLogs is on, except a LoggedAsLocalInfoException,
    /// which is always kept as local information. Sending the entries on to the log server is
    /// the server connection's job and is not done here.
    /// </summary>
    public class ServerLogger
    {
        private static readonly ServerLogger instance = new ServerLogger();
        private readonly object fileLock = new object();
        private ServerLoggerMessages messages;

        private ServerLogger()
        {
            LogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "TickerChartLive.log");
            Application_EnableExceptionLogs = true;
            Application_EnableUsageLogs = true;
            Application_UserName = "";
            Application_Language = "";
            Application_Version = "";
            MachineId = "";
        }

        public static ServerLogger Instance
        {
            get { return instance; }
        }

        public string LogFilePath { get; set; }
        public string MachineId { get; set; }
        public string Application_UserName { get; set; }
        public string Application_Language { get; set; }
        public string Application_Version { get; set; }
        public bool Application_EnableExceptionLogs { get; set; }
        public bool Application_EnableUsageLogs { get; set; }
        public bool Application_IsConnectToInternet { get; set; }

        /// <summary>
        /// The kind of a line that a broker's own log writes.
        /// </summary>
        public enum ConsoleMessageType
        {
            Error,
            Info
        }

        public void LogError(Exception ex, params object[] details)
        {
            if (ex is LoggedAsLocalInfoException)
            {
                LogInfoLocally(ex.Message);
                return;
            }
            if (!Application_EnableExceptionLogs)
                return;
            Write("ERROR", ex + Details(details));
        }

        public void LogErrorMessage(string message)
        {
            if (Application_EnableExceptionLogs)
                Write("ERROR", message);
        }

        /// <summary>
        /// Logs the message as an error of its own, with the stack of the caller.
        /// </summary>
        public void LogErrorMessageAsNewError(string message)
        {
            if (Application_EnableExceptionLogs)
                Write("ERROR", message + Environment.NewLine + Environment.StackTrace);
        }

        public void LogInfoLocally(string message)
        {
            Write("INFO", message);
        }

        /// <summary>
        /// Writes locally which member made the call (the compiler fills in its name).
        /// </summary>
        public void LogCaller([System.Runtime.CompilerServices.CallerMemberName] string callerName = "")
        {
            LogInfoLocally(callerName);
        }

        public void LogAction(ServerLogMessageType messageType, params object[] details)
        {
            if (Application_EnableUsageLogs)
                Write("ACTION", ActionText(messageType) + Details(details));
        }

        /// <summary>
        /// Writes the entry at once, whatever the usage-log setting, for entries the program makes
        /// as it closes.
        /// </summary>
        public void SendImmediateLog(ServerLogMessageType messageType, string title, string message)
        {
            Write("ACTION", ActionText(messageType) + " | " + title + " | " + message);
        }

        private string ActionText(ServerLogMessageType messageType)
        {
            if (messages == null)
                messages = new ServerLoggerMessages();
            try
            {
                return messages[messageType];
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                return messageType.ToString();
            }
        }

        private static string Details(object[] details)
        {
            if (details == null || details.Length == 0)
                return "";
            return " | " + string.Join(" | ", details.Select(detail => Convert.ToString(detail)));
        }

        private void Write(string level, string text)
        {
            var line = new StringBuilder();
            line.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(' ').Append(level)
                .Append(" [").Append(Application_UserName).Append('/').Append(Application_Language)
                .Append('/').Append(Application_Version).Append('/').Append(MachineId).Append("] ")
                .Append(text).Append(Environment.NewLine);
            try
            {
                lock (fileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                    File.AppendAllText(LogFilePath, line.ToString());
                }
            }
            catch (IOException)
            {
                // A log that cannot be written must not stop the caller.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
