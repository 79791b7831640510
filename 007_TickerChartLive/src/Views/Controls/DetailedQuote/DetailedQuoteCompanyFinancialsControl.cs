/*
 * Shows one company's financial report as a bar chart, with one combo choosing the report type and
 * one choosing the period range. Setting CompanyInfo or changing either combo calls
 * RequestReportData. That method clears the chart, bumps a version counter and fetches the data on
 * a thread-pool thread. It then plots the data on the main form's UI thread, but only if no newer
 * request has started since. The constructor must fill and select the report types before the
 * ranges, because building the range list reads the selected type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Views.Controls.FinancialStatements.FinancialData;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.ApplicationsSharedMethods;
using ObtaRia;
using Common;
using System.Collections.Generic;
using Common.Market;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    public class DetailedQuoteCompanyFinancialsControl : UserControl
    {
        /// <summary>
        /// Company being shown; while null, requests only clear the chart.
        /// </summary>
        CompanyRowInfo m_companyInfo = null;

        CustomComboBox_UnderLineSyle m_comboReportType = null;
        CustomComboBox_UnderLineSyle m_comboReportRange = null;
        CompanyFinancialReportBarChartControl m_controlReportData = null;
        /// <summary>
        /// Raised on every RequestReportData call, including calls that return early. A callback
        /// plots only if its captured number still matches, e.g. request 1 in flight, range changed
        /// (now 2): when 1 completes, 1 != 2, so its data is dropped.
        /// </summary>
        int m_requestVersion = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Turns the selected item's ItemValue, which holds the enum name, back into the enum. It
        /// needs a selected item, because a null SelectedItem makes the ItemValue access throw.
        /// </summary>
        OverviewFinancialVisualReport ComboReportType 
        { 
            get
            {
                return (OverviewFinancialVisualReport)Enum.Parse(typeof(OverviewFinancialVisualReport),
                    ((ExtendedComboBoxItem)m_comboReportType.SelectedItem).ItemValue);
            } 
        }

        /// <summary>
        /// Same parsing as ComboReportType, applied to the range combo.
        /// </summary>
        TickerChartLive_Properties.CompanyFinancialStatementRange ComboReportRange
        {
            get
            {
                return (TickerChartLive_Properties.CompanyFinancialStatementRange)Enum.Parse(
                    typeof(TickerChartLive_Properties.CompanyFinancialStatementRange),
                    ((ExtendedComboBoxItem)m_comboReportRange.SelectedItem).ItemValue);
            }
        }

        /// <summary>
        /// Every assignment, even of the same company or null, starts a new request.
        /// </summary>
        public CompanyRowInfo CompanyInfo
        {
            get
            {
                return m_companyInfo;
            }
            set
            {
                m_companyInfo = value;
                RequestReportData();
            }
        }

        /// <summary>
        /// Order matters: the combos exist before UpdateLayout moves them, and a type is selected
        /// before FillAvailableReportsRanges reads it.
        /// </summary>
        public DetailedQuoteCompanyFinancialsControl()
        {
            InitializeComponent();
            this.InitDesinger();
            this.UpdateLayout();
            this.FillAvailableReportsTypes();
            this.FillAvailableReportsRanges();

            // Keeps the chart as wide as the control, since its width is set only once in
            // InitDesinger.
            this.SizeChanged += new EventHandler(DetailedQuoteCompanyFinancialsControl_SizeChanged);
        }

        #region Private Methods
        // Init Controls
        private void InitDesinger()
        {
            m_comboReportType = new CustomComboBox_UnderLineSyle();
            m_comboReportRange = new CustomComboBox_UnderLineSyle();
            m_controlReportData = new CompanyFinancialReportBarChartControl(
                    System.Windows.Forms.DataVisualization.Charting.Docking.Bottom, ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);

            // Layout is suspended while the three children are positioned and added, then resumed
            // without forcing an immediate pass.
            this.SuspendLayout();

            // Report Types Combo
            m_comboReportType.BackColor = System.Drawing.Color.Transparent;
            m_comboReportType.Location = new System.Drawing.Point(4, 0);
            m_comboReportType.Size = new System.Drawing.Size(122, 26);
            m_comboReportType.NonResizableFont = true;
            m_comboReportType.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(ComboReportType_ComboBox_SelectedIndexChanged);
            m_comboReportType.Anchor = AnchorStyles.Left | AnchorStyles.Top;

            // Report Range Combo
            m_comboReportRange.BackColor = System.Drawing.Color.Transparent;
            // Placed 10 px right of the type combo: 4 + 122 = 126, so x = 136.
            m_comboReportRange.Location = new System.Drawing.Point(m_comboReportType.Right + 10,0);
            m_comboReportRange.Size = new System.Drawing.Size(100,26);
            m_comboReportRange.NonResizableFont = true;
            m_comboReportRange.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(ComboReportRange_ComboBox_SelectedIndexChanged);
            m_comboReportRange.Anchor = AnchorStyles.Left | AnchorStyles.Top;

            // Report Data Chart
            this.m_controlReportData.BackColor = System.Drawing.Color.Transparent;
            this.m_controlReportData.barChartControl.BackColor = System.Drawing.Color.Transparent;
            this.m_controlReportData.barChartControl.ChartAreas[0].BackColor = System.Drawing.Color.Transparent;
            // The chart starts 5 px under the combos: Bottom = 0 + 26, so y = 31.
            this.m_controlReportData.Location = new System.Drawing.Point(0, m_comboReportType.Bottom + 5);
            this.m_controlReportData.Size = new System.Drawing.Size(this.Width, 180);

            this.Controls.Add(this.m_comboReportType);
            this.Controls.Add(this.m_comboReportRange);
            this.Controls.Add(this.m_controlReportData);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// For Arabic, mirrors every child across the control's width: new x = Width - childWidth -
        /// x. With Width 300, the type combo moves from 4 to 300 - 122 - 4 = 174. The chart, at x 0
        /// and full width, stays put.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
                return;
            
            RightToLeft = RightToLeft.Yes;

            foreach (Control ctrl in Controls)
            {
                ctrl.Location = new System.Drawing.Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
            }

            // Right anchoring keeps the mirrored combos attached to the right edge when the
            // control resizes.
            m_comboReportRange.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            m_comboReportType.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        }
        /// <summary>
        /// Each item stores the enum name as its value, which ComboReportType parses back, and a
        /// translated display text.
        /// </summary>
        private void FillAvailableReportsTypes()
        {
            m_comboReportType.Items.Add(new ExtendedComboBoxItem(
                OverviewFinancialVisualReport.IncomeStatement.ToString(), FinancialDataService.Instance.TranslateCompanyOverviewFinancialVisualReportType(
                OverviewFinancialVisualReport.IncomeStatement)));

            m_comboReportType.Items.Add(new ExtendedComboBoxItem(
                OverviewFinancialVisualReport.BalanceSheet.ToString(), FinancialDataService.Instance.TranslateCompanyOverviewFinancialVisualReportType(
                OverviewFinancialVisualReport.BalanceSheet)));

            m_comboReportType.Items.Add(new ExtendedComboBoxItem(
                OverviewFinancialVisualReport.CashFlow.ToString(), FinancialDataService.Instance.TranslateCompanyOverviewFinancialVisualReportType(
                OverviewFinancialVisualReport.CashFlow)));

            m_comboReportType.Items.Add(new ExtendedComboBoxItem(
                OverviewFinancialVisualReport.Dividends.ToString(), FinancialDataService.Instance.TranslateCompanyOverviewFinancialVisualReportType(
                OverviewFinancialVisualReport.Dividends)));

            // Starts on the first entry, the income statement.
            m_comboReportType.SelectedIndexWithoutEvetns = 0;
        }
        /// <summary>
        /// Rebuilds the range list for the current type and keeps the previous position when it
        /// still exists.
        /// </summary>
        private void FillAvailableReportsRanges()
        {
            int oldSelectedIndex = -1;
            if (m_comboReportRange.Items.Count > 0)
                oldSelectedIndex = m_comboReportRange.SelectedIndex;

            m_comboReportRange.Items.Clear();
            m_comboReportRange.Items.Add(new ExtendedComboBoxItem(
                TickerChartLive_Properties.CompanyFinancialStatementRange.Annual.ToString(),
                FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(
                TickerChartLive_Properties.CompanyFinancialStatementRange.Annual, false)));

            m_comboReportRange.Items.Add(new ExtendedComboBoxItem(
                TickerChartLive_Properties.CompanyFinancialStatementRange.Quarter.ToString(),
                FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(
                TickerChartLive_Properties.CompanyFinancialStatementRange.Quarter, false)));
            // This condition covers only the next Add, so a balance sheet offers just Annual and
            // Quarter.
            if (ComboReportType != OverviewFinancialVisualReport.BalanceSheet)
            m_comboReportRange.Items.Add(new ExtendedComboBoxItem(
                TickerChartLive_Properties.CompanyFinancialStatementRange.TrailingTwelveMonths.ToString(),
                FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(
                TickerChartLive_Properties.CompanyFinancialStatementRange.TrailingTwelveMonths, false)));


            // With trailing twelve months (index 2) selected, switching to balance sheet leaves 2
            // items; 2 is not < 2, so Annual (0) is selected instead.
            m_comboReportRange.SelectedIndexWithoutEvetns = (oldSelectedIndex > -1 && oldSelectedIndex < m_comboReportRange.Items.Count ? oldSelectedIndex : 0);
            m_comboReportRange.Invalidate();
        }
        /// <summary>
        /// Starts a fetch for the current company, type and range; an older request still in flight
        /// is cancelled in effect by the version bump.
        /// </summary>
        private void RequestReportData()
        {
            // Cleared before any early return, so an index, a skipped market or a null company
            // never keeps the previous company's chart.
            m_controlReportData.Clear();
            int requestVersion = ++m_requestVersion;

            if (CompanyInfo == null)
            {
                return;
            }

            // Index rows (IsIndex "T") and the "US_NY" market get no request, so the chart stays
            // empty.
            if (CompanyInfo.IsIndex == "T" || 
                CompanyInfo.Market.Abrv == "US_NY")
            {
                return;
            }

            if (m_controlReportData.IsDisposed)
                return;

            m_controlReportData.Clear();
           
            string companyID = CompanyInfo.CompanyID;
            OverviewFinancialVisualReport reportType = ComboReportType;
            TickerChartLive_Properties.CompanyFinancialStatementRange reportRange = ComboReportRange;
            // The work runs through the delegate's BeginInvoke on a thread-pool thread, so the
            // network call does not block the UI. companyID, type and range are copied first so a
            // later CompanyInfo or combo change cannot alter this request.
            new MethodInvoker(delegate()
            {
                // The copied type and range are used here, so type, range and period always agree.
                int dataPeriod = FinancialDataService.Instance.GetCompanyOverviewFinancialDataReportPeriod(reportRange);

                FinancialDataResponse r = FinancialDataService.Instance.
                        GetCompanyOverviewFinancialDataOnCurrentThread(companyID,
                        reportType, reportRange, dataPeriod);
                List<CompanyFinancialOveriewVisualReportResponse> reportVisualData = null;

                // On failure reportVisualData stays null and nothing is plotted, leaving the chart
                // cleared.
                if (r.IsSuccess)
                {
                    reportVisualData = (List<CompanyFinancialOveriewVisualReportResponse>)r.Result;
                }

                // Plotting touches the chart control, so it is marshalled to the main form's UI
                // thread. m_requestVersion is also written there, so the check sees the latest
                // value.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
                {
                    if (reportVisualData != null && requestVersion == m_requestVersion)
                    {
                        CompanyFinancailVisualReportHandler.PlotReportVisualData(
                            m_controlReportData, reportType, reportVisualData);
                    }
                }));
            }).BeginInvoke(null, null);
        }
        #endregion

        #region Private Event Handlers
        /// <summary>
        /// Only the chart follows the width; the combos rely on their anchors.
        /// </summary>
        void DetailedQuoteCompanyFinancialsControl_SizeChanged(object sender, EventArgs e)
        {
            m_controlReportData.Width = this.Width;
        }
        /// <summary>
        /// Ranges are rebuilt first so that ComboReportRange, read inside RequestReportData, holds
        /// a range valid for the new type.
        /// </summary>
        void ComboReportType_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillAvailableReportsRanges();
            RequestReportData();
        }
        void ComboReportRange_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RequestReportData();
        }
        #endregion

        #region Dispose, InitializeComponent
        /// <summary>
        /// Only the components container is disposed here; the chart and combos are in Controls,
        /// which the base Control.Dispose disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the components container used by Dispose and scales the layout by font.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
