/*
 * There are only four distinct values, 0 to 3. Every other name is an alias, and all of them
 * except None map to AlwaysShow (0).
 */
namespace FenvoVo.CustomControls.DrawnControls
{
    public enum DrawnImageBorderType
    {
        AlwaysShow,
        ShowIfNoImage,
        ShowIfThereIsImage,
        NeverShow,
        None = NeverShow,
        Border = AlwaysShow,
        Both = AlwaysShow,
        Bottom = AlwaysShow,
        Circle = AlwaysShow,
        ControlBorder = AlwaysShow,
        Left = AlwaysShow,
        Right = AlwaysShow,
        RoundedRect = AlwaysShow,
        Top = AlwaysShow,
        WITH_LIGHT_DARK_SHADOW = AlwaysShow,
        Normal = AlwaysShow
    }

}
