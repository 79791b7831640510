/*
 * Shows one company financial report (income statement, balance sheet, cash flow or dividends) as
 * a caption, a range combo, a separator line and a bar chart stacked vertically. The constructor
 * stores the report type, builds the child controls, then sets the caption text and Tag and fills
 * the range choices, in that order because the later steps write to controls the designer step
 * creates. Clicking the caption raises FinancialReportClicked with the statement type held in the
 * caption's Tag, and changing the combo raises FinancialReportRangeChanged. Every resize re-runs a
 * fixed layout and mirrors it horizontally when Arabic is active. GetCompanyOverviewReportData
 * requests data for the current range and returns it without touching the chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Media;
using System.Timers;
using System.Web;
using System.Resources;

using ChartControl4;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;

using Microsoft.VisualBasic;

using TickerChartLive;
using TickerChartLive.Views.Controls.FinancialStatements.FinancialData;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using ObtaRia;
using static ObtaRia.Main;
using TickerChartLive.Services.TextTranslation;
using Common;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
	public class CompanyOverviewFinancailReportBarChartControl : UserControl
	{
		#region Events
        /// <summary>
        /// Handlers receive the statement type read from the caption's Tag, not the report type
        /// given to the constructor.
        /// </summary>
        public delegate void ReportClickedEventHandler(TickerChartLive_Properties.CompanyFinancialStatementType type);
        public event ReportClickedEventHandler FinancialReportClicked;

        /// <summary>
        /// Handlers receive this control's report type together with the new range, so one listener
        /// can tell several of these controls apart.
        /// </summary>
        public delegate void ReportRangeChangedEventHandler(OverviewFinancialVisualReport reportType, TickerChartLive_Properties.CompanyFinancialStatementRange range);
        public event ReportRangeChangedEventHandler FinancialReportRangeChanged;
		#endregion

		#region Fields
        /// <summary>
        /// Set once in the constructor; it chooses the caption, decides whether Ttm is offered and
        /// is sent with each data request.
        /// </summary>
        private OverviewFinancialVisualReport reportType;
        private CustomLabel lblVisualBarChartCaption;
        private CustomComboBox_UnderLineSyle comboReportRange;
        private CustomHorizentalSeparator separator;
        private CompanyFinancialReportBarChartControl barChart;
        /// <summary>
        /// True while the pointer is over the caption; HandleMouseMoveState compares it with the
        /// current Cursor to decide whether to switch.
        /// </summary>
        private bool isMouseOverCaption;
		#endregion

		#region Properties
        public TickerChartLive_Properties.CompanyFinancialStatementRange SelectedRange
        {
            get
            {
                // Parses the selected item's ItemValue string back into the enum, which works
                // because FillAvailableReportsRanges stores each range's ToString() as the value;
                // it needs an item to be selected, which FillAvailableReportsRanges ensures.
                return (TickerChartLive_Properties.CompanyFinancialStatementRange)Enum.Parse(typeof(TickerChartLive_Properties.CompanyFinancialStatementRange), ((ExtendedComboBoxItem)comboReportRange.SelectedItem).ItemValue);
            }
        }

        public CompanyFinancialReportBarChartControl BarChart
        {
            get
            {
                return barChart;
            }
        }
		#endregion

		#region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CompanyOverviewFinancailReportBarChartControl( OverviewFinancialVisualReport type)
		{
            #region Initialize

            reportType = type;

            // WinForms only accepts Color.Transparent as BackColor when this style is enabled, so
            // the style must be set first.
            SetStyle( ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            InitializeComponent();
            // The caption label and combo created here must exist before SetControlsText and
            // FillAvailableReportsRanges write to them.
            InitDesigner();
            SetControlsText();
            FillAvailableReportsRanges();

            MinimumSize = new Size( 30, 0);
            SizeChanged += new EventHandler( CompanyIncomeStatementBarChartControl_SizeChanged);

            #endregion
		}

		#endregion

		#region Designer

		/// <summary>
		/// Method to design interface
		/// </summary>
		private void InitDesigner()
		{
			#region Initialize

			this.SuspendLayout();

			#region Label Visual Bar Chart caption

            lblVisualBarChartCaption = new CustomLabel();
            lblVisualBarChartCaption.BackColor = Color.Transparent;
            lblVisualBarChartCaption.Location = new Point( 0, 10);
            lblVisualBarChartCaption.SetFont( CurrentTheme.NormalFont.NonResizableFont);
            lblVisualBarChartCaption.AutoSize = true;
            lblVisualBarChartCaption.NonResizableFont = true;
            lblVisualBarChartCaption.MouseMove += new MouseEventHandler( LblVisualBarChartCaption_MouseMove);
            lblVisualBarChartCaption.MouseLeave += new EventHandler( LblVisualBarChartCaption_MouseLeave);
            lblVisualBarChartCaption.Click += new EventHandler( LblVisualBarChartCaption_Click);
            lblVisualBarChartCaption.SizeChanged += new EventHandler( LblCaption_SizeChanged);

			#endregion

			#region Combo report range

            comboReportRange = new CustomComboBox_UnderLineSyle();
            comboReportRange.BackColor = Color.Transparent;
            comboReportRange.ComboBox_BorderColor = Color.Empty;
            comboReportRange.ComboBox_FoucsBorderColor = Color.Empty;
            // The caption has no text yet at this point, so this position is provisional; the
            // resize handler moves the combo to the label's final right edge.
            comboReportRange.Location = new Point( lblVisualBarChartCaption.Right + 10, lblVisualBarChartCaption.Top);
            // 90 px wide when Arabic is active, 70 px otherwise.
            comboReportRange.Size = new Size( GlobalFlags.IsArabic ? 90 : 70, 24);
            comboReportRange.NonResizableFont = true;
            comboReportRange.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            comboReportRange.ComboBox_SelectedIndexChanged += new CustomComboBox_UnderLineSyle.ComboBox_SelectedIndexChangedEventHandler( ComboReportRange_ComboBox_SelectedIndexChanged);

			#endregion

			#region Separator

            separator = new CustomHorizentalSeparator();
            separator.BackColor = CurrentTheme.ComboBoxBorderColor;
            separator.Location = new Point( 4, ( comboReportRange.Bottom + 2));
            // Width and Height here are the control's size at construction; the resize handler
            // recomputes the separator and chart sizes.
            separator.Size = new Size( Width, 1);

			#endregion

			#region Company financial report bar chart

            barChart = new CompanyFinancialReportBarChartControl( System.Windows.Forms.DataVisualization.Charting.Docking.Top, CurrentTheme.NormalFont.NonResizableFont);
            barChart.BackColor = Color.Red;
            barChart.Location = new Point( 0, separator.Bottom);
            barChart.Size = new Size( Width - 10, Height - lblVisualBarChartCaption.Bottom);

			#endregion

            Controls.Add( lblVisualBarChartCaption);
            Controls.Add( comboReportRange);
            Controls.Add( separator);
            Controls.Add( barChart);

            // Passing false defers the layout pass instead of running it immediately.
            ResumeLayout( false);

			#endregion
		}

		/// <summary>
		/// Method to set controls text
		/// </summary>
		private void SetControlsText()
		{
            // Any report type without a case leaves the caption text empty and Tag null, which
            // makes the caption neither clickable nor highlighted on hover.
            switch ( reportType)
			{
				#region Income Statement

                case OverviewFinancialVisualReport.IncomeStatement:

                    lblVisualBarChartCaption.Text = TcTextTranslation.ArabizingFormText( "CompanyOverviewIncomeStatementTitle", 2);
                    lblVisualBarChartCaption.Tag = TickerChartLive_Properties.CompanyFinancialStatementType.IncomeStatement;

					break;

				#endregion

				#region Balance Sheet

                case OverviewFinancialVisualReport.BalanceSheet:

                    lblVisualBarChartCaption.Text = TcTextTranslation.ArabizingFormText( "CompanyOverviewBalanceSheetTitle", 3);
                    lblVisualBarChartCaption.Tag = TickerChartLive_Properties.CompanyFinancialStatementType.BalanceSheet;

					break;

				#endregion

				#region Cash Flow

                case OverviewFinancialVisualReport.CashFlow:

                    lblVisualBarChartCaption.Text = TcTextTranslation.ArabizingFormText( "CompanyOverviewCashFlowTitle", 4);
                    lblVisualBarChartCaption.Tag = TickerChartLive_Properties.CompanyFinancialStatementType.Cashflow;

					break;

				#endregion

				#region Dividends

                case OverviewFinancialVisualReport.Dividends:

                    lblVisualBarChartCaption.Text = TcTextTranslation.ArabizingFormText( "CompanyOverviewDividendsTitle", 53);
                    lblVisualBarChartCaption.Tag = TickerChartLive_Properties.CompanyFinancialStatementType.Dividends;

					break;

				#endregion
			}
		}

		/// <summary>
		/// Method to update controls layout
		/// </summary>
		private void UpdateLayout()
		{
            // Left-to-right layouts keep the positions set by the resize handler unchanged.
            if ( !GlobalFlags.IsArabic)
			{
				return;
			}

            foreach ( Control ctrl in Controls)
			{
                // Mirrors each child so that x becomes Width - width - x: with Width 400, a 90 px
                // combo at X 150 moves to 160. Applying this twice restores the original, so it
                // relies on the resize handler resetting every Left first.
                ctrl.Location = new Point( ( Width - ctrl.Width) - ctrl.Location.X, ctrl.Location.Y);
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Method to fill available different available reports ranges
		/// </summary>
		private void FillAvailableReportsRanges()
		{
            // Remembers the current choice so that calling this again keeps the selection; on the
            // first call the combo is empty and the index stays -1.
            int preSelectedIndex = -1;

            if ( comboReportRange.Items.Count > 0)
			{
                preSelectedIndex = comboReportRange.SelectedIndex;
			}

            comboReportRange.Items.Clear();
            comboReportRange.Items.Add( new ExtendedComboBoxItem( TickerChartLive_Properties.CompanyFinancialStatementRange.YearByYear.ToString(), FinancialDataService.Instance.TranslateCompanyFinancialStatementRange( TickerChartLive_Properties.CompanyFinancialStatementRange.YearByYear, false)));
            comboReportRange.Items.Add( new ExtendedComboBoxItem( TickerChartLive_Properties.CompanyFinancialStatementRange.Quarterly.ToString(), FinancialDataService.Instance.TranslateCompanyFinancialStatementRange( TickerChartLive_Properties.CompanyFinancialStatementRange.Quarterly, false)));

            // The balance sheet offers only YearByYear and Quarterly; every other report type also
            // offers Ttm.
            if ( reportType != OverviewFinancialVisualReport.BalanceSheet)
			{
                comboReportRange.Items.Add( new ExtendedComboBoxItem( TickerChartLive_Properties.CompanyFinancialStatementRange.Ttm.ToString(), FinancialDataService.Instance.TranslateCompanyFinancialStatementRange( TickerChartLive_Properties.CompanyFinancialStatementRange.Ttm, false)));
			}

            // Restores the previous index when it still exists, otherwise falls back to the first
            // item: a previous index of 2 with only two items now present gives 0.
            comboReportRange.SelectedIndexWithoutEvetns = ( preSelectedIndex > -1 && preSelectedIndex < comboReportRange.Items.Count ? preSelectedIndex : 0);
		}

		/// <summary>
		/// Method to clean report control
		/// </summary>
		public void Clear()
		{
			// Lets callers clear after disposal without reaching the disposed chart.
			if ( IsDisposed)
			{
				return;
			}

            barChart.Clear();
		}

		/// <summary>
		/// Method to handle control mouse move state
		/// </summary>
		private void HandleMouseMoveState()
		{
            // Without a statement type in Tag the caption is not a link, so the cursor and colour
            // are left alone.
            if ( lblVisualBarChartCaption.Tag == null)
			{
				return;
			}

            // Changes the cursor and colour only when the state actually differs, so repeated
            // mouse-move events do not reassign them.
            if ( Cursor != Cursors.Hand && isMouseOverCaption)
			{
                Cursor = Cursors.Hand;
                lblVisualBarChartCaption.LabelForeColor = CurrentTheme.LinkLabelForeColorFocus;
			}
            else if ( Cursor != Cursors.Default && !isMouseOverCaption)
			{
                Cursor = Cursors.Default;
                lblVisualBarChartCaption.LabelForeColor = CurrentTheme.LabelForeColor;
			}
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// Method to handle resize event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CompanyIncomeStatementBarChartControl_SizeChanged( object sender, EventArgs e)
		{
			if ( IsDisposed)
			{
				return;
			}

            lblVisualBarChartCaption.Top = 10;
            // The combo sits 2 px (Arabic) or 5 px (otherwise) above the caption's top.
            comboReportRange.Top = lblVisualBarChartCaption.Top - ( GlobalFlags.IsArabic ? 2 : 5);
            separator.Top = lblVisualBarChartCaption.Bottom;
            barChart.Top = separator.Bottom;
            // The chart fills the space below the 1 px separator: with Height 300 and a caption
            // bottom of 30, the separator spans 30–31 and the chart is 269 px tall and Width - 10
            // wide.
            barChart.Size = new Size( Width - 10, Height - separator.Bottom);

            // With Left 30 this leaves a 10 px margin on the right.
            separator.Width = Width - 40;

            // Left positions are reset in left-to-right coordinates on every pass so that
            // UpdateLayout mirrors fresh values.
            lblVisualBarChartCaption.Left = 30;
            separator.Left = 30;
            comboReportRange.Left = lblVisualBarChartCaption.Right + 10;
            barChart.Left = 10;

            // Must run last because it mirrors the positions just assigned.
            UpdateLayout();
		}

		/// <summary>
		/// Method to handle label caption size changed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LblCaption_SizeChanged( object sender, EventArgs e)
		{
            barChart.Location = new Point( 0, lblVisualBarChartCaption.Bottom);

            separator.Top = comboReportRange.Bottom + 2;

            // An AutoSize caption changes width when its text is set, so the full layout runs
            // again to keep the combo next to the caption's right edge.
            CompanyIncomeStatementBarChartControl_SizeChanged( null, null);
		}

		/// <summary>
		/// Method to handle lbl caption click event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LblVisualBarChartCaption_Click( object sender, EventArgs e)
		{
            // Raises the event only when a listener exists and the caption carries a statement
            // type.
            if ( FinancialReportClicked != null && lblVisualBarChartCaption.Tag != null)
			{
                FinancialReportClicked(( TickerChartLive_Properties.CompanyFinancialStatementType)lblVisualBarChartCaption.Tag);
			}
		}

		/// <summary>
		/// Method to handle lbl caption mouse leave event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LblVisualBarChartCaption_MouseLeave( object sender, EventArgs e)
		{
			if ( isMouseOverCaption)
			{
                // The flag is cleared before the refresh so HandleMouseMoveState restores the
                // default cursor and label colour.
                isMouseOverCaption = false;
			}

			HandleMouseMoveState();
		}

		/// <summary>
		/// Method to handle lbl caption mouse move event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LblVisualBarChartCaption_MouseMove( object sender, MouseEventArgs e)
		{
			if ( !isMouseOverCaption)
			{
                // The flag is set before the refresh so HandleMouseMoveState switches to the hand
                // cursor and focus colour.
                isMouseOverCaption = true;
			}

			HandleMouseMoveState();
		}

		/// <summary>
		/// Method to handle report range time change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ComboReportRange_ComboBox_SelectedIndexChanged( object sender, EventArgs e)
		{
			if ( FinancialReportRangeChanged != null)
			{
                // SelectedRange is read at the moment of the change, so listeners get the newly
                // selected range.
                FinancialReportRangeChanged( reportType, SelectedRange);
			}
		}
		#endregion

		#region Company Financial Data Handling

		/// <summary>
		/// Method to get company overview financial report data
		/// </summary>
		/// <param name="companyID"></param>
		/// <returns></returns>
		public List<CompanyFinancialOveriewVisualReportResponse> GetCompanyOverviewReportData( String companyID)
		{
			// Five statements are requested by default; only the yearly range without
			// FundamentalDtata authorization is cut to three, while Quarterly and Ttm keep five.
			int statementsAmount = 5;

			// If user not auhtorized and range filter is yearly
            if ( !AuthorizationService.Instance.IsAuthorized( FeatureType.FundamentalDtata) && SelectedRange == TickerChartLive_Properties.CompanyFinancialStatementRange.YearByYear)
			{
				statementsAmount = 3;
			}

            // Combines this control's report type with the range currently selected in the combo.
            FinancialDataResponse response = FinancialDataService.Instance.GetCompanyOverviewFinancialDataOnCurrentThread( companyID, reportType, SelectedRange, statementsAmount);

            List<CompanyFinancialOveriewVisualReportResponse> result = null;

            // A failed response leaves the result null, so callers must check for null rather than
            // an empty list.
            if ( response.IsSuccess)
			{
                result = ( List<CompanyFinancialOveriewVisualReportResponse>)response.Result;
			}

            return result;
		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Method to clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing)
		{
            // The components container is disposed here; child controls in Controls are disposed
            // by base.Dispose, as WinForms does for any control.
            if ( disposing && components != null)
			{
                components.Dispose();
			}

            base.Dispose( disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
