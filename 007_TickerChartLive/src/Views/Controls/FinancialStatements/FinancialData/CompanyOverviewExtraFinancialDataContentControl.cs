/*
 * Stacks a key-indicators control above a corporate-actions control. The symbol setter pushes the
 * symbol into both children. LoadData shows the corporate-actions control only for a non-empty
 * list, then restacks the visible children. Quote updates go to the indicators. Both children's
 * see-more clicks are passed on as FinancialReportChanged. GetCompanyCorporateActionsReportData
 * fetches corporate actions synchronously on the caller's thread.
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
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    public class CompanyOverviewExtraFinancialDataContentControl : UserControl
    {
        private string _companySymbol = null;
        public String CompanySymbol
        {
            get { return _companySymbol; }
            // Forwards the symbol to both children. They are created in the constructor, so they
            // already exist whenever this setter runs.
            set
            {
                _companySymbol = value;
                keyIndicatorsControl.CompanySymbol = _companySymbol;
                corporateActionsControl.CompanySymbol = _companySymbol;
            }
        }

        public delegate void FinancialReportChangedHandler(CompanyFinancialStatementType type);
        public event FinancialReportChangedHandler FinancialReportChanged;

        CompanyOveriewFinancialIndicatorsControl keyIndicatorsControl;
        CompanyOveriewCorporateActionsControl corporateActionsControl ;

        private System.ComponentModel.IContainer components = null;

        public CompanyOverviewExtraFinancialDataContentControl()
        {
            InitializeComponent();
            InitDesinger();
            UpdateLayout();
            this.SizeChanged += new EventHandler(CompanyOverviewExtraFinancialDataContentControl_SizeChanged);
        }

        /// <summary>
        /// Creates the two children: the indicators at a fixed height of 283, and corporate actions
        /// at a height of 130, 20 pixels below. Both see-more events go to the same handler.
        /// </summary>
        void InitDesinger()
        {
            keyIndicatorsControl = new CompanyOveriewFinancialIndicatorsControl();
            corporateActionsControl = new CompanyOveriewCorporateActionsControl();

            this.SuspendLayout();

            keyIndicatorsControl.BackColor = Color.Transparent;
            keyIndicatorsControl.Location = new Point(0 , 0);
            keyIndicatorsControl.Size = new Size(this.Width - 10, 283);
            keyIndicatorsControl.SeeMoreClicked += new CompanyOveriewFinancialIndicatorsControl.SeeMoreEventHandler(FinancialIndicatorsControl_SeeMoreClicked);

            corporateActionsControl.BackColor = Color.Transparent;
            corporateActionsControl.Location = new Point(0, keyIndicatorsControl.Bottom + 20);
            corporateActionsControl.Size = new Size(this.Width - 10, 130);
            corporateActionsControl.SeeMoreClicked += new CompanyOveriewCorporateActionsControl.SeeMoreEventHandler(FinancialIndicatorsControl_SeeMoreClicked);

            this.Controls.Add(keyIndicatorsControl);
            this.Controls.Add(corporateActionsControl);

            this.ResumeLayout(false);
        }

        public void ResetFinancialIndicators()
        {
            keyIndicatorsControl.ResetFinancialIndicatorsValues();
        }

        /// <summary>
        /// Mirrors each child's X against this control's width in Arabic mode only. Each call flips
        /// the positions, so the SizeChanged handler resets Left to 0 before calling it.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control ctrl in this.Controls)
            {
                ctrl.Location = new Point(this.Width - ctrl.Width - ctrl.Location.X, ctrl.Location.Y);
            }
        }

        /// <summary>
        /// Hides the corporate-actions control first, so a null or empty list leaves it hidden. It
        /// is shown and filled only when there is at least one entry, and the stack is then rebuilt
        /// so visible controls close up.
        /// </summary>
        public void LoadData(List<CompanyCorporateActionInfoResponse> corporateActionsData)
        {
            if (this.IsDisposed)
                return;

            corporateActionsControl.Visible = false;

            if (corporateActionsData != null && corporateActionsData.Count > 0)
            {
                corporateActionsControl.Visible = true;
                corporateActionsControl.LoadData(corporateActionsData);
            }

            UpdateControlsLocations();
        }

        /// <summary>
        /// Resets both children to the left edge and narrows them by a margin, then mirrors for
        /// Arabic. For example, at Width 500 the children are 492 wide; in Arabic mode they are 494
        /// wide and end up at X 6.
        /// </summary>
        private void CompanyOverviewExtraFinancialDataContentControl_SizeChanged(object sender, EventArgs e)
        {
            keyIndicatorsControl.Left = 0;
            corporateActionsControl.Left = 0;

            int margin;

            if (!GlobalFlags.IsArabic)
                margin = 8;
            else
                margin = 6;

            keyIndicatorsControl.Width = this.Width - margin;
            corporateActionsControl.Width = this.Width - margin;

            this.UpdateLayout();
        }

        void FinancialIndicatorsControl_SeeMoreClicked(CompanyFinancialStatementType type)
        {
            if (FinancialReportChanged != null)
                FinancialReportChanged(type);
        }

        /// <summary>
        /// Stacks the visible children from the top in Controls order, which puts the indicators
        /// first. The gap below the indicators is 20 and the gap below any other control is 10. For
        /// example, a 283-high indicators control at top 0 puts the next visible control at 303.
        /// Hidden controls are skipped and keep their old Top.
        /// </summary>
        void UpdateControlsLocations()
        {
            int top = 0;
            foreach (Control ctrl in this.Controls)
            {
                if (!ctrl.Visible)
                    continue;

                int recordOffset;
                if (ctrl is CompanyOveriewFinancialIndicatorsControl)
                    recordOffset = 20;
                else
                    recordOffset = 10;

                ctrl.Top = top;
                top = ctrl.Bottom + recordOffset;
            }
        }

        /// <summary>
        /// Drops quote updates that arrive after disposal; otherwise only the indicators control
        /// receives them.
        /// </summary>
        public void HandleQuoteMessage(QuoteMessage update)
        {
            if (this.IsDisposed)
                return;

            keyIndicatorsControl.HandleQuoteMessage(update);
        }

        /// <summary>
        /// Calls the service directly and waits for its response on the caller's thread. It returns
        /// null when the response is not a success; otherwise it casts Result to the
        /// corporate-actions list.
        /// </summary>
        public List<CompanyCorporateActionInfoResponse> GetCompanyCorporateActionsReportData(String companyID)
        {
            var svrResponse = FinancialDataService.Instance.GetCompanyCorporateActionsOnCurrentThread(companyID);
            List<CompanyCorporateActionInfoResponse> corporateActionsData = null;
            if (svrResponse.IsSuccess)
                corporateActionsData = (List<CompanyCorporateActionInfoResponse>)svrResponse.Result;

            return corporateActionsData;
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
