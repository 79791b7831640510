/*
 * Three values numbered 0 to 2, with Hidden as 0 and the default.
 */
namespace FenvoVo.AutoCompleteMenu
{
    public enum CompareResult { Hidden, Visible, VisibleAndSelected }

}
