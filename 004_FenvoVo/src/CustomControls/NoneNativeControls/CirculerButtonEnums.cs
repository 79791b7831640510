/*
 * Two enums: text gravity (Bottom, Top, Right) and shape (Circule, Square), each numbered from 0.
 */
namespace FenvoVo.CustomControls.NoneNativeControls
{
    public enum CirculerButtonTextGravity
    {
        Bottom,
        Top,
        Right
    }

    public enum CirculerButtonShape { Circule, Square }
}
