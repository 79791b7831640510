/*
 * Lists the application's selectable color themes as enum values.
 */
namespace ObtaRia
{
	public enum ApplicationTheme
	{
		DarkTheme,
		LightTheme,
		LightBlueTheme,
		WhiteTheme,
		DarkGray,
		LightGray,
		Black,
		BlackOnYellow,
		BlackandBrown,
		Classic,
		/// <summary>
		/// Alias with DarkTheme's value, so the two compare equal.
		/// </summary>
		DarkArabic = DarkTheme
	}
}
