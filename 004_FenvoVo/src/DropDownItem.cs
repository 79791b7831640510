/*
 * Draws a label-based drop-down row that takes its colours and font from the current theme when
 * constructed, and paints a gradient hover box behind its text while hovered or selected.
 */
using System.Windows.Forms;
using System.Drawing;
using Common;

namespace FenvoVo
{
    public class DropDownItem : Label
    {
        Color backColor1;
        Color backColor2;
        Color borderColor;
        FontMapper mLabelFont;
        Color NormalTextColor;
        Color HighlightColor;

        bool _isMouseIn;
        /// <summary>
        /// Setting MouseIn or Selected invalidates the control so that OnPaintBackground redraws
        /// the highlight.
        /// </summary>
        public bool MouseIn
        {
            set
            {
                _isMouseIn = value;
                Invalidate();
            }
            get { return _isMouseIn; }
        }

        bool _isSelected;
        public bool Selected
        {
            set
            {
                _isSelected = value;
                Invalidate();
            }
            get { return _isSelected; }
        }
        public DropDownItem()
        {
            backColor1 = ObtaRia.Main.CurrentTheme.ComboBoxItemHoverBackColor1;
            backColor2 = ObtaRia.Main.CurrentTheme.ComboBoxItemHoverBackColor2;
            borderColor = ObtaRia.Main.CurrentTheme.ComboBoxItemBorderColor;
            mLabelFont = ObtaRia.Main.CurrentTheme.SmallFont;
            NormalTextColor = ObtaRia.Main.CurrentTheme.ComboBoxItemBackColor;
            HighlightColor = ObtaRia.Main.CurrentTheme.ComboBoxItemTextColor;
            BackColor = BackColor;
            ForeColor = HighlightColor;
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
        }

        /// <summary>
        /// The getter always returns the theme font captured in the constructor; assigned values go
        /// to the base font but are not what this property reports.
        /// </summary>
        public override Font Font
        {
            get { return mLabelFont.Font; }
            set { base.Font = value; }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            if (MouseIn || Selected)
            {
                // The box is inset from the control edges: it starts one pixel down and is two
                // pixels narrower and four shorter than the client area.
                DrawingUtils.DrawGradientColoredHover(pevent.Graphics, new Rectangle(0, 1, Width - 2, Height - 4), backColor1, backColor2, borderColor, 2, 0, 0, 0, 0);
            }
        }
    }
}
