using System.Collections.Generic;

namespace Common.ServerLogger
{
	public partial class ServerLoggerMessages
	{
		private Dictionary<ServerLogMessageType, string> _messages;

		/// <summary>
		/// Throws KeyNotFoundException when no text is registered for the message type.
		/// </summary>
		public string this[ServerLogMessageType messageType] => _messages[messageType];
	}
}
