/*
 * Returns the stored text for a message type by indexing messageTexts with it.
 */
using System.Collections.Generic;

namespace Common.ServerLogger
{
	public partial class ServerLoggerMessages
	{
		public string this[ServerLogMessageType messageType] => messageTexts[messageType];
	}
}
