namespace TickerChartLib
{
    /// <summary>
    /// How FormulaLabel.DrawString places its text across the label: near (left), centre or far
    /// (right). The other names are the ones other callers use for the same three places.
    /// </summary>
    public enum FormulaAlign
    {
        Left,
        Center,
        Right,
        left = Left,
        right = Right,
        NearAlign = Left,
        FarAlign = Right
    }
}
