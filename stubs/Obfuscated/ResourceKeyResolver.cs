// Stand-in for an obfuscated part of the program that is not in the first commit: the resolver
// behind the themes' hidden resource keys and font name (App.Resources.ResourceKeyResolver, read
// as GetString, tE1kD1vbB and Resolve). It decodes nothing: each call gives back the number it was
// handed, as text, so a lookup keyed by it finds the placeholder shipped under that number.
using System.Globalization;

namespace App.Resources
{
    public static class ResourceKeyResolver
    {
        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        public static string tE1kD1vbB(int id)
        {
            return GetString(id);
        }

        public static string Resolve(int id)
        {
            return GetString(id);
        }
    }
}
