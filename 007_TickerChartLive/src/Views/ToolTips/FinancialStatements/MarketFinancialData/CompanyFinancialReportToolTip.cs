/*
 * Shows one company's financial statement figures for a chosen year, either annual or one quarter,
 * in up to three sections: income statement, balance sheet and cash flow. Setting CompanySymbol,
 * ReportRange, Year or Quarter forwards the value to all three sections and rebuilds the title.
 * Before each show, the tooltip looks up the company and fetches the main fields on a background
 * delegate, then marshals back to the main form's thread to fill every section the reports info
 * marks as present. The same flags decide which sections are visible and how tall the tooltip is,
 * and height changes in a section restack the ones below it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Common.Market;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using FenvoVo.ToolTips;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.Markets;
using Common;
using ObtaRia;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using FenvoVo.ToolTips;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive_Properties;


namespace TickerChartLive.Views.ToolTips.FinancialStatements.MarketFinancialData
{
    public class CompanyFinancialReportToolTip : CustomToolTipBase
    {
        #region Members

        private string _companySymbol;
        private CompanyFinancialStatementRange _companyFinancialReportRange;
        private int _companyFinancialReportYear;
        private int _companyFinancialReportQuarter;
        private static CompanyFinancialReportToolTip _instance;
        /// <summary>
        /// Incremented on every show and captured by that show's background work, so a late reply
        /// can tell that it is no longer the latest.
        /// </summary>
        private int _requestNumber;

        /// <summary>
        /// Its HasIncomeStatementReport, HasBalanceSheet and HasCashFlowReport flags drive section
        /// visibility, tooltip height and which sections receive data. It is fixed at construction.
        /// </summary>
        private CompanyFinancialReportsInfoReponse _companyFinancialStatementsInfo;

        private CustomPanel panel_Container;
        private CustomLabel label_Title;
        private ComapnyReportDetailsControl customControl_IncomeReportDeatils;
        private ComapnyReportDetailsControl customControl_BalanceSheetReportDeatils;
        private ComapnyReportDetailsControl customControl_CashFlowReportDeatils;
        private CustomLoadingPanel loadingScreen;

        #endregion
        #region Properties

        public override FenvoVo.ToolTips.ToolTipType ToolTipType
        {
            get { return FenvoVo.ToolTips.ToolTipType.CompanyFinancialReportDetails; }
        }

        /// <summary>
        /// Like the other three setters, this writes straight into the section controls, which the
        /// constructor creates before any caller can reach it.
        /// </summary>
        public string CompanySymbol
        {
            get { return _companySymbol; }
            set
            {
                _companySymbol = value;


                this.customControl_IncomeReportDeatils.CompanySymbol = value;

                this.customControl_BalanceSheetReportDeatils.CompanySymbol = value;

                this.customControl_CashFlowReportDeatils.CompanySymbol = value;

                // Each of the four setters rebuilds the title, so setting all of them rebuilds it
                // four times; only the last result remains.
                this.UpdateToolTipTitle();
            }
        }

        public CompanyFinancialStatementRange ReportRange
        {
            get { return _companyFinancialReportRange; }
            set
            {
                _companyFinancialReportRange = value;

                this.customControl_IncomeReportDeatils.ReportRange = value;
                this.customControl_BalanceSheetReportDeatils.ReportRange = value;
                this.customControl_CashFlowReportDeatils.ReportRange = value;

                this.UpdateToolTipTitle();
            }
        }

        public int Year
        {
            get { return _companyFinancialReportYear; }
            set
            {
                _companyFinancialReportYear = value;

                this.customControl_IncomeReportDeatils.ReportYear = value;
                this.customControl_BalanceSheetReportDeatils.ReportYear = value;
                this.customControl_CashFlowReportDeatils.ReportYear = value;

                this.UpdateToolTipTitle();
            }
        }

        /// <summary>
        /// Read only when ReportRange is INTERIM, both for the fetch and for the title text.
        /// </summary>
        public int Quarter
        {
            get { return _companyFinancialReportQuarter; }
            set
            {
                _companyFinancialReportQuarter = value;

                this.customControl_IncomeReportDeatils.ReportQuarter = value;
                this.customControl_BalanceSheetReportDeatils.ReportQuarter = value;
                this.customControl_CashFlowReportDeatils.ReportQuarter = value;

                this.UpdateToolTipTitle();
            }
        }
        #endregion
        #region static Methods

        /// <summary>
        /// The argument is used only when a new instance has to be created; a live instance keeps
        /// the reports info it was built with.
        /// </summary>
        public static CompanyFinancialReportToolTip Instance(CompanyFinancialReportsInfoReponse companyReportsInfo)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new CompanyFinancialReportToolTip(companyReportsInfo);
            }

            return _instance;
        }

        #endregion
        #region Constructor

        public CompanyFinancialReportToolTip(CompanyFinancialReportsInfoReponse companyReportsInfo)
        {
            this._companyFinancialStatementsInfo = companyReportsInfo;

            this.DoubleBuffered = true;
            this.Alignment = ToolTipAlignment.CLU;
            this.IsSupportMouseTracker = true;
            // The dark theme uses the active float-window back color, and every other theme uses
            // the inactive one.
            this.BackColor = ObtaRia.Main.CurrentTheme is cls_Theme_Dark ? 
                                        ObtaRia.Main.CurrentTheme.DockPanel_FloatWindow_ActiveBackColor 
                                        : ObtaRia.Main.CurrentTheme.DockPanel_FloatWindow_InactiveBackColor;
         
            // InitializeComponent sets ClientSize to 450x440 first, so the child widths that
            // InitDesigner derives from Width are based on that size. UpdateControlVisibility
            // needs both the sections and the reports info, so it runs last.
            this.InitializeComponent();
            this.InitDesigner();
            this.UpdateLayout();
            this.UpdateControlVisibility();

            this.ToolTipCustomLocationRequested += new ToolTipCustomLocationEventHandler(OverviewToolTip_CustomLocationRequested);
        }

        #endregion

        #region Designer

        private void InitDesigner()
        {
            this.panel_Container = new CustomPanel();
            this.label_Title = new CustomLabel();
            this.customControl_IncomeReportDeatils = new ComapnyReportDetailsControl(FinancialStatementReportType.IncomeStatement);
            this.customControl_BalanceSheetReportDeatils = new ComapnyReportDetailsControl(FinancialStatementReportType.BalanceSheet);
            this.customControl_CashFlowReportDeatils = new ComapnyReportDetailsControl(FinancialStatementReportType.CashFlow);
            this.loadingScreen = new CustomLoadingPanel();

            this.SuspendLayout();
            #region label_Title
            
            this.label_Title.BackColor = Color.Transparent;
            this.label_Title.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.label_Title.Location = new Point(10, 5);
            this.label_Title.TextAlign = ContentAlignment.MiddleLeft;
         
            this.label_Title.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            this.label_Title.NonResizableFont = true;
            this.label_Title.LabelForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            this.label_Title.AutoSize = true;
            // With equal minimum and maximum widths plus AutoSize, the title's width is fixed and
            // a long title grows in height instead; a maximum height of 0 means no height limit.
            this.label_Title.MaximumSize = new Size(this.Width - 22, 0);
            this.label_Title.MinimumSize = new Size(this.Width - 22, 0);

            #endregion
            #region customControl_IncomeReportDeatils

            this.customControl_IncomeReportDeatils.BackColor = Color.Transparent;
            this.customControl_IncomeReportDeatils.Location = new Point(10, label_Title.Bottom + 10);
            this.customControl_IncomeReportDeatils.Size = new Size(this.Width - 22, 117);
            // Only the income and balance-sheet sections report height changes, because each has a
            // section below it to push down.
            this.customControl_IncomeReportDeatils.HeightChanged += new ComapnyReportDetailsControl.HeightChangedEventHandler(IncomeReportDeatils_HeightChanged);

            #endregion
            #region customControl_BalanceSheetReportDeatils

            this.customControl_BalanceSheetReportDeatils.BackColor = Color.Transparent;
            this.customControl_BalanceSheetReportDeatils.Location = new Point(10, customControl_IncomeReportDeatils.Bottom + 10);
            this.customControl_BalanceSheetReportDeatils.Size = new Size(this.Width - 22, 120);
            this.customControl_BalanceSheetReportDeatils.HeightChanged += new ComapnyReportDetailsControl.HeightChangedEventHandler(BalanceSheetReportDeatils_HeightChanged);
           
            #endregion
            #region customControl_CashFlowReportDeatils

            this.customControl_CashFlowReportDeatils.BackColor = Color.Transparent;
            this.customControl_CashFlowReportDeatils.Location = new Point(10, customControl_BalanceSheetReportDeatils.Bottom + 10);
            this.customControl_CashFlowReportDeatils.Size = new Size(this.Width - 22, 120);

            #endregion

            #region panel_Container

            this.panel_Container.Dock = DockStyle.Fill;
            this.panel_Container.BorderStyle = BorderStyle.FixedSingle;

            #endregion
            #region LoadingScreen

            this.loadingScreen.Dock = DockStyle.Fill;

            #endregion

            this.panel_Container.Controls.Add(this.label_Title);
            this.panel_Container.Controls.Add(this.customControl_IncomeReportDeatils);
            this.panel_Container.Controls.Add(this.customControl_BalanceSheetReportDeatils);
            this.panel_Container.Controls.Add(this.customControl_CashFlowReportDeatils);

            this.Controls.Add(panel_Container);
            this.Controls.Add(loadingScreen);

            this.ResumeLayout(false);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;

            foreach (var ctrl in this.Controls)
            {
                (ctrl as Control).RightToLeft = RightToLeft.Yes;
                (ctrl as Control).Location = new Point(panel_Container.Width - (ctrl as Control).Width - (ctrl as Control).Left, (ctrl as Control).Top);
            }
        }

        #endregion
        #region Public Methods

        public override void HandleToolTipBeforeShown()
        {
            Common.Market.CompanyRowInfo companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(this._companySymbol);
      
            // Without a known company, no loading image is shown and no request is made.
            if (companyInfo == null) return;

            this.loadingScreen.ShowLoadingImage();
            // The number is incremented before it is captured, so each show gets its own value.
            // For example, the first show captures 1; if a second show captures 2 before the first
            // reply arrives, that reply compares 1 against 2 and is dropped.
            int requestNumber = ++this._requestNumber;

            // A delegate's BeginInvoke runs it on a thread-pool thread, so the blocking
            // *OnCurrentThread service calls below keep the UI thread free.
            new MethodInvoker(() =>
            {

                // Stays null when the request fails or the range matches neither case, and
                // LoadData then receives null.
                List<CompanyFinancialOveriewVisualReportResponse> FinancialDataList = null;

                switch (this.ReportRange)
                {
                    case CompanyFinancialStatementRange.Annual:

                        FinancialDataResponse annualsResponse = TickerChartLive.Services.FinancialStatements.FinancialDataService.Instance.GetComapnyFinancialReportsMainFieldsAnnualDataOnCurrentThread(companyInfo.CompanyID, this.Year);

                        if (annualsResponse.IsSuccess)
                            FinancialDataList = (List<CompanyFinancialOveriewVisualReportResponse>)(annualsResponse.Result);

                        break;

                    case CompanyFinancialStatementRange.INTERIM:

                        FinancialDataResponse quartersResponse = TickerChartLive.Services.FinancialStatements.FinancialDataService.Instance.GetComapnyFinancialReportsMainFieldsQuarterDataOnCurrentThread(companyInfo.CompanyID, this.Year, this.Quarter);

                        if (quartersResponse.IsSuccess)
                            FinancialDataList = (List<CompanyFinancialOveriewVisualReportResponse>)(quartersResponse.Result);

                        break;
                }

                // The section controls belong to the UI thread, so filling them is posted to the
                // main form rather than done on the worker thread.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    // A reply to an earlier hover is dropped; the latest request fills the tip.
                    if (requestNumber != this._requestNumber)
                        return;
                    this.loadingScreen.HideLoadingImage();

                    // The same flags as in UpdateControlVisibility, so only visible sections are
                    // filled.
                    if (this._companyFinancialStatementsInfo.HasIncomeStatementReport)
                        this.customControl_IncomeReportDeatils.LoadData(FinancialDataList);

                    if (this._companyFinancialStatementsInfo.HasBalanceSheet)
                        this.customControl_BalanceSheetReportDeatils.LoadData(FinancialDataList);

                    if (this._companyFinancialStatementsInfo.HasCashFlowReport)
                        this.customControl_CashFlowReportDeatils.LoadData(FinancialDataList);
                }));

            }).BeginInvoke(null, null);
        }

        public override void HandleToolTipOnShown()
        {
            
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// The sections are stacked even when hidden, so a hidden section still takes its slot. The
        /// tooltip then ends 10 pixels below the lowest present section. For example, with the
        /// title's bottom at 30: income runs from 40 to 157, the balance sheet from 177 to 297, and
        /// cash flow from 317 to 437, giving a Height of 447. With no reports at all, bottom stays
        /// 0 and Height becomes 10.
        /// </summary>
        private void UpdateControlVisibility()
        {
            this.customControl_IncomeReportDeatils.Top = this.label_Title.Bottom + 10;
            // The 20-pixel gaps here replace the 10-pixel gaps set by InitDesigner and by the
            // HeightChanged handlers, since those handlers call this method afterwards.
            this.customControl_BalanceSheetReportDeatils.Top = this.customControl_IncomeReportDeatils.Bottom + 20;
            this.customControl_CashFlowReportDeatils.Top = this.customControl_BalanceSheetReportDeatils.Bottom + 20;

            this.customControl_IncomeReportDeatils.Visible = this._companyFinancialStatementsInfo.HasIncomeStatementReport;
            this.customControl_BalanceSheetReportDeatils.Visible = this._companyFinancialStatementsInfo.HasBalanceSheet;
            this.customControl_CashFlowReportDeatils.Visible = this._companyFinancialStatementsInfo.HasCashFlowReport;


            int bottom = 0;
            if (this._companyFinancialStatementsInfo.HasCashFlowReport)
                bottom = this.customControl_CashFlowReportDeatils.Bottom;
            else if (this._companyFinancialStatementsInfo.HasBalanceSheet)
                bottom = this.customControl_BalanceSheetReportDeatils.Bottom;
            else if (this._companyFinancialStatementsInfo.HasIncomeStatementReport)
                bottom = this.customControl_IncomeReportDeatils.Bottom;

            this.Height = bottom + 10;
        }

        private void UpdateToolTipTitle()
        {
            CompanyRowInfo companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(this.CompanySymbol);
            // The range text already ends with the year, and the format appends the year once
            // more. When the company is not found, the previous title is kept.
            if (companyInfo != null)
                this.label_Title.Text = string.Format("{0} - FinancialStatement - {1} | {2}", companyInfo.Name, GetRepotSelectedRangeText(), ConversionUtils.ToString(this.Year));
        }

        /// <summary>
        /// Returns null for a quarter outside 1 to 4 or for any other range, and string.Format then
        /// renders that argument as an empty string.
        /// </summary>
        private String GetRepotSelectedRangeText()
        {
            switch (this.ReportRange)
            {
                case CompanyFinancialStatementRange.Annual:
                    return string.Format(TcTextTranslation.ArabizingFormText("Annual | {0}", 1), ConversionUtils.ToString(this.Year));
                case CompanyFinancialStatementRange.INTERIM:

                    switch (this.Quarter)
                    {
                        case 1: return string.Format(TcTextTranslation.ArabizingFormText("First Quarter | {0}", 2), ConversionUtils.ToString(this.Year));
                        case 2: return string.Format(TcTextTranslation.ArabizingFormText("Two Quarter | {0}", 3), ConversionUtils.ToString(this.Year));
                        case 3: return string.Format(TcTextTranslation.ArabizingFormText("Third Quarter | {0}", 4), ConversionUtils.ToString(this.Year));
                        case 4: return string.Format(TcTextTranslation.ArabizingFormText("Fourth Quarter | {0}", 5), ConversionUtils.ToString(this.Year));
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Places the tooltip just below the anchor rectangle, aligned to its left edge, or to its
        /// right edge in Arabic mode. ReCalculateLocationToScreenBounds has the final say on the
        /// position.
        /// </summary>
        private void OverviewToolTip_CustomLocationRequested(Control parent, Rectangle curBounds)
        {
            Point location;
            if (!GlobalFlags.IsArabic)
                location = new Point(curBounds.Left, curBounds.Bottom);
            else
                location = new Point(curBounds.Right - this.Width, curBounds.Bottom);
            // Where the tooltip would run past the screen's bottom it goes above the anchor instead.
            if (location.Y + this.Height > Screen.FromControl(parent).WorkingArea.Bottom)
                location.Y = curBounds.Top - this.Height;

            this.Location = ToolTipService.Instance.ReCalculateLocationToScreenBounds(parent, this.Size, location, curBounds);
        }

        private void BalanceSheetReportDeatils_HeightChanged()
        {
            // The Top set here is recomputed by UpdateControlVisibility right after, which also
            // resizes the tooltip to the new bottom.
            this.customControl_CashFlowReportDeatils.Top = this.customControl_BalanceSheetReportDeatils.Bottom + 10;

            this.UpdateControlVisibility();
        }

        private void IncomeReportDeatils_HeightChanged()
        {
            this.customControl_BalanceSheetReportDeatils.Top = this.customControl_IncomeReportDeatils.Bottom + 10;

            this.UpdateControlVisibility();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Disposes the components container created in InitializeComponent together with the
        /// tooltip.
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

        #region Designer Flags

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 440);
        }

        #endregion
    }
}
