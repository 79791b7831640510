/*
 * Builds a fixed-height order-details row with a localized market caption on one side and an empty
 * value label on the other, both colored and given fonts from the current theme. The constructor
 * runs InitializeComponent first, so the control is already 250 by 35 when InitDesign places and
 * adds the two labels. UpdateLayout then mirrors them for Arabic, and SetControlsText fills in the
 * text last. UpdateLayout reads this.Width and walks this.Controls, so running it before either of
 * the first two calls would mirror against the wrong width or over no children.
 */
namespace TickerChartLive.Views.Controls.Trading.Common
{
    using FenvoVo.CustomControls;
    using ObtaRia;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::Common;

    public class OrderMarketPriceControl : System.Windows.Forms.UserControl
    {
        private CustomLabel lblText;
        /// <summary>
        /// Anchored to the right, or to the left in Arabic, so it stays on the far side when the
        /// row is resized.
        /// </summary>
        private CustomLabel lblVal;
        public OrderMarketPriceControl()
        {
            // Set before the child labels exist; both labels use a transparent back color, so this
            // color shows through them.
            this.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();
            InitDesign();
            UpdateLayout();
            SetControlsText();
        }
        private void InitDesign()
        {

            this.lblText = new CustomLabel();
            this.lblVal = new CustomLabel();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.BackColor = Color.Transparent;
            this.lblText.TextAlign = ContentAlignment.MiddleLeft;
            this.lblText.RightToLeft = !GlobalFlags.IsArabic ? RightToLeft.No : RightToLeft.Yes;
            this.lblText.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            this.lblText.NonResizableFont = true;
            this.lblText.Location = new Point(5, 0);
            this.lblText.Size = new Size(70, 35);
            this.lblText.Anchor = (AnchorStyles.Left);
            //
            // lblVal
            //
            this.lblVal.BackColor = Color.Transparent;
            this.lblVal.RightToLeft = !GlobalFlags.IsArabic ? RightToLeft.No : RightToLeft.Yes;
            // lblVal gets no explicit width, so its default width decides where its right edge
            // falls.
            this.lblVal.Location = new Point(90, 0);
            this.lblVal.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
            this.lblVal.Height = 35;
            this.lblVal.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            this.lblVal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // OrderMarketPriceControl
            // 
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblVal);
            this.ResumeLayout();
        }
        private void SetControlsText()
        {
            this.lblText.Text = TextDictionary.Main.Market.ArabizingFormText();
            // The value label starts empty; this class sets no other text on it.
            this.lblVal.Text = string.Empty;
        }
        private void UpdateLayout()
        {
            // Left-to-right builds keep the positions from InitDesign untouched.
            if (!GlobalFlags.IsArabic)
                return;

            this.lblText.RightToLeft = RightToLeft.Yes;
            this.lblText.Anchor = (AnchorStyles.Right);

            this.lblVal.RightToLeft = RightToLeft.Yes;
            this.lblVal.Anchor = (AnchorStyles.Left);

            // Each child's gap from the left edge becomes its gap from the right edge: with Width
            // 250, lblText at Left 5 and Width 70 moves to Left 250 - 70 - 5 = 175 and ends 5
            // pixels from the right.
            foreach (Control item in this.Controls)
                item.Location = new Point(this.Width - item.Width - item.Left, item.Top);
        }

        #region Component Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components holds only the container made in InitializeComponent; the labels live
                // in Controls and are disposed by the base call.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(250, 35);
            this.MinimumSize = this.Size;
        }
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
