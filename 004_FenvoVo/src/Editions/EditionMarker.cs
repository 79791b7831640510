/*
 * Internal class holding a private static flag and a static Initialize method.
 */
namespace Editions
{
	internal class EditionMarker
	{
		private static bool isInitialized;

		internal static void Initialize()
		{
		}
	}
}
