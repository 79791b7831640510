namespace FenvoVo.CustomControls.DrawnControls
{
    /// <summary>
    /// Members are numbered 0 to 3 implicitly, and AlwaysShow is the default value.
    /// </summary>
    public enum DrawnImageBorderType
    {
        AlwaysShow,
        ShowIfNoImage,
        ShowIfThereIsImage,
        NeverShow
    }

}
