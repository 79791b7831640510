/*
 * Guard checks that throw ArgumentNullException with the given name for null objects or null,
 * empty or whitespace-only strings.
 */
using System;

namespace ArgumentGuards
{
	internal static class ArgumentGuard
	{
		public static void NotNull(object parameter, string name)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException(name);
			}
		}

		public static void NotEmptyString(string parameter, string name)
		{
			if (string.IsNullOrWhiteSpace(parameter))
			{
				throw new ArgumentNullException(name);
			}
		}
	}
}
