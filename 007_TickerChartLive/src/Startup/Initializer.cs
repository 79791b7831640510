/*
 * Internal static Initialize entry point alongside a private static initialized flag.
 */
namespace Startup
{
	internal class Initializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
