/*
 * Keeps a map from server log message type to text, created empty before the constructor calls
 * InitMessageTexts.
 */
using System.Collections.Generic;

namespace Common.ServerLogger
{
    public partial class ServerLoggerMessages
    {
        private Dictionary<ServerLogMessageType, string> messageTexts;

        public ServerLoggerMessages()
        {
            messageTexts = new Dictionary<ServerLogMessageType, string>();
            InitMessageTexts();
        }
    }
}
