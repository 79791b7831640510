// Stand-in for an obfuscated part of the program that is not in the first commit:
// Common.Tools.DecryptStaticText(text, key), which hides a string. It decodes nothing: it gives
// back the text it was handed.
namespace Common
{
    public static class Tools
    {
        public static string DecryptStaticText(string text, int key)
        {
            return text;
        }
    }
}
