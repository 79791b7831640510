/*
 * Two style choices, Normal (0) and UnderLine (1).
 */
namespace FenvoVo.CustomControls.ComboBox
{
    public enum CustomComboBoxStyle
    {
        Normal,
        UnderLine
    }

}
