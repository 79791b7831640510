/*
 * There are four distinct values, 0 to 3, and every other name aliases one of them.
 */
namespace FenvoVo.CustomControls
{
    public enum TickDisplayMode
    {
        SelectedOnly,
        NotSelectedOnly,
        Always,
        OnSelected = SelectedOnly,
        WhenSelected = SelectedOnly,
        Image = SelectedOnly,
        Transparent_Bkcolor = SelectedOnly,
        ShowAlways = Always,
        CheckBox = Always,
        TickAndText = Always,
        MouseHover = SelectedOnly,
        SmoothImage = SelectedOnly,
        Full = Always,
        BottomRightCorner = Always,
        /// <summary>
        /// Never is set to 3 explicitly, the number after Always (2), and TextOnly aliases it.
        /// </summary>
        Never = 3,
        TextOnly = Never,
        SelectedItem = SelectedOnly
    }

}
