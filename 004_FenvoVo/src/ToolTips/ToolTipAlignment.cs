/*
 * Positions run from 1 to 28 without gaps. Left starts at 1, the implicit members continue to
 * CenterParent (16), and the explicit ones go on from 17 to 28; the rest are aliases.
 */
namespace FenvoVo.ToolTips
{
    public enum ToolTipAlignment
    {
        Left=1,
        Right,
        TopCenterParent,
        BottomCenterParent,
        BehindParent,
        CertainPoint,
        Custom,
        ParentTop_ParentLeft,
        ParentTop_ParentRight,
        ParentBottom_ParentLeft,
        ParentBottom_ParentRight,
        ParentTop_EndsWithParentLeft,
        ParentTop_EndsWithParentRight,
        ParentBottom_EndsWithParentLeft,
        ParentBottom_EndsWithParentRight,
        CenterParent,
        /// <summary>
        /// Explicit numbers resume right after CenterParent (16), so inserting a member above would
        /// push CenterParent onto 17, the value of CLU.
        /// </summary>
        CLU = 17,
        BRU = 18,
        BottomCenter = 19,
        TopRightCorner = 20,
        BottomRight = 21,
        AboveHostRight = 22,
        TopLeft = 23,
        Bottom = 24,
        BottomTop = 25,
        Right_Center_Screen = 26,
        BottomLeft = 27,
        AboveHostLeft = 28,
        LeftOfControl = Left,
        RightOfControl_OrBelow = Right,
        TopCenterToEachOther = TopCenterParent,
        TopCenterToOpposite = TopCenterParent,
        /// <summary>
        /// None is 0 even though it is declared late, so default(ToolTipAlignment) is None rather
        /// than Left.
        /// </summary>
        None = 0,
        LeftTop = Left
    }

}
