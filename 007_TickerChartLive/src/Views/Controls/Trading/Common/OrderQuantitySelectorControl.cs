/*
 * A compact quantity entry row for order forms, made of a label, a plus/minus numeric box limited
 * to whole numbers, and a calculator button. The child controls are built in code after the
 * designer sets the 250x35 size, and their positions are then mirrored for Arabic. Value changes
 * and calculator clicks are raised again as this control's own QuantityChanged and
 * CalculatorClicked events. The control is also an animation target: the animation service flashes
 * its background through the IAnimatedControl members, and each BackColor change is copied onto
 * the numeric box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Animation;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ValueChangedEventArg;
using ObtaRia;
using Point = System.Drawing.Point;

namespace TickerChartLive.Views.Controls.Trading.Common
{
    public partial class OrderQuantitySelectorControl : UserControl, IAnimatedControl
    {
        #region Fields

        /// <summary>
        /// Raised with this control as the sender, passing on the inner numeric control's event
        /// args unchanged.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> QuantityChanged;
        /// <summary>
        /// Receives the calculator button's bounds in this control's client coordinates, so a
        /// handler can place a popup next to it. In a left-to-right layout these are X 215, Y 0,
        /// 30x35.
        /// </summary>
        public delegate void CalculatorClickedEventHandler(Rectangle bounds);
        public event CalculatorClickedEventHandler CalculatorClicked;
        private FlashingColorAnimationObject mAlertAnimationObj;

        #endregion

        #region Properties

        public bool CalculatorOptionVisible
        {
            get { return btnCalculator.Visible; }
            set { btnCalculator.Visible = value; }
        }

        public decimal NumValue
        {
            get { return numericPlusMinusControl.NumValue; }
            set { numericPlusMinusControl.NumValue = value; }
        }

        public decimal MaxValue
        {
            get { return numericPlusMinusControl.MaxValue; }
            set { numericPlusMinusControl.MaxValue = value; }
        }

        /// <summary>
        /// Write-only. Setting true disables the numeric box and the calculator button, and the
        /// label is left unchanged.
        /// </summary>
        public bool IsReadOnly
        {
            set
            {
                numericPlusMinusControl.Enabled = !value;
                btnCalculator.Enabled = !value;
            }
        }

        #endregion

        #region Constructor

        public OrderQuantitySelectorControl()
        {
            // This is set before the BackColorChanged handler is attached, so it does not reach
            // the numeric box. The numeric box gets the same theme color directly in InitDesigner.
            BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // The order matters here. InitDesigner reads Width and Height, which
            // InitializeComponent sets to 250x35, and UpdateLayout mirrors the controls that
            // InitDesigner has just added.
            InitializeComponent();
            InitDesigner();
            UpdateLayout();

            BackColorChanged += OrderQuantitySelectorControl_BackColorChanged;
            Disposed += OrderQuantitySelectorControl_Disposed;
        }

        #endregion

        #region Methods

        private void InitDesigner()
        {
            SuspendLayout();

            lblQuantity = new CustomLabel {BackColor = Color.Transparent, Text = Language.Resources.of("Quantity"), TextAlign = ContentAlignment.MiddleLeft, RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No, NonResizableFont = true};
            lblQuantity.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            lblQuantity.Location = new Point(5, 0);
            lblQuantity.Size = new Size(60, 35);
            lblQuantity.Anchor = GlobalFlags.IsArabic ? AnchorStyles.Right : AnchorStyles.Left;

            numericPlusMinusControl = new FenvoVo.CustomControls.NumericPlusMinusControl.NumericPlusMinusControl();
            numericPlusMinusControl.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            numericPlusMinusControl.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            // The numeric box's right edge sits 35 pixels from this control's right edge, which
            // leaves room for the calculator button. The anchor keeps that gap when the control is
            // resized.
            numericPlusMinusControl.Location = new Point(Width - numericPlusMinusControl.Width - 35, 0);
            numericPlusMinusControl.Height = 35;
            numericPlusMinusControl.DecimalPlaces = 0;
            numericPlusMinusControl.Step = 1;
            // Whole numbers from 0 up to int.MaxValue, changing by one per click.
            numericPlusMinusControl.MaxValue = int.MaxValue;
            numericPlusMinusControl.NumValue = 0;
            numericPlusMinusControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | (GlobalFlags.IsArabic ? AnchorStyles.Left : AnchorStyles.Right);
            numericPlusMinusControl.ValueChanged += NumericPlusMinus_ValueChanged;

            btnCalculator = new InnerButton();
            btnCalculator.Top = 5;
            // With Height 35 this gives a 30x35 button, placed at X 250 - 30 - 5 = 215.
            btnCalculator.Size = new Size(Height - 5, Height);
            btnCalculator.Location = new Point(Width - btnCalculator.Width - 5, 0);
            btnCalculator.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | (GlobalFlags.IsArabic ? AnchorStyles.Left : AnchorStyles.Right);
            btnCalculator.InactiveImage = global::Common.DrawingUtils.SetImageOpacity(ObtaRia.Main.CurrentTheme.PaperTrading_OrderDetails_Calc, 0.5f);
            btnCalculator.ActiveImage = global::Common.DrawingUtils.SetImageOpacity(ObtaRia.Main.CurrentTheme.PaperTrading_OrderDetails_Calc, 0.5f);
            btnCalculator.HighlightedImage = ObtaRia.Main.CurrentTheme.PaperTrading_OrderDetails_Calc;

            btnCalculator.MouseClick += BtnCalculator_MouseClick;

            Controls.Add(lblQuantity);
            Controls.Add(numericPlusMinusControl);
            Controls.Add(btnCalculator);

            ResumeLayout();
        }

        /// <summary>
        /// Each child is mirrored horizontally within the control's width, so its gap from the left
        /// edge becomes its gap from the right edge. For example, the label at X 5 with width 60
        /// moves to 250 - 60 - 5 = 185, and the calculator at 215 moves to 5. The anchors were
        /// already flipped in InitDesigner, so resizing keeps the mirrored layout.
        /// </summary>
        private void UpdateLayout()
        {
            // Revert control position for Arabic
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            foreach (Control ctrl in Controls)
            {
                ctrl.Location = new Point(Width - ctrl.Width - ctrl.Left, ctrl.Top);
            }
        }

        public bool IsFocused()
        {
            return numericPlusMinusControl.IsFocused();
        }

        #endregion

        #region Events

        private void BtnCalculator_MouseClick(object sender, MouseEventArgs e)
        {
            if (CalculatorClicked != null)
                CalculatorClicked(btnCalculator.Bounds);
        }

        private void NumericPlusMinus_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (QuantityChanged != null)
                QuantityChanged(this, e);
        }

        private void OrderQuantitySelectorControl_BackColorChanged(object sender, EventArgs e)
        {
            numericPlusMinusControl.BackColor = BackColor;
        }

        /// <summary>
        /// The animation object is disposed only if ApplyAnimation has run; otherwise the field is
        /// still null.
        /// </summary>
        private void OrderQuantitySelectorControl_Disposed(object sender, EventArgs e)
        {
            if (mAlertAnimationObj != null)
                mAlertAnimationObj.Dispose();
        }

        #endregion

        #region IAnimatedControl Members

        public void ApplyAnimation()
        {
            // Flashes BackColor toward the theme's notification color. The service reads and
            // writes the color as an ARGB int through GetAnimatedPropertyValue and
            // SetAnimatedPropertyValue, and the object is kept so the Disposed handler can dispose
            // it.
            mAlertAnimationObj = new FlashingColorAnimationObject(this, "BackColor", 100, ObtaRia.Main.CurrentTheme.Community_NotificationColor.ToArgb());
            AnimationService.Instance.StartAnimation(mAlertAnimationObj);
        }

        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }

        /// <summary>
        /// propertyName is ignored and every animated value goes to BackColor. The BackColorChanged
        /// handler then recolors the numeric box as well.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            BackColor = Color.FromArgb(value);
            Invalidate();
        }

        public int GetAnimatedPropertyValue(string propertyName)
        {
            return BackColor.ToArgb();
        }

        bool IAnimatedControl.IsHandleCreated
        {
            get
            {
                return IsHandleCreated;
            }
        }

        #endregion
    }
}
