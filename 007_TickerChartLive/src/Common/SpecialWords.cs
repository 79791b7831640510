namespace Common
{
    /// <summary>
    /// Plain texts that the program joins or splits with.
    /// </summary>
    public static class SpecialWords
    {
        public const string SINGLE_SPACE_STRING = " ";
    }
}
