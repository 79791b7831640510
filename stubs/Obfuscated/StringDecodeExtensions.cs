// Stand-in for an obfuscated part of the program that is not in the first commit:
// "text".Decode(), which hides a string. It decodes nothing: it gives back the text it was handed.
public static class StringDecodeExtensions
{
    public static string Decode(this string text)
    {
        return text;
    }
}
