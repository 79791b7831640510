/*
 * Lets the user pick a trading broker and returns it to the caller. The constructor builds the
 * fixed controls, translates their text and mirrors them for Arabic. The Load handler then builds
 * an ordered broker list, creates one card per broker, lays the cards out in rows of three inside
 * the panel and mirrors them for Arabic. Clicking Connect on a card stores that broker's service
 * singleton in SelectedBroker, saves the matching Trader as the favourite in the application
 * settings and ends the dialog with DialogResult.OK. See more opens an info link, and Cancel
 * closes the dialog with SelectedBroker left null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.Trading.Common;

namespace TickerChartLive.Views.Dialogs.Trading
{
    public class SelectBrokerDialog : CustomDialogBox
    {
        #region Private members

        /// <summary>
        /// Stays null until a Connect handler sets it, so callers should read SelectedBroker only
        /// after an OK result.
        /// </summary>
        private IBroker _selectedBroker;

        private CustomLabel _lblConnectToTrader;
        private CustomHeadline _hlAvailableBrokers;
        private CustomPanel _pnlBrokers;
        private CustomButton _btnCancel;

        private IContainer _componentsContainer;

        #endregion

        #region Public Properties

        public IBroker SelectedBroker
        {
            get { return _selectedBroker; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The order matters. InitializeComponent sets the client size that InitDesigner reads
        /// through Width and Height to size and place every control. UpdateLayout must come after
        /// InitDesigner because it mirrors the controls already in this.Controls. The broker cards
        /// are not created here but in the Load handler.
        /// </summary>
        public SelectBrokerDialog()
        {
            this.IsResizable = false;

            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            this.InitializeComponent();
            this.InitDesigner();
            this.SetControlsText();
            this.UpdateLayout();

            this.Load += SelectBrokerDialog_Load;
        }

        #endregion

        #region Private Methods

        #region Initialization

        /// <summary>
        /// Controls stack downward with a 20 px side margin and Width - 40 width: the label at y
        /// 50, the headline 10 px below the label's Bottom, and the 440 px panel directly under the
        /// headline. Cancel is placed 20 px from the right edge and 12 px from the bottom edge.
        /// </summary>
        private void InitDesigner()
        {
            this.SuspendLayout();

            #region Labels
            this._lblConnectToTrader = new CustomLabel();
            this._lblConnectToTrader.BackColor = ObtaRia.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            this._lblConnectToTrader.Location = new Point(20, 50);
            this._lblConnectToTrader.Name = "_lblConnectToTrader";
            // Arabic gets a label 55 px tall instead of 50, and because the headline and panel are
            // placed from the label's Bottom, both shift down by the same 5 px.
            this._lblConnectToTrader.Size = new Size(this.Width - 40, GlobalFlags.IsArabic ? 55 : 50);
            this._lblConnectToTrader.TabIndex = 4;
            // Overwritten with the translated string in SetControlsText.
            this._lblConnectToTrader.Text = "Connect to a trader and trade with TickerChart Live:";
            this._lblConnectToTrader.NonResizableFont = true;
            this._lblConnectToTrader.Padding = new System.Windows.Forms.Padding(10);

            this._hlAvailableBrokers = new CustomHeadline();
            this._hlAvailableBrokers.BackColor = Color.Transparent;
            this._hlAvailableBrokers.Location = new Point(20, this._lblConnectToTrader.Bottom + 10);
            this._hlAvailableBrokers.Name = "_hlAvailableBrokers";
            this._hlAvailableBrokers.Size = new Size(this.Width - 40, 20);
            this._hlAvailableBrokers.TabIndex = 4;
            this._hlAvailableBrokers.Text = "Available Brokers";
            this._hlAvailableBrokers.NonResizableFont = true;

            this._pnlBrokers = new CustomPanel();
            this._pnlBrokers.BackColor = Color.Transparent;
            this._pnlBrokers.Location = new Point(20, this._hlAvailableBrokers.Bottom);
            this._pnlBrokers.Size = new Size(this.Width - 40, 440);
            #endregion

            #region Buttons
            this._btnCancel = new CustomButton();
            this._btnCancel.Size = new Size(75, 22);
            this._btnCancel.Location = new Point(this.Width - this._btnCancel.Width - 20, this.Height - this._btnCancel.Height - 12);
            this._btnCancel.TabIndex = 6;
            this._btnCancel.NonResizableFont = true;
            this._btnCancel.Click += BtnCancel_Click;
            #endregion

            this.Controls.Add(this._lblConnectToTrader);
            this.Controls.Add(this._hlAvailableBrokers);
            this.Controls.Add(this._pnlBrokers);
            this.Controls.Add(this._btnCancel);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("Select Broker",0);
            this._lblConnectToTrader.Text = TcTextTranslation.ArabizingFormText("Connect to a trader and trade with TickerChart Live:", 1);
            this._hlAvailableBrokers.HeadlineText = TcTextTranslation.ArabizingFormText("Available Brokers", 2);
            this._btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 3);
        }

        /// <summary>
        /// For Arabic, each top-level control keeps its distance from the opposite edge. A control
        /// at Left L with width w moves to Width - w - L; for example, with Width 600 the 75 px
        /// Cancel button at Left 505 moves to 600 - 75 - 505 = 20. The broker cards do not exist
        /// yet at this point, so they are mirrored separately in UpdateBrokersLayout.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;

            foreach (Control c in this.Controls)
            {
                c.Location = new Point(this.Width - c.Width - c.Left, c.Top);
            }
        }

        #endregion

        #region Window Events Handlers

        /// <summary>
        /// Places cards left to right starting at (10, 10) with 18 px gaps. A new row starts after
        /// every third list position, and positions are counted over the whole list, including
        /// entries that got no card.
        /// </summary>
        private void SelectBrokerDialog_Load(object sender, EventArgs e)
        {
            List<Trader> availableBrokers = GetAvailableBrokers();
            int left = 10;
            int top = 10;

            for (int i = 0; i < availableBrokers.Count; i++)
            {
                BrokerInfoControl control = GetBrokerControl(availableBrokers[i]);

                if (control == null)
                    continue;

                control.Location = new Point(left, top);

                // Example with no skipped entries: at i = 2 the third card has just been
                // positioned. The next card goes back to the first card's Left and 18 px below
                // Controls[1].Bottom, because the current card is only added to the panel after
                // this step.
                if ((i + 1) % 3 == 0)
                {
                    left = _pnlBrokers.Controls[0].Left;
                    top = _pnlBrokers.Controls[i - 1].Bottom + 18;
                }
                else
                {
                    left = control.Right + 18;
                }
                
                _pnlBrokers.Controls.Add(control);
            }

            // Runs after every card is in the panel because the mirroring works on the panel's
            // current controls.
            UpdateBrokersLayout();
        }

        /// <summary>
        /// Every Connect handler follows the same three steps. It stores the broker's singleton
        /// service, saves the matching Trader as the favourite so that GetAvailableBrokers lists it
        /// first the next time, and sets DialogResult to OK, which ends a modal dialog.
        /// </summary>
        private void PaperTradingBroker_Selected(object sender, EventArgs e)
        {
            this._selectedBroker = PaperTradingService.Instance;
            ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.FavouriteBroker = Trader.Paper;
            this.DialogResult = DialogResult.OK;
        }
        
        private void NordevioBroker_BrokerSelected(object sender, EventArgs e)
        {
            this._selectedBroker = NordevioService.Instance;
            ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.FavouriteBroker = Trader.Nordevio;
            this.DialogResult = DialogResult.OK;
        }

        private void CYVIVELBroker_BrokerSelected(object sender, EventArgs e)
        {
            this._selectedBroker = CYVIVELService.Instance;
            ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.FavouriteBroker = Trader.CYVIVEL;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// This handler is wired to the Trader.QuataLin card and saves Trader.QuataLin as the
        /// favourite, so that same card comes first on the next opening.
        /// </summary>
        private void LorriLixBroker_BrokerSelected(object sender, EventArgs e)
        {
            this._selectedBroker = LorriLixService.Instance;
            ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.FavouriteBroker = Trader.QuataLin;
            this.DialogResult = DialogResult.OK;
        }
        
        private void TalsaTroBroker_BrokerSelected(object sender, EventArgs e)
        {
            this._selectedBroker = TalsaTroService.Instance;
            ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.FavouriteBroker = Trader.TalsaTro;
            this.DialogResult = DialogResult.OK;
        }

        private void TradeStationBroker_BrokerSelected(object sender, EventArgs e)
        {
            this._selectedBroker = TradeStationService.Instance;
            ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.FavouriteBroker = Trader.TradeStation;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// See-more handlers only open a link and leave the dialog open. Some links come from
        /// constants on the broker services and others from AppConfiguration links.
        /// </summary>
        private void PaperTrading_SeeMoreClicked(object sender, EventArgs eventArgs)
        {
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(PaperTradingService.PaperTradingInfoUrl);
        }
        
        private void NordevioBroker_SeeMoreClicked(object sender, EventArgs eventArgs)
        {
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(NordevioService.NordevioInfoUrl);
        }
        
        private void CYVIVELBroker_SeeMoreClicked(object sender, EventArgs eventArgs)
        {
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.CYVIVEL_InfoUrl);
        }
        
        private void LorriLixBroker_SeeMoreClicked(object sender, EventArgs eventArgs)
        {
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.LorriLix_InfoUrl);
        }
        
        private void TalsaTroBroker_SeeMoreClicked(object sender, EventArgs eventArgs)
        {
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.TalsaTro_InfoUrl);
        }
        
        private void TradeStationBroker_SeeMoreClicked(object sender, EventArgs eventArgs)
        {
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(TradeStationService.TradeStationInfoUrl);
        }

        /// <summary>
        /// Leaves _selectedBroker untouched, so SelectedBroker is still null after a cancel.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        /* The favourite broker is shown first (paper trading when none is set),
         * then the brokers of the user's subscribed markets,
         * then paper trading, the Saudi market brokers in random order and TradeStation.
         */
        private List<Trader> GetAvailableBrokers()
        {
            // Every addition below is guarded by Contains, so each Trader appears at most once and
            // keeps the earliest position it was given. Example: with favourite Nordevio and only
            // a forex market subscribed, the helper returns Paper, TradeStation, giving Nordevio,
            // Paper, TradeStation. The shuffled Saudi brokers then add the three not yet listed,
            // and the final TradeStation step adds nothing.
            List<Trader> brokers = new List<Trader>();
            Trader ftrader = ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.FavouriteBroker;

            //Show PaperTrader first if the user has not favourite broker in the application properties
            //(the settings' default is None).
            if (ftrader == Trader.Invalid || ftrader == Trader.None)
            {
                brokers.Add(Trader.Paper);

                //Show available brokers depending on the user subscribed markets.
                foreach (var trader in GetAvailableBrokersDependingOnSubscribedMarkets())
                {
                    if (!brokers.Contains(trader))
                        brokers.Add(trader);
                }
            }
            else
            {
                // Apart from the first entry, this branch is the same as the one above.
                brokers.Add(ftrader);
                //Show available brokers depending on the user subscribed markets.
                foreach (var trader in GetAvailableBrokersDependingOnSubscribedMarkets())
                {
                    if (!brokers.Contains(trader))
                        brokers.Add(trader);
                }
            }


            // The subscribed-markets helper always starts with Paper, so Paper is already listed
            // by this point whichever branch ran.
            if (!brokers.Contains(Trader.Paper))
                brokers.Add(Trader.Paper);

            // The Saudi brokers are appended for every user, whether or not that market is
            // subscribed. They come in a fresh random order, and any already listed keep their
            // earlier place.
            var saudiBrokers = GetMarketAvailableBrokers(Constants.SAUDI_MARKET_ABRV);

            foreach (var trader in GetBrokersRandomly(saudiBrokers))
            {
                if (!brokers.Contains(trader))
                    brokers.Add(trader);
            }



            // The forex broker is already present when a forex market was found among the
            // subscribed markets; otherwise it is appended last.
            if (!brokers.Contains(Trader.TradeStation))
                brokers.Add(Trader.TradeStation);


            return brokers;
        }

        /// <summary>
        /// Starts with Paper and walks every market returned by the watchlists service, appending
        /// each market's brokers that are not yet present. Markets with no brokers are skipped. The
        /// Saudi list is shuffled here as well, and because later additions are deduplicated, this
        /// order is the one shown when the Saudi market is subscribed.
        /// </summary>
        private List<Trader> GetAvailableBrokersDependingOnSubscribedMarkets()
        {
            List<Trader> brokers = new List<Trader>();

            brokers.Add(Trader.Paper);
            foreach (MarketRowInfo mInfo in WatchlistsService.Instance.GetAllMarkets())
            {
                #region Get the brokers of the current market
                List<Trader> marketBrokers = GetMarketAvailableBrokers(mInfo.Abrv);

                if (marketBrokers.Count == 0)
                    continue;
                #endregion

                if (mInfo.Abrv == Constants.SAUDI_MARKET_ABRV)
                {
                    marketBrokers = GetBrokersRandomly(marketBrokers);
                }

                foreach (Trader mtrader in marketBrokers)
                {
                    if (!brokers.Contains(mtrader))
                        brokers.Add(mtrader);
                }
            }

            return brokers;
        }

        /// <summary>
        /// Sorting by a new Guid per element returns a shuffled copy and leaves the input list
        /// unchanged. Each call can give a different order.
        /// </summary>
        private List<Trader> GetBrokersRandomly(List<Trader> curBrokers)
        {
            return curBrokers.OrderBy(x => Guid.NewGuid()).ToList();
        }

        #region Brokers of the currnet market
        /// <summary>
        /// Only the Saudi and forex abbreviations map to brokers. Any other value, including null,
        /// gets a new empty list, which the subscribed-markets loop skips.
        /// </summary>
        private List<Trader> GetMarketAvailableBrokers(string marketAbrv)
        {
            //Saudi Markets Brokers: CYVIVEL, Nordevio, TalsaTro, QuataLin
            if (marketAbrv == Constants.SAUDI_MARKET_ABRV)
            {
                List<Trader> brokers = new List<Trader>();

                brokers.Add(Trader.CYVIVEL);
                brokers.Add(Trader.Nordevio);
                brokers.Add(Trader.TalsaTro);
                brokers.Add(Trader.QuataLin);

                return brokers;
            }                //Forex Brokers: TradeStation
            else if (marketAbrv == Constants.FOREX_MARKET_ABRV)
            {
                var brokers = new List<Trader>();
                brokers.Add(Trader.TradeStation);
                return brokers;
            }
            else
            {
                return new List<Trader>();
            }
        }
        #endregion

        /// <summary>
        /// Builds one card with a translated name and description, a theme logo and logo back
        /// colour, and wires its Connect and See more events to this dialog's handlers. A Trader
        /// with no case here, such as None or Invalid, gets null, and the Load loop skips it
        /// without adding a card.
        /// </summary>
        private BrokerInfoControl GetBrokerControl(Trader type)
        {
            switch (type)
            {
                case Trader.Paper:
                    string tradePaper = TcTextTranslation.ArabizingFormText("Paper Trading",8);
                    string tradePaperDesc = TcTextTranslation.ArabizingFormText("Paper Trading description",9);
                    BrokerInfoControl papertrading = new BrokerInfoControl(ObtaRia.Main.CurrentTheme.PaperTradingImage, tradePaper, tradePaperDesc);
                    papertrading.ImageBackColor = ObtaRia.Main.CurrentTheme.PaperTrading_Logo_BackColor;
                    papertrading.ConnectClicked += PaperTradingBroker_Selected;
                    papertrading.SeeMoreClicked += PaperTrading_SeeMoreClicked;
                    return papertrading;

                case Trader.Nordevio:
                    string nordevio = TcTextTranslation.ArabizingFormText("Nordevio",4);
                    string nordevioDesc = TcTextTranslation.ArabizingFormText("Nordevio description",5);
                    BrokerInfoControl nordevioBroker = new BrokerInfoControl(ObtaRia.Main.CurrentTheme.NordevioImage, nordevio, nordevioDesc);
                    nordevioBroker.ImageBackColor = ObtaRia.Main.CurrentTheme.Nordevio_Logo_BackColor;
                    nordevioBroker.ConnectClicked += NordevioBroker_BrokerSelected;
                    nordevioBroker.SeeMoreClicked += NordevioBroker_SeeMoreClicked;
                    return nordevioBroker;

                case Trader.TradeStation:
                    string tradeStation = TcTextTranslation.ArabizingFormText("TradeStation",23);
                    string tradeStationDesc = TcTextTranslation.ArabizingFormText("Welcome to TradeStation trading in TickerChart Live. To start trading with TradeStation, click on Connect.",24);
                    BrokerInfoControl tradestationBroker = new BrokerInfoControl(ObtaRia.Main.CurrentTheme.TradeStationImage, tradeStation, tradeStationDesc);
                    tradestationBroker.ImageBackColor = ObtaRia.Main.CurrentTheme.TradeStation_Logo_BackColor;
                    tradestationBroker.ConnectClicked += TradeStationBroker_BrokerSelected;
                    tradestationBroker.SeeMoreClicked += TradeStationBroker_SeeMoreClicked;
                    return tradestationBroker;

                case Trader.CYVIVEL:
                    // The logo language is fixed when the card is created, based on
                    // GlobalFlags.IsArabic.
                    Image cyvivelImage = GlobalFlags.IsArabic ? ObtaRia.Main.CurrentTheme.CYVIVELImage_Arabic : ObtaRia.Main.CurrentTheme.CYVIVELImage_English;
                    string cyvivel = TcTextTranslation.ArabizingFormText("CYVIVEL",25);
                    string cyvivelDesc = TcTextTranslation.ArabizingFormText("CYVIVEL broker description.",26);
                    BrokerInfoControl cyvivelBroker = new BrokerInfoControl(cyvivelImage, cyvivel, cyvivelDesc);
                    cyvivelBroker.ImageBackColor = ObtaRia.Main.CurrentTheme.CYVIVEL_Logo_BackColor;
                    cyvivelBroker.ConnectClicked += CYVIVELBroker_BrokerSelected;
                    cyvivelBroker.SeeMoreClicked += CYVIVELBroker_SeeMoreClicked;
                    return cyvivelBroker;

                case Trader.TalsaTro:
                    Image renvonexCpImage = GlobalFlags.IsArabic ? ObtaRia.Main.CurrentTheme.TalsaTroImage_Arabic : ObtaRia.Main.CurrentTheme.TalsaTroImage_English;
                    string renvonexCp = TcTextTranslation.ArabizingFormText("TalsaTro",46);
                    string renvonexCpDesc = TcTextTranslation.ArabizingFormText("TalsaTro broker description.",26);
                    BrokerInfoControl renvonexBroker = new BrokerInfoControl(renvonexCpImage, renvonexCp, renvonexCpDesc);
                    renvonexBroker.ImageBackColor = ObtaRia.Main.CurrentTheme.TalsaTro_Logo_BackColor;
                    renvonexBroker.ConnectClicked += TalsaTroBroker_BrokerSelected;
                    renvonexBroker.SeeMoreClicked += TalsaTroBroker_SeeMoreClicked;
                    return renvonexBroker;

                // Trader.QuataLin is shown with the LorriLix images, name and handlers.
                case Trader.QuataLin:
                    Image alJzCpImage = GlobalFlags.IsArabic ? ObtaRia.Main.CurrentTheme.LorriLixImage_Arabic : ObtaRia.Main.CurrentTheme.LorriLixImage_English;
                    string alJzCp = TcTextTranslation.ArabizingFormText("LorriLix",50);
                    string alJzCpDesc = TcTextTranslation.ArabizingFormText("TalsaTro broker description.",26);
                    BrokerInfoControl alJzBroker = new BrokerInfoControl(alJzCpImage, alJzCp, alJzCpDesc);
                    alJzBroker.ImageBackColor = ObtaRia.Main.CurrentTheme.LorriLix_Logo_BackColor;
                    alJzBroker.ConnectClicked += LorriLixBroker_BrokerSelected;
                    alJzBroker.SeeMoreClicked += LorriLixBroker_SeeMoreClicked;
                    return alJzBroker;

            }

            return null;
        }

        /// <summary>
        /// UpdateLayout ran in the constructor while the panel was still empty, so the cards added
        /// in Load need this separate mirroring pass, which again runs only for Arabic.
        /// </summary>
        private void UpdateBrokersLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            List<Control> brokerControls = new List<Control>();

            for (int i = 0; i < _pnlBrokers.Controls.Count; i++)
            {
                brokerControls.Add(_pnlBrokers.Controls[i]);
            }

            ControlMirroringUtils.MirrorControls(brokerControls.ToArray(), true, false);
        }
        #endregion

        /// <summary>
        /// Disposes the container created in InitializeComponent, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this._componentsContainer != null))
            {
                this._componentsContainer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 600x620 client size that InitDesigner's Width and Height-based placement
        /// depends on, which is why the constructor calls this first.
        /// </summary>
        private void InitializeComponent()
        {
            this._componentsContainer = new System.ComponentModel.Container();
            this.Text = "Select Broker";
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(600, 620);
        }
    }
}
