/*
 * Shows two range bars stacked on a filling panel, one built for the day's price range and one for
 * the 52-week range. It passes quote updates and resets on to both bars, and widens both whenever
 * the panel is resized. The layout is fixed in code: each bar is 40 pixels high, with 5-pixel gaps
 * above and between them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Controls.RangeBar;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    public class DetailedQuoteCompanyPriceRangeControl : UserControl
    {
        #region Components

        #region Controls

        private DoubleBufferPanel pnlMain;

        private RangeBarControl rangeBarDayly;
        private RangeBarControl rangeBar52W;

        #endregion /* Controls */

        private IContainer components;

        #endregion /* Components */

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DetailedQuoteCompanyPriceRangeControl()
        {
            InitializeComponent();

            // Builds the panel and both bars; it runs after InitializeComponent, which only
            // creates the components container and sets font-based auto scaling.
            InitDesinger();

            // 90 fits the layout exactly: daily bar at y=5..45, then a 5-pixel gap, then the
            // 52-week bar at y=50..90.
            Height = 90;
        }

        #endregion /* Constructors */

        #region Desinger

        /// <summary>
        /// Initialize the GUI controls
        /// </summary>
        private void InitDesinger()
        {
            pnlMain = new DoubleBufferPanel();

            rangeBarDayly = new RangeBarControl(RangeBarType.DayPriceRange);
            rangeBar52W = new RangeBarControl(RangeBarType.W52);

            pnlMain.SuspendLayout();
            SuspendLayout();

            pnlMain.BackColor = Color.Transparent;
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.SizeChanged += PnlMain_SizeChanged;

            //
            // Range Bar Daily Control
            //
            rangeBarDayly.Location = new Point(0, 5);
            // Width here is the control's width at construction time; PnlMain_SizeChanged later
            // replaces it with the panel's width once the docked panel is sized.
            rangeBarDayly.Size = new Size(Width, 40);

            //
            // Range Bar 52 Weeks Control
            //
            rangeBar52W.Location = new Point(0, rangeBarDayly.Bottom + 5);
            // The 52-week bar is placed at the daily bar's Bottom plus 5, which is 45 + 5 = 50.
            rangeBar52W.Size = new Size(Width, 40);

            //
            // Main Panel
            //
            pnlMain.Controls.Add(rangeBarDayly);
            pnlMain.Controls.Add(rangeBar52W);
            Controls.Add(pnlMain);

            // ResumeLayout(false) defers the layout pass, so Dock = Fill is applied on the next
            // layout rather than immediately.
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion /* Desinger */

        #region Gui Methods

        #region General Methods

        /// <summary>
        /// Handle Panel SizeChanged event by resizing the range bars to the panel width
        /// </summary>
        private void PnlMain_SizeChanged(object sender, EventArgs e)
        {
            // Only the width follows the panel; the heights stay fixed at 40 so the vertical
            // layout set in InitDesinger is kept.
            rangeBarDayly.Size = new Size(pnlMain.Width, 40);
            rangeBar52W.Size = new Size(pnlMain.Width, 40);
        }

        #endregion /* General Methods */

        #endregion /* Gui Methods */

        #region Public Methods

        /// <summary>
        /// Load data
        /// </summary>
        public void LoadCompanyQuoteMessage(QuoteMessage update)
        {
            // Both bars receive the same update object, the daily bar first.
            rangeBarDayly.QuoteMessageRecieved(update);
            rangeBar52W.QuoteMessageRecieved(update);
        }

        /// <summary>
        /// Reset data
        /// </summary>
        public void ResetData()
        {
            rangeBarDayly.Reset();
            rangeBar52W.Reset();
        }

        #endregion /* Public Methods */

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The container holds only components added to it; the panel and bars are child
            // controls, and base.Dispose disposes those.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion /* Dispose */
    }
}
