namespace FenvoVo.CustomControls
{
    /// <summary>
    /// Members are numbered implicitly, so inserting one shifts the numeric values of the later
    /// ones.
    /// </summary>
    public enum TickDisplayMode
    {
        SelectedOnly,
        NotSelectedOnly,
        Always
    }

}
