// Stand-in for an obfuscated part of the program that is not in the first commit: StringTable.Get
// and StringTable.GetString, which hide strings. It decodes nothing: it gives back the number it was
// handed, as text.
using System.Globalization;

public static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    public static string GetString(int id)
    {
        return Get(id);
    }
}
