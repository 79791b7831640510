/*
 * Builds a themed price-entry row from a caption label, a numeric plus/minus editor and a
 * downward-arrow button, and exposes the editor's settings through pass-through properties. Edits
 * in the editor are raised again as ValueChanged with this control as sender. A left click on the
 * arrow raises PriceToolTipRequested with the button's bounds, so a host can show something beside
 * it. The class also implements IAnimatedControl so AnimationService can flash its BackColor, and
 * every BackColor change, animated or not, is copied to the editor by the BackColorChanged
 * handler. Construction runs in this order: size, children, Arabic mirroring, then text.
 */
namespace TickerChartLive.Views.Controls.Trading.Common
{
    using global::Common.Animation;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.NumericPlusMinusControl;
    using FenvoVo.CustomControls.ValueChangedEventArg;
    using ObtaRia;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using global::Common;

    public class OrderPriceSelectorControl : UserControl, IAnimatedControl
    {
        #region Nested Types

        /// <summary>
        /// Receives the arrow button's Bounds, which are relative to this control rather than to
        /// the screen.
        /// </summary>
        public delegate void PriceToolTipRequestedEventHandler(Rectangle bounds);

        #endregion

        #region Events

        /// <summary>
        /// Raised with this control as sender and the editor's own event args passed through
        /// unchanged.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        public event PriceToolTipRequestedEventHandler PriceToolTipRequested;

        #endregion

        #region Properties

        /// <summary>
        /// This property and the three below keep no state of their own; each reads and writes the
        /// editor created in InitDesigner.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return this.numericPlusMinusControl.DecimalPlaces;
            }
            set
            {
                this.numericPlusMinusControl.DecimalPlaces = value;
            }
        }
        public bool ReadOnly
        {
            get
            {
                return this.numericPlusMinusControl.ReadOnly;
            }
            set
            {
                this.numericPlusMinusControl.ReadOnly = value;
            }
        }
        public decimal Step
        {
            get
            {
                return this.numericPlusMinusControl.Step;
            }
            set
            {
                this.numericPlusMinusControl.Step = value;
            }
        }
        public decimal NumValue
        {
            get { return this.numericPlusMinusControl.NumValue; }
            set { this.numericPlusMinusControl.NumValue = value; }
        }

        #endregion

        public OrderPriceSelectorControl()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();
            InitDesigner();
            UpdateLayout();
            SetControlsText();

            // Subscribed after InitDesigner: the editor copies the starting color during setup,
            // and this handler covers later changes, including every animation step.
            this.BackColorChanged += this.PriceSelectorControl_BackColorChanged;
            // Releases the flashing animation, if one was started, when the control is disposed.
            this.Disposed += this.OrderPriceSelectorControl_Disposed; ;
        }
        private void InitDesigner()
        {
            // Set before the editor is created because the editor copies this color a few lines
            // below.
            this.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            this.lbl = new CustomLabel();
            #region lbl
            // 
            // lbl
            // 
            this.lbl.BackColor = Color.Transparent;
            this.lbl.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbl.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            this.lbl.NonResizableFont = true;
            this.lbl.Location = new Point(5, 0);
            this.lbl.Size = new Size(70, 35);
            #endregion

            this.numericPlusMinusControl = new NumericPlusMinusControl();
            #region numericPlusMinusControl
            this.numericPlusMinusControl.DecimalPlaces = 2;
            this.numericPlusMinusControl.Step = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericPlusMinusControl.BackColor = this.BackColor;
            this.numericPlusMinusControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // Placed 35 pixels in from the right to leave room for the arrow button; the editor's
            // default width decides its left edge.
            this.numericPlusMinusControl.Location = new Point(this.Width - this.numericPlusMinusControl.Width - 35, 0);
            this.numericPlusMinusControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
            this.numericPlusMinusControl.Height = 35;
            this.numericPlusMinusControl.ValueChanged += this.NumericPlusMinusControl_ValueChanged;
            #endregion


            this.btnPriceToolTip = new ImagedButton();
            #region btnPriceToolTip
            this.btnPriceToolTip.Top = 5;
            // With the 35-pixel height from InitializeComponent the button is 30 by 35, and the
            // next line puts it at X = 250 - 30 - 5 = 215.
            this.btnPriceToolTip.Size = new Size(this.Height - 5, this.Height);
            this.btnPriceToolTip.Location = new Point(this.Width - this.btnPriceToolTip.Width - 5, 0);
            this.btnPriceToolTip.BackgroundImage_Idle = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            this.btnPriceToolTip.BackgroundImage_Hover = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Hover_Downward_Arrow;
            this.btnPriceToolTip.BackgroundImage_Disabled = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            this.btnPriceToolTip.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnPriceToolTip.MouseClick += this.BtnPriceToolTip_MouseClick;
            #endregion
            // 
            // PriceSelectorControl
            // 
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.numericPlusMinusControl);
            this.Controls.Add(this.btnPriceToolTip);
        }
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.lbl.RightToLeft = RightToLeft.Yes;
            this.lbl.Anchor = (AnchorStyles.Right);

            this.numericPlusMinusControl.RightToLeft = RightToLeft.Yes;
            this.numericPlusMinusControl.Anchor = (AnchorStyles.Left);

            this.btnPriceToolTip.Anchor = (AnchorStyles.Left);

            // Mirrors each child's left gap to a right gap; for example, the arrow button at Left
            // 215 and Width 30 moves to 250 - 30 - 215 = 5.
            foreach (Control item in this.Controls)
                item.Location = new Point(this.Width - item.Width - item.Left, item.Top);
        }
        private void SetControlsText()
        {
            this.lbl.Text = TextDictionary.Main.Price.ArabizingFormText();
        }
        private void BtnPriceToolTip_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click requests the tooltip; other mouse buttons are ignored.
            if (e.Button != MouseButtons.Left)
                return;

            // With no subscriber the click has no effect.
            if (this.PriceToolTipRequested != null)
                this.PriceToolTipRequested(this.btnPriceToolTip.Bounds);
        }
        private void NumericPlusMinusControl_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(this, e);
        }
        private void PriceSelectorControl_BackColorChanged(object sender, EventArgs e)
        {
            this.numericPlusMinusControl.BackColor = this.BackColor;
        }

        private void OrderPriceSelectorControl_Disposed(object sender, EventArgs e)
        {
            // Only the object from the most recent ApplyAnimation call is kept in the field, so
            // only that one is disposed; the field is null if no animation was ever started.
            if (this.flashingAnimation != null)
                this.flashingAnimation.Dispose();
        }

        public bool IsFocused()
        {
            return this.numericPlusMinusControl.IsFocused();
        }
        public void ApplyAnimation()
        {
            // Each call replaces flashingAnimation with a new object targeting this control's
            // "BackColor" with the theme's notification color, and hands it to the shared
            // AnimationService.
            this.flashingAnimation = new FlashingColorAnimationObject(this, "BackColor", 100, ObtaRia.Main.CurrentTheme.Community_NotificationColor.ToArgb(), null, 0 + 1);
            AnimationService.Instance.StartAnimation(this.flashingAnimation);
        }
        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            // The property name is ignored and the value is read as an ARGB color, matching
            // GetAnimatedPropertyValue's ToArgb. Setting BackColor raises BackColorChanged, which
            // recolors the editor too, and Invalidate forces a repaint.
            this.BackColor = Color.FromArgb(value);
            this.Invalidate();
        }
        public int GetAnimatedPropertyValue(string propertyName)
        {
            return this.BackColor.ToArgb();
        }
        /// <summary>
        /// Explicit implementation that forwards to Control.IsHandleCreated.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated { get { return this.IsHandleCreated; } }

        private CustomLabel lbl;
        private NumericPlusMinusControl numericPlusMinusControl;
        private ImagedButton btnPriceToolTip;

        private FlashingColorAnimationObject flashingAnimation;

        #region Component Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Only the designer container is disposed here; the child controls in Controls are
                // disposed by the base call.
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
