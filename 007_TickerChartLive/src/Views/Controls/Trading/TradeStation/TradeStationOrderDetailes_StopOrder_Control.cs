/*
 * Builds and runs a WinForms panel for entering a trailing-stop order: quantity, trailing-stop
 * type, a stop price or trailing amount or percent, and a market or limit choice with its limit
 * price. The constructor creates every child control in code and fills the type combo. Resize then
 * places them in a full-width row and two half-width columns, mirrored when the UI is Arabic.
 * SetOrderInfo loads an order, shows the editor that fits its trailing-stop type and writes values
 * with handlers detached, so loading raises no change events. User edits are passed on as typed
 * events, each raised only when it has a subscriber.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    public class TradeStationOrderDetailes_StopOrder_Control : UserControl
    {
        /// <summary>
        /// Quantity is passed as an int clamped from the decimal editor value; see
        /// numQuantity_ValueChanged.
        /// </summary>
        public delegate void NumQuantityTextChangedEventHandler(int quantity);

        public delegate void LimitPriceSelectorValueChangedEventHandler(decimal limitPrice);

        public delegate void StopPriceSelectorValueChangedEventHandler(decimal stopPrice);

        /// <summary>
        /// Carries the enum parsed back from the selected combo item's value string.
        /// </summary>
        public delegate void TrailingStopTypeChangedEventHandler(TradeStationTrailingStop tradeStationTrailingStopType);

        public delegate void TrailingStopAmountValueChangedEventHandler(decimal trailingStopAmount);

        public delegate void TrailingStopPercentValueChangedEventHandler(decimal trailingStopPercent);

        /// <summary>
        /// Has no arguments; the subscriber decides what opening the calculator means.
        /// </summary>
        public delegate void OpenQuantityCalculatorRequestedEventHandler();

        public delegate void OrderTypeChangedEventHandler(TradeStationOrderType orderType);

        /// <summary>
        /// Raised from both the ValueChanged and TextChanged handlers of numQuantity, so one edit
        /// may reach subscribers more than once.
        /// </summary>
        public event NumQuantityTextChangedEventHandler NumQuantityValueChanged;
        public event LimitPriceSelectorValueChangedEventHandler LimitPriceSelectorValueChanged;
        public event StopPriceSelectorValueChangedEventHandler StopPriceSelectorValueChanged;
        public event TrailingStopTypeChangedEventHandler TrailingStopTypeChanged;
        public event TrailingStopAmountValueChangedEventHandler TrailingStopAmountValueChanged;
        public event TrailingStopPercentValueChangedEventHandler TrailingStopPercentValueChanged;
        public event OpenQuantityCalculatorRequestedEventHandler OpenQuantityCalculatorRequested;
        public event OrderTypeChangedEventHandler OrderTypeChanged;

        private CustomLabel lblQuantity;
        private CustomGroupBox grbQuantity;
        private CustomNumericUpDown numQuantity;
        private CustomVerticalSeparator vsepQuantity;
        private InnerButton imgQytCalc;
        private CustomLabel lblPrice;
        private CustomComboBox cmboTrailingStopType;
        private CustomLabel lblTrailingStopValue;
        /// <summary>
        /// The two price selectors are internal rather than private, so other code in the assembly
        /// can reach their inner numPriceSelector directly.
        /// </summary>
        internal CustomPriceSelectorControl stopPriceSelector;
        private CustomNumericUpDown numTrailingStopAmount;
        private CustomNumericUpDown numTrailingStopPercent;
        private CustomLabel lblOrderType;
        private CustomRadioButton rdoMarketPrice;
        private CustomRadioButton rdoLimitPrice;
        internal CustomPriceSelectorControl limitPriceSelector;
        private IContainer components;

        /// <summary>
        /// InitDesign must run before FillTrailingStopTypes because it creates the combo that is
        /// filled. The 200 px height set here is replaced at once, because InitDesign sets Height
        /// to the bottom of the limit price selector.
        /// </summary>
        public TradeStationOrderDetailes_StopOrder_Control()
        {
            InitializeComponent();
            Size = new Size(285, 200);
            InitDesign();
            FillTrailingStopTypes();
        }

        /// <summary>
        /// Creates children and stacks them downward with a running top offset. Only vertical
        /// positions are set here; Left and Width stay at defaults until Resize is called.
        /// </summary>
        private void InitDesign()
        {
            int top = 0;
            lblQuantity = new CustomLabel();
            lblQuantity.BackColor = Color.Transparent;
            lblQuantity.Top = top;
            lblQuantity.Text = Labels.Quantity;
            lblQuantity.NonResizableFont = true;
            lblQuantity.SetFont(Main.CurrentTheme.SmallFont.NonResizableFont);
            lblQuantity.TextAlign = ContentAlignment.MiddleLeft;

            // Each label is followed by a 2 px gap before its input row.
            top += lblQuantity.Height + 2;
            grbQuantity = new CustomGroupBox();
            grbQuantity.BackColor = Color.Transparent;
            grbQuantity.BodyBackColor = Main.CurrentTheme.NumericUpDown_BackColor;
            grbQuantity.Top = top;
            grbQuantity.Height = 30;

            // numQuantity, vsepQuantity and imgQytCalc live inside grbQuantity, so their Top
            // values are relative to the group box, not this control. MaxValue is
            // decimal.MaxValue, which is why the handlers clamp to int.
            numQuantity = new CustomNumericUpDown();
            numQuantity.BackColor = Color.Transparent;
            numQuantity.Top = 1;
            numQuantity.Height = 28;
            numQuantity.MaxValue = decimal.MaxValue;
            numQuantity.MinValue = 0;
            numQuantity.NumValue = 1;
            numQuantity.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            numQuantity.ThousandsSeparator = true;
            numQuantity.ShowBorder = false;
            numQuantity.ValueChanged += numQuantity_ValueChanged;
            // Both events report the quantity, so subscribers see it while text is typed as well
            // as when the value changes.
            numQuantity.TextChanged += numQuantity_TextChanged;

            vsepQuantity = new CustomVerticalSeparator();
            vsepQuantity.Top = 1;
            vsepQuantity.BackColor = Main.CurrentTheme.LabelForeDisabledColor;
            vsepQuantity.Height = 28;
            vsepQuantity.Width = 1;

            imgQytCalc = new InnerButton();
            imgQytCalc.Top = 5;
            imgQytCalc.Size = new Size(16, 20);
            // The inactive and active states share a half-opacity copy of the calculator image;
            // only the highlighted state shows it at full opacity.
            imgQytCalc.InactiveImage = global::Common.DrawingUtils.SetImageOpacity(Main.CurrentTheme.TradeStation_OrderDetails_Calc, 0.5f);
            imgQytCalc.ActiveImage = global::Common.DrawingUtils.SetImageOpacity(Main.CurrentTheme.TradeStation_OrderDetails_Calc, 0.5f);
            imgQytCalc.HighlightedImage = Main.CurrentTheme.TradeStation_OrderDetails_Calc;
            imgQytCalc.Tooltip = Messages.OpenQuantityCalculator;
            imgQytCalc.Click += ImgQytCalcOnClick;

            // The price row starts 10 px below the quantity group box.
            top = top + grbQuantity.Height + 10;
            lblPrice = new CustomLabel();
            lblPrice.BackColor = Color.Transparent;
            lblPrice.Top = top;
            lblPrice.Text = Labels.Price;
            lblPrice.NonResizableFont = true;
            lblPrice.SetFont(Main.CurrentTheme.SmallFont.NonResizableFont);
            lblPrice.TextAlign = ContentAlignment.MiddleLeft;

            // Sits on the same row as lblPrice but in the right column; SetOrderInfo later sets
            // its text to Price, Amount or Percent.
            lblTrailingStopValue = new CustomLabel();
            lblTrailingStopValue.BackColor = Color.Transparent;
            lblTrailingStopValue.Top = top;
            lblTrailingStopValue.Text = Labels.Amount;
            lblTrailingStopValue.NonResizableFont = true;
            lblTrailingStopValue.SetFont(Main.CurrentTheme.SmallFont.NonResizableFont);
            lblTrailingStopValue.TextAlign = ContentAlignment.MiddleLeft;

            // Uses the label's actual Bottom, so the input row follows whatever height the themed
            // font produced.
            top = lblPrice.Bottom + 2;
            cmboTrailingStopType = new CustomComboBox();
            // Raised 1 px above the other inputs on this row.
            cmboTrailingStopType.Top = top - 1;
            cmboTrailingStopType.Size = new Size(35, 31);
            cmboTrailingStopType.Name = "cmboTrailingStopType";
            cmboTrailingStopType.SelectedIndex = -1;
            cmboTrailingStopType.SelectedItem = null;
            cmboTrailingStopType.ComboBox_SelectedIndexChanged +=
                cmboTrailingStopType_ComboBox_SelectedIndexChanged;
            
            // The stop price selector and the two trailing editors below are placed at the same
            // spot. SetOrderInfo makes exactly one of them visible for each known trailing-stop
            // type.
            stopPriceSelector = new CustomPriceSelectorControl(null);
            stopPriceSelector.BackColor = Color.Transparent;
            stopPriceSelector.Top = top;
            stopPriceSelector.Height = 30;
            stopPriceSelector.numPriceSelector.MaxValue = decimal.MaxValue;
            stopPriceSelector.numPriceSelector.MinValue = 0;
            stopPriceSelector.numPriceSelector.Step = 0.01M;
            stopPriceSelector.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            stopPriceSelector.numPriceSelector.DecimalPlaces = 2;
            stopPriceSelector.numPriceSelector.ValueChanged += stopPriceSelector_ValueChanged;

            numTrailingStopAmount = new CustomNumericUpDown();
            numTrailingStopAmount.BackColor = Color.Transparent;
            numTrailingStopAmount.Top = top;
            numTrailingStopAmount.Height = 30;
            numTrailingStopAmount.MaxValue = decimal.MaxValue;
            numTrailingStopAmount.MinValue = 0;
            numTrailingStopAmount.Step = 0.01m;
            numTrailingStopAmount.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            numTrailingStopAmount.DecimalPlaces = 2;
            numTrailingStopAmount.Enabled = true;
            numTrailingStopAmount.ValueChanged += numTrailingStopAmount_ValueChanged;

            numTrailingStopPercent = new CustomNumericUpDown();
            numTrailingStopPercent.BackColor = Color.Transparent;
            numTrailingStopPercent.Top = top;
            numTrailingStopPercent.Height = 30;
            numTrailingStopPercent.MaxValue = decimal.MaxValue;
            numTrailingStopPercent.MinValue = 0;
            // The arrows move the percent by whole units, but two decimals can still be typed.
            numTrailingStopPercent.Step = 1;
            numTrailingStopPercent.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            numTrailingStopPercent.DecimalPlaces = 2;
            numTrailingStopPercent.Enabled = true;
            numTrailingStopPercent.ValueChanged += numTrailingStopPercent_ValueChanged;

            // The next row is based on the combo height (31 px), which is taller than the price
            // inputs beside it.
            top = top + cmboTrailingStopType.Height + 10;
            lblOrderType = new CustomLabel();
            lblOrderType.BackColor = Color.Transparent;
            lblOrderType.Top = top;
            lblOrderType.Text = Labels.OrderType;
            lblOrderType.NonResizableFont = true;
            lblOrderType.SetFont(Main.CurrentTheme.SmallFont.NonResizableFont);
            lblOrderType.TextAlign = ContentAlignment.MiddleLeft;

            top = top + lblOrderType.Height + 2;
            rdoMarketPrice = new CustomRadioButton();
            rdoMarketPrice.Top = top;
            rdoMarketPrice.Text = Labels.Market;
            rdoMarketPrice.UseVisualStyleBackColor = true;
            rdoMarketPrice.NonResizableFont = true;
            rdoMarketPrice.Click += RdoMarketPriceOnClick;
            rdoMarketPrice.AutoSize = true;

            top = top + rdoMarketPrice.Height + 2;
            rdoLimitPrice = new CustomRadioButton();
            rdoLimitPrice.Top = top;
            rdoLimitPrice.Text = Labels.Limit;
            rdoLimitPrice.UseVisualStyleBackColor = true;
            rdoLimitPrice.NonResizableFont = true;
            rdoLimitPrice.Click += RdoLimitPriceOnClick;

            // The limit price selector shares the rdoLimitPrice row in the right column. It is
            // drawn 3 px higher so it lines up with the radio's text.
            limitPriceSelector = new CustomPriceSelectorControl(null);
            limitPriceSelector.BackColor = Color.Transparent;
            limitPriceSelector.Top = top - 3;
            limitPriceSelector.Height = 30;
            limitPriceSelector.numPriceSelector.MaxValue = decimal.MaxValue;
            limitPriceSelector.numPriceSelector.MinValue = 0;
            limitPriceSelector.numPriceSelector.Step = 0.01M;
            limitPriceSelector.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            limitPriceSelector.numPriceSelector.DecimalPlaces = 2;
            limitPriceSelector.numPriceSelector.ValueChanged += limitPriceSelector_ValueChanged;

            // Sizes the panel to the tallest layout, which includes the limit row. SetOrderInfo
            // shrinks it when that row is hidden.
            Height = limitPriceSelector.Bottom;

            //add controls
            Controls.Add(lblQuantity);
            // Children added to grbQuantity are positioned later against grbQuantity.Width in
            // Resize, not against this control.
            Controls.Add(grbQuantity);
            grbQuantity.Controls.Add(numQuantity);
            grbQuantity.Controls.Add(vsepQuantity);
            grbQuantity.Controls.Add(imgQytCalc);
            Controls.Add(lblPrice);
            Controls.Add(cmboTrailingStopType);
            Controls.Add(lblTrailingStopValue);
            Controls.Add(stopPriceSelector);
            Controls.Add(numTrailingStopAmount);
            Controls.Add(numTrailingStopPercent);
            Controls.Add(lblOrderType);
            Controls.Add(rdoMarketPrice);
            Controls.Add(rdoLimitPrice);
            Controls.Add(limitPriceSelector);
        }

        /// <summary>
        /// Adds one item per trailing-stop type. The item value is the enum name, used by the
        /// selection handler and SetOrderInfo, and the text is the translated label. The first item
        /// is selected without events, so building the control raises no TrailingStopTypeChanged.
        /// The finally block ensures layout resumes even if translation throws.
        /// </summary>
        private void FillTrailingStopTypes()
        {
            cmboTrailingStopType.SuspendLayout();
            cmboTrailingStopType.Items.Clear();

            try
            {
                cmboTrailingStopType.Items.Add(new ExtendedComboBoxItem(
                    TradeStationTrailingStop.Amount.ToString(),
                    TradeStationService.TranslateTrailingStop(TradeStationTrailingStop.Amount)));
                cmboTrailingStopType.Items.Add(new ExtendedComboBoxItem(
                    TradeStationTrailingStop.AmountHigh.ToString(),
                    TradeStationService.TranslateTrailingStop(TradeStationTrailingStop.AmountHigh)));
                cmboTrailingStopType.Items.Add(new ExtendedComboBoxItem(
                    TradeStationTrailingStop.Percent.ToString(),
                    TradeStationService.TranslateTrailingStop(TradeStationTrailingStop.Percent)));

                cmboTrailingStopType.SelectedIndexWithoutEvetns = 0;
            }
            finally
            {
                cmboTrailingStopType.ResumeLayout();
            }
        }

        /// <summary>
        /// Math.Min compares the decimal value with int.MaxValue before the cast, so values above
        /// it do not overflow. For example, 3,000,000,000 becomes 2147483647. The cast also drops
        /// any fraction toward zero, and MinValue 0 rules out negatives.
        /// </summary>
        private void numQuantity_ValueChanged(object sender, EventArgs e)
        {
            if (NumQuantityValueChanged != null)
                NumQuantityValueChanged((int) Math.Min(numQuantity.NumValue, int.MaxValue));
        }

        /// <summary>
        /// Same clamped report as the ValueChanged handler, triggered by text edits.
        /// </summary>
        private void numQuantity_TextChanged(object sender, EventArgs e)
        {
            if (NumQuantityValueChanged != null)
                NumQuantityValueChanged((int) Math.Min(numQuantity.NumValue, int.MaxValue));
        }

        private void limitPriceSelector_ValueChanged(object sender, EventArgs e)
        {
            if (LimitPriceSelectorValueChanged != null)
                LimitPriceSelectorValueChanged(limitPriceSelector.numPriceSelector.NumValue);
        }

        private void stopPriceSelector_ValueChanged(object sender, EventArgs e)
        {
            if (StopPriceSelectorValueChanged != null)
                StopPriceSelectorValueChanged(stopPriceSelector.numPriceSelector.NumValue);
        }

        private void numTrailingStopAmount_ValueChanged(object sender, EventArgs e)
        {
            if (TrailingStopAmountValueChanged != null)
                TrailingStopAmountValueChanged(numTrailingStopAmount.NumValue);
        }

        private void numTrailingStopPercent_ValueChanged(object sender, EventArgs e)
        {
            if (TrailingStopPercentValueChanged != null)
                TrailingStopPercentValueChanged(numTrailingStopPercent.NumValue);
        }

        /// <summary>
        /// Returns before parsing when nobody listens, so the selected item is read only when a
        /// subscriber exists.
        /// </summary>
        private void cmboTrailingStopType_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TrailingStopTypeChanged == null)
                return;

            // ItemValue holds an enum name written by FillTrailingStopTypes, so Enum.Parse turns
            // it back into the same member.
            var type =
                (TradeStationTrailingStop)
                    Enum.Parse(typeof (TradeStationTrailingStop),
                        ((ExtendedComboBoxItem) cmboTrailingStopType.SelectedItem).ItemValue);

            TrailingStopTypeChanged(type);
        }

        private void ImgQytCalcOnClick(object sender, EventArgs eventArgs)
        {
            if (OpenQuantityCalculatorRequested != null)
                OpenQuantityCalculatorRequested();
        }

        /// <summary>
        /// Fires only on a user click; SetOrderInfo sets Checked without going through this
        /// handler.
        /// </summary>
        private void RdoLimitPriceOnClick(object sender, EventArgs eventArgs)
        {
            if (OrderTypeChanged != null)
                OrderTypeChanged(TradeStationOrderType.Limit);
        }

        private void RdoMarketPriceOnClick(object sender, EventArgs eventArgs)
        {
            if (OrderTypeChanged != null)
                OrderTypeChanged(TradeStationOrderType.Market);
        }

        /// <summary>
        /// Splits the width, less 10 px of outer margin and a 20 px gap, into two equal columns
        /// using integer division. For Width 285: (285-30)/2 = 127, Left_End = 5+127+20 = 152, so
        /// the right column spans 152–279.
        /// </summary>
        private int Width_400 => (Width - 20 - 10)/2;
        private int Left_Begin => 5;
        private int Left_End => 5 + Width_400 + 20;

        /// <summary>
        /// Width is assigned first because every column value is derived from it. grbQuantity is
        /// sized before its children, since their positions use grbQuantity.Width.
        /// </summary>
        public void Resize(int width)
        {
            Width = width;

            Set_XLocation_Width(lblQuantity, Left_Begin, Width - 10);
            Set_XLocation_Width(grbQuantity, Left_Begin, Width - 10);
            // Leaves room for the calculator button. At Width 285 the group box is 275 wide,
            // numQuantity 275-16-15 = 244, the separator sits at 245 and the button at 275-16-6 =
            // 253.
            Set_XLocation_Width(numQuantity, 1, grbQuantity.Width - imgQytCalc.Width - 15);
            Set_XLocation_Width(vsepQuantity, numQuantity.Width + 1, vsepQuantity.Width);
            Set_XLocation_Width(imgQytCalc, grbQuantity.Width - imgQytCalc.Width - 6, imgQytCalc.Width);

            Set_XLocation_Width(lblPrice, Left_Begin, Width_400);
            Set_XLocation_Width(cmboTrailingStopType, Left_Begin, Width_400);
            Set_XLocation_Width(lblTrailingStopValue, Left_End, Width_400);
            Set_XLocation_Width(stopPriceSelector, Left_End, Width_400);
            Set_XLocation_Width(numTrailingStopAmount, Left_End, Width_400);
            Set_XLocation_Width(numTrailingStopPercent, Left_End, Width_400);
            Set_XLocation_Width(lblOrderType, Left_Begin, Width - 10);
            // The market radio keeps its own auto-sized width instead of a column width.
            Set_XLocation_Width(rdoMarketPrice, Left_Begin, rdoMarketPrice.Width);
            Set_XLocation_Width(rdoLimitPrice, Left_Begin, Width_400);
            Set_XLocation_Width(limitPriceSelector, Left_End, Width_400);
        }

        /// <summary>
        /// Sets a control's horizontal position and width. In Arabic mode it mirrors the position
        /// across the parent's width: left = parentWidth - left - width. For example, parent 285,
        /// left 5, width 127 gives 153. A control without a parent is left untouched in that mode,
        /// so Resize only mirrors correctly once the controls have been added.
        /// </summary>
        private void Set_XLocation_Width(Control cntrl, int left, int width)
        {
            if (GlobalFlags.IsArabic)
            {
                if (cntrl.Parent == null)
                    return;

                left = cntrl.Parent.Width - left - width;
            }

            cntrl.Left = left;
            cntrl.Width = width;
        }

        /// <summary>
        /// The order-type switch changes radios and limit-price enablement only for Market and
        /// Limit; any other value leaves them as they were.
        /// </summary>
        public void SetOrderInfo(TradeStationOrderInfo orderInfo, bool inEditMode)
        {
            switch (orderInfo.OrderType)
            {
                case TradeStationOrderType.Market:
                    rdoMarketPrice.Checked = true;
                    rdoLimitPrice.Checked = false;
                    limitPriceSelector.Enabled = false;
                    break;
                case TradeStationOrderType.Limit:
                    limitPriceSelector.Enabled = true;
                    rdoMarketPrice.Checked = false;
                    rdoLimitPrice.Checked = true;
                    break;
            }

            // Amount shows the stop price editor and the limit row, and labels the column Price.
            // AmountHigh and Percent show their own numeric editor, hide the limit radio and
            // selector, and shrink Height to the market radio's bottom.
            switch (orderInfo.TrailingStopType)
            {
                case TradeStationTrailingStop.Amount:
                    lblTrailingStopValue.Text = Labels.Price;
                    stopPriceSelector.Visible = true;
                    numTrailingStopAmount.Visible = false;
                    numTrailingStopPercent.Visible = false;

                    rdoLimitPrice.Enabled = true;
                    rdoLimitPrice.Visible = true;
                    limitPriceSelector.Visible = true;
                    Height = limitPriceSelector.Bottom;
                    break;
                case TradeStationTrailingStop.AmountHigh:
                    lblTrailingStopValue.Text = Labels.Amount;
                    stopPriceSelector.Visible = false;
                    numTrailingStopAmount.Visible = true;
                    numTrailingStopPercent.Visible = false;

                    rdoLimitPrice.Enabled = false;
                    rdoLimitPrice.Visible = false;
                    limitPriceSelector.Visible = false;
                    Height = rdoMarketPrice.Bottom;
                    break;
                case TradeStationTrailingStop.Percent:
                    lblTrailingStopValue.Text = Labels.Percent;
                    stopPriceSelector.Visible = false;
                    numTrailingStopAmount.Visible = false;
                    numTrailingStopPercent.Visible = true;

                    rdoLimitPrice.Enabled = false;
                    rdoLimitPrice.Visible = false;
                    limitPriceSelector.Visible = false;
                    Height = rdoMarketPrice.Bottom;
                    break;
            }

            // Selects the combo item whose value equals the enum name, without raising selection
            // events. If none matches, the previous selection stays.
            foreach (ExtendedComboBoxItem item in cmboTrailingStopType.Items)
            {
                if (item.ItemValue != orderInfo.TrailingStopType.ToString()) continue;

                cmboTrailingStopType.SelectedItemWithoutEvents = item;
                break;
            }

            // This block runs after the trailing-stop switch so it can override it. In edit mode
            // with a Market order, rdoLimitPrice is disabled even when the Amount case just
            // enabled it. The combo is locked and only the radio of the loaded order type stays
            // usable.
            if (inEditMode)
            {
                cmboTrailingStopType.Enabled = false;

                if (orderInfo.OrderType == TradeStationOrderType.Market)
                {
                    rdoMarketPrice.Enabled = true;
                    rdoLimitPrice.Enabled = false;
                }
                else
                {
                    rdoLimitPrice.Enabled = true;
                    rdoMarketPrice.Enabled = false;
                }
            }

            // Each editor's handlers are detached around its assignment, so loading an order does
            // not echo the loaded values back to subscribers as user edits.
            numQuantity.ValueChanged -= numQuantity_ValueChanged;
            numQuantity.TextChanged -= numQuantity_TextChanged;
            numQuantity.NumValue = orderInfo.Quantity;
            numQuantity.ValueChanged += numQuantity_ValueChanged;
            numQuantity.TextChanged += numQuantity_TextChanged;

            limitPriceSelector.numPriceSelector.ValueChanged -= limitPriceSelector_ValueChanged;
            limitPriceSelector.numPriceSelector.NumValue = (decimal)orderInfo.LimitPrice;
            limitPriceSelector.numPriceSelector.ValueChanged += limitPriceSelector_ValueChanged;

            stopPriceSelector.numPriceSelector.ValueChanged -= stopPriceSelector_ValueChanged;
            stopPriceSelector.numPriceSelector.NumValue = (decimal)orderInfo.StopPrice;
            stopPriceSelector.numPriceSelector.ValueChanged += stopPriceSelector_ValueChanged;

            //trailing stop amount
            numTrailingStopAmount.ValueChanged -= numTrailingStopAmount_ValueChanged;
            numTrailingStopAmount.NumValue = (decimal)orderInfo.TrailingStopAmount;
            numTrailingStopAmount.ValueChanged += numTrailingStopAmount_ValueChanged;

            //trailing stop percent
            numTrailingStopPercent.ValueChanged -= numTrailingStopPercent_ValueChanged;
            numTrailingStopPercent.NumValue = (decimal)orderInfo.TrailingStopPercent;
            numTrailingStopPercent.ValueChanged += numTrailingStopPercent_ValueChanged;
        }

        /// <summary>
        /// Selecting all text after focusing lets the next keystroke replace the whole quantity.
        /// </summary>
        public void FocusOnQuantity()
        {
            numQuantity.Focus();
            numQuantity.SelectAllText();
        }

        public void FocusOnLimit()
        {
            limitPriceSelector.numPriceSelector.Focus();
            limitPriceSelector.numPriceSelector.SelectAllText();
        }

        public void FocusOnStop()
        {
            stopPriceSelector.numPriceSelector.Focus();
            stopPriceSelector.numPriceSelector.SelectAllText();
        }

        /// <summary>
        /// The Amount type focuses the stop price selector, since that is the editor SetOrderInfo
        /// shows for it. The other two focus their own numeric editor.
        /// </summary>
        public void FocusOnTrailingStop(TradeStationTrailingStop trailingStopType)
        {
            switch (trailingStopType)
            {
                case TradeStationTrailingStop.Amount:
                    FocusOnStop();
                    break;
                case TradeStationTrailingStop.AmountHigh:
                    numTrailingStopAmount.Focus();
                    numTrailingStopAmount.SelectAllText();
                    break;
                case TradeStationTrailingStop.Percent:
                    numTrailingStopPercent.Focus();
                    numTrailingStopPercent.SelectAllText();
                    break;
            }
        }

        /// <summary>
        /// Returns the inputs in top-to-bottom order. Quantity and the type combo are always
        /// included; the rest only if visible, and the radios and limit selector only if also
        /// enabled. WinForms Visible is false when any parent is hidden, so calling this while the
        /// panel is not shown yields only the first two.
        /// </summary>
        public List<Control> GetCurrentControlsByOrder()
        {
            var result = new List<Control>();
            result.Add(numQuantity);
            result.Add(cmboTrailingStopType);

            if (stopPriceSelector.Visible)
                result.Add(stopPriceSelector);

            if (numTrailingStopAmount.Visible)
                result.Add(numTrailingStopAmount);

            if (numTrailingStopPercent.Visible)
                result.Add(numTrailingStopPercent);

            if (rdoMarketPrice.Visible && rdoMarketPrice.Enabled)
                result.Add(rdoMarketPrice);

            if (rdoLimitPrice.Visible && rdoLimitPrice.Enabled)
                result.Add(rdoLimitPrice);

            if (limitPriceSelector.Visible && limitPriceSelector.Enabled)
                result.Add(limitPriceSelector);

            return result;
        }

        #region Disposed Resources

        /// <summary>
        /// Disposes the designer container here; base.Dispose disposes the child controls held in
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
