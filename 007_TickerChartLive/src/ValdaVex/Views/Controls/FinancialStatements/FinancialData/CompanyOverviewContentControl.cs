/*
 * Splits the control into a left pane for corporate actions and quote-driven indicators and a
 * right pane for income, balance sheet, cash flow and dividend charts, with a loading panel docked
 * over the same area. GetCompanyOverviewData shows the loading image and fetches all five report
 * lists on a thread-pool delegate. It then uses the main form's BeginInvoke to return to the UI
 * thread, hide loading and hand each list to its child control. Report-type changes raised by
 * either child are re-raised as FinancialStatementTypeChanged, and the company symbol set here is
 * copied to both children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using Common;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Quotes;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
	public class CompanyOverviewContentControl : UserControl
	{
		#region [Delegates]
		public delegate void FinancialStatementOnClickEventHandler(CompanyFinancialStatementType type);
		#endregion
		
		#region [Fields]
		private string companySymbol;

		private CustomPanel contentPanel;

		private CustomLoadingPanel loadingPanel;
		private SplitContainer splitContainer;
		private CompanyOveriewFinancialReportsContentControl financialReportsControl;
		private CompanyOverviewExtraFinancialDataContentControl extraFinancialDataControl;
		private IContainer components;
		
		#endregion

		#region [Events]
		public event FinancialStatementOnClickEventHandler FinancialStatementTypeChanged;
		#endregion

		/// <summary>
		/// The setter copies the symbol into both child controls, and that is how they learn which
		/// company they show.
		/// </summary>
		public string CompanySymbol
		{
			get { return companySymbol; }
			set
			{
				companySymbol = value;
				financialReportsControl.CompanySymbol = companySymbol;
				extraFinancialDataControl.CompanySymbol = companySymbol;
			}
		}

		public CompanyOverviewContentControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			InitializeComponent();

			InitDesigner();

			// Subscribed after InitDesigner because the handler uses splitContainer, which
			// InitDesigner creates.
			SizeChanged += CompanyOverviewContentControl_SizeChanged;
		}

		private void InitDesigner()
		{
			contentPanel = new CustomPanel();
			loadingPanel = new CustomLoadingPanel();
			splitContainer = new SplitContainer();

			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();

			contentPanel.SuspendLayout();

			financialReportsControl = new CompanyOveriewFinancialReportsContentControl();
			extraFinancialDataControl = new CompanyOverviewExtraFinancialDataContentControl();
            contentPanel.BackColor = System.Drawing.Color.Transparent;
            contentPanel.Dock = DockStyle.Fill;

            loadingPanel.Dock = DockStyle.Fill;

			splitContainer.Location = new System.Drawing.Point(0, 0);
			splitContainer.Orientation = Orientation.Vertical;
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.BackColor = Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor;
			splitContainer.Panel1.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			splitContainer.Panel2.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			// The user cannot drag the splitter, so its position is set only from code.
			splitContainer.IsSplitterFixed = true;

			financialReportsControl.BackColor = Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;
            financialReportsControl.Dock = DockStyle.Fill;
            financialReportsControl.FinancialReportChanged += Overview_FinancialStatementTypeChanged;

			extraFinancialDataControl.BackColor = Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;
            extraFinancialDataControl.Dock = DockStyle.Fill;
            extraFinancialDataControl.FinancialReportChanged += Overview_FinancialStatementTypeChanged;

			// Panel1 is the left pane, because a vertical orientation places the panels side by
			// side.
			splitContainer.Panel1.Controls.Add(extraFinancialDataControl);
			splitContainer.Panel2.Controls.Add(financialReportsControl);

			// This initial half-width split is replaced by a fixed distance on the first
			// SizeChanged.
			splitContainer.SplitterDistance = Width / 2;

			contentPanel.Controls.Add(splitContainer);
			// Both panels fill the control, and loadingPanel is added first, so it sits above
			// contentPanel in the z-order.
			Controls.Add(loadingPanel);
			Controls.Add(contentPanel);
			contentPanel.ResumeLayout(false);
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			splitContainer.ResumeLayout(false);
			ResumeLayout(false);
		}

		public void LoadVisualReportData(List<CompanyFinancialOveriewVisualReportResponse> incomeReportResponse, List<CompanyFinancialOveriewVisualReportResponse> balanceSheetReport, List<CompanyFinancialOveriewVisualReportResponse> cashFlowReportResponse, List<CompanyFinancialOveriewVisualReportResponse> dividendsResponse)
		{
			financialReportsControl.LoadData(incomeReportResponse, balanceSheetReport, cashFlowReportResponse, dividendsResponse);
		}
		public void LoadExtraFinancialData(List<CompanyCorporateActionInfoResponse> corporateActionsData)
		{
			extraFinancialDataControl.LoadData(corporateActionsData);
		}
		private void Overview_FinancialStatementTypeChanged(CompanyFinancialStatementType type)
		{
			if (FinancialStatementTypeChanged != null)
				FinancialStatementTypeChanged(type);
		}

		private void CompanyOverviewContentControl_SizeChanged(object sender, EventArgs e)
		{
			// Uses a fixed 395 pixels for Arabic and 300 otherwise, whatever the new size, so the
			// left pane keeps a constant width.
			splitContainer.SplitterDistance = GlobalFlags.IsArabic? 395: 300;
		}
		
		public void ShowLoading()
		{
			loadingPanel.ShowLoadingImage();
		}
		public void HideLoading()
		{
			loadingPanel.HideLoadingImage();
		}
		public void HandleQuoteMessage(QuoteMessage update)
		{
			// Quote updates that arrive after disposal are ignored, and only the left pane
			// receives them.
			if (IsDisposed) { return; }
			extraFinancialDataControl.HandleQuoteMessage(update);
		}
		public void GetCompanyOverviewData(string companyID)
		{
			ShowLoading();
			
			// The five fetches run inside this delegate, off the UI thread, and their results are
			// held in locals until the BeginInvoke below.
			System.Windows.Forms.MethodInvoker mi = delegate
			{
				List<CompanyFinancialOveriewVisualReportResponse> incomeStatementReport = financialReportsControl.GetCompanyOverviewIncomStatementReportData(companyID);
				List<CompanyFinancialOveriewVisualReportResponse> balanceSheetReport = financialReportsControl.GetCompanyOverviewBalanceSheetReportData(companyID);
				List<CompanyFinancialOveriewVisualReportResponse> cashFlowReport = financialReportsControl.GetCompanyOverviewCashFlowReportData(companyID);
				List<CompanyFinancialOveriewVisualReportResponse> dividendsReport = financialReportsControl.GetCompanyOverviewDividendsReportData(companyID);

				List<CompanyCorporateActionInfoResponse> corporateActions = extraFinancialDataControl.GetCompanyCorporateActionsReportData(companyID);

				// Control updates must happen on the UI thread, so hiding the loading image and
				// loading the data are posted through the main form.
				TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
				{
					HideLoading();
					LoadVisualReportData(incomeStatementReport, balanceSheetReport, cashFlowReport, dividendsReport);
					LoadExtraFinancialData(corporateActions);
				}); 
			};

			// Delegate BeginInvoke queues mi on the thread pool and returns at once, so this
			// method returns while loading is still shown.
			mi.BeginInvoke(null, null);
		}
		public void ResetCompanyFinancialIndicators()
		{
			// Resets only the left pane's indicators, and the report charts keep their data.
			extraFinancialDataControl.ResetFinancialIndicators();
		}

		protected override void Dispose(bool disposing)
		{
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
	}
}
