/*
 * Paints a radio button by hand in theme colors: a 13 px circle whose outline color reflects the
 * checked and focus state, a gradient dot when checked, and the text centered in a box just after
 * the circle. Both boxes go through DrawingUtils.rtl for right-to-left layout. Font comes from a
 * FontMapper chosen by NonResizableFont, and the text color switches between the theme's enabled
 * and disabled colors at construction and whenever Enabled changes.
 */
using Common;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
    public class CustomRadioButton : RadioButton, IPainter
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        /// <summary>
        /// Keeps ForeColor in step with Enabled, using the same choice as the constructor.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            this.ForeColor = this.Enabled ? ObtaRia.Main.CurrentTheme.RadioButtonForeColor : ObtaRia.Main.CurrentTheme.DisabledRadioButtonForeColor;
        }

        #region Properties
        public FontMapper FontMapper { private get; set; }

        public bool NonResizableFont
        {
            private get;
            set;
        }

        /// <summary>
        /// Reads return FontMapper.Font, or FontMapper.NonResizableFont when NonResizableFont is
        /// true. The setter writes base.Font, which this getter does not return. FontMapper must be
        /// non-null whenever Font is read; the constructor assigns the theme's NormalFont.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                if (this.NonResizableFont == false)
                {
                    return this.FontMapper.Font;
                }
                return this.FontMapper.NonResizableFont;

            }
            set
            {
                base.Font = value;
            }
        }
        #endregion


        #region Fields

        /// <summary>
        /// Theme colors are copied here at field initialization and again in the constructor.
        /// </summary>
        private Color _backColor = ObtaRia.Main.CurrentTheme.RadioButtonBackColor;

        private Color _borderColor = ObtaRia.Main.CurrentTheme.RadioButtonBorderColor;
        private Color _customCheckedColor = ObtaRia.Main.CurrentTheme.RadioButtonCheckedBorderColor;
        private Color _customFocusedBorderColor = ObtaRia.Main.CurrentTheme.RadioButtonFocusedBorderColor;
        private Color _customTickColor1 = ObtaRia.Main.CurrentTheme.RadioButtonTickColor1;
        private Color _customTickColor2 = ObtaRia.Main.CurrentTheme.RadioButtonTickColor2;

        #endregion

        #region Constructor
        public CustomRadioButton()
        {
            
            _backColor = ObtaRia.Main.CurrentTheme.RadioButtonBackColor;

            _borderColor = ObtaRia.Main.CurrentTheme.RadioButtonBorderColor;
            _customCheckedColor = ObtaRia.Main.CurrentTheme.RadioButtonCheckedBorderColor;
            _customFocusedBorderColor = ObtaRia.Main.CurrentTheme.RadioButtonFocusedBorderColor;
            _customTickColor1 = ObtaRia.Main.CurrentTheme.RadioButtonTickColor1;
            _customTickColor2 = ObtaRia.Main.CurrentTheme.RadioButtonTickColor2;

            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.ForeColor = this.Enabled ? ObtaRia.Main.CurrentTheme.RadioButtonForeColor : ObtaRia.Main.CurrentTheme.DisabledRadioButtonForeColor;
            this.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;

            // Turned off so the back color is not taken from visual styles.
            this.UseVisualStyleBackColor = false;
        }
        #endregion

        protected override void OnPaint(PaintEventArgs pevent)
        {
            DrawingUtils.paintMe(this, pevent);
        }

        public void DoPaintMe(PaintEventArgs e)
        {
            SmoothingMode previousSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                // With user painting and AllPaintingInWmPaint, no separate erase happens, so the
                // background is painted here before the circle, dot and text.
                this.OnPaintBackground(e);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // Example: Height 23 and zero Padding give a 13 by 13 circle at x 2, y 5; the text
                // box then starts at x 17 and spans the full height.
                Rectangle circleRect = new Rectangle(this.Padding.Left + 2, this.Padding.Top, 13, 13);
                circleRect.Offset(0, (this.Height - 13) / 2);
                SizeF sizeF = TextUtils.MeasureString(e.Graphics, this.Text, this.Font);

                Rectangle textRect = new Rectangle(circleRect.Right + 2, 0, (int)Math.Ceiling(sizeF.Width), this.Height);

                circleRect = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, circleRect, this.ClientRectangle);
                textRect = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, textRect, this.ClientRectangle);

                using (SolidBrush brush = new SolidBrush(this._backColor))
                {
                    e.Graphics.FillEllipse(brush, circleRect);
                }


                // Outline color is the focused color when checked and focused, the checked color
                // when checked without focus, and the plain border color when unchecked.
                Color selectedColor = this._customCheckedColor;


                if (this.Checked && this.Focused)
                {
                    selectedColor = this._customFocusedBorderColor;
                }
                else if (!this.Checked)
                {
                    selectedColor = this._borderColor;
                }


                using (System.Drawing.Pen borderPen = new System.Drawing.Pen(selectedColor, 1))
                {
                    e.Graphics.DrawEllipse(borderPen, circleRect);
                }

                // Integer division makes the inset 3 px per side, so the dot is 13 - 6 = 7 px
                // across.
                int innerCircleMargine = 7;

                if (this.Checked)
                {
                    Rectangle innerCircleRect = circleRect;
                    innerCircleRect.Inflate((innerCircleMargine / 2) * -1, (innerCircleMargine / 2) * -1);



                    // The gradient runs vertically from the dot's top to one pixel past its
                    // bottom, from the first tick color to the second.
                    using (LinearGradientBrush checkedBrush = new LinearGradientBrush(new Point(0, innerCircleRect.Y), new Point(0, innerCircleRect.Bottom + 1), this._customTickColor1, this._customTickColor2))
                    {
                        e.Graphics.FillEllipse(checkedBrush, innerCircleRect);
                    }

                }


                // No wrapping, and the text is centered on both axes within the measured text box.
                StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Center, StringAlignment.Center);
                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(this.Text, this.Font, textBrush, textRect, stringFormat);
                }


            }
            finally
            {
                e.Graphics.SmoothingMode = previousSmoothingMode;
            }
        }
    }
}
