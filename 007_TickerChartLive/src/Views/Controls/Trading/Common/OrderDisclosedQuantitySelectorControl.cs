/*
 * A caption label beside a plus/minus numeric editor for entering a whole-number disclosed
 * quantity. The editor's value is read and written through NumValue, and each edit is re-raised as
 * DisclosedQuantityChanged. The constructor sizes the control, builds both children and then
 * mirrors their positions when GlobalFlags.IsArabic is set. Any change to the control's background
 * is copied to the numeric editor. Because of this, the background flash that ApplyAnimation
 * starts through AnimationService covers the whole row, since each animation step writes BackColor
 * via SetAnimatedPropertyValue.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.NumericPlusMinusControl;
using FenvoVo.CustomControls.ValueChangedEventArg;
using ObtaRia;
using Common;
using Common.Animation;

#endregion

namespace TickerChartLive.Views.Controls.Trading.Common
{
    public class OrderDisclosedQuantitySelectorControl : UserControl
        , IAnimatedControl
    {
        /// <summary>
        /// Raised with this control as sender and the numeric editor's own event arguments, each
        /// time the editor's value changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> DisclosedQuantityChanged;

        #region Fields

        private CustomLabel mDisclosedQuantityLabel;
        private NumericPlusMinusControl mDisclosedQuantityNumericPlusMinus;
        /// <summary>
        /// Set only by ApplyAnimation and null until then, which is why the Disposed handler checks
        /// it before disposing.
        /// </summary>
        private FlashingColorAnimationObject mFlashAnimationObject;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes the numeric editor directly; no copy of the value is kept in this
        /// control.
        /// </summary>
        public decimal NumValue
        {
            get
            {
                return this.mDisclosedQuantityNumericPlusMinus.NumValue;
            }
            set
            {
                this.mDisclosedQuantityNumericPlusMinus.NumValue = value;
            }
        }

        #endregion

        #region Constructor

        public OrderDisclosedQuantitySelectorControl()
        {
            // This first colour is set before the BackColorChanged handler is attached, so it is
            // not forwarded; InitDesigner gives the editor the same theme colour itself.
            this.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // InitializeComponent has to run first because it sets the 285x35 size that
            // InitDesigner reads through this.Width and that UpdateLayout mirrors against.
            InitializeComponent();
            InitDesigner();
            // Must follow InitDesigner, because it moves the children that InitDesigner adds.
            UpdateLayout();

            // Attached after setup, so only later colour changes, such as animation steps, reach
            // the editor.
            this.BackColorChanged += OrderDisclosedQuantitySelectorControl_BackColorChanged;
            this.Disposed += OrderDisclosedQuantitySelectorControl_Disposed;
        }

        #endregion

        #region Private Methods

        private void InitDesigner()
        {
            this.mDisclosedQuantityLabel = new CustomLabel();
            this.mDisclosedQuantityNumericPlusMinus = new NumericPlusMinusControl();
            this.SuspendLayout();

            //
            // mDisclosedQuantityLabel
            //
            this.mDisclosedQuantityLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDisclosedQuantityLabel.Text = ("DisclosedQuantityLabel").ArabizingFormText(48);
            this.mDisclosedQuantityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mDisclosedQuantityLabel.RightToLeft = (GlobalFlags.IsArabic == false ? RightToLeft.No : RightToLeft.Yes);
            this.mDisclosedQuantityLabel.NonResizableFont = true;
            this.mDisclosedQuantityLabel.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            this.mDisclosedQuantityLabel.Location = new System.Drawing.Point(5, 0);
            this.mDisclosedQuantityLabel.Size = new System.Drawing.Size(90, 35);
            this.mDisclosedQuantityLabel.Anchor = ((GlobalFlags.IsArabic == false ? AnchorStyles.Left : AnchorStyles.Right));

            //
            // mDisclosedQuantityNumericPlusMinus
            //
            this.mDisclosedQuantityNumericPlusMinus.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            this.mDisclosedQuantityNumericPlusMinus.RightToLeft = (GlobalFlags.IsArabic == false ? RightToLeft.No : RightToLeft.Yes);
            // Places the editor 35 pixels in from the right edge, using the 285 width already set
            // and the editor's width at this point.
            this.mDisclosedQuantityNumericPlusMinus.Location = new System.Drawing.Point(this.Width - this.mDisclosedQuantityNumericPlusMinus.Width - 35, 0);
            this.mDisclosedQuantityNumericPlusMinus.Height = 35;
            this.mDisclosedQuantityNumericPlusMinus.DecimalPlaces = 0;
            this.mDisclosedQuantityNumericPlusMinus.Step = 1M;
            // The editor takes whole numbers in steps of 1, starts at 0 and is capped at
            // int.MaxValue; no minimum is set here.
            this.mDisclosedQuantityNumericPlusMinus.MaxValue = int.MaxValue;
            this.mDisclosedQuantityNumericPlusMinus.NumValue = 0;
            // Stretches vertically and stays pinned to the right side, or the left side in Arabic,
            // when the row is resized.
            this.mDisclosedQuantityNumericPlusMinus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | ((GlobalFlags.IsArabic == false ? AnchorStyles.Right : AnchorStyles.Left));
            this.mDisclosedQuantityNumericPlusMinus.ValueChanged += NumericPlusMinus_ValueChanged;


            this.Controls.Add(this.mDisclosedQuantityLabel);
            this.Controls.Add(this.mDisclosedQuantityNumericPlusMinus);
            this.ResumeLayout();
        }

        /// <summary>
        /// In Arabic, each child is reflected so its gap from the left edge becomes its gap from
        /// the right edge: the label at x=5 with width 90 in a 285-wide row moves to 285-90-5=190.
        /// This runs once from the constructor.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control Ctrl in this.Controls)
            {
                Ctrl.Location = new Point(this.Width - Ctrl.Width - Ctrl.Left, Ctrl.Top);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reports the numeric editor's focus only, not the label's or the row's.
        /// </summary>
        public bool IsFocused()
        {
            return this.mDisclosedQuantityNumericPlusMinus.IsFocused();
        }

        #endregion

        #region Events Handling

        private void NumericPlusMinus_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (DisclosedQuantityChanged != null)
                DisclosedQuantityChanged(this, e);
        }

        /// <summary>
        /// Keeps the editor's background equal to the row's, so theme colours and animation steps
        /// show across both.
        /// </summary>
        private void OrderDisclosedQuantitySelectorControl_BackColorChanged(object sender, EventArgs e)
        {
            this.mDisclosedQuantityNumericPlusMinus.BackColor = this.BackColor;
        }

        private void OrderDisclosedQuantitySelectorControl_Disposed(object sender, EventArgs e)
        {
            if (this.mFlashAnimationObject != null)
                this.mFlashAnimationObject.Dispose();
        }

        #endregion

        #region IAnimatedControl implementation

        /// <summary>
        /// Each call creates and starts a new flashing BackColor animation using the theme's
        /// notification colour and replaces the object held in the field; the one held when the
        /// control is disposed is the one the Disposed handler releases.
        /// </summary>
        public void ApplyAnimation()
        {
            this.mFlashAnimationObject = new FlashingColorAnimationObject(this, "BackColor",
                100, ObtaRia.Main.CurrentTheme.Community_NotificationColor.ToArgb(), null, 1);
            AnimationService.Instance.StartAnimation(this.mFlashAnimationObject);
        }

        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }

        /// <summary>
        /// Ignores propertyName and treats value as a packed ARGB colour. Setting BackColor also
        /// fires the handler that recolours the editor, and Invalidate asks for a repaint.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            this.BackColor = Color.FromArgb(value);
            this.Invalidate();
        }

        /// <summary>
        /// Ignores propertyName and returns the background as packed ARGB, the same format
        /// SetAnimatedPropertyValue accepts.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName)
        {
            Color C = this.BackColor;
            return C.ToArgb();
        }

        /// <summary>
        /// Explicit interface member exposing the control's own handle state to the animation code.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }

        #endregion

        /// <summary>
        /// Releases the components container and then the base control; the animation object is
        /// released separately by the Disposed handler.
        /// </summary>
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
        /// The size becomes the minimum size, so the row can grow beyond 285x35 but not shrink
        /// below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(285, 35);
            this.MinimumSize = this.Size;
        }

        #endregion
    }
}
