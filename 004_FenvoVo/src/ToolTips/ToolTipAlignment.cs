/*
 * Names tooltip placements. The members count up from 1 (Left) to 16 (CenterParent), and every
 * later name is an alias of one of these.
 */
namespace FenvoVo.ToolTips
{
    public enum ToolTipAlignment
    {
        /// <summary>
        /// Starting at 1 leaves 0, the default value of an unset field, without a name.
        /// </summary>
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
        CLU = Custom,
        BRU = BehindParent,
        BottomCenter = BottomCenterParent,
        TopRightCorner = ParentTop_ParentRight,
        BottomRight = ParentBottom_ParentRight,
        AboveHostRight = ParentTop_ParentRight,
        TopLeft = ParentTop_ParentLeft,
        /// <summary>
        /// Bottom, BottomTop and BottomLeft all equal ParentBottom_ParentLeft (10).
        /// </summary>
        Bottom = ParentBottom_ParentLeft,
        BottomTop = ParentBottom_ParentLeft,
        Right_Center_Screen = Right,
        BottomLeft = ParentBottom_ParentLeft,
        AboveHostLeft = ParentTop_ParentLeft,
        LeftOfControl = Left,
        RightOfControl_OrBelow = Right,
        TopCenterToEachOther = TopCenterParent,
        TopCenterToOpposite = TopCenterParent,
        /// <summary>
        /// None is 7, the same as Custom, not zero.
        /// </summary>
        None = Custom,
        LeftTop = Left
    }

}
