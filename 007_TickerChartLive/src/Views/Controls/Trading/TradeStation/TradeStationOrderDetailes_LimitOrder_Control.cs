/*
 * A UserControl with two columns: quantity on one side, as a numeric box and a calculator button
 * inside a group box, and a limit price selector on the other. InitDesign builds the children in
 * code, but horizontal placement happens only when the host calls Resize, which splits the width
 * into the two columns and mirrors them in Arabic mode. User edits are raised again as typed
 * events: an int quantity, a decimal price, or a calculator request. SetOrderInfo loads values
 * with the handlers detached, so loaded values are not echoed back as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    public class TradeStationOrderDetailes_LimitOrder_Control : UserControl
    {
        public delegate void LimitPriceSelectorValueChangedEventHandler(decimal limitPrice);
        public delegate void NumQuantityTextChangedEventHandler(int quantity);
        public delegate void OpenQuantityCalculatorRequestedEventHandler();

        /// <summary>
        /// Raised from both ValueChanged and TextChanged of the quantity box, so one edit that
        /// fires both raises it twice with the same number.
        /// </summary>
        public event NumQuantityTextChangedEventHandler NumQuantityValueChanged;
        public event LimitPriceSelectorValueChangedEventHandler LimitPriceSelectorValueChanged;
        public event OpenQuantityCalculatorRequestedEventHandler OpenQuantityCalculatorRequested;

        private CustomLabel _lblQuantity;
        private CustomGroupBox _pnlQuantity;
        private CustomNumericUpDown _numQuantity;
        private CustomVerticalSeparator _vSeparator;
        private InnerButton _calcButton;
        private CustomLabel _lblLimitPrice;
        /// <summary>
        /// Internal, so other code in the assembly can reach the price selector directly.
        /// </summary>
        internal CustomPriceSelectorControl _numLimitPrice;
        private IContainer components;

        public TradeStationOrderDetailes_LimitOrder_Control()
        {
            InitializeComponent();
            // The height of 200 lasts only until InitDesign sets Height to the bottom of the
            // quantity panel; the width of 285 stays until Resize.
            Size = new Size(285, 200);
            InitDesign();
        }

        private void InitDesign()
        {
            // Both labels share row 0; the quantity panel and price selector share the next row,
            // placed at the label height plus 2.
            int top = 0;
            _lblQuantity = new CustomLabel();
            _lblQuantity.BackColor = Color.Transparent;
            _lblQuantity.Top = top;
            _lblQuantity.Text = TcTextTranslation.ArabizingFormText("Quantity", 13);
            _lblQuantity.NonResizableFont = true;
            _lblQuantity.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            _lblQuantity.TextAlign = ContentAlignment.MiddleLeft;

            _lblLimitPrice = new CustomLabel();
            _lblLimitPrice.BackColor = Color.Transparent;
            _lblLimitPrice.Top = top;
            _lblLimitPrice.Text = TcTextTranslation.ArabizingFormText("Limit Price", 14);
            _lblLimitPrice.NonResizableFont = true;
            _lblLimitPrice.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            _lblLimitPrice.TextAlign = ContentAlignment.MiddleLeft;

            top = _lblQuantity.Height + 2;

            _pnlQuantity = new CustomGroupBox();
            _pnlQuantity.BackColor = Color.Transparent;
            _pnlQuantity.BodyBackColor = ObtaRia.Main.CurrentTheme.NumericUpDown_BackColor;
            _pnlQuantity.Top = top;
            _pnlQuantity.Height = 30;

            _numQuantity = new CustomNumericUpDown();
            _numQuantity.BackColor = Color.Transparent;
            // Sits 1 px inside the 30 px panel at top and bottom.
            _numQuantity.Top = 1;
            _numQuantity.Height = 28;

            // Only the lower bound is real in practice: the value is later cast to int, and values
            // above int.MaxValue are capped before that cast.
            _numQuantity.MaxValue = decimal.MaxValue;
            _numQuantity.MinValue = 0;
            _numQuantity.NumValue = 1;
            _numQuantity.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            _numQuantity.ThousandsSeparator = true;
            _numQuantity.ShowBorder = false;
            _numQuantity.ValueChanged += numQuantity_ValueChanged;
            _numQuantity.TextChanged += numQuantity_TextChanged;

            _vSeparator = new CustomVerticalSeparator();
            _vSeparator.Top = 1;
            _vSeparator.BackColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
            _vSeparator.Height = 28;
            _vSeparator.Width = 1;

            _calcButton = new InnerButton();
            // Top 5 with height 20 leaves 5 px above and 5 px below inside the 30 px panel.
            _calcButton.Top = 5;
            _calcButton.Size = new Size(16, 20);
            _calcButton.InactiveImage = global::Common.DrawingUtils.SetImageOpacity(ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Calc, 0.5f);
            _calcButton.ActiveImage = global::Common.DrawingUtils.SetImageOpacity(ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Calc, 0.5f);
            _calcButton.HighlightedImage = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Calc;
            _calcButton.Tooltip = TcTextTranslation.ArabizingFormText("Open price and quantity calculator", 106);
            _calcButton.Click += ImgQytCalcOnClick;

            _numLimitPrice = new CustomPriceSelectorControl(null);
            _numLimitPrice.BackColor = Color.Transparent;
            _numLimitPrice.Top = top;
            _numLimitPrice.Height = 30;

            _numLimitPrice.numPriceSelector.MaxValue = decimal.MaxValue;
            _numLimitPrice.numPriceSelector.MinValue = 0;
            // A step of 0.01 matches the two decimal places shown.
            _numLimitPrice.numPriceSelector.Step = 0.01m;
            _numLimitPrice.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            _numLimitPrice.numPriceSelector.DecimalPlaces = 2;
            _numLimitPrice.numPriceSelector.ValueChanged += limitPriceSelector_ValueChanged;

            // Equals the label height + 2 + 30, so the control is only as tall as one label row
            // plus one input row.
            Height = _pnlQuantity.Bottom;

            Controls.Add(_lblLimitPrice);
            Controls.Add(_numLimitPrice);

            Controls.Add(_lblQuantity);
            Controls.Add(_pnlQuantity);
            // The separator and button are children of the panel, so Resize positions them in
            // panel coordinates.
            _pnlQuantity.Controls.Add(_numQuantity);
            _pnlQuantity.Controls.Add(_vSeparator);
            _pnlQuantity.Controls.Add(_calcButton);
        }

        private void numQuantity_ValueChanged(object sender, EventArgs e)
        {
            // Casting to int truncates any fraction; values above int.MaxValue are capped first,
            // since MaxValue allows more.
            NumQuantityValueChanged?.Invoke((int)Math.Min(_numQuantity.NumValue, int.MaxValue));
        }

        private void numQuantity_TextChanged(object sender, EventArgs e)
        {
            NumQuantityValueChanged?.Invoke((int)Math.Min(_numQuantity.NumValue, int.MaxValue));
        }

        private void limitPriceSelector_ValueChanged(object sender, EventArgs e)
        {
            LimitPriceSelectorValueChanged?.Invoke(_numLimitPrice.numPriceSelector.NumValue);
        }

        private void ImgQytCalcOnClick(object sender, EventArgs eventArgs)
        {
            OpenQuantityCalculatorRequested?.Invoke();
        }

        /// <summary>
        /// Removes the 20 px gap between columns and 5 px margins on each side, then halves the
        /// rest. For width 285, (285 - 30) / 2 = 127 by integer division, so the second column
        /// starts at 5 + 127 + 20 = 152.
        /// </summary>
        private int GetColumnWidth()
        {
            return (Width - 20 - 10) / 2;
        }

        private int GetLeft1()
        {
            return 5;
        }

        private int GetLeft2()
        {
            return 5 + GetColumnWidth() + 20;
        }

        /// <summary>
        /// Width must be set first because the column math reads it, and the panel must be sized
        /// before its children because their widths come from _pnlQuantity.Width.
        /// </summary>
        public void Resize(int width)
        {
            Width = width;
            Set_XLocation_Width(_lblQuantity, GetLeft1(), GetColumnWidth());
            Set_XLocation_Width(_pnlQuantity, GetLeft1(), GetColumnWidth());
            // For a panel 127 wide and a button 16 wide, the box is 96 wide, the separator sits at
            // 97, and the button sits at 127 - 16 - 6 = 105, leaving 6 px on its right.
            Set_XLocation_Width(_numQuantity, 1, _pnlQuantity.Width - _calcButton.Width - 15);
            Set_XLocation_Width(_vSeparator, _numQuantity.Width + 1, _vSeparator.Width);
            Set_XLocation_Width(_calcButton, _pnlQuantity.Width - _calcButton.Width - 6, _calcButton.Width);

            Set_XLocation_Width(_lblLimitPrice, GetLeft2(), GetColumnWidth());
            Set_XLocation_Width(_numLimitPrice, GetLeft2(), GetColumnWidth());
        }

        /// <summary>
        /// In Arabic mode the left edge is measured from the parent's right edge. InitDesign adds
        /// every control here to a parent, so the early return without setting Left or Width is not
        /// reached for them.
        /// </summary>
        private void Set_XLocation_Width(Control cntrl, int left, int width)
        {
            if (global::Common.GlobalFlags.IsArabic)
            {
                if (cntrl.Parent == null)
                {
                    return;
                }

                // For a parent 285 wide with left 5 and width 127, Left becomes 285 - 5 - 127 =
                // 153.
                left = cntrl.Parent.Width - left - width;
            }
            cntrl.Left = left;
            cntrl.Width = width;
        }

        /// <summary>
        /// orderInfo must not be null. Each -= must stay paired with its +=, or a handler ends up
        /// missing or attached twice, and each event would then fire zero or two times.
        /// </summary>
        public void SetOrderInfo(TradeStationOrderInfo orderInfo)
        {
            _numQuantity.ValueChanged -= numQuantity_ValueChanged;
            _numQuantity.TextChanged -= numQuantity_TextChanged;
            _numQuantity.NumValue = orderInfo.Quantity;
            _numQuantity.ValueChanged += numQuantity_ValueChanged;
            _numQuantity.TextChanged += numQuantity_TextChanged;
            _numLimitPrice.numPriceSelector.ValueChanged -= limitPriceSelector_ValueChanged;
            _numLimitPrice.numPriceSelector.NumValue = (decimal)orderInfo.LimitPrice;
            _numLimitPrice.numPriceSelector.ValueChanged += limitPriceSelector_ValueChanged;
        }

        /// <summary>
        /// Selecting all the text after focusing means typing replaces the old quantity instead of
        /// adding to it.
        /// </summary>
        public void FocusOnQuantity()
        {
            _numQuantity.Focus();
            _numQuantity.SelectAllText();
        }

        public void FocusOnLimit()
        {
            _numLimitPrice.numPriceSelector.Focus();
            _numLimitPrice.numPriceSelector.SelectAllText();
        }

        /// <summary>
        /// Lists the inputs in keyboard order: quantity, then limit price. The price entry is the
        /// selector wrapper, not its inner numPriceSelector.
        /// </summary>
        public List<Control> GetCurrentControlsByOrder()
        {
            List<Control> list = new List<Control>();
            list.Add(_numQuantity);
            list.Add(_numLimitPrice);
            return list;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here; the child controls belong to Controls and are
            // disposed with the base control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates only the component container and font-based autoscaling; all other setup happens
        /// in InitDesign.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
