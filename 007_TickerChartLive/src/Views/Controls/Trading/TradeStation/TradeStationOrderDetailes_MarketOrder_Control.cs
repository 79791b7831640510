/*
 * Builds the market-order details panel: a caption over a bordered quantity input with a
 * calculator button, and beside it a caption over a read-only status box. The constructor sets
 * reading direction, then InitDesign creates every child with only vertical positions. Horizontal
 * layout waits for Resize, which splits the width into two columns and mirrors them in Arabic
 * mode. Quantity edits are raised as NumQuantityValueChanged with an int value. SetOrderInfo loads
 * a quantity without raising that event, and a calculator click is forwarded as
 * OpenQuantityCalculatorRequested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    public partial class TradeStationOrderDetailes_MarketOrder_Control : UserControl
    {
        /// <summary>
        /// Both quantity handlers raise this, so one edit that fires both ValueChanged and
        /// TextChanged reaches subscribers twice.
        /// </summary>
        public event NumQuantityTextChangedEventHandler NumQuantityValueChanged;
        public event OpenQuantityCalculatorRequestedEventHandler OpenQuantityCalculatorRequested;

        private CustomLabel lblAvgVol;
        private CustomGroupBox grpMinLots;
        private CustomNumericUpDown numQuantity;
        private CustomVerticalSeparator vsQuantitySeparator;
        private InnerButton imgQytCalc;
        private CustomLabel lblStatus;
        private CustomTextBox txtStatus;
        private IContainer components;

        public TradeStationOrderDetailes_MarketOrder_Control()
        {
            InitLang();

            InitializeComponent();
            // InitDesign later replaces Height with grpMinLots.Bottom, so only the 285 width lasts
            // until Resize is called.
            Size = new Size(285, 200);
            InitDesign();
        }

        /// <summary>
        /// Sets the control's reading direction from the interface language, so the controls
        /// created after it take the same direction.
        /// </summary>
        private void InitLang()
        {
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
        }

        #region Controls

        private void InitDesign()
        {
            // Row one holds both captions at 0; row two holds the quantity box and the status box.
            int top = 0;

            lblAvgVol = new CustomLabel();
            lblAvgVol.BackColor = Color.Transparent;
            lblAvgVol.Top = top;
            lblAvgVol.Text = LC.G(OrderDetailsLang.MinLots);
            lblAvgVol.NonResizableFont = true;
            lblAvgVol.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.Font);
            lblAvgVol.TextAlign = ContentAlignment.MiddleLeft;

            lblStatus = new CustomLabel();
            lblStatus.BackColor = Color.Transparent;
            lblStatus.Top = top;
            lblStatus.Text = LC.G(OrderDetailsLang.Status);
            lblStatus.NonResizableFont = true;
            lblStatus.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.Font);
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;

            // Row two starts 2 px below the caption height, which is taken from the label before
            // it is added.
            top = lblAvgVol.Height + 2;

            grpMinLots = new CustomGroupBox();
            grpMinLots.BackColor = Color.Transparent;
            grpMinLots.BodyBackColor = ObtaRia.Main.CurrentTheme.NumericUpDown_BackColor;
            grpMinLots.Top = top;
            grpMinLots.Height = 30;

            numQuantity = new CustomNumericUpDown();
            numQuantity.BackColor = Color.Transparent;
            // Inside the 30 px group box, the input and separator span pixels 1 to 29, and the 20
            // px button at Top 5 is centred (5 + 20 + 5 = 30).
            numQuantity.Top = 1;
            numQuantity.Height = 28;
            // The upper limit lets values exceed int.MaxValue, which is why both handlers clamp
            // before casting.
            numQuantity.MaxValue = decimal.MaxValue;
            numQuantity.MinValue = 0;
            numQuantity.NumValue = 1;
            numQuantity.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            numQuantity.ThousandsSeparator = true;
            numQuantity.ShowBorder = false;
            numQuantity.ValueChanged += numQuantity_ValueChanged;
            numQuantity.TextChanged += numQuantity_TextChanged;

            vsQuantitySeparator = new CustomVerticalSeparator();
            vsQuantitySeparator.Top = 1;
            vsQuantitySeparator.BackColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
            vsQuantitySeparator.Height = 28;
            vsQuantitySeparator.Width = 1;

            imgQytCalc = new InnerButton();
            imgQytCalc.Top = 5;
            imgQytCalc.Size = new Size(16, 20);
            // The inactive and active states use the same half-opacity icon; the icon is drawn at
            // full opacity only when highlighted.
            imgQytCalc.InactiveImage = DrawingUtils.SetImageOpacity(ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Calc, 0.5f);
            imgQytCalc.ActiveImage = DrawingUtils.SetImageOpacity(ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Calc, 0.5f);
            imgQytCalc.HighlightedImage = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Calc;
            imgQytCalc.Tooltip = LC.G(OrderDetailsLang.ToolTip_Calculator);
            imgQytCalc.Click += ImgQytCalcOnClick;

            txtStatus = new CustomTextBox();
            txtStatus.BackColor = Color.Transparent;
            txtStatus.Top = top;
            txtStatus.Height = 30;
            // The caption text and the translated order type are joined with no separator added
            // here.
            txtStatus.Text = LC.G(OrderDetailsLang.MarketOrder) +
                             TradeStationService.TranslateOrderType(TradeStationOrderType.MarketOrder);
            txtStatus.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            txtStatus.Readonly = true;
            // The status box has the same Top and Height as grpMinLots, so this bottom covers both
            // columns.
            Height = grpMinLots.Bottom;

            Controls.Add(lblStatus);
            Controls.Add(txtStatus);
            Controls.Add(lblAvgVol);
            Controls.Add(grpMinLots);
            // These three are children of grpMinLots, so Resize positions them against
            // grpMinLots.Width, not this control's width.
            grpMinLots.Controls.Add(numQuantity);
            grpMinLots.Controls.Add(vsQuantitySeparator);
            grpMinLots.Controls.Add(imgQytCalc);
        }

        /// <summary>
        /// Fired when the user increments or decrements the numericUpDown
        /// </summary>
        private void numQuantity_ValueChanged(object sender, EventArgs e)
        {
            if (NumQuantityValueChanged != null)
                NumQuantityValueChanged((int) Math.Min(numQuantity.NumValue, int.MaxValue));
        }

        /// <summary>
        /// Fired when the user enters new values from the keyboard
        /// </summary>
        private void numQuantity_TextChanged(object sender, EventArgs e)
        {
            if (NumQuantityValueChanged != null)
                NumQuantityValueChanged((int) Math.Min(numQuantity.NumValue, int.MaxValue));
        }

        private void ImgQytCalcOnClick(object sender, EventArgs eventArgs)
        {
            if (OpenQuantityCalculatorRequested != null)
                OpenQuantityCalculatorRequested();
        }

        /// <summary>
        /// This is the width less two 5 px margins and a 20 px gap, halved with integer division:
        /// at 285 it is (285 - 30) / 2 = 127.
        /// </summary>
        private int HalfWidth_ForTextData
        {
            get { return ((Width - 20 - 10)/2); }
        }

        private int XLoc_ForTitles
        {
            get { return 5; }
        }

        private int XLoc_ForTextData
        {
            // The right column starts after the margin, the left column and the gap: 5 + 127 + 20
            // = 152.
            get { return (5 + HalfWidth_ForTextData + 20); }
        }
        #endregion

        /// <summary>
        /// Call this after construction to get any horizontal layout. grpMinLots must be sized
        /// before its children, whose widths are derived from it.
        /// </summary>
        public void Resize(int width)
        {
            Width = width;

            Set_XLocation_Width(lblAvgVol, XLoc_ForTitles, HalfWidth_ForTextData);
            Set_XLocation_Width(grpMinLots, XLoc_ForTitles, HalfWidth_ForTextData);

            // With a group width of 127, the input spans 1 to 97, the separator sits at 97, and
            // the button sits at 127 - 16 - 6 = 105.
            Set_XLocation_Width(numQuantity, 1, grpMinLots.Width - imgQytCalc.Width - 15);
            Set_XLocation_Width(vsQuantitySeparator, numQuantity.Width + 1, vsQuantitySeparator.Width);
            Set_XLocation_Width(imgQytCalc, grpMinLots.Width - imgQytCalc.Width - 6, imgQytCalc.Width);

            Set_XLocation_Width(lblStatus, XLoc_ForTextData, HalfWidth_ForTextData);
            Set_XLocation_Width(txtStatus, XLoc_ForTextData, HalfWidth_ForTextData);
        }

        private void Set_XLocation_Width(Control cntrl, int left, int width)
        {
            // The left edge is mirrored against the parent: a title at left 5, width 127, in a 285
            // px parent moves to 153. A control with no parent gets neither left nor width set.
            if (GlobalFlags.IsArabic)
            {
                if(cntrl.Parent == null)
                    return;
                left = cntrl.Parent.Width - left - width;
            }
            cntrl.Left = left;
            cntrl.Width = width;
        }

        public void SetOrderInfo(TradeStationOrderInfo orderInfo)
        {
            // Detaching first keeps a programmatic load from raising NumQuantityValueChanged; the
            // handlers are reattached afterwards.
            numQuantity.ValueChanged -= numQuantity_ValueChanged;
            numQuantity.TextChanged -= numQuantity_TextChanged;
            numQuantity.NumValue = orderInfo.Quantity;
            numQuantity.ValueChanged += numQuantity_ValueChanged;
            numQuantity.TextChanged += numQuantity_TextChanged;
        }

        public void FocusOnQuantity()
        {
            numQuantity.Focus();
            // Selecting all lets the first keystroke replace the shown quantity.
            numQuantity.SelectAllText();
        }

        public List<Control> GetCurrentControlsByOrder()
        {
            // Only the quantity input is listed, because the status box is read-only and the
            // button is inside the group box.
            List<Control> listReturned = new List<Control>();
            listReturned.Add(numQuantity);
            return listReturned;
        }

        protected override void Dispose(bool disposing)
        {
            // components comes from InitializeComponent; the child controls are disposed by
            // base.Dispose through Controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #region Inner Classes
        /// <summary>
        /// The quantity passed is the clamped, truncated int produced by the handlers.
        /// </summary>
        public delegate void NumQuantityTextChangedEventHandler(int quantity);
        public delegate void OpenQuantityCalculatorRequestedEventHandler();
        #endregion
    }
}
