namespace FenvoVo.TickerChartTextBox
{
    /// <summary>
    /// WordWrapControlWidth is zero and the default; values 0 and 1 wrap on words, and 2 and 3 wrap
    /// on chars.
    /// </summary>
    public enum WordWrapMode
    {
        /// <summary>
        /// Text will be wrapped on word boundaries with control's width.
        /// </summary>
        WordWrapControlWidth,
        /// <summary>
        /// Text will be wrapped on word boundaries
        /// </summary>
        WordWrapPreferredWidth,
        /// <summary>
        /// Text will be wrapped on char boundaries with control's width
        /// </summary>
        CharWrapControlWidth,
        /// <summary>
        /// Text will be wrapped on char boundaries.        
        /// </summary>
        CharWrapPreferredWidth,
        Default = WordWrapControlWidth
    }
}
