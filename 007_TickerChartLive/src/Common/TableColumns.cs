namespace Common
{
    /// <summary>
    /// Keys of the quote fields as the program's tables and formatting name them.
    /// </summary>
    public static class TableColumns
    {
        // The last trade price.
        public const string Last = "LAST";
    }
}
