using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.Animation;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.NumericPlusMinusControl;
using FenvoVo.CustomControls.ValueChangedEventArg;

namespace TickerChartLive.Views.Controls.Trading.Common
{
    public partial class OrderCheckablePriceSelectorControl : UserControl, IAnimatedControl
    {
        private CustomCheckBox _chkMainTextBox;

        private NumericPlusMinusControl _numericPlusMinus;
        private ImagedButton _btnPriceToolTip;

        #region Events

        public delegate void ToolTipRequestedEventHandler(Rectangle bound);

        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        public event ToolTipRequestedEventHandler ToolTipRequested;
        public event EventHandler CheckedChanged;

        #endregion

        #region Properties

        public int DecimalPlaces
        {
            get { return _numericPlusMinus.DecimalPlaces; }
            set { _numericPlusMinus.DecimalPlaces = value; }
        }

        public bool ReadOnly
        {
            get
            {
                return _numericPlusMinus.ReadOnly;
            }
            private set
            {
                _numericPlusMinus.ReadOnly = value;
            }
        }

        public bool Checked
        {
            get
            {
                return _chkMainTextBox.Checked;
            }
            set
            {
                _chkMainTextBox.Checked = value;
            }
        }

        public new string Text
        {
            get { return _chkMainTextBox.Text; }
            set { _chkMainTextBox.Text = value; }
        }

        public decimal Step
        {
            get
            {
                return _numericPlusMinus.Step;
            }
            set
            {
                _numericPlusMinus.Step = value;
            }
        }

        public decimal NumValue
        {
            get
            {
                return _numericPlusMinus.NumValue;
            }
            set
            {
                _numericPlusMinus.NumValue = value;
            }
        }

        #endregion

        public OrderCheckablePriceSelectorControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            InitializeComponent();
            InitDesigner();
            UpdateLayout();

            BackColorChanged += TakeProfitAndStopControl_BackColorChanged;
            Disposed += OrderCheckablePriceSelectorControl_Disposed;
        }

        #region Initializing
        private void InitDesigner()
        {
            _chkMainTextBox = new CustomCheckBox();
            _numericPlusMinus = new NumericPlusMinusControl();
            _btnPriceToolTip = new ImagedButton();

            SuspendLayout();

            _chkMainTextBox.Top = 5;

            _chkMainTextBox.Size = new Size(110, Height);

            _chkMainTextBox.Location = new Point(10, 0);

            _chkMainTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;

            _chkMainTextBox.DrawAsDisabled = true;
            _chkMainTextBox.CheckBox_BackColor_1 = Color.Transparent;
            _chkMainTextBox.CheckBox_BackColor_2 = Color.Transparent;
            _chkMainTextBox.CheckBox_InnerBorderColor_Idle = Color.Transparent;

            _chkMainTextBox.CheckedChanged += ChkTakeProfitPrice_CheckedChanged;

            _numericPlusMinus.DecimalPlaces = 2;
            _numericPlusMinus.Step = (decimal)0.01;
            _numericPlusMinus.BackColor = BackColor;
            _numericPlusMinus.RightToLeft = global::Common.GlobalFlags.IsArabic == false ? RightToLeft.No : RightToLeft.Yes;

            _numericPlusMinus.Location = new Point(Width - _numericPlusMinus.Width - 35, 0);

            _numericPlusMinus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

            _numericPlusMinus.Height = 35;
            _numericPlusMinus.Enabled = false;
            _numericPlusMinus.ValueChanged += NumericPlusMinus_ValueChanged;


            _btnPriceToolTip.Top = 5;

            _btnPriceToolTip.Size = new Size(30, Height);

            _btnPriceToolTip.Location = new Point(Width - _btnPriceToolTip.Width - 5, 0);

            _btnPriceToolTip.BackgroundImage_Idle = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            _btnPriceToolTip.BackgroundImage_Hover = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Hover_Downward_Arrow;
            _btnPriceToolTip.BackgroundImage_Disabled = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;

            _btnPriceToolTip.Anchor = AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;

            _btnPriceToolTip.Enabled = false;
            _btnPriceToolTip.MouseClick += BtnPriceToolTip_MouseClick;

            Controls.Add(_numericPlusMinus);
            Controls.Add(_chkMainTextBox);
            Controls.Add(_btnPriceToolTip);

            ResumeLayout(false);

        }


        private void UpdateLayout()
        {
            if (global::Common.GlobalFlags.IsArabic == false)
                return;

            _chkMainTextBox.RightToLeft = RightToLeft.Yes;
            _chkMainTextBox.Anchor = AnchorStyles.Right;

            _numericPlusMinus.RightToLeft = RightToLeft.Yes;
            _numericPlusMinus.Anchor = AnchorStyles.Left;

            _btnPriceToolTip.Anchor = AnchorStyles.Left;

            foreach (Control control in Controls)
            {
                control.Location = new Point(Width - control.Width - control.Left, control.Top);
            }

        }
        #endregion

        #region Events

        private void ChkTakeProfitPrice_CheckedChanged(object sender, EventArgs e)
        {
            _numericPlusMinus.Enabled = _chkMainTextBox.Checked;
            _btnPriceToolTip.Enabled = _chkMainTextBox.Checked;
            if (CheckedChanged == null)
                return;

            CheckedChanged(this, e);
        }

        private void BtnPriceToolTip_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (ToolTipRequested == null)
                return;
            ToolTipRequested(_btnPriceToolTip.Bounds);
        }

        private void NumericPlusMinus_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (ValueChanged == null)
                return;
            ValueChanged(this, e);
        }

        private void TakeProfitAndStopControl_BackColorChanged(object sender, EventArgs e)
        {
            _numericPlusMinus.BackColor = BackColor;
        }

        private void OrderCheckablePriceSelectorControl_Disposed(object sender, EventArgs e)
        {
            if (_animationObject != null)
                _animationObject.Dispose();
        }
        #endregion

        #region IAnimatedControl
        private FlashingColorAnimationObject _animationObject;
        public void ApplyAnimation()
        {
            _animationObject = new FlashingColorAnimationObject(
                this, "BackColor",
                100,
                ObtaRia.Main.CurrentTheme.Community_NotificationColor.ToArgb());

            AnimationService.Instance.StartAnimation(_animationObject);
        }

        public bool IsControlSupportsTransparentBackColor()
        {
            return global::Common.DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }

        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            BackColor = Color.FromArgb(value);
            Invalidate();
        }

        public int GetAnimatedPropertyValue(string propertyName)
        {
            return BackColor.ToArgb();
        }
        #endregion
    }
}
