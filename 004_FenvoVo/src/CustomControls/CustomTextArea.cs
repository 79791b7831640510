/*
 * Multiline text box with a fixed single border, using the theme's non-resizable normal font and
 * the theme's text box background and text colors, all read once at construction.
 */
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
    public class CustomTextArea : System.Windows.Forms.TextBox
    {
        #region Constructor
        public CustomTextArea()
            : base()
        {
            
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.Multiline = true;
            this.BackColor = ObtaRia.Main.CurrentTheme.TextBoxBackColor;
            this.ForeColor = ObtaRia.Main.CurrentTheme.TextForeColor;
        }
        #endregion
    }
}
