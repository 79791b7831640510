/*
 * Hosts a company announcements screen as a borderless child form that fills a docked panel for
 * the chart center. Symbol and Reset forward to that inner screen. The panel registers with the
 * docked-screen service when it is built. When the inner screen closes, the panel collects
 * properties, unregisters from the service and closes itself. It requires both chart center and
 * company announcements authorization.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ChartCenter.DockedScreens;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using Common;

namespace TickerChartLive.Views.Screens.ChartCenter
{
    public class ChartCenterCompanyAnnouncementsScreen : TCDockContent, IChartCenterDockedScreen
    {
        /// <summary>
        /// Write-only property that passes the symbol straight to the inner screen, so callers can
        /// set the symbol without reaching into it.
        /// </summary>
        public string Symbol { set => _CompanyAnnouncementsScreenScreen.Symbol = value; }
        private CompanyAnnouncementsScreen _CompanyAnnouncementsScreenScreen;

        public override TickerChartLive.Services.Screens.ScreenType Type => TickerChartLive.Services.Screens.ScreenType.ChartCenterCompanyAnnouncements;

        public override Size DefaultSize => new Size(1020, 750);

        public override string GetWatchlistID()
        {
            return null;
        }

        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // Each of the two features must be authorized; the first one that fails makes the
                // property return false.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ChartCenter))
                {
                    return false;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyAnnouncements))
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

        public ChartCenterCompanyAnnouncementsScreen()
        {
            // Registers with the docked-screen service on creation; this is undone when the
            // hosted screen closes or when this panel is disposed.
            ChartScreenDockedScreenService.Instance.RegisterListener(this);
            Disposed += (s, e) => ChartScreenDockedScreenService.Instance.UnRegisterListener(this);

            // TopLevel must be false before the form is added to Controls, because WinForms
            // rejects adding a top-level control as a child.
            _CompanyAnnouncementsScreenScreen = new CompanyAnnouncementsScreen();
            _CompanyAnnouncementsScreenScreen.TopLevel = false;
            _CompanyAnnouncementsScreenScreen.FormBorderStyle = FormBorderStyle.None;
            // Linking is set to receive only, and the inner toolbar and this panel's own buttons
            // are hidden, so the panel shows just the announcements content.
            _CompanyAnnouncementsScreenScreen.AutoLink = AutoLinkColor.DataProvided;
            _CompanyAnnouncementsScreenScreen.AutoLinkButtonVisible = false;
            _CompanyAnnouncementsScreenScreen.CompanyCenterLinkingMode = ShowCompanyCenterLinkingMode.ReceiverOnly;
            _CompanyAnnouncementsScreenScreen.FormBorderStyle = FormBorderStyle.None;
            _CompanyAnnouncementsScreenScreen.Visible = true;
            _CompanyAnnouncementsScreenScreen.Dock = DockStyle.Fill;
            _CompanyAnnouncementsScreenScreen.Toolbar.Visible = false;
            // Closing the inner screen drives this panel's own shutdown through
            // CompanyAnnouncements_Closed.
            _CompanyAnnouncementsScreenScreen.Closed += CompanyAnnouncements_Closed;

            Controls.Add(_CompanyAnnouncementsScreenScreen);

            ControlBox = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            OptionsButtonVisible = false;
            CloseButtonVisible = false;
            AutoLinkButtonVisible = false;
        }

        private void CompanyAnnouncements_Closed(object sender, EventArgs e)
        {
            // Properties are collected before unregistering and closing, while the panel is still
            // registered and open.
            CollectProperties();
            ChartScreenDockedScreenService.Instance.UnRegisterListener(this);
            Close();
        }

        public void CollectProperties()
        {
        }

        public void Reset()
        {
            _CompanyAnnouncementsScreenScreen.Reset();
        }
    }
}
