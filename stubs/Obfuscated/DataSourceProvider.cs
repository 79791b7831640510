// Stand-in for an obfuscated part of the program that is not in the first commit:
// DataSourceProvider.GetString, which hides strings (the technical strategy dialogs of 007 call
// it). It decodes nothing: it gives back the number it was handed, as text.
using System.Globalization;

public static class DataSourceProvider
{
    public static string GetString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
