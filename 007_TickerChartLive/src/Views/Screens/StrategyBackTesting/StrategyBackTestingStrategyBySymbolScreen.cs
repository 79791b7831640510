/*
 * Shows strategy back-testing results for one symbol, on top of the shared strategy screen.
 * LoadHistoricalData resolves Symbol through the markets service, runs the by-symbol search and
 * posts the resulting list to the UI thread for PublishBulkRealTimeData. The screen keeps its own
 * by-symbol properties object in _Properties and hands a copy, in the base strategy-properties
 * type, to the base class through LoadDefaultProperties. The two context-menu handlers edit a
 * clone of _Properties in a dialog, copy it back on OK, and then either apply it to this screen or
 * save it as the default and notify other strategy subscribers.
 */
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Views.Dialogs.BackTesting;

namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    public class StrategyBackTestingStrategyBySymbolScreen : StrategyBackTestingStrategyScreen
    {
        #region "Event"
        /// <summary>
        /// Subscribers receive the chosen strategy ID together with this screen's current Interval,
        /// Period and Symbol.
        /// </summary>
        public delegate void StrategyBackTesting_StrategyBySymbol_StrategyChangedEventHandler(string strategyID, string interval, TickerChartLive_Properties.EnumPeriods period, string symbol);
        private StrategyBackTesting_StrategyBySymbol_StrategyChangedEventHandler StrategyBackTesting_StrategyBySymbol_StrategyChangedEvent;
        public event StrategyBackTesting_StrategyBySymbol_StrategyChangedEventHandler StrategyBySymbolChanged
        {
            // Custom accessors combine and remove handlers on the private delegate field, which
            // FireEventStrategyChanged invokes.
            add { StrategyBackTesting_StrategyBySymbol_StrategyChangedEvent = (StrategyBackTesting_StrategyBySymbol_StrategyChangedEventHandler)System.Delegate.Combine(StrategyBackTesting_StrategyBySymbol_StrategyChangedEvent, value); }
            remove { StrategyBackTesting_StrategyBySymbol_StrategyChangedEvent = (StrategyBackTesting_StrategyBySymbol_StrategyChangedEventHandler)System.Delegate.Remove(StrategyBackTesting_StrategyBySymbol_StrategyChangedEvent, value); }
        }
        #endregion

        #region "Properties"
        private string _Symbol;
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        /// <summary>
        /// Holds the screen's by-symbol settings. The constructor loads it from the stored
        /// defaults, and it is replaced on Properties set and updated in place by GetProperties and
        /// the property dialogs.
        /// </summary>
        public TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties _Properties;
        private System.ComponentModel.IContainer components;
        #endregion

        #region "Methods"
        /// <summary>
        /// Reads parameters[1] to parameters[4] as interval, a DateTime and two date strings; a bad
        /// cast or a short array throws into the catch. The list is reset first, so the finally
        /// block posts an empty list when the company lookup returns null or the search throws.
        /// </summary>
        protected override void LoadHistoricalData(object[] parameters)
        {
            lstStrategiesInfo = new List<cls_BackTestingValues_Info>();

            try
            {
                var interval = (string)parameters[1];
                var period = (DateTime)parameters[2];
                string dateFrom = (string)parameters[3];
                string dateTo = (string)parameters[4];
                var companyInfo = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(Symbol);
                if (companyInfo == null)
                    return;

                lstStrategiesInfo = cls_StrategyBackTesting_Operation.Instance.StrategiesSearchBySymbol(interval, period, dateFrom, dateTo, companyInfo.Symbol);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                // BeginInvoke needs a window handle. Without one, neither the loading image is
                // hidden nor the results are published.
                if (IsHandleCreated)
                   this.BeginInvoke(new MethodInvoker(HideLoadingImage));
            }
            finally
            {
                // This runs after both the early return and the catch, so every completed call
                // ends with PublishBulkRealTimeData on the UI thread.
                if (IsHandleCreated)
                    this.BeginInvoke(new DelegatePublishBulkRealTimeData(PublishBulkRealTimeData), lstStrategiesInfo, true ); ;
            }
        }

        /// <summary>
        /// Exceptions thrown by a handler are logged and not rethrown. With a multicast delegate,
        /// handlers after the one that threw are not called.
        /// </summary>
        public void FireEventStrategyChanged(string strategyId)
        {
            try
            {
                if (StrategyBackTesting_StrategyBySymbol_StrategyChangedEvent != null)
                {
                    StrategyBackTesting_StrategyBySymbol_StrategyChangedEvent(strategyId, Interval,Period,Symbol);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// The setter casts before SetProperties is reached, so a value of any other clsProperties
        /// type throws InvalidCastException from the setter itself and is not logged.
        /// </summary>
        public new TickerChartLive_Properties.clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties)value);
            }
        }

        /// <summary>
        /// Calls CopyObject with the base screen's current properties as the source and _Properties
        /// as the target, then returns _Properties. If the copy throws, the error is logged and
        /// _Properties is returned as it was.
        /// </summary>
        private TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties GetProperties()
        {
            try
            {
                TickerChartLive_Properties.clsPropertiesReadWrite.CopyObject(base.GetProperties(), _Properties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return _Properties;
        }

        /// <summary>
        /// Keeps the given object as _Properties, not a copy, and then pushes it down to the base
        /// screen.
        /// </summary>
        private void SetProperties(TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties lProperties)
        {
            try
            {
                _Properties = lProperties;
                LoadDefaultProperties(lProperties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The base class takes the base strategy-properties type, so a new object of that type is
        /// filled by CopyObject from the given properties before it is passed to
        /// base.SetProperties.
        /// </summary>
        private void LoadDefaultProperties(TickerChartLive_Properties.clsProperties properties)
        {
            TickerChartLive_Properties.clsBackTesting_Screen_Strategy_Properties strategyScreenProperties = new TickerChartLive_Properties.clsBackTesting_Screen_Strategy_Properties();

           TickerChartLive_Properties.clsPropertiesReadWrite.CopyObject(properties, strategyScreenProperties);
            base.SetProperties(strategyScreenProperties);
        }

        #endregion
        #region "Constructor"

        public StrategyBackTestingStrategyBySymbolScreen()
        {
            try
            {
                // If reading the defaults or the cast fails, the error is logged and _Properties
                // keeps whatever value it had, which may be null.
                _Properties =  (TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties));
                LoadDefaultProperties(_Properties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region "ContextMenuSymbol Events"
        /// <summary>
        /// Opens the shared properties dialog on its Columns tab. Otherwise it follows the same
        /// flow as ContextMenuSymbol_PropertiesItem_Click.
        /// </summary>
        protected override void ContextMenuSymbol_EditColumnsItem_Click(System.Object sender, System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.OpenColumnsPropertiesMenu);
            try
            {
                // The base grid's current visible columns are stored first, so the dialog and any
                // later save include column changes made on screen. This update stays in place
                // even when the dialog is cancelled.
                _Properties.VisibleColumns = base.GetPropertiesVisibleColumns();
                // The dialog edits a clone, so Cancel leaves every other setting in _Properties
                // unchanged. A new default-constructed object is also passed to the dialog.
                var cloneSymbolProperties = (TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(_Properties);
                var defaultSymbolProperties = new TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties();
                var f = new frm_Properties_StrategyBackTesting_Strategy(cloneSymbolProperties, defaultSymbolProperties);
                f.StartPosition = FormStartPosition.CenterParent;
                f.CurrentTab = frm_Properties_StrategyBackTesting_Strategy.strEnumPCRTabs.tp_Columns;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    TickerChartLive_Properties.clsPropertiesReadWrite.CopyObject(f.Properties, _Properties);
                    // SC1 applies the result only to this screen through LoadDefault. Any other
                    // choice writes _Properties as the stored default and notifies every strategy
                    // subscriber with it.
                    if (f.ApplyProperties == TickerChartLive_Properties.ApplyPropertiesTo.SC1)
                    {
                        this.LoadDefault(_Properties);
                    }
                    else
                    {
                        TickerChartLive_Properties.clsProperties props = _Properties;
                        TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref props);
                        cls_StrategyBackTesting_Operation.Instance.NotifyStrategiesSubscribers(_Properties);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void ContextMenuSymbol_PropertiesItem_Click(System.Object sender, System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.OpenPropertiesMenu);
            try
            {
               // Takes the same steps as the edit-columns handler, but the dialog opens on its
               // default tab.
               _Properties.VisibleColumns = base.GetPropertiesVisibleColumns();
                var cloneSymbolProperties = (TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(_Properties);
                  var defaultSymbolProperties = new TickerChartLive_Properties.clsBackTesting_Screen_StrategyBySymbol_Properties();
                var f = new frm_Properties_StrategyBackTesting_Strategy(cloneSymbolProperties, defaultSymbolProperties);
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    TickerChartLive_Properties.clsPropertiesReadWrite.CopyObject(f.Properties, _Properties);

                    if (f.ApplyProperties == TickerChartLive_Properties.ApplyPropertiesTo.SC1)
                    {
                        this.LoadDefault(_Properties);
                    }
                    else
                    {
                       TickerChartLive_Properties.clsProperties props = _Properties;
                       TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref props);
                       cls_StrategyBackTesting_Operation.Instance.NotifyStrategiesSubscribers(_Properties);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region "Dispose"
        /// <summary>
        /// Disposes the designer container created in InitializeComponent, and only when disposing
        /// is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Windows Form Designer generated code"
        /// <summary>
        /// Creates the component container that Dispose releases, and sets font-based autoscaling
        /// and the window text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18981188);
        }
        #endregion
    }

}
