/*
 * Guard helpers that throw ArgumentNullException carrying the parameter name for a null object, or
 * for a string that is null, empty or whitespace only.
 */
using System;

namespace ArgumentGuards
{
	internal static class ArgumentGuard
	{
		public static void NotNull(object parameter, string name)
		{
			bool flag = parameter == null;
			if (flag)
			{
				throw new ArgumentNullException(name);
			}
		}

		public static void NotEmptyString(string parameter, string name)
		{
			bool flag = string.IsNullOrWhiteSpace(parameter);
			if (flag)
			{
				throw new ArgumentNullException(name);
			}
		}
	}
}
