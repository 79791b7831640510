/*
 * Only two distinct values exist, Regular (0) and Separator (1); the other five names are aliases
 * of Regular.
 */
namespace FenvoVo.AutoHideToolbar
{
    public enum ItemStyle { Regular, Separator, AllRounded = Regular, CheckBox = Regular, EqualWordPadding = Regular, RoundButtons = Regular, Text = Regular }

}
