/*
 * An Exception subclass that carries only a message and no other state.
 */
using System;
namespace Common
{
	public class LoggedAsServerMessageException : Exception
	{
		public LoggedAsServerMessageException(string message) : base(message)
		{
		}
	}
}
