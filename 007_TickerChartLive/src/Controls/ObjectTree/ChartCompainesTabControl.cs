#region Using Derectives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive.Views.Controls.ObjectTree;
using TickerChartLive.Views.Screens.Chart;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

#endregion

namespace TickerChartLive.Controls.ObjectTree
{
    /// <summary>
    /// class use it to view the chart companies in trades
    /// </summary>
    public class ChartCompainesTabControl : CustomTabPage
    {
        #region non-public members
        /// <summary>
        /// Created once in the constructor and never replaced, so every forwarding member can use
        /// it without a null check.
        /// </summary>
        private ChartCompaniesControl m_ChartCompainsTable;
        private ChartScreen m_ChartScreen;
        #endregion
        #region Events
        /// <summary>
        /// Raised when the inner companies table reports a removed drawing; the original sender is
        /// passed through unchanged.
        /// </summary>
        public delegate void InformTechnicalDrawingRemovedEventHandler(BaseObject obj, object sender);
        public event InformTechnicalDrawingRemovedEventHandler InformTechnicalDrawingRemoved;

        public delegate void SymbolChangedEventHandler(string symbol);
        public event SymbolChangedEventHandler SymbolChanged;

        /// <summary>
        /// Re-raises the inner table's symbol change; nothing happens when no one has subscribed.
        /// </summary>
        private void ChartCompanies_SymbolChanged(string symbol)
        {
            if (SymbolChanged != null)
                SymbolChanged(symbol);
        }
        /// <summary>
        /// Re-raises the inner table's drawing removal with the same object and sender; it is
        /// skipped when there are no subscribers.
        /// </summary>
        private void ChartCompanies_InformTechnicalDrawingRemoved(BaseObject obj, object sender)
        {
            if (InformTechnicalDrawingRemoved != null)
                InformTechnicalDrawingRemoved(obj, sender);
        }
        #endregion

        /// <summary>
        /// InitializeComponent must run first because it sets Dock to Fill and the name before the
        /// table is added.
        /// </summary>
        public ChartCompainesTabControl()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            BackColor = ObtaRia.Main.CurrentTheme.TechnicalDrawingsSnapshot_BackColor;

            //set Controls texts
            TitleText = TcTextTranslation.ArabizingFormText("الآراء الفنية", 1);

            // Handlers are attached before the table is added so no event raised after it is shown
            // is missed.
            m_ChartCompainsTable = new ChartCompaniesControl(false);
            m_ChartCompainsTable.InformTechnicalDrawingRemoved += ChartCompanies_InformTechnicalDrawingRemoved;
            m_ChartCompainsTable.SymbolChanged += ChartCompanies_SymbolChanged;

            Controls.Add(m_ChartCompainsTable);
        }

        //Getting a setting the trade chart
        public ChartScreen ChartScreen
        {
            get { return m_ChartScreen; }
            // Setting the screen reloads the table immediately, so assigning the same screen again
            // still triggers a full reload.
            set
            {
                m_ChartScreen = value;
                m_ChartCompainsTable.ChartScreen = m_ChartScreen;
                m_ChartCompainsTable.LoadData();
            }
        }

        /// <summary>
        /// Closing the ChartCompainesTabControl
        /// </summary>
        public void OnClosed()
        {
            m_ChartCompainsTable.OnClosed();
        }
        /// <summary>
        /// Load Data to the companis chart
        /// </summary>
        public void LoadData()
        {
            m_ChartCompainsTable.LoadData();
        }

        /// <summary>
        /// Handling the OnLoad event of the companies chart by calling the ChartCompaniesControl OnLoad function 
        /// </summary>
        public void OnLoad()
        {
            m_ChartCompainsTable.OnLoad();
        }

        /// <summary>
        /// Handling the removal of a technical drawing by calling the ChartCompaniesControl OnRemoveTechnicalDrawing
        /// which takes the Technical drawing object that has been removed
        /// </summary>
        /// <param name="baseObject"></param>
        public void OnRemoveTechnicalDrawing(BaseObject baseObject)
        {
            m_ChartCompainsTable.OnRemoveTechnicalDrawing(baseObject);
        }
        /// <summary>
        /// Handling the MdiDataUpdated event of the companies chart 
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>

        public void AfterMdiDataUpdated(object obj, EventArgs e)
        {
            m_ChartCompainsTable.AfterMdiDataUpdated(obj, e);
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Initialize Component
        private IContainer components = null;
        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            Dock = DockStyle.Fill;
            Name = "tabTradesByTickerControl";
            Text = "TradesByTickerControl";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

    }
}
