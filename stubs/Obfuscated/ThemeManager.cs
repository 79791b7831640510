// Stand-in for an obfuscated part of the program that is not in the first commit: the call
// App.Theming.ThemeManager.Initialize() that the theme and its resource classes make before their
// own work. It does nothing.
namespace App.Theming
{
    public static class ThemeManager
    {
        public static void Initialize()
        {
        }
    }
}
