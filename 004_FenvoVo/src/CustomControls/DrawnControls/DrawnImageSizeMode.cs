/*
 * Just two distinct values exist, CenterImage (0) and StretchImage (1). Every other member aliases
 * one of them, so Tile equals Stretch and a switch cannot list the two as separate cases.
 */
namespace FenvoVo.CustomControls.DrawnControls
{
    public enum DrawnImageSizeMode
    {
        CenterImage = 0,
        StretchImage = 1,
        Normal = CenterImage,
        Actual = CenterImage,
        ActualSize = CenterImage,
        NormalSize = CenterImage,
        NoScale = CenterImage,
        DO_NOT_STRETCH_IMAGE = CenterImage,
        StretchToFit = StretchImage,
        FitToDrawingBounds = StretchImage,
        Adjust = StretchImage,
        Tile = StretchImage,
        Stretch = StretchImage,
        AutoFit = StretchImage
    }

}
