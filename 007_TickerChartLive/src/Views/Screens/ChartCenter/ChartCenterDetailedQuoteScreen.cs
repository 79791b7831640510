/*
 * Embeds a detailed quote screen as a borderless child form in a chart-center dock panel, and
 * persists its settings. Default ChartCenterDetailedQuoteProperties are read at construction, and
 * their nested quote properties are handed to the embedded screen. The Properties accessor pulls
 * the embedded screen's current settings back into the same object on every read. When the panel
 * is disposed, CollectProperties writes them back as the defaults and the panel unregisters from
 * ChartScreenDockedScreenService.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ChartCenter.DockedScreens;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.ChartCenter
{
    public class ChartCenterDetailedQuoteScreen : TCDockContent, IChartCenterDockedScreen
    {
        /// <summary>
        /// The property is write-only; the value goes straight to the embedded screen.
        /// </summary>
        public string CompanySymbol { set => _DetailedQuoteScreen.CompanySymbol = value; }

        private ChartCenterDetailedQuoteProperties _Properties;
        private DetailedQuoteScreen _DetailedQuoteScreen;

        public override TickerChartLive.Services.Screens.ScreenType Type => TickerChartLive.Services.Screens.ScreenType.ChartCenterDetailedQuote;

        public override Size DefaultSize => new Size(1020, 750);

        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// Both the chart-center feature and the trading action buttons feature must be authorized.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ChartCenter))
                {
                    return false;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading_AllowTradingActionButtons))
                {
                    return false;
                }

                return true;
            }
        }

        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            return new WindowTitleInfo();
        }

        /// <summary>
        /// Set requires a ChartCenterDetailedQuoteProperties, or the cast throws
        /// InvalidCastException. Get always reflects the embedded screen's current settings.
        /// </summary>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((ChartCenterDetailedQuoteProperties)value); }
        }

        /// <summary>
        /// Returns the same _Properties instance after refreshing its nested quote properties, so
        /// callers share that object.
        /// </summary>
        private ChartCenterDetailedQuoteProperties GetProperties()
        {
            _Properties.CompanyDetailedQuoteProperties = (clsDetailedQuoteProperties)_DetailedQuoteScreen.Properties;
            return _Properties;
        }

        private void SetProperties(ChartCenterDetailedQuoteProperties properties)
        {
            _Properties = properties;
            // Only the nested quote properties reach the embedded screen. The rest of the object
            // is kept in _Properties.
            _DetailedQuoteScreen.Properties = _Properties.CompanyDetailedQuoteProperties;
        }

        public ChartCenterDetailedQuoteScreen()
        {
            ChartScreenDockedScreenService.Instance.RegisterListener(this);

            // The defaults are read before the embedded screen is created, so the screen gets its
            // properties immediately after construction.
            _Properties = (ChartCenterDetailedQuoteProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(ChartCenterDetailedQuoteProperties));
            _DetailedQuoteScreen = new DetailedQuoteScreen(true);
            _DetailedQuoteScreen.Properties = _Properties.CompanyDetailedQuoteProperties;
            _DetailedQuoteScreen.TopLevel = false;
            _DetailedQuoteScreen.FormBorderStyle = FormBorderStyle.None;
            _DetailedQuoteScreen.AutoLink = AutoLinkColor.DataProvided;
            _DetailedQuoteScreen.AutoLinkButtonVisible = false;
            _DetailedQuoteScreen.CompanyCenterLinkingMode = ShowCompanyCenterLinkingMode.ReceiverOnly;
            _DetailedQuoteScreen.FormBorderStyle = FormBorderStyle.None;
            _DetailedQuoteScreen.Visible = true;
            _DetailedQuoteScreen.Dock = DockStyle.Fill;
            // The embedded screen's toolbar starts collapsed inside the panel.
            _DetailedQuoteScreen.IsToolbarExpanded = false;

            Controls.Add(_DetailedQuoteScreen);

            ControlBox = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            OptionsButtonVisible = false;
            CloseButtonVisible = false;
            AutoLinkButtonVisible = false;

            // Saving and unregistering are tied to disposal of this panel rather than to a Closed
            // event.
            Disposed += ChartCenterDetailedQuoteScreen_Disposed;
        }

        private void ChartCenterDetailedQuoteScreen_Disposed(object sender, EventArgs e)
        {
            CollectProperties();
            ChartScreenDockedScreenService.Instance.UnRegisterListener(this);
            Close();
        }

        /// <summary>
        /// GetProperties refreshes the nested settings from the embedded screen. The result is
        /// written as the default and marked for serialization, so it is written out with the saved
        /// defaults.
        /// </summary>
        public void CollectProperties()
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _Properties.SetNeedSerializeDefaultProperties(true); //to make sure changes will be saved in XML file
        }

        public void Reset()
        {
            _DetailedQuoteScreen.Reset();
        }
    }
}
