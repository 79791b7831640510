/*
 * Shows a themed tooltip with three buying-power figures for one named account and a link that
 * opens an account balance screen. One shared instance is built on first access, or again after
 * disposal, through Instance. Its constructor builds a title label, a fixed-size two-column grid
 * and the link, mirrors them for Arabic, and fills the grid's label column. Callers set
 * AccountName before showing the tooltip; HandleToolTipOnShown then looks up that account's
 * balance and fills the title and value column. Painting draws a one-pixel border, and per-cell
 * formatting sets fonts, row shading and one highlighted value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Screens.Trading.TradeStation;
using ObtaRia;
using static ObtaRia.Main;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    public class PurchasePowerDetailsToolTip : CustomToolTipBase
    {

        #region override Fields

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.QuotesGridWithMarket; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds the account key for the balance lookup in HandleToolTipOnShown, which also shows
        /// it in the title.
        /// </summary>
        private string _accountName;
        private CustomLabel lblTitle1;
        public CustomGrid CustomGrid1;
        private CustomLinkLabel lnkOpenMyAccountTransationScreen;

        #endregion

        #region Properties

        public string AccountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }

        #region Singleton

        private static PurchasePowerDetailsToolTip _instance;

        public static PurchasePowerDetailsToolTip Instance
        {
            get
            {
                // A disposed control cannot be shown again, so a fresh instance replaces it rather
                // than returning the dead one.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new PurchasePowerDetailsToolTip();
                }

                return _instance;
            }
        }

        /// <summary>
        /// The order matters. Size is set first because InitDesigner sizes the label and grid from
        /// Width. SetControlsDirection, UpdateLayout and InitGrid all use controls that
        /// InitDesigner creates, and UpdateLayout needs their final sizes and positions to mirror
        /// them.
        /// </summary>
        private PurchasePowerDetailsToolTip()
        {
            Size = new Size(350, 153);
            InitDesigner();
            SetControlsDirection();
            UpdateLayout();
            InitGrid();
            this.Alignment = ToolTipAlignment.LeftTop;
            this.IsSupportMouseTracker = true;

            Paint += PurchasePowerDetailsToolTip_Paint;
        }

        #endregion

        #endregion

        #region Designer code

        private void InitDesigner()
        {
            CustomGrid1 = new CustomGrid();
            ((System.ComponentModel.ISupportInitialize)(CustomGrid1)).BeginInit();
            SuspendLayout();


            // 
            // lblTitle1
            // 
            lblTitle1 = new CustomLabel();
            this.lblTitle1.AutoSize = false;
            this.lblTitle1.BackColor = System.Drawing.Color.Transparent;
            lblTitle1.LabelForeColor = CurrentTheme.LabelForeColor;
            this.lblTitle1.Location = new System.Drawing.Point(0, 0);
            // The label spans the full width (350 at the constructor's size), so mirroring leaves
            // its X at 0.
            this.lblTitle1.Size = new System.Drawing.Size(Size.Width, 30);
            lblTitle1.NonResizableFont = true;
            this.lblTitle1.TabStop = false;
            this.lblTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblTitle1.SetFont(CurrentTheme.LargeFont.NonResizableFont);
            this.lblTitle1.Padding = new Padding(5, 0, 5, 0);
            // 
            // CustomGrid1
            // 
            CustomGrid1.RowHeader.Visible = false;
            // At a width of 350 the grid is 320 wide. Equal minimum and maximum sizes lock it at
            // 320 by 90.
            CustomGrid1.Size = new System.Drawing.Size(this.Width - 30, 90);
            CustomGrid1.MaximumSize = CustomGrid1.Size;
            CustomGrid1.MinimumSize = CustomGrid1.Size;

            CustomGrid1.Header.Visible = false;
            CustomGrid1.HotTracking = false;
            CustomGrid1.LayoutObject.Flags = iGLayoutFlags.EditableGrid | iGLayoutFlags.ColumnsResizable | iGLayoutFlags.LastColumnFillsArea;
            // The grid starts where the 30-pixel label ends, at y = 30.
            CustomGrid1.Location = new System.Drawing.Point(20, lblTitle1.Bottom);
            CustomGrid1.Name = "CustomGrid1";
            CustomGrid1.PageCapacity = 300;
            CustomGrid1.ShowHorizontalGridlines = true;
            CustomGrid1.ShowVerticalGridlines = true;
            CustomGrid1.SingleClickEdit = true;
            CustomGrid1.TreeCol = null;
            CustomGrid1.SelectionMode = iGSelectionMode.One;
            CustomGrid1.BorderStyle = iGBorderStyle.FixedDouble;
            CustomGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            CustomGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            CustomGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            CustomGrid1.BorderWidth = 1;
            CustomGrid1.BorderStyle = iGBorderStyle.FixedDouble;
            CustomGrid1.BorderColor = CurrentTheme.Grid_BorderColor;
            CustomGrid1.BackColor = CurrentTheme.Grid_BackColor;
            CustomGrid1.ForeColor = CurrentTheme.Grid_ForeColor;
            CustomGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            CustomGrid1.NonResizableFont = true;
            CustomGrid1.HorizontalGridlinesColor = CustomGrid1.VerticalGridlinesColor = CurrentTheme.Grid_Gridlines_Horizontal_Color;
            CustomGrid1.ShowHLastRowLine = true;
            CustomGrid1.GroupRowColor = CustomGrid1.HorizontalGridlinesColor;
            CustomGrid1.GridLines.ExtendMode = iGGridLinesMode.None;
            CustomGrid1.GridLines.VerticalLastCol.Width = 0;
            CustomGrid1.FollowGlobalSettings = false;
            // This later assignment replaces the One set above, so no cell can be selected.
            CustomGrid1.SelectionMode = iGSelectionMode.None;


            CustomGrid1.DefaultRow.Height = 30;
            this.BackColor = CurrentTheme is cls_Theme_Dark
    ? CurrentTheme.DockPanel_FloatWindow_ActiveBackColor
    : CurrentTheme.DockPanel_FloatWindow_InactiveBackColor;


            lnkOpenMyAccountTransationScreen = new CustomLinkLabel();
            lnkOpenMyAccountTransationScreen.Size = new Size(CustomGrid1.Width, 23);
            // The link sits 5 pixels under the grid: y = 30 + 90 + 5 = 125, and with its height of
            // 23 it ends at 148, inside the 153-pixel height.
            lnkOpenMyAccountTransationScreen.Location = new Point(CustomGrid1.Left, CustomGrid1.Bottom + 5);
            lnkOpenMyAccountTransationScreen.ForeColor = this.ForeColor;
            lnkOpenMyAccountTransationScreen.BackColor = Color.Transparent;
            lnkOpenMyAccountTransationScreen.TextAlign = ContentAlignment.MiddleLeft;
            lnkOpenMyAccountTransationScreen.FontMapper = CurrentTheme.NormalFont;
            lnkOpenMyAccountTransationScreen.NonResizableFont = true;
            lnkOpenMyAccountTransationScreen.Click += lnkOpenMyAccountTransationScreen_Click;

            Controls.Add(lblTitle1);
            Controls.Add(CustomGrid1);
            Controls.Add(lnkOpenMyAccountTransationScreen);

            ((System.ComponentModel.ISupportInitialize)(CustomGrid1)).EndInit();
            // Passing false resumes layout logic without forcing an immediate layout pass.
            ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            // Left-to-right is the default, so only Arabic needs the direction switched.
            if (!GlobalFlags.IsArabic)
                return;
            RightToLeft = RightToLeft.Yes;
            CustomGrid1.RightToLeft = RightToLeft.Yes;
            lblTitle1.RightToLeft = RightToLeft.Yes;
            lnkOpenMyAccountTransationScreen.RightToLeft = RightToLeft.Yes;

        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            // Each control is mirrored by new X = Width - control width - old X. For the grid that
            // gives 350 - 320 - 20 = 10, and for the link the same 10, keeping the 20-pixel margin
            // on the right instead.
            CustomGrid1.Location = new Point(Width - CustomGrid1.Size.Width - CustomGrid1.Location.X, CustomGrid1.Location.Y);
            lblTitle1.Location = new Point(Width - lblTitle1.Size.Width - lblTitle1.Location.X, lblTitle1.Location.Y);
            lnkOpenMyAccountTransationScreen.Location = new Point(Width - lnkOpenMyAccountTransationScreen.Size.Width - lnkOpenMyAccountTransationScreen.Location.X, lnkOpenMyAccountTransationScreen.Location.Y);
        }

        private void InitGrid()
        {
            // The parameter column is 200 wide, and the value column takes the rest (120 at a grid
            // width of 320). The grid's LastColumnFillsArea flag also stretches it to any leftover
            // space.
            CustomGrid1.AddDefaultColumn("Param", "", 200, false).CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            CustomGrid1.AddDefaultColumn("Value", "", CustomGrid1.Width - 200, true);

            // Three fixed rows. HandleToolTipOnShown and the formatting handler address cells by
            // these row indices, so adding or reordering rows means updating both.
            CustomGrid1.Rows.Count = 3;

            CustomGrid1.Cells[0, 0].Value = TcTextTranslation.ArabizingFormText("Buying Power", 2);
            CustomGrid1.Cells[1, 0].Value = TcTextTranslation.ArabizingFormText("Day trading buying power", 3);
            CustomGrid1.Cells[2, 0].Value = TcTextTranslation.ArabizingFormText("OverNight/DayTrade Overage Equity", 11);

            lnkOpenMyAccountTransationScreen.Text = TcTextTranslation.ArabizingFormText("More details..", 22);
        }

        public override void HandleToolTipOnShown()
        {
            // When no balance is found, the method returns early and the title and values from the
            // previous showing stay in place.
            var balanceInfo = TradeStationService.Instance.Accounts.GetAccountBalanceInfo(AccountName);
            if (balanceInfo == null)
                return;
            // The values are formatted by the general index symbol of the trader's authorized
            // market, so all three figures share that market's number format.
            var marketAbbv = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(BrokersController.TraderAuthorizedMarketAbrv);
            lblTitle1.Text = string.Format(TcTextTranslation.ArabizingFormText("Account Type <{0}> balance", 21), AccountName);
            // Rows 0 to 2 of column 1 pair with the labels that InitGrid wrote into column 0.
            CustomGrid1.Cells[0, 1].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbbv, balanceInfo.RealTimeAccountBalance);
            CustomGrid1.Cells[1, 1].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbbv, balanceInfo.RealTimeDayTradingMarginableEquitiesBuyingPower);
            CustomGrid1.Cells[2, 1].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketAbbv, balanceInfo.RealTimeOvernightBuyingPower);
        }

        /// <summary>
        /// Nothing needs preparing before display, because all data is filled once the tooltip is
        /// shown.
        /// </summary>
        public override void HandleToolTipBeforeShown()
        {

        }

        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // Odd column indices get the number font. With two columns only the value column
            // qualifies, and the label column uses the normal font.
            e.Font = e.ColIndex % 2 != 0 ? CurrentTheme.NormalNumberFont.Font : CurrentTheme.NormalFont.Font;

            // Rows alternate shading: rows 0 and 2 use the first color and row 1 the second.
            e.BackColor = e.RowIndex % 2 != 0 ? CurrentTheme.Grid_DefaultColumnBackColor2 : CurrentTheme.Grid_DefaultColumnBackColor1;

            // The two checks limit the highlight colour to cell (1, 1), the day trading buying
            // power value.
            if (e.ColIndex != 1)
                return;
            if (e.RowIndex != 1)
                return;

            e.ForeColor = CurrentTheme.TradeStation_BuyAndSell_Buy_PurchasePowerColor;
        }

        private void PurchasePowerDetailsToolTip_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // A new pen is created on each paint and disposed in the finally block. Drawing at
                // Width - 1 and Height - 1 keeps the right and bottom edges inside the control's
                // client area.
                var mypen = new System.Drawing.Pen(CurrentTheme is cls_Theme_Dark
                        ? CurrentTheme.DockPanel_FloatWindow_ActiveBorderColor
                        : CurrentTheme.DockPanel_FloatWindow_InactiveBorderColor);
                try
                {
                    e.Graphics.DrawRectangle(mypen, new Rectangle(0, 0, Width - 1, Height - 1));
                }
                finally
                {
                    if (mypen != null)
                        mypen.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed, so a failed border draw does not
                // propagate out of the paint event.
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void lnkOpenMyAccountTransationScreen_Click(object sender, EventArgs e)
        {
            // The screen opens with freshly built parameters, so the current AccountName is not
            // passed along.
            DockableScreensService.Instance.OpenDockableWindow(new TradeStationAccountBalanceScreenParams());
        }
        #endregion
    }
}
