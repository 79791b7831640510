/*
 * Shows four bar-chart reports (income statement, balance sheet, cash flow, dividends) in a
 * two-by-two grid inside a panel that fills the control. LoadData clears and replots all four at
 * once. When a chart raises a range change, the matching Handle method clears that chart, fetches
 * new data through the chart's own GetCompanyOverviewReportData on a background thread, then plots
 * on the main form's UI thread. Chart clicks are passed on as FinancialReportChanged. Resizing
 * recomputes the grid, and in Arabic mode UpdateLayout mirrors it horizontally. CompanySymbol must
 * be set before range changes have any effect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.FinancialStatements;
using Common;
using Common.Market;
using TickerChartLive_Properties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    public class CompanyOveriewFinancialReportsContentControl : UserControl
    {
        /// <summary>
        /// Signature shared by this control's FinancialReportChanged event and the charts' click
        /// events, so a click can be passed on unchanged.
        /// </summary>
        public delegate void FinancialReportChangedHandler(CompanyFinancialStatementType type);
        public event FinancialReportChangedHandler FinancialReportChanged;

        /// <summary>
        /// Only read by FinancialReportRangeChanged, which ignores range changes while this is null
        /// or empty.
        /// </summary>
        private String _companySymbol = null;
        public String CompanySymbol
        {
            get { return _companySymbol; }
            set { _companySymbol = value; }
        }

        /// <summary>
        /// Holds the four charts, so UpdateLayout walks this panel's children rather than this
        /// control's.
        /// </summary>
        private Panel mainPanel;
        CompanyOverviewFinancailReportBarChartControl overviewIncomeReport;
        CompanyOverviewFinancailReportBarChartControl overviewBalanceSheetReport;
        CompanyOverviewFinancailReportBarChartControl overviewCashFlowReport;
        CompanyOverviewFinancailReportBarChartControl overviewDividendsReport;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: InitDesinger creates the charts that UpdateLayout moves, and the
        /// SizeChanged handler is attached only after the first layout.
        /// </summary>
        public CompanyOveriewFinancialReportsContentControl()
        {
            InitializeComponent();
            InitDesinger();
            UpdateLayout();
            this.SizeChanged += new EventHandler(CompanyOveriewFinancialReportsContentControl_SizeChanged);
        }

        /// <summary>
        /// Builds the four charts, places them in the grid and subscribes this control to each
        /// chart's click and range-changed events. The sizes and locations set here are replaced by
        /// the SizeChanged handler on each resize.
        /// </summary>
        void InitDesinger()
        {
            mainPanel = new Panel();
            overviewIncomeReport = new CompanyOverviewFinancailReportBarChartControl(OverviewFinancialVisualReport.IncomeStatement);
            overviewBalanceSheetReport = new CompanyOverviewFinancailReportBarChartControl(OverviewFinancialVisualReport.BalanceSheet);
            overviewCashFlowReport = new CompanyOverviewFinancailReportBarChartControl(OverviewFinancialVisualReport.CashFlow);
            overviewDividendsReport = new CompanyOverviewFinancailReportBarChartControl(OverviewFinancialVisualReport.Dividends);

            mainPanel.SuspendLayout();
            this.SuspendLayout();

            mainPanel.Dock = DockStyle.Fill;
            // Only the panel takes the theme's background colour; the charts are transparent, so
            // that colour shows through the gaps between them.
            mainPanel.BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;

            overviewIncomeReport.BackColor = Color.Transparent;
            overviewIncomeReport.Location = new Point(0, 0);
            overviewIncomeReport.Size = new Size(mainPanel.Width / 2, mainPanel.Height / 2);
            overviewIncomeReport.Dock = DockStyle.Fill;
            overviewIncomeReport.FinancialReportClicked += new CompanyOverviewFinancailReportBarChartControl.ReportClickedEventHandler(FinancialReportClicked) ;
            overviewIncomeReport.FinancialReportRangeChanged += new CompanyOverviewFinancailReportBarChartControl.ReportRangeChangedEventHandler(FinancialReportRangeChanged);

            overviewBalanceSheetReport.BackColor = Color.Transparent;
            overviewBalanceSheetReport.Location = new Point(overviewIncomeReport.Right, overviewIncomeReport.Top);
            overviewBalanceSheetReport.Size = new Size(mainPanel.Width / 2, mainPanel.Height / 2);
            overviewBalanceSheetReport.Dock = DockStyle.Fill;
            overviewBalanceSheetReport.FinancialReportClicked += new CompanyOverviewFinancailReportBarChartControl.ReportClickedEventHandler(FinancialReportClicked);
            overviewBalanceSheetReport.FinancialReportRangeChanged += new CompanyOverviewFinancailReportBarChartControl.ReportRangeChangedEventHandler(FinancialReportRangeChanged);

            overviewCashFlowReport.BackColor = Color.Transparent;
            overviewCashFlowReport.Location = new Point(overviewIncomeReport.Left, overviewIncomeReport.Bottom);
            overviewCashFlowReport.Size = new Size(mainPanel.Width / 2, mainPanel.Height / 2);
            overviewCashFlowReport.Dock = DockStyle.Fill;
            overviewCashFlowReport.FinancialReportClicked += new CompanyOverviewFinancailReportBarChartControl.ReportClickedEventHandler(FinancialReportClicked);
            overviewCashFlowReport.FinancialReportRangeChanged += new CompanyOverviewFinancailReportBarChartControl.ReportRangeChangedEventHandler(FinancialReportRangeChanged);

            overviewDividendsReport.BackColor = Color.Transparent;
            overviewDividendsReport.Location = new Point(overviewCashFlowReport.Right, overviewCashFlowReport.Top);
            overviewDividendsReport.Size = new Size(mainPanel.Width / 2, mainPanel.Height / 2);
            overviewDividendsReport.Dock = DockStyle.Fill;
            overviewDividendsReport.FinancialReportClicked += new CompanyOverviewFinancailReportBarChartControl.ReportClickedEventHandler(FinancialReportClicked);
            overviewDividendsReport.FinancialReportRangeChanged += new CompanyOverviewFinancailReportBarChartControl.ReportRangeChangedEventHandler(FinancialReportRangeChanged);

            mainPanel.Controls.Add(overviewIncomeReport);
            mainPanel.Controls.Add(overviewBalanceSheetReport);
            mainPanel.Controls.Add(overviewCashFlowReport);
            mainPanel.Controls.Add(overviewDividendsReport);

            this.Controls.Add(mainPanel);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Mirrors each child's X position against this control's width when the UI is Arabic, and
        /// does nothing otherwise. For example, with Width 800, a 385-wide chart at X 0 moves to
        /// 415, and one at X 415 moves to 0. Each call flips the positions again, so it must run
        /// only after they have been reset to left-to-right, as the SizeChanged handler does.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control ctrl in mainPanel.Controls)
            {
                ctrl.Location = new Point(this.Width - ctrl.Width - ctrl.Location.X, ctrl.Location.Y);
            }
        }

        /// <summary>
        /// Replaces the contents of all four charts. Every chart is cleared first, so a null list
        /// leaves that chart empty rather than showing the previous company's data.
        /// </summary>
        public void LoadData(List<CompanyFinancialOveriewVisualReportResponse> incomeReportResponse, List<CompanyFinancialOveriewVisualReportResponse> balanceSheetReport,
                            List<CompanyFinancialOveriewVisualReportResponse> cashFlowReportResponse, List<CompanyFinancialOveriewVisualReportResponse> dividendsResponse)
        {
            // Guards against data that arrives after the control has been disposed.
            if (this.IsDisposed)
                return;

            overviewIncomeReport.Clear();
            overviewBalanceSheetReport.Clear();
            overviewCashFlowReport.Clear();
            overviewDividendsReport.Clear();

            if (incomeReportResponse != null)
                CompanyFinancailVisualReportHandler.PlotReportVisualData(overviewIncomeReport.BarChart, OverviewFinancialVisualReport.IncomeStatement, incomeReportResponse);

            if (balanceSheetReport != null)
                CompanyFinancailVisualReportHandler.PlotReportVisualData(overviewBalanceSheetReport.BarChart, OverviewFinancialVisualReport.BalanceSheet, balanceSheetReport);

            if (cashFlowReportResponse != null)
                CompanyFinancailVisualReportHandler.PlotReportVisualData(overviewCashFlowReport.BarChart, OverviewFinancialVisualReport.CashFlow, cashFlowReportResponse);

            if (dividendsResponse != null)
                CompanyFinancailVisualReportHandler.PlotReportVisualData(overviewDividendsReport.BarChart, OverviewFinancialVisualReport.Dividends, dividendsResponse);
        }

        /// <summary>
        /// Gives each chart half the width and height minus 15, and puts a 30-pixel gap between
        /// columns and between rows. For example, 800x600 gives 385x285 charts at (0,0), (415,0),
        /// (0,315) and (415,315), so the right column ends exactly at 800.
        /// </summary>
        private void CompanyOveriewFinancialReportsContentControl_SizeChanged(object sender, EventArgs e)
        {
            Size newsize = new Size(this.Width / 2 - 15, this.Height / 2 - 15);
            overviewIncomeReport.Size = newsize;
            overviewBalanceSheetReport.Size = newsize;
            overviewCashFlowReport.Size = newsize;
            overviewDividendsReport.Size = newsize;

            overviewIncomeReport.Location = new Point(0, 0);
            overviewBalanceSheetReport.Location = new Point(overviewIncomeReport.Right + 30, overviewIncomeReport.Top);
            overviewCashFlowReport.Location = new Point(overviewIncomeReport.Left, overviewIncomeReport.Bottom + 30);
            overviewDividendsReport.Location = new Point(overviewCashFlowReport.Right + 30, overviewCashFlowReport.Top);

            // Positions were just reset to left-to-right above, so mirroring here flips them only
            // once.
            this.UpdateLayout();
        }

        /// <summary>
        /// Responds to a range change from any chart by reloading that chart's data. The range
        /// value is not forwarded; only the report type chooses the loader. Nothing happens without
        /// a symbol, or when the markets service has no company info for it.
        /// </summary>
        void FinancialReportRangeChanged(OverviewFinancialVisualReport report, CompanyFinancialStatementRange range)
        {
            if (String.IsNullOrEmpty(CompanySymbol))
                return;

            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            if (companyInfo == null)
                return;

            string companyID = companyInfo.CompanyID;

            // Report types without a case here are ignored.
            switch (report)
            {
                case OverviewFinancialVisualReport.IncomeStatement:

                    HandleOverviewIncomeReport(companyID);
                    break;

                case OverviewFinancialVisualReport.BalanceSheet:

                    HandleOverviewBalanceSheetReport(companyID);
                    break;

                case OverviewFinancialVisualReport.CashFlow:

                    HandleOverviewCashFlowReport(companyID);
                    break;

                case OverviewFinancialVisualReport.Dividends:

                    HandleOverviewDividendsReport(companyID);
                    break;
            }
        }

        /// <summary>
        /// Clears the income chart on the calling thread, then runs the fetch through the
        /// delegate's asynchronous BeginInvoke so the UI is not blocked while data loads. Plotting
        /// is marshalled back through the main form's BeginInvoke because the chart must be updated
        /// on the UI thread. If the fetch returns null, the chart stays cleared. The other three
        /// Handle methods follow the same pattern.
        /// </summary>
        private void HandleOverviewIncomeReport(String companyID)
        {
            overviewIncomeReport.Clear();

            MethodInvoker getData = new MethodInvoker(delegate()
            {
                List<CompanyFinancialOveriewVisualReportResponse> data = GetCompanyOverviewIncomStatementReportData(companyID);

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
                {
                    if (data != null)
                        CompanyFinancailVisualReportHandler.PlotReportVisualData(overviewIncomeReport.BarChart, OverviewFinancialVisualReport.IncomeStatement, data);
                }));
            });

            getData.BeginInvoke(null, null);
        }

        /// <summary>
        /// Delegates to the income chart's own loader. HandleOverviewIncomeReport calls it from a
        /// background thread.
        /// </summary>
        public List<CompanyFinancialOveriewVisualReportResponse> GetCompanyOverviewIncomStatementReportData(string companyID)
        {
            return overviewIncomeReport.GetCompanyOverviewReportData(companyID);
        }

        /// <summary>
        /// Same clear, fetch in background, then plot on UI thread sequence as the income report,
        /// applied to the balance sheet chart.
        /// </summary>
        private void HandleOverviewBalanceSheetReport(String companyID)
        {
            overviewBalanceSheetReport.Clear();

            MethodInvoker getData = new MethodInvoker(delegate()
            {
                List<CompanyFinancialOveriewVisualReportResponse> data = GetCompanyOverviewBalanceSheetReportData(companyID);

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
                {
                    if (data != null)
                        CompanyFinancailVisualReportHandler.PlotReportVisualData(overviewBalanceSheetReport.BarChart,
                                                                                OverviewFinancialVisualReport.BalanceSheet, data);
                }));
            });

            getData.BeginInvoke(null, null);
        }

        /// <summary>
        /// Delegates to the balance sheet chart's loader; it runs off the UI thread when called
        /// from HandleOverviewBalanceSheetReport.
        /// </summary>
        public List<CompanyFinancialOveriewVisualReportResponse> GetCompanyOverviewBalanceSheetReportData(string companyID)
        {
            return overviewBalanceSheetReport.GetCompanyOverviewReportData(companyID);
        }

        /// <summary>
        /// Same clear, fetch in background, then plot on UI thread sequence, applied to the cash
        /// flow chart.
        /// </summary>
        private void HandleOverviewCashFlowReport(String companyID)
        {
            overviewCashFlowReport.Clear();

            MethodInvoker getData = new MethodInvoker(delegate()
            {
                List<CompanyFinancialOveriewVisualReportResponse> data = GetCompanyOverviewCashFlowReportData(companyID);

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
                {
                    if (data != null)
                        CompanyFinancailVisualReportHandler.PlotReportVisualData(overviewCashFlowReport.BarChart, OverviewFinancialVisualReport.CashFlow, data);
                }));
            });

            getData.BeginInvoke(null, null);
        }

        /// <summary>
        /// Delegates to the cash flow chart's loader; it runs off the UI thread when called from
        /// HandleOverviewCashFlowReport.
        /// </summary>
        public List<CompanyFinancialOveriewVisualReportResponse> GetCompanyOverviewCashFlowReportData(string companyID)
        {
            return overviewCashFlowReport.GetCompanyOverviewReportData(companyID);
        }

        /// <summary>
        /// Same clear, fetch in background, then plot on UI thread sequence, applied to the
        /// dividends chart.
        /// </summary>
        private void HandleOverviewDividendsReport(String companyID)
        {
            overviewDividendsReport.Clear();

            MethodInvoker getData = new MethodInvoker(delegate()
            {
                List<CompanyFinancialOveriewVisualReportResponse> data = GetCompanyOverviewDividendsReportData(companyID);

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
                {
                    if (data != null)
                        CompanyFinancailVisualReportHandler.PlotReportVisualData(overviewDividendsReport.BarChart, OverviewFinancialVisualReport.Dividends, data);
                }));
            });

            getData.BeginInvoke(null, null);
        }

        /// <summary>
        /// Delegates to the dividends chart's loader; it runs off the UI thread when called from
        /// HandleOverviewDividendsReport.
        /// </summary>
        public List<CompanyFinancialOveriewVisualReportResponse> GetCompanyOverviewDividendsReportData(string companyID)
        {
            return overviewDividendsReport.GetCompanyOverviewReportData(companyID);
        }

        /// <summary>
        /// Passes a chart click on to this control's subscribers; the null check makes a click with
        /// no subscribers a no-op.
        /// </summary>
        private void FinancialReportClicked(CompanyFinancialStatementType type)
        {
            if (FinancialReportChanged != null)
                FinancialReportChanged(type);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
