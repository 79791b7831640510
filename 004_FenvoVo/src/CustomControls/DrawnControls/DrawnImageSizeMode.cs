namespace FenvoVo.CustomControls.DrawnControls
{
    /// <summary>
    /// Both values are set explicitly, so reordering the members keeps their numbers.
    /// </summary>
    public enum DrawnImageSizeMode
    {
        CenterImage = 0,
        StretchImage = 1,
    }

}
