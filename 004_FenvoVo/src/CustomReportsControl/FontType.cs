namespace FenvoVo.CustomReportsControl
{
    /// <summary>The fonts a report's values are shown in; ALL names every value's font.</summary>
    public enum FontType
    {
        ALL
    }
}
