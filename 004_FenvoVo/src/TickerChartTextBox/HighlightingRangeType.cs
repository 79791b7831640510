namespace FenvoVo.TickerChartTextBox
{
    /// <summary>
    /// ChangedRange is zero, so it is both the documented default strategy and the value of an
    /// unset field.
    /// </summary>
    public enum HighlightingRangeType
    {
        /// <summary>
        /// Highlight changed range of the text
        /// There aren't any long operations
        /// The default strategy
        /// </summary>
        ChangedRange,
        /// <summary>
        /// Highlight visible range of the text. 
        /// If the text is changed, then highlighting is not loss.
        /// But scrolling is loss.        
        /// </summary>
        VisibleRange,
        /// <summary>
        /// Highlight all text range
        /// Highlighter must work quickly, otherwise lost quality of highlighting. 
        /// </summary>
        AllTextRange
    }

}
