using TickerChartLive.Services.Trading;

namespace TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using global::Common.MarketDepth;


    using TickerChartLive.Services.TextTranslation;

    /// <summary>
    /// Stacks the company summary figures above the market depth and relays their events under this
    /// control as sender, so listeners subscribe here instead of on the child controls.
    /// </summary>
    public class TradingCompanySummaryControl : UserControl
    {
        #region Fields

        private TradingCompanySummaryMainDataControl CompanySummaryMainData;

        private TradingCompanySummaryMarketDepthControl CompanySummaryMarketDepth;

        private IContainer components;

        #endregion

        #region Public Events

        public event CompanySummaryShownDataUpdatedEventHandler CompanySummaryExtraDataUpdated;

        public event ExtraNMarketDepthDataUpdatedEventHandler ExtraMarketDepthVisiblityChanged;

        public event EventHandler<OrderSelectedPriceChangedEventArgs> PriceValueSelected;

        public event EventHandler<MarketDepthSelectedLevelChangedEventArgs> MarketDepthSelectedLevelChanged;

        public event OrderQuantityChangedEventHandler OrderQuantityChanged;

        public event MarketDepthTypeChangedEventHandler MarketDepthTypeChanged;

        #endregion

        #region Constructors and Destructors

        public TradingCompanySummaryControl()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker when UpdateData
            // invalidates on every real-time update.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Transparent BackColor below is only allowed once SupportsTransparentBackColor is
            // set; without this style the assignment throws.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = Color.Transparent;
            // InitDesigner runs after InitializeComponent so the children read the 250 pixel width
            // set there.
            this.InitializeComponent();
            this.InitDesigner();
        }

        #endregion

        #region Methods

        #region General Events

        private void CompanySummaryMarketDepth_MarketDepthTypeChanged(MarketDepthType marketDepthType)
        {
            if (this.MarketDepthTypeChanged != null)
            {
                this.MarketDepthTypeChanged(marketDepthType);
            }
        }

        private void CompanySummaryMarketDepth_OrderQuantityChanged(int quantity)
        {
            if (this.OrderQuantityChanged != null)
            {
                this.OrderQuantityChanged(quantity);
            }
        }

        private void CompanySummaryMainData_ColumnsSummaryExtraDataUpdated(bool showExtraData)
        {
            if (this.CompanySummaryExtraDataUpdated != null)
            {
                this.CompanySummaryExtraDataUpdated(showExtraData);
            }
        }

        private void CompanySummaryMarketDepth_ExtraMarketDepthVisiblityChanged(bool showExtraMarketDepthData)
        {
            if (this.ExtraMarketDepthVisiblityChanged != null)
            {
                this.ExtraMarketDepthVisiblityChanged(showExtraMarketDepthData);
            }
        }

        #region Price Value Selected

        /// <summary>
        /// A zero price is never passed on, so the order entry is not filled with an empty price.
        /// </summary>
        private void TradingCompanySummaryExtraRowControl_PriceClicked(object sender, OrderSelectedPriceChangedEventArgs e)
        {
            if (this.PriceValueSelected != null && e.Price != 0)
            {
                this.PriceValueSelected(this, e);
            }
        }

        /// <summary>
        /// Same zero-price guard as the extra row handler; the event is raised with this control as
        /// sender, not the child.
        /// </summary>
        private void TradingCompanySummaryMainData_PriceClicked(object sender, OrderSelectedPriceChangedEventArgs e)
        {
            if (this.PriceValueSelected != null && e.Price != 0)
            {
                this.PriceValueSelected(this, e);
            }
        }

        #endregion

        #region Market Depth Selected Level Changed

        /// <summary>
        /// The level's price and volume go out unchanged, with no zero check as the price clicks
        /// have.
        /// </summary>
        private void CompanySummaryMarketDepth_SelectedLevelChanged(
            object sender, 
            MarketDepthSelectedLevelChangedEventArgs e)
        {
            if (this.MarketDepthSelectedLevelChanged != null)
            {
                this.MarketDepthSelectedLevelChanged(this, e);
            }
        }

        #endregion

        #endregion

        #region Data Control

        /// <summary>
        /// Update the bidding, asks and company summary data values using the values in the specified matrix object.
        /// </summary>
        /// <param name="realTimeData">
        /// The bidding/ask and extended values.
        /// </param>
        public void UpdateData(TradingRealTimeData realTimeData)
        {
            // realTimeData must not be null, since its MarketDepth is read on the next line.
            this.CompanySummaryMainData.RealTimeData = realTimeData;
            this.CompanySummaryMarketDepth.MarketDepthDetails = realTimeData.MarketDepth;
            // Invalidate only repaints this control; the children get the new data through their
            // own properties.
            this.Invalidate();
        }

        #endregion

        #region UI Control

        /// <summary>
        /// Update the UI configurations.
        /// </summary>
        /// <param name="showDetailedCompanySummary">
        /// If true then display all company summary data columns, if false don't display them.
        /// </param>
        /// <param name="marketDepthType"> The market depth type to change the market depth data to. </param>
        /// <param name="showMarketDepth"> If true then display the detailed 5/10 levels market depth data, if false don't display them. </param>
        public void UpdateUI(bool showDetailedCompanySummary, MarketDepthType marketDepthType, bool showMarketDepth)
        {
            // The depth type is set before visibility so a shown depth opens on the requested
            // type.
            this.CompanySummaryMarketDepth.SetSelectedMarketDepthType(marketDepthType);

            if (showMarketDepth)
            {
                this.CompanySummaryMarketDepth.ShowDetailedMarketDepth();
            }
            else
            {
                this.CompanySummaryMarketDepth.HideDetailedMarketDepth();
            }

            // Collapsing the summary also hides the detailed depth, even when showMarketDepth is
            // true.
            if (!showDetailedCompanySummary)
            {
                this.CompanySummaryMarketDepth.HideDetailedMarketDepth();
                this.CompanySummaryMainData.Top = 0;
                // The height shrinks to the summary's bottom, so the depth control is clipped away
                // below it.
                this.Height = CompanySummaryMainData.Bottom;
            }
            else
            {
                this.CompanySummaryMainData.Top = 0;
                // The one-pixel gap matches the initial layout in InitDesigner.
                this.CompanySummaryMarketDepth.Top = CompanySummaryMainData.Bottom + 1;
                // Height grows to fit the depth control, so the parent layout has to allow for a
                // changing height.
                this.Height = this.CompanySummaryMarketDepth.Bottom;
            }

            // Updates all controls showing their extra data values
            this.CompanySummaryMainData.ShownExtraDataVisibilityChanged(showDetailedCompanySummary);
        }
        #endregion

        /// <summary>
        /// Dispose the control.
        /// </summary>
        /// <param name="disposing">
        /// If true then dispose.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Init the designer data.
        /// </summary>
        private void InitDesigner()
        {
            this.CompanySummaryMainData = new TradingCompanySummaryMainDataControl();
            this.CompanySummaryMarketDepth = new TradingCompanySummaryMarketDepthControl();

            this.SuspendLayout();

            // CompanySummaryMainData
            this.CompanySummaryMainData.Size = new Size(this.Width, 40);
            this.CompanySummaryMainData.Location = new Point(0, 0);
            this.CompanySummaryMainData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.CompanySummaryMainData.CompanySummaryExtraDataUpdated +=
                this.CompanySummaryMainData_ColumnsSummaryExtraDataUpdated;
            this.CompanySummaryMainData.OrderPriceChanged += this.TradingCompanySummaryMainData_PriceClicked;

            // CompanySummaryMarketDepth
            this.CompanySummaryMarketDepth.Location = new Point(0, this.CompanySummaryMainData.Bottom + 1);
            this.CompanySummaryMarketDepth.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.CompanySummaryMarketDepth.ExtraMarketDepthVisiblityChanged +=
                this.CompanySummaryMarketDepth_ExtraMarketDepthVisiblityChanged;
            this.CompanySummaryMarketDepth.MarketDepthSelectedLevelChanged +=
                this.CompanySummaryMarketDepth_SelectedLevelChanged;
            this.CompanySummaryMarketDepth.OrderQuantityChanged += this.CompanySummaryMarketDepth_OrderQuantityChanged;
            this.CompanySummaryMarketDepth.MarketDepthTypeChanged += this.CompanySummaryMarketDepth_MarketDepthTypeChanged;

            // TradingCompanySummaryWindow
            this.Controls.Add(this.CompanySummaryMainData);
            this.Controls.Add(this.CompanySummaryMarketDepth);

            this.ResumeLayout();
        }

        /// <summary>
        /// Init the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(250, 40);
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Event handler called when the all data was updated.
        /// </summary>
        /// <param name="showExtraData">
        /// If true then all data is shown and visible, if false it is not.
        /// </param>
        public delegate void CompanySummaryShownDataUpdatedEventHandler(bool showExtraData);

        /// <summary>
        /// Event handler called when the ExtraMarketDepthData data was updated.
        /// </summary>
        /// <param name="showExtraMarketDepthData">
        /// If true then all the data is shown and visible, if false it is not.
        /// </param>
        public delegate void ExtraNMarketDepthDataUpdatedEventHandler(bool showExtraMarketDepthData);

        /// <summary>
        /// Event handler for when the market depth type is changed.
        /// </summary>
        /// <param name="marketDepthType"> The market depth type that was changed to. </param>
        public delegate void MarketDepthTypeChangedEventHandler(MarketDepthType marketDepthType);

        /// <summary>
        /// Event handler for when the order quantity was changed.
        /// </summary>
        /// <param name="quantity"> The new order quantity. </param>
        public delegate void OrderQuantityChangedEventHandler(int quantity);

        #endregion
    }
}
