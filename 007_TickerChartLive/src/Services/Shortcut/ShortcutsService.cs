/*
 * Maps keyboard combinations on the main window to application actions and routes each one to the
 * screen that should respond. Init calls RegisterShortcuts, which hands each key array and its
 * handler to ShortcutsListener against TcAppSharedMethods.MainForm; the handlers later receive a
 * TriggerShortcutEventArgs carrying the active form. Chart-oriented handlers test the exact type
 * of that active form and forward either to the form itself or to the ChartCenterScreen singleton,
 * leaving IsHandled untouched when no chart form is active. The other handlers ignore the active
 * form, claim the key, and either open a dockable screen through DockableScreensService or call a
 * broker or workspace action. The only state kept here is the lazily created singleton instance.
 */
using Common;
using Common.Shortcut;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using TickerChartLive.Views.Screens.CompanyTrades;
using TickerChartLive.Views.Screens.CompanyTradeSummary;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.HistoricalLiquidity;
using TickerChartLive.Views.Screens.IndexAnalysis;
using TickerChartLive.Views.Screens.InstantLiquidity;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.MarketReport;
using TickerChartLive.Views.Screens.MarketScope;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Screens.TechnicalStrategyReports;
using TickerChartLive.Views.Screens.TechnicalSignals;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive.Views.Screens.MarketTrades;
using TickerChartLive.Views.Screens.BigTrades;
using TickerChartLive.Views.Screens.MarketPreOpen;

namespace TickerChartLive.Services.Shortcut
{
    /// <summary>
    /// Holds one handler per registered combination. Each handler takes the event arguments, may
    /// set IsHandled and returns nothing, so the result of a press is reported only through that
    /// flag and the actions the handler starts.
    /// </summary>
    public class ShortcutsService
    {
        /*--------Singleton Implementation--------*/

        private static ShortcutsService _instance;

        /// <summary>
        /// Creates the service on the first read and returns that same object on later reads; the
        /// private constructor below stops other code from making a second instance.
        /// </summary>
        public static ShortcutsService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ShortcutsService();
                }
                return _instance;
            }
        }

        /*---------------------------------------*/

        private ShortcutsService()
        {
        }

        /// <summary>
        /// Registration happens here and not in the constructor, so reading Instance alone binds no
        /// keys. Init has no guard, so each call repeats every AddShortcut call, and how repeated
        /// combinations behave is up to ShortcutsListener.
        /// </summary>
        public void Init()
        {
            RegisterShortcuts();
        }

        /// <summary>
        /// Each call passes TcAppSharedMethods.MainForm as it stands when Init runs, a key array
        /// forming the combination, and the handler to invoke. Where a modifier is used, it comes
        /// first in the array, then the main key, then an optional digit.
        /// </summary>
        private void RegisterShortcuts()
        {
            //WorkSpace
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.Z }, Ctrl_Z_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.Y }, Ctrl_Y_Pressed);
            // Ctrl+C and Ctrl+V are claimed only when a chart form is active; on any other form
            // their handlers leave IsHandled untouched.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.C }, Ctrl_C_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.V }, Ctrl_V_Pressed);
            // Ctrl+S saves in a way that depends on the active form, and falls back to the
            // workspace save for any non-chart form.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.S }, Ctrl_S_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.I }, Ctrl_I_Pressed);

            //Reports
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.R }, Ctrl_R_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.N }, Ctrl_N_Pressed);
            //Trades
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.T, Keys.D1 }, Ctrl_T_1_Pressed);
            // Three-key entries such as Ctrl+T+1 are combinations separate from Ctrl+1 below; the
            // digit picks the summary type that the opened screen receives.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.T, Keys.D2 }, Ctrl_T_2_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.T, Keys.D3 }, Ctrl_T_3_Pressed);
            //Liquidity
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.Q, Keys.D1 }, Ctrl_Q_1_Pressed);
            // Ctrl+Q+1 and Ctrl+Q+2 open the same liquidity screen with different
            // InstantLiquidityType values.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.Q, Keys.D2 }, Ctrl_Q_2_Pressed);

            // Ctrl+Right and Ctrl+Left differ from the bare Right and Left entries further down
            // only by the modifier; both pairs are routed only to chart forms.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.Right }, Ctrl_Right_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.Left }, Ctrl_Left_Pressed);

            // Ctrl+1 through Ctrl+9 open service screens; Ctrl+2 and Ctrl+9 depend on global
            // flags, and the others open unconditionally.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D1 }, Ctrl_1_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D2 }, Ctrl_2_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D3 }, Ctrl_3_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D4 }, Ctrl_4_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D5 }, Ctrl_5_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D6 }, Ctrl_6_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D7 }, Ctrl_7_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D8 }, Ctrl_8_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Control, Keys.D9 }, Ctrl_9_Pressed);

            //Chart
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Right }, Right_Pressed);
            // Bare arrow keys are registered on the main form, but their handlers act only when a
            // chart form is active, so this service does not claim arrow presses on other screens.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Left }, Left_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Up }, Up_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Down }, Down_Pressed);

            // F1 and F2 call the same broker entry points as Shift+B and Shift+S, which gives two
            // bindings each for the buy and sell screens.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.F1 }, F1_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.F2 }, F2_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.F10 }, F10_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.F12 }, F12_Pressed);

            // Most Alt+letter entries forward only to chart forms; Alt+G also has a route through
            // ChartCenterScreen.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.A }, Alt_A_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.C }, Alt_C_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.F }, Alt_F_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.G }, Alt_G_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.H }, Alt_H_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.I }, Alt_I_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.P }, Alt_P_Pressed);
            // Alt+R is registered alone and also as the first two keys of Alt+R+1 through Alt+R+5;
            // ShortcutsListener decides which callback fires when a digit follows.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.R }, Alt_R_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.S }, Alt_S_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.T }, Alt_T_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.V }, Alt_V_Pressed);

            // Alt+1 through Alt+7 open market-wide screens; only Alt+1 depends on a global flag.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.D1 }, Alt_1_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.D2 }, Alt_2_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.D3 }, Alt_3_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.D4 }, Alt_4_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.D5 }, Alt_5_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.D6 }, Alt_6_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.D7 }, Alt_7_Pressed);

            // Alt+M plus a digit sets the MarketReport_Type in the matching handler: 1 Company, 2
            // Index, 3 Market, 4 Industry, 5 Sector.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.M, Keys.D1 }, Alt_M_1_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.M, Keys.D2 }, Alt_M_2_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.M, Keys.D3 }, Alt_M_3_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.M, Keys.D4 }, Alt_M_4_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.M, Keys.D5 }, Alt_M_5_Pressed);

            // Alt+R plus a digit opens the technical strategy reports screen as a document, with
            // the ReportType chosen by the digit: 1 Instant, 2 Special, 3 Signals, 4 SmartPick, 5
            // Technical.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.R, Keys.D1 }, Alt_R_1_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.R, Keys.D2 }, Alt_R_2_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.R, Keys.D3 }, Alt_R_3_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.R, Keys.D4 }, Alt_R_4_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Alt, Keys.R, Keys.D5 }, Alt_R_5_Pressed);

            //Trades
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Shift, Keys.B }, Shift_B_Pressed);
            // Shift+S, like F2, reaches the sell screen through BrokersController.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Shift, Keys.S }, Shift_S_Pressed);

            // Escape is forwarded only to chart forms; on other forms this service leaves it
            // unclaimed.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Escape }, Escape_Pressed);

            // The punctuation keys have no modifier, so they fire on a plain key press whenever a
            // chart form is active.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.OemSemicolon }, OemSemicolon_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.OemPeriod }, OemPeriod_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.Oemcomma }, Oemcomma_Pressed);
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.OemQuestion }, OemQuestion_Pressed);

            // Keys.OemPipe is the same Windows Forms enum value as Keys.Oem5, which is why its
            // handler carries the Oem5 name.
            ShortcutsListener.Instance.AddShortcut(TcAppSharedMethods.MainForm, new Keys[] { Keys.OemPipe }, Oem5_Pressed);
        }

        /// <summary>
        /// Uses the two-route pattern that several handlers share: a plain ChartScreen sends the
        /// request to the shared ChartCenterScreen, and a ChartLiveScreen handles it on the active
        /// instance itself.
        /// </summary>
        private void Ctrl_Z_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            // With no active form there is nothing to route to, so the method returns before
            // touching IsHandled.
            if (eventArgs.ActiveForm == null) { return; }

            // GetType() == typeof(...) is an exact match, so a form whose type derives from
            // ChartScreen does not enter this branch.
            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                // The chart center window is raised before the request, so the user sees the
                // screen that receives it rather than the focused chart.
                ChartCenterScreen.Instance.BringToFront();
                ChartCenterScreen.Instance.Receive_Ctrl_Z_Shortcut();
            }
            else if (eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartLiveScreen)eventArgs.ActiveForm).Receive_Ctrl_Z_Shortcut();
            }
        }

        /// <summary>
        /// Routes the same way as Ctrl_Z_Pressed, calling the Y receiver on ChartCenterScreen or on
        /// the active ChartLiveScreen.
        /// </summary>
        private void Ctrl_Y_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                ChartCenterScreen.Instance.BringToFront();
                ChartCenterScreen.Instance.Receive_Ctrl_Y_Shortcut();
            }
            else if (eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartLiveScreen)eventArgs.ActiveForm).Receive_Ctrl_Y_Shortcut();
            }
        }

        /// <summary>
        /// Both chart types go through one cast to ChartScreen, so the call reaches the receiver
        /// only when the active form is a ChartScreen instance. Unlike Ctrl+Z, nothing is sent to
        /// ChartCenterScreen.
        /// </summary>
        private void Ctrl_C_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Ctrl_C_Shortcut();
            }
        }

        /// <summary>
        /// Uses the same single-cast route as Ctrl_C_Pressed, calling the V receiver on the active
        /// chart form.
        /// </summary>
        private void Ctrl_V_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Ctrl_V_Shortcut();
            }
        }

        /// <summary>
        /// Picks one of three saves from the active form: the chart center page for a ChartScreen,
        /// the form's own save for a ChartLiveScreen, and the workspace for any other form. A null
        /// active form returns early, so the workspace save is not reached when no form is active.
        /// </summary>
        private void Ctrl_S_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                ChartCenterScreen.Instance.BringToFront();
                ChartCenterScreen.Instance.SaveChartCenterPage();
            }
            else if (eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartLiveScreen)eventArgs.ActiveForm).Receive_Ctrl_S_Shortcut();
            }
            else
            {
                // IsHandled is set before the authorization check, so the key is claimed even when
                // the user is refused and nothing is saved.
                eventArgs.IsHandled = true;

                UnAuthorizedFeatureReason reason;
                // The authorization service fills the out reason, which is passed unchanged to the
                // message so the user sees why the workspace feature is blocked.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Workspace, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Workspace, TcAppSharedMethods.MainForm, reason);
                    // Returning here skips SaveWorkSpace, so no save is tried for an unauthorized
                    // user.
                    return;
                }

                //WorkSpace_Save
                WorkSpaceService.Manager.SaveWorkSpace();
            }
        }

        /// <summary>
        /// Only a plain ChartScreen is served; with a ChartLiveScreen or any other form active, the
        /// key is left unclaimed.
        /// </summary>
        private void Ctrl_I_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                ChartCenterScreen.Instance.BringToFront();
                ChartCenterScreen.Instance.Receive_Ctrl_I_Shortcut();
            }
        }

        //Reports
        private void Ctrl_R_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            // Report shortcuts claim the key without looking at the active form, so they work from
            // any screen, including when ActiveForm is null.
            eventArgs.IsHandled = true;

            //CompanyStrategyReportsScreenParams
            DockableScreensService.Instance.OpenDockableWindow(new CompanyStrategyReportsScreenParams());
        }

        /// <summary>
        /// Opens the company analysis screen with default parameters; the active form plays no
        /// part.
        /// </summary>
        private void Ctrl_N_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //CompanyAnalysisScreenParams
            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnalysisScreenParams());
        }

        //Trades
        private void Ctrl_T_1_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            // The three Ctrl+T handlers differ only in CompanyTradeSummaryType: 1 gives Market, 2
            // gives Watchlist and 3 gives Sector.
            eventArgs.IsHandled = true;

            //CompanyTradeSummary_Market
            DockableScreensService.Instance.OpenDockableWindow(new CompanyTradesSummaryScreenParams() { CompanyTradeSummaryType = TickerChartLive_Properties.CompanyTradeSummary_Type.Market });
        }

        private void Ctrl_T_2_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //CompanyTradeSummary_Watchlist
            DockableScreensService.Instance.OpenDockableWindow(new CompanyTradesSummaryScreenParams() { CompanyTradeSummaryType = TickerChartLive_Properties.CompanyTradeSummary_Type.Watchlist });
        }


        private void Ctrl_T_3_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //CompanyTradeSummary_Sector
            DockableScreensService.Instance.OpenDockableWindow(new CompanyTradesSummaryScreenParams() { CompanyTradeSummaryType = TickerChartLive_Properties.CompanyTradeSummary_Type.Sector });
        }

        //Liquidity
        private void Ctrl_Q_1_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            // Ctrl+Q+1 sets the liquidity type Liquidity; Ctrl+Q+2 below sets Activity on the same
            // params type.
            eventArgs.IsHandled = true;

            //InstantLiquidity
            DockableScreensService.Instance.OpenDockableWindow(new InstantLiquidityScreenParams() { InstantLiquidityType = TickerChartLive_Properties.InstantLiquidity_Type.Liquidity });
        }

        private void Ctrl_Q_2_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //InstantLiquidity
            DockableScreensService.Instance.OpenDockableWindow(new InstantLiquidityScreenParams() { InstantLiquidityType = TickerChartLive_Properties.InstantLiquidity_Type.Activity });
        }

        //Chart
        private void Ctrl_Right_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            // Ctrl+Right and Ctrl+Left use the single-cast route, so both chart types run the
            // ChartScreen receiver on the active form itself.
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Ctrl_RightArrow_Shortcut();
            }
        }

        private void Ctrl_Left_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Ctrl_LeftArrow_Shortcut();
            }
        }

        //Services Screens
        private void Ctrl_1_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            // The Ctrl+digit handlers claim the key first and then open a screen through
            // DockableScreensService without checking the active form.
            eventArgs.IsHandled = true;

            // The market watch opens docked as a document, linked under the yellow auto-link
            // colour and bound to the default watchlist ID looked up at the moment of the key
            // press.
            DockableScreensService.Instance.OpenDockableWindow(new MarketWatchScreenParams()
            {
                AutoLink = TickerChartDocking.Docking.AutoLinkColor.Yellow,
                DockState = TickerChartDocking.Docking.DockState.Document,
                WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID()
            });
        }

        /// <summary>
        /// Picks how a chart opens from global flags checked in order. IsQuant is tested before
        /// IsTrendPlus, so when both are set nothing opens.
        /// </summary>
        private void Ctrl_2_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            // The key is already claimed at this point, so under IsQuant the press is consumed and
            // no screen opens.
            if (GlobalFlags.IsQuant)
            {
                return;
            }

            if (GlobalFlags.IsTrendPlus)
            {
                // Under IsTrendPlus the chart opens in a new tab of the chart center instead of a
                // separate dockable window.
                ChartCenterScreen.Instance.ShowChartInNewTab();
            }
            else
            {
                // Otherwise the symbol is found in two steps: the default watchlist ID is fetched,
                // then MarketsInfoService turns it into the general index symbol that seeds the
                // new chart screen.
                DockableScreensService.Instance.OpenDockableWindow(new ChartScreenParams(TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(WatchlistsService.Instance.GetDefaultWatchlistID())));
            }
        }

        private void Ctrl_3_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new MyScreenParams());
        }

        private void Ctrl_4_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new CompanyTradesScreenParams());
        }

        /// <summary>
        /// Ctrl+5 and Ctrl+6 open the two market depth views, by orders and by price, as separate
        /// screens with default parameters.
        /// </summary>
        private void Ctrl_5_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new MarketDepthByOrdersScreenParams());
        }

        private void Ctrl_6_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new MarketDepthByPriceScreenParams());
        }

        /// <summary>
        /// Ctrl+7 and Ctrl+8 open the detailed quote and historical liquidity screens with default
        /// parameters, so the screens choose their own starting content.
        /// </summary>
        private void Ctrl_7_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new DetailedQuoteScreenParams());
        }

        private void Ctrl_8_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new HistoricalLiquidityScreenParams());
        }

        private void Ctrl_9_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            // Unlike Ctrl+2, the flag is checked before IsHandled is set, so outside live mode the
            // press is not marked handled.
            if (!GlobalFlags.IsLive)
            {
                return;
            }

            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnnouncementsScreenParams());
        }

        /// <summary>
        /// The Alt+letter chart handlers share the single-cast route: either chart type gets the
        /// call on the active form, and any other form leaves the key unclaimed.
        /// </summary>
        private void Alt_A_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_A_Shortcut();
            }
        }

        private void Alt_C_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_C_Shortcut();
            }
        }

        /// <summary>
        /// Alt+G is the only Alt+letter key with two routes: a ChartScreen sends it to the raised
        /// ChartCenterScreen, and a ChartLiveScreen handles it itself.
        /// </summary>
        private void Alt_G_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                ChartCenterScreen.Instance.BringToFront();
                ChartCenterScreen.Instance.Receive_Alt_G_Shortcut();
            }
            else if (eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartLiveScreen)eventArgs.ActiveForm).Receive_Alt_G_Shortcut();
            }
        }

        private void Alt_H_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_H_Shortcut();
            }
        }

        private void Alt_I_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_I_Shortcut();
            }
        }

        private void Alt_P_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_P_Shortcut();
            }
        }

        /// <summary>
        /// Alt+R alone acts only on chart forms when routed here, while the Alt+R+digit report
        /// shortcuts never check the active form.
        /// </summary>
        private void Alt_R_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_R_Shortcut();
            }
        }

        private void Alt_S_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_S_Shortcut();
            }
        }

        private void Alt_F_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_F_Shortcut();
            }
        }

        private void Alt_T_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_T_Shortcut();
            }
        }

        private void Alt_V_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Alt_V_Shortcut();
            }
        }

        /// <summary>
        /// Alt+1 opens the chart center only in live mode; the flag is checked before IsHandled, so
        /// in other modes the press is not claimed.
        /// </summary>
        private void Alt_1_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (!GlobalFlags.IsLive)
            {
                return;
            }

            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new ChartCenterScreenParams());
        }

        /// <summary>
        /// Alt+2 through Alt+7 open their screens unconditionally with default parameters.
        /// </summary>
        private void Alt_2_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new IndexAnalysisScreenParams());
        }

        private void Alt_3_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new MarketScopeScreenParams());
        }

        private void Alt_4_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new MarketPreOpenScreenParams());
        }

        private void Alt_5_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new MarketTradesScreenParams());
        }

        private void Alt_6_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new BigTradesScreenParams());
        }

        private void Alt_7_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            DockableScreensService.Instance.OpenDockableWindow(new TechnicalSignalsScreenParams());
        }

        /// <summary>
        /// The Alt+M handlers share MarketReportsScreenParams and differ only in MarketReportType.
        /// </summary>
        private void Alt_M_1_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //MarketReportType_Company
            DockableScreensService.Instance.OpenDockableWindow(new MarketReportsScreenParams() { MarketReportType = TickerChartLive_Properties.MarketReport_Type.Company });
        }

        private void Alt_M_2_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //MarketReportType_Index
            DockableScreensService.Instance.OpenDockableWindow(new MarketReportsScreenParams() { MarketReportType = TickerChartLive_Properties.MarketReport_Type.Index });
        }

        private void Alt_M_3_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //MarketReportType_Market
            DockableScreensService.Instance.OpenDockableWindow(new MarketReportsScreenParams() { MarketReportType = TickerChartLive_Properties.MarketReport_Type.Market });
        }

        private void Alt_M_4_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //MarketReportType_Industry
            DockableScreensService.Instance.OpenDockableWindow(new MarketReportsScreenParams() { MarketReportType = TickerChartLive_Properties.MarketReport_Type.Industry });
        }

        private void Alt_M_5_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //MarketReportType_Sector
            DockableScreensService.Instance.OpenDockableWindow(new MarketReportsScreenParams() { MarketReportType = TickerChartLive_Properties.MarketReport_Type.Sector });
        }

        /// <summary>
        /// Every Alt+R+digit handler docks the reports screen as a document; only ReportType
        /// changes between them.
        /// </summary>
        private void Alt_R_1_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //ReportType_Instant
            DockableScreensService.Instance.OpenDockableWindow(new TechnicalStrategyReportsScreenParams() { DockState = TickerChartDocking.Docking.DockState.Document, ReportType = TickerChartLive_Properties.TechnicalReportType.Instant });
        }

        private void Alt_R_2_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //ReportType_Special
            DockableScreensService.Instance.OpenDockableWindow(new TechnicalStrategyReportsScreenParams() { DockState = TickerChartDocking.Docking.DockState.Document, ReportType = TickerChartLive_Properties.TechnicalReportType.Special });
        }

        private void Alt_R_3_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //ReportType_Signals
            DockableScreensService.Instance.OpenDockableWindow(new TechnicalStrategyReportsScreenParams() { DockState = TickerChartDocking.Docking.DockState.Document, ReportType = TickerChartLive_Properties.TechnicalReportType.Signals });
        }

        private void Alt_R_4_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //ReportType_SmartPick
            DockableScreensService.Instance.OpenDockableWindow(new TechnicalStrategyReportsScreenParams() { DockState = TickerChartDocking.Docking.DockState.Document, ReportType = TickerChartLive_Properties.TechnicalReportType.SmartPick });
        }

        private void Alt_R_5_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            //ReportType_Technical
            DockableScreensService.Instance.OpenDockableWindow(new TechnicalStrategyReportsScreenParams() { DockState = TickerChartDocking.Docking.DockState.Document, ReportType = TickerChartLive_Properties.TechnicalReportType.Technical });
        }

        /// <summary>
        /// Right, Left, Up and Down all use the single-cast route to the arrow receiver on the
        /// active chart form.
        /// </summary>
        private void Right_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_RightArrow_Shortcut();
            }
        }

        private void Left_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_LeftArrow_Shortcut();
            }
        }

        private void Up_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_UpArrow_Shortcut();
            }
        }

        private void Down_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_DownArrow_Shortcut();
            }
        }

        /// <summary>
        /// Trading shortcuts claim the key unconditionally and leave the choice of screen and any
        /// checks to BrokersController.
        /// </summary>
        private void Shift_B_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            BrokersController.HandleOpenBuyScreenShortcutPressed();
        }

        private void Shift_S_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            BrokersController.HandleOpenSellScreenShortcutPressed();
        }

        private void Escape_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_Escape_Shortcut();
            }
        }

        private void OemSemicolon_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartScreen)eventArgs.ActiveForm).Receive_OemSemicolon_Shortcut();
            }
        }

        /// <summary>
        /// The outer test admits both chart types and the inner tests choose the route, giving the
        /// same result as the two-route pattern in Oemcomma_Pressed: a ChartScreen goes through the
        /// raised ChartCenterScreen, and a ChartLiveScreen handles the key itself.
        /// </summary>
        private void OemPeriod_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen) || eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
                {
                    eventArgs.IsHandled = true;

                    ChartCenterScreen.Instance.BringToFront();
                    ChartCenterScreen.Instance.Receive_OemPeriod_Shortcut();
                }
                else if (eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
                {
                    eventArgs.IsHandled = true;

                    ((ChartLiveScreen)eventArgs.ActiveForm).Receive_OemPeriod_Shortcut();
                }
            }
        }

        private void Oemcomma_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                ChartCenterScreen.Instance.BringToFront();
                ChartCenterScreen.Instance.Receive_Oemcomma_Shortcut();
            }
            else if (eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartLiveScreen)eventArgs.ActiveForm).Receive_Oemcomma_Shortcut();
            }
        }

        /// <summary>
        /// OemQuestion follows the same two-route pattern as the comma and period keys.
        /// </summary>
        private void OemQuestion_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                ChartCenterScreen.Instance.BringToFront();
                ChartCenterScreen.Instance.Receive_OemQuestion_Shortcut();
            }
            else if (eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartLiveScreen)eventArgs.ActiveForm).Receive_OemQuestion_Shortcut();
            }
        }

        /// <summary>
        /// The ChartCenterScreen and ChartLiveScreen methods called here are named Oem5_Pressed and
        /// do not follow the Receive_..._Shortcut naming of the other handlers, which matters when
        /// searching for the receiver.
        /// </summary>
        private void Oem5_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                ChartCenterScreen.Instance.BringToFront();
                ChartCenterScreen.Instance.Oem5_Pressed();
            }
            else if (eventArgs.ActiveForm.GetType() == typeof(ChartLiveScreen))
            {
                eventArgs.IsHandled = true;

                ((ChartLiveScreen)eventArgs.ActiveForm).Oem5_Pressed();
            }
        }

        /// <summary>
        /// F1 duplicates Shift+B, so a change to the buy path in BrokersController affects both
        /// keys.
        /// </summary>
        private void F1_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            BrokersController.HandleOpenBuyScreenShortcutPressed();
        }

        private void F2_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            BrokersController.HandleOpenSellScreenShortcutPressed();
        }

        /// <summary>
        /// Calls TcAppSharedMethods.MBI_RecordStop_Activate directly, with the main form as sender
        /// and a new EventArgs, so the shortcut and that handler share one code path.
        /// </summary>
        private void F10_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            eventArgs.IsHandled = true;

            TcAppSharedMethods.MBI_RecordStop_Activate(TcAppSharedMethods.MainForm, new System.EventArgs());
        }

        /// <summary>
        /// Save As counterpart of Ctrl+S, with two differences: only a plain ChartScreen gets the
        /// chart center Save As, and the chart center is not raised first. A ChartLiveScreen, like
        /// any other non-null form, takes the workspace Save As path.
        /// </summary>
        private void F12_Pressed(TriggerShortcutEventArgs eventArgs)
        {
            // IsQuant is checked before anything else and before IsHandled, so under that flag the
            // key is left unclaimed even when a form is active.
            if (GlobalFlags.IsQuant)
            {
                return;
            }

            if (eventArgs.ActiveForm == null) { return; }

            if (eventArgs.ActiveForm.GetType() == typeof(ChartScreen))
            {
                eventArgs.IsHandled = true;

                ChartCenterScreen.Instance.SaveAsChartCenterPage();
            }
            else
            {
                // As in Ctrl_S_Pressed, the key is claimed before authorization, so the press is
                // consumed even for a refused user.
                eventArgs.IsHandled = true;

                UnAuthorizedFeatureReason reason;
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Workspace, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Workspace, TcAppSharedMethods.MainForm, reason);
                    return;
                }

                // Reached only for an authorized user with an active form that is not a plain
                // ChartScreen.
                WorkSpaceService.Manager.SaveWorkSpaceAs();
            }
        }
    }
}
