/*
 * Holds two enums for menu alignment and menu item style.
 */
namespace FenvoVo.CustomMenu
{
    public class Utilities
    {

        public enum FlatMenuAlignment
        {
            CenterAlign = 0,
            LeftAlign = 1,
            RightAlign = 2,
            BottomAlign = 3,
            /// <summary>
            /// TopAlign and VCenterAlign implicitly take 4 and 5.
            /// </summary>
            TopAlign,
            VCenterAlign
        }

        public enum FlatMenuItemStyle
        {
            Regular = 0,
            Separator = 1,
            Application = 2,
            Expander = 3,
            /// <summary>
            /// Aliases, so Custom1 equals Application and Custom2 equals Separator.
            /// </summary>
            Custom1 = Application,
            Custom2 = Separator
        }

    }
}
