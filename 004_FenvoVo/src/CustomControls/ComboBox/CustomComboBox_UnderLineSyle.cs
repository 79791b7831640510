/*
 * Sets up CustomComboBox for the underline style, passing null to the base constructor, making the
 * normal and hover backgrounds transparent, and taking the hover text and arrow colours from the
 * theme's focused border colour.
 */
using System.Windows.Forms;
using System.Drawing;
using Common;

namespace FenvoVo.CustomControls.ComboBox
{
    public class CustomComboBox_UnderLineSyle : CustomComboBox
    {
        public CustomComboBox_UnderLineSyle()
            : base(null)
        {
            KeyCheckUtils.PermissionCheckingUtils.EstimatePermmison();

            ComboBox_BackColor = Color.Transparent;
            ComboBox_MouseOverBackColor = Color.Transparent;
            ComboBoxStyle = CustomComboBoxStyle.UnderLine;
            ComboBox_MouseOverTextColor = ObtaRia.Main.CurrentTheme.ComboBoxBorderColorOnFoucs;
            ComboBox_MouseOverArrowColor = ObtaRia.Main.CurrentTheme.ComboBoxBorderColorOnFoucs;
        }
    }
}
