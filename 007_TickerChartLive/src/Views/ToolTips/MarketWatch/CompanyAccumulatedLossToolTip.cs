/*
 * Shows a themed, bordered tooltip for one company: a label with the message that
 * ApplicationStateService returns for the symbol, and below it a link that opens that company's
 * financial data screen. Callers get the single shared instance through Instance and set
 * CompanySymbol, which refills both texts and asks for a repaint. The label is auto-sized, so its
 * SizeChanged handler moves the link and resizes the whole tooltip around it, and the final size
 * follows the message rather than the starting size. The Paint handler draws only a one-pixel
 * border in BorderColor.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using ObtaRia;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;

namespace TickerChartLive.Views.ToolTips.MarketWatch
{
    public class CompanyAccumulatedLossToolTip : CustomToolTipBase
    {
        /// <summary>
        /// Shared instance behind Instance; being public, it can also be read or replaced directly
        /// from outside the class.
        /// </summary>
        public static CompanyAccumulatedLossToolTip _Instance;
        private string companySymbol;
        private CustomLabel lblAccumulatedLoss;
        private CustomLinkLabel lnkOpenCompanyFinancials;

        public override ToolTipType ToolTipType
        {
            get
            {
                return ToolTipType.CompanyAccumulatedLossToolTip;
            }
        }

        /// <summary>
        /// Creates the tooltip on first use and again after it has been disposed, so callers never
        /// receive a disposed control.
        /// </summary>
        public static CompanyAccumulatedLossToolTip Instance
        {
            get
            {
                if ((_Instance == null) || _Instance.IsDisposed)
                {
                    _Instance = new CompanyAccumulatedLossToolTip();
                }
                return _Instance;
            }
        }

        public string CompanySymbol
        {
            get
            {
                return this.companySymbol;
            }
            set
            {
                // Stored first because the link's Click handler reads CompanySymbol later to
                // decide which company's screen to open.
                this.companySymbol = value;
                // Changing the text of the auto-sized label can change its size, which fires
                // LblAccumulatedLoss_SizeChanged and lays out the link and tooltip again.
                this.lblAccumulatedLoss.Text = ApplicationStateService.Instance.GetLoserCompanyFlagMessage(this.companySymbol);
                // The link text is a translated format string filled with the company name from
                // MarketsInfoService.
                this.lnkOpenCompanyFinancials.Text = string.Format(TcTextTranslation.ArabizingFormText(ManagedRuntime.ManagedProject.ToString(new byte[] { 0x7b, 0x13, 0x7a, 12, 0x89, 15, 0x89, 15, 0x88, 15, 0x8d, 8, 0x8c, 9, 0x8c, 13, 0x88, 14, 0x8d, 13, 0x81, 0x1c, 0x81, 13, 0x82, 10, 0x7a, 13, 0x7d, 9 }, 6, 7), 0), MarketsInfoService.Instance.GetCompanyName(this.companySymbol));
                base.Invalidate();
            }
        }

        /// <summary>
        /// Private, so instances come only through Instance. Double buffering, painting only in
        /// WM_PAINT and user painting limit flicker, and ResizeRedraw repaints the border whenever
        /// the size changes.
        /// </summary>
        private CompanyAccumulatedLossToolTip()
        {
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.ResizeRedraw, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            // Dark themes take the active float-window colours and every other theme the inactive
            // ones; they are read only here, so a theme change shows only after the instance is
            // disposed and recreated.
            this.BackColor = !(Main.CurrentTheme is cls_Theme_Dark) ? Main.CurrentTheme.DockPanel_FloatWindow_InactiveBackColor : Main.CurrentTheme.DockPanel_FloatWindow_ActiveBackColor;
            base.BorderColor = !(Main.CurrentTheme is cls_Theme_Dark) ? Main.CurrentTheme.DockPanel_FloatWindow_InactiveBorderColor : Main.CurrentTheme.DockPanel_FloatWindow_ActiveBorderColor;
            // Starting size 400 by 28; InitDesigner derives the label width from it (400 - 20 =
            // 380), so this must be set before InitDesigner runs.
            base.Size = new Size(400, 0x1c);
            this.InitDesigner();
            base.Alignment = ToolTipAlignment.TopLeft;
            base.IsSupportMouseTracker = true;
            this.Paint += new PaintEventHandler(this.MarketWatchAccumulatedLossToolTip_Paint);
        }

        private void InitDesigner()
        {
            this.lblAccumulatedLoss = new CustomLabel();
            this.lnkOpenCompanyFinancials = new CustomLinkLabel();
            base.SuspendLayout();
            this.lblAccumulatedLoss.BackColor = Color.Transparent;
            this.lblAccumulatedLoss.LabelForeColor = Main.CurrentTheme.LabelForeColor;
            this.lblAccumulatedLoss.Location = new Point(10, 10);
            CustomLabel label = this.lblAccumulatedLoss;
            Size size = base.Size;
            // 380 pixels leaves a 10-pixel margin on each side; AutoSize, set just below, lets the
            // text decide the final size.
            label.Size = new Size(size.Width - 20, 5);
            this.lblAccumulatedLoss.NonResizableFont = true;
            this.lblAccumulatedLoss.TextAlign = ContentAlignment.MiddleLeft;
            this.lblAccumulatedLoss.TabStop = false;
            this.lblAccumulatedLoss.AutoSize = true;
            this.lblAccumulatedLoss.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this.lblAccumulatedLoss.SizeChanged += new EventHandler(this.LblAccumulatedLoss_SizeChanged);
            // The link starts 5 pixels under the label and copies its width; both are recomputed
            // by the SizeChanged handler once real text arrives.
            this.lnkOpenCompanyFinancials.Location = new Point(this.lblAccumulatedLoss.Left, this.lblAccumulatedLoss.Bottom + 5);
            this.lnkOpenCompanyFinancials.BackColor = Color.Transparent;
            this.lnkOpenCompanyFinancials.Size = new Size(this.lblAccumulatedLoss.Width, 0x12);
            this.lnkOpenCompanyFinancials.NonResizableFont = true;
            this.lnkOpenCompanyFinancials.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this.lnkOpenCompanyFinancials.Click += new EventHandler(this.LnkOpenCompanyFinancials_Click);
            base.Controls.Add(this.lblAccumulatedLoss);
            base.Controls.Add(this.lnkOpenCompanyFinancials);
            base.ResumeLayout(true);
        }

        /// <summary>
        /// Keeps the layout in step with the label. Example: a label at y=10 that is 15 high ends
        /// at 25, so the link moves to 30 and, 18 high, ends at 48, giving a tooltip height of 58;
        /// a label 300 wide makes the link 300 and the tooltip 320 wide. The link's Top must be set
        /// before the height, which uses its Bottom.
        /// </summary>
        private void LblAccumulatedLoss_SizeChanged(object sender, EventArgs e)
        {
            this.lnkOpenCompanyFinancials.Top = this.lblAccumulatedLoss.Bottom + 5;
            base.Height = this.lnkOpenCompanyFinancials.Bottom + 10;
            this.lnkOpenCompanyFinancials.Width = this.lblAccumulatedLoss.Width;
            base.Width = this.lblAccumulatedLoss.Width + 20;
        }

        /// <summary>
        /// Nothing to do around showing; all content comes from the CompanySymbol setter.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
        }

        public override void HandleToolTipBeforeShown()
        {
        }

        /// <summary>
        /// Opens the screen for the symbol last assigned to CompanySymbol.
        /// </summary>
        private void LnkOpenCompanyFinancials_Click(object sender, EventArgs e)
        {
            DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(this.CompanySymbol));
        }

        private void MarketWatchAccumulatedLossToolTip_Paint(object sender, PaintEventArgs e)
        {
            // Width - 1 and Height - 1 keep the right and bottom edges of the border inside the
            // client area.
            using (Pen pen = new Pen(base.BorderColor))
            {
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, (base.Width - 1), (base.Height - 1)));
            }
        }
    }
}
