/*
 * Severity of a console message: Error is zero, Information is one.
 */
namespace Common.ServerLogger
{
	public enum ConsoleMessageType
	{
		Error,
		Information
	}
}
