/*
 * A tab page that hosts a single ChartAlertsCenterControl, which it creates in its constructor,
 * and gives it the "Alerts center" title. LoadData, OnLoad and OnClosed are passed straight to the
 * inner control, and the inner control's SymbolChanged is raised again as this tab's own event.
 * Assigning chartScreen passes the screen down and reloads the tree at once, so there is no need
 * to call LoadData separately after setting it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.CustomTabControl;
using TickerChartLive_Properties;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Views.Controls.Alerts
{
    public class ChartAlertsCenterTabControl : CustomTabPage
    {
        public delegate void AlertRemovedEventHandler(clsAlertInfo alertInfo, object sender);

        public event AlertRemovedEventHandler AlertRemovedEvent;

        public delegate void SymbolChangedEventHandler(string symbol);

        public event SymbolChangedEventHandler SymbolChanged;

        private IContainer components = null;

        /// <summary>
        /// The setter passes the screen to the inner control before calling LoadData, because
        /// LoadData filters by that screen's window GUID.
        /// </summary>
        public ChartScreen chartScreen
        {
            get { return _chartScreen; }
            set
            {
                _chartScreen = value;
                _chartAlertsCenterControl.ChartScreen = _chartScreen;
                _chartAlertsCenterControl.LoadData();
            }
        }


        private ChartScreen _chartScreen;

        private ChartAlertsCenterControl _chartAlertsCenterControl;

        /// <summary>
        /// Errors during construction are logged and not rethrown; if one happens before the inner
        /// control is created, the field stays null.
        /// </summary>
        public ChartAlertsCenterTabControl()
        {
            try
            {
                InitializeComponent();
                this.BackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;

                TitleText = TcTextTranslation.ArabizingFormText("Alerts center", 149);
                _chartAlertsCenterControl = new ChartAlertsCenterControl();

                _chartAlertsCenterControl.SymbolChanged += new ChartAlertsCenterControl.SymbolChangedEventHandler(chartAlerts_SymbolChanged);
                Controls.Add(_chartAlertsCenterControl);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Raises this tab's SymbolChanged only when it has subscribers, passing the symbol on
        /// unchanged.
        /// </summary>
        private void chartAlerts_SymbolChanged(string symbol)
        {
            if (SymbolChanged != null)
                SymbolChanged(symbol);
        }

        public void OnClosed()
        {
             _chartAlertsCenterControl.OnClosed();
        }

        public void LoadData()
        {
            _chartAlertsCenterControl.LoadData();
        }

        public void OnLoad()
        {
             _chartAlertsCenterControl.OnLoad();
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
            this.Dock = DockStyle.Fill;
        }
    }
}
