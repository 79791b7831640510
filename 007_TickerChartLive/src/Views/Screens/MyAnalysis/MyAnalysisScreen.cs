/*
 * Defines a docked, single-instance analysis screen and the parameter objects that identify
 * screens to the screen framework. MyAnalysisScreen keeps one shared instance in a static field.
 * Instance opens that instance as a dockable window in the requested dock state, or refocuses it
 * if it is still live, while InternalInstance only constructs it. The screen takes its title from
 * a custom title or a translated default, and returns null for its watchlist ID and active symbol.
 * A forex market-watch screen reuses the market-watch screen but loads forex default properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using Common;
using Common.ServerLogger;

#region Screen

namespace TickerChartLive.Views.Screens.MyAnalysis
{
    /// <summary>
    /// Parameter object whose constructor tags it with the MyAnalysis screen type and feature type,
    /// so the framework can route it to this screen.
    /// </summary>
    public class MyAnalysisScreenParams : ScreenParamsBase
    {
        public MyAnalysisScreenParams()
        {
            this.ScreenType = ScreenType.MyAnalysis;
            base.FeatureType = FeatureType.MyAnalysis;
        }
    }

    public class MyAnalysisScreen : TCDockContent, IScreen
    {
        /// <summary>
        /// Shared instance used by both factory methods; it is replaced only when null or already
        /// disposed.
        /// </summary>
        private static MyAnalysisScreen _instance;
        private System.ComponentModel.IContainer components;

        public override ScreenType Type
        {
            get
            {
                return ScreenType.MyAnalysis;
            }
        }

        public override System.Drawing.Size DefaultSize
        {
            get
            {
                return new System.Drawing.Size(1020, 750);
            }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        public override bool IsSingleInstance
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Both checks must pass: the Watchlist feature must be authorized, and the count of open
        /// screens of this type must be under the service's maximum.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Watchlist))
                {
                    return false;
                }

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// A null or empty custom title falls back to the translated default from GetWindowTitle.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var windowTitleInfo = new WindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(this.CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.Title = new WindowTitleTextItem(this.GetWindowTitle());
            }
            
            return windowTitleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("تحليلي",0);
        }

        /// <summary>
        /// Each read builds a new clsMyAnalysisProperties object.
        /// </summary>
        public clsProperties Properties
        {
            get
            {
                return new clsMyAnalysisProperties();
            }

            set
            {
            }
        }

        /// <summary>
        /// The new window is stored in _instance only after OpenDockableWindow returns. If opening
        /// throws, the exception is logged and not rethrown, and the focus call is skipped.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            try
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    MyAnalysisScreen obj = new MyAnalysisScreen();
                    obj.AutoLink = AutoLinkColor.Default;
                    TCDockContent.OpenDockableWindow(obj, dockSituation);
                    _instance = obj;
                }

                _instance.FocusSingleInstanceWindow();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the instance without opening it as a docked window. If the constructor throws,
        /// the error is logged and the previous field value is returned, which is null or a
        /// disposed screen.
        /// </summary>
        public static MyAnalysisScreen InternalInstance()
        {
            try
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new MyAnalysisScreen();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return _instance;
        }

        /// <summary>
        /// Private, so instances come only from Instance or InternalInstance. RightToLeft is set
        /// after InitializeComponent so it applies to the initialized form.
        /// </summary>
        private MyAnalysisScreen()
        {
            this.InitializeComponent();
            this.RightToLeft = RightToLeft.Yes;
        }

        public void PrintScreen()
        {
        }

        public void PrintPreviewScreen()
        {
        }

        public void UpdateAutoLinkScreen(string symbol)
        {
        }

        public void Reset()
        {
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        public string GetActiveSymbol()
        {
            return null;
        }

        /// <summary>
        /// Disposes the designer container before the base class disposes the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Designer"

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MyAnalysisScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            
            this.ClientSize = new System.Drawing.Size(950, 474);
            this.Name = "MyAnalysisScreen";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "MyAnalysisScreen";
        }
        #endregion
    }
}
#endregion

#region Views.Screens.MarketWatch

namespace TickerChartLive.Views.Screens.MarketWatch
{
    public class MarketWatchScreenParams : ScreenParamsBase
    {
        private string _WatchlistID = null;
        /// <summary>
        /// Null unless a caller assigns an ID.
        /// </summary>
        public string WatchlistID
        {
            get
            {
                return _WatchlistID;
            }
            set
            {
                _WatchlistID = value;
            }
        }

        public MarketWatchScreenParams()
        {
            this.ScreenType = ScreenType.MarketWatch;
            base.FeatureType = FeatureType.MarketWatch;
        }
    }

    public class ForexMarketWatchScreen : MarketWatchScreen
    {
        /// <summary>
        /// Grid-wide application properties are applied first. The forex defaults are then read,
        /// cast to clsMarketWatchProperties to fit the inherited property, and passed to
        /// LoadDefault.
        /// </summary>
        protected override void LoadDefaultProperties()
        {
            TcAppSharedMethods.ApplyApplicationProperties(this.CustomIGrid1);
            this.MarketWatchProperties = (clsMarketWatchProperties) clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsForexMarketWatchProperties));
            this.LoadDefault(MarketWatchProperties);
        }

        public ForexMarketWatchScreen()
        {
        }
    }

    /// <summary>
    /// Event data that holds one log message, set through the constructor or the property.
    /// </summary>
    public class FilterLogEventArgs : EventArgs
    {
        private string _logMessage;

        public string LogMessage
        {
            get
            {
                return _logMessage;
            }
            set
            {
                _logMessage = value;
            }
        }

        public FilterLogEventArgs(string logMessage)
        {
            this.LogMessage = logMessage;
        }
    }
}
#endregion
