namespace Common
{
    /// <summary>
    /// The price columns that a filter condition may name by number.
    /// </summary>
    public enum AvailableColumns
    {
        Close
    }
}
