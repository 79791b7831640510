/*
 * Shows a centered message that a symbol is not listed: a theme image above one line holding the
 * symbol and the translated "is", with a translated "is not listed!!!!" line beneath. Assigning
 * SelectedSymbol triggers the whole layout. UpdateControlsLocation hides the four children,
 * measures the symbol and stacks the items around the control's middle with 20 px gaps, centering
 * each row horizontally. UpdateLayout then mirrors the positions for Arabic before everything is
 * shown again. The symbol label has no text of its own; its Paint handler draws SelectedSymbol
 * with _symbolForeColor and _defaultFont.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Common.ServerLogger;
using ObtaRia;
using Common;
using TickerChartLive.Services.TextTranslation;

namespace FenvoVo.CustomControls.AutoCompleteTextBox
{
    public class ErrorMessageControl : UserControl
    {
        /// <summary>
        /// Backing field for SelectedSymbol; it holds the symbol text, not a company object.
        /// </summary>
        private string _selectedCmp;
        private Color _symbolForeColor;
        private Font _defaultFont;

        /// <summary>
        /// Gap between the stacked items, in pixels; half of it is used in a few places.
        /// </summary>
        private int _defaultDistanceInPx;

        private PictureBox _picBx;
        private CustomLabel _lblSymbol;
        private CustomLabel _lblIs;
        private CustomLabel _lblIsNotListed;

        private System.ComponentModel.IContainer components;

        public string SelectedSymbol
        {
            get
            {
                return _selectedCmp;
            }
            set
            {
                // Layout is recomputed only here, from the current Width and Height. If the symbol
                // is assigned before the control has its final size, the positions stay computed
                // for the old size until the next assignment.
                _selectedCmp = value;
                UpdateControlsLocation();
            }
        }

        public ErrorMessageControl()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            _symbolForeColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends;
            _defaultFont = ObtaRia.Main.CurrentTheme.Header2Font.NonResizableFont;

            _defaultDistanceInPx = 20;

            InitializeComponent();
            InitDesigner();
        }

        void InitDesigner()
        {
            _picBx = new PictureBox();

            _lblSymbol = new CustomLabel();            
            _lblIs = new CustomLabel();
            _lblIsNotListed = new CustomLabel();

            this.SuspendLayout();

            _picBx.BackColor = System.Drawing.Color.Transparent;
            _picBx.Image = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_EmptyWorkSpacesImage;
            // The box takes the image's size, and this Height enters the vertical centering.
            _picBx.Size = _picBx.Image.Size;

            _lblSymbol.BackColor = System.Drawing.Color.Transparent;   
            
            // Height stays fixed at 25 px; each layout replaces the width with the measured symbol
            // width, capped at 400 by MaximumSize.
            _lblSymbol.Size = new Size(400, 25);
            _lblSymbol.MaximumSize = new Size(400, 25);
            _lblSymbol.NonResizableFont = false;
            // The label's own Text stays unset; the symbol is drawn by LblSymbol_Paint.
            _lblSymbol.Paint += LblSymbol_Paint;
            
            _lblIs.BackColor = System.Drawing.Color.Transparent;
            _lblIs.AutoSize = true;
            _lblIs.SetFont(ObtaRia.Main.CurrentTheme.Header2Font.NonResizableFont);
            _lblIs.NonResizableFont = true;
            _lblIs.Text = TcTextTranslation.ArabizingFormText("is", 6);
            
            _lblIsNotListed.BackColor = System.Drawing.Color.Transparent;
            _lblIsNotListed.AutoSize = true;
            _lblIsNotListed.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            _lblIsNotListed.Text = TcTextTranslation.ArabizingFormText("is not listed!!!!", 7);
            _lblIsNotListed.NonResizableFont = true;
      
            // 
            // SearchTextBoxControl
            // 
            this.Controls.Add(_picBx);
            this.Controls.Add(_lblSymbol);
            this.Controls.Add(_lblIs);
            this.Controls.Add(_lblIsNotListed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// When GlobalFlags.IsArabic is set, mirrors each child horizontally inside this control:
        /// new Left = Width - child width - old Left. With Width 400, a 100 px child at Left 50
        /// moves to 250. Because UpdateControlsLocation recomputes every Left before calling this,
        /// repeated layouts do not mirror twice.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
                foreach (Control curChildControl in Controls)
                {
                    curChildControl.Location = new Point(Width - curChildControl.Width - curChildControl.Left, curChildControl.Top);
                }
            }
        }

        /// <summary>
        /// Hides the children while they move, and the finally block shows them again even if
        /// measuring or positioning throws.
        /// </summary>
        private void UpdateControlsLocation()
        {
            int totalHeight = 0;

            try
            {
                _lblSymbol.Visible = _lblIs.Visible = _lblIsNotListed.Visible = _picBx.Visible = false;

                _lblSymbol.Left = _lblIs.Left = _lblIsNotListed.Left = _picBx.Left = 0;

                totalHeight = 0;

                SizeF size = TextRenderer.MeasureText(SelectedSymbol, _defaultFont);
                _lblSymbol.Width = (int)Math.Ceiling(size.Width);

                // Top of the centered stack: half the height minus half the sum of four gaps, the
                // image, the symbol line and both text heights. With Height 300, 20 px gaps, a 64
                // px image, a 25 px symbol, a 20 px "is" and a 24 px last line, the sum is 213, so
                // the top is 150 - 106 = 44.
                totalHeight = Height / 2 - (_defaultDistanceInPx + _picBx.Height + _defaultDistanceInPx + _lblSymbol.Height + _lblIs.PreferredHeight + _defaultDistanceInPx + _lblIsNotListed.PreferredHeight + _defaultDistanceInPx) / 2;

                // Continuing the example, the image lands at 44 + 20 + 10 = 74 and the symbol line
                // at 74 + 64 + 20 = 158.
                _picBx.Top = totalHeight + _defaultDistanceInPx + _defaultDistanceInPx / 2;
                _lblSymbol.Top = _picBx.Bottom + _defaultDistanceInPx;
                // The "is" label shares the symbol's line, 3 px lower except in Arabic.
                _lblIs.Top = _lblSymbol.Top + (GlobalFlags.IsArabic ? 0 : 3);
                _lblIsNotListed.Top = _lblIs.Bottom + _defaultDistanceInPx / 2;

                _picBx.Left = Width / 2 - _picBx.Width / 2;
                // The symbol and "is" are centered as one line. With Width 400, an 80 px symbol
                // and a 20 px "is", the symbol starts at 150 and "is" at 230.
                _lblSymbol.Left = Width / 2 - (_lblSymbol.Width + _lblIs.PreferredWidth) / 2;
                _lblIs.Left = _lblSymbol.Right;

                _lblIsNotListed.Left = Width / 2 - _lblIsNotListed.PreferredWidth / 2;
            }
            finally
            {
                UpdateLayout();

                _lblSymbol.Visible = true;
                _lblIs.Visible = _lblIsNotListed.Visible = _picBx.Visible = true;
            }
        }

        void LblSymbol_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Drawn with the same font the layout measured with and clipped to the label's
                // client area; errors are logged instead of thrown.
                using (SolidBrush textBrush = new SolidBrush(_symbolForeColor))
                    e.Graphics.DrawString(SelectedSymbol, _defaultFont, textBrush, _lblSymbol.ClientRectangle);
            }
            catch (Exception ee)
            {
                ServerLogger.Instance.LogError(ee);
            }
        }

        #region Painter Code

        #endregion Painter Code

        #region Designer Generated Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        #endregion Component Designer generated code

        #endregion Designer Generated Code
    }
}
