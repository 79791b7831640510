using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using Common.AsyncWorker;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Views.Controls.Community.Analysis.ContextMenu;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public partial class AnalysisContainerControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Horizontal gap kept between the card grid and the panel's side; also used as the x start
        /// when not even one card fits on a line.
        /// </summary>
        private const int Padding_TickerSide = 17;
        private const int Padding_Y = 10;
        /// <summary>
        /// Width reserved for one analysis card; with the padding below, each card takes 490 pixels
        /// of a line.
        /// </summary>
        private const int TicketsPerLineWidth = 480;
        private const int TicketsPerLinePadding = 10;

        internal CustomPanel pnlAnalysisContainer;
        internal PaginationBarControl paginationBar;
        private CustomLoadingPanel loadingPanel;
        private int lastContainerWidth;
        private string requestGuid;
        private clsRequestInfo requestInfo;
        internal ctrl_AnalysisContextMenu analysisContextMenu;
        private IContainer components;

		#region Initialization

		/// <summary>
		/// Order matters: the panel must exist (InitDesigner) before its direction is set, and the
		/// context menu is built last.
		/// </summary>
		public AnalysisContainerControl()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call
			InitDesigner();

			SetControlsDirection();

			BuildContextMenu();
		}

		/// <summary>
		/// Init the user control after the call of InitializeComponent()
		/// </summary>
		/// <remarks>Enable to add logic before and after the creation of controls</remarks>
		private void InitDesigner()
		{
			//Create analysis container
			pnlAnalysisContainer = new CustomPanel();

			//Create pagination bar
			paginationBar = new PaginationBarControl(7, Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_PaginationPreText, 1), Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_PaginationPostText, 0), true);

			//Create MessageBox panel
			loadingPanel = new CustomLoadingPanel();

			// The loading panel is added before the container, so it sits above it in z-order and
			// can cover the cards while loading.
			pnlAnalysisContainer.Dock = DockStyle.Fill;
			pnlAnalysisContainer.BackColor = Color.Transparent;
			pnlAnalysisContainer.BorderStyle = BorderStyle.FixedSingle;
			loadingPanel.Dock = DockStyle.Fill;
			paginationBar.Dock = DockStyle.Bottom;
			// The pagination bar is not added here; FillAnalysis adds it into the container as the
			// last child after the cards.
			paginationBar.Width = Width;

			Controls.Add(loadingPanel);
			Controls.Add(pnlAnalysisContainer);
		}

		private void SetControlsDirection()
		{
			// Only the Arabic layout changes direction; otherwise the default left-to-right layout
			// is kept.
			if (!Common.GlobalFlags.IsArabic) return;

			RightToLeft = RightToLeft.Yes;
			pnlAnalysisContainer.RightToLeft = RightToLeft.Yes;
		}

        public event EventHandler AnalysisLocationUpdated;

        /// <summary>
        /// True only when the first child is a card; an empty panel or the empty-page warning
        /// counts as no analysis.
        /// </summary>
        public bool DoHaveAnalysis => pnlAnalysisContainer.Controls.Count > 0 && pnlAnalysisContainer.Controls[0].GetType() != typeof(WarningMessageControl);

        /// <summary>
        /// The analysis last opened in the context menu, which holds that analysis's information.
        /// </summary>
        internal ctrl_AnalysisContextMenu SelectedAnalysis => analysisContextMenu;

        #endregion

        #region Methods
        /// <summary>
        /// This Method will clear all the Controls from the container
        /// </summary>
        public void ClearControls()
        {
            for (int i = pnlAnalysisContainer.Controls.Count - 1; i >= 0; i--)
            {
                Control child = pnlAnalysisContainer.Controls[i];
                pnlAnalysisContainer.Controls.RemoveAt(i);
                if (child != paginationBar)
                    child.Dispose();
            }
        }

        /// <summary>
        /// Fills the loaded Analysis inside a Control Container
        /// </summary>
        /// <param name="lstAnalysis">The List of all the Analysis</param>
        public void FillAnalysis(List<AnalysisInfo> lstAnalysis)
        {
            //Clear All Controls
            ClearControls();

            // An empty result shows the warning message instead of cards; the pagination bar stays
            // only past page 1 so the user can page back.
            if (lstAnalysis.Count == 0)
            {
                WarningMessageControl wmc = new WarningMessageControl(WarningMessageType.NoPublishedAnalysis);
                wmc.Dock = DockStyle.Fill;
                wmc.Message = Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_AnalysisEmptyPageMessage, 97);
                pnlAnalysisContainer.Controls.Add(wmc);

                if (paginationBar.SelectedPage > 1)
                    pnlAnalysisContainer.Controls.Add(paginationBar);

                return;
            }

            //Add mew called analysis
            foreach (var analysisInfo in lstAnalysis)
            {
                var previewAnalysis = new PreviewAnalysisControl(analysisInfo);
                // The analysis name is stored in Tag so UpdateAnalysisInfo can find this card
                // later; cards sharing a name are matched only at the first one.
                previewAnalysis.Tag = analysisInfo.Name;
                previewAnalysis.ContextMenuOpenRequested += previewAnalysis_ContextMenuOpenRequested;
                previewAnalysis.AnalysisClicked += previewAnalysis_AnalysisClicked;

                pnlAnalysisContainer.Controls.Add(previewAnalysis);
            }

            // Cards are laid out before the pagination bar is added, so the layout loop only
            // positions the cards.
            UpdateControlsLocation();
            // The pagination bar is added when more than one analysis was loaded or past page 1;
            // a single card on page 1 is shown without it.
            if (lstAnalysis.Count > 1 || paginationBar.SelectedPage > 1)
                pnlAnalysisContainer.Controls.Add(paginationBar);
        }

        /// <summary>
        /// Updates the analysis display information
        /// </summary>
        /// <param name="updatedAnalysisInfo">Information to be set in this analysis display</param>
        public void UpdateAnalysisInfo(AnalysisInfo updatedAnalysisInfo)
        {
            for (int i = 0; i < pnlAnalysisContainer.Controls.Count; i++)
            {
                if (pnlAnalysisContainer.Controls[i].GetType() == typeof(PreviewAnalysisControl))
                {
                    PreviewAnalysisControl analysisPreview = (PreviewAnalysisControl)pnlAnalysisContainer.Controls[i];
                    // Stops at the first card whose Tag equals the name; a name not on the page
                    // changes nothing.
                    if (analysisPreview.Tag.Equals(updatedAnalysisInfo.Name))
                    {
                        analysisPreview.UpdateAnalysisInfo(updatedAnalysisInfo);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Number of cards that fit on a line, each taking 490 pixels, after an 11-pixel allowance.
        /// Example: a 1000-pixel panel gives (1000 - 11) / 490 = 2.
        /// </summary>
        private int MaxTicketsInLine => (pnlAnalysisContainer.Width - 11) / (TicketsPerLineWidth + TicketsPerLinePadding);

        public int TicketsStartingLocationX
        {
            get
            {
                // When no full card fits, the cards start at the side padding instead of being
                // centred.
                if (MaxTicketsInLine == 0)
                {
                    return Padding_TickerSide;
                }
                else
                    return (pnlAnalysisContainer.Width - Padding_TickerSide - TicketsInLineWidth) / 2;
            }
        }

        public int TicketsEndLocationX
        {
            get
            {
                // With no full card per line, the end is the panel width minus the side padding.
                if (TicketsInLineWidth == 0)
                    return pnlAnalysisContainer.Width - Padding_TickerSide;
                else
                    return TicketsStartingLocationX + TicketsInLineWidth;
            }
        }

        public int TicketsInLineWidth
        {
            get
            {
                int maxTicketsInLine = MaxTicketsInLine;
                if (maxTicketsInLine == 0)
                    return 0;
                // Width of one full line: cards plus the gaps between them. Example: 2 cards give
                // 480 * 2 + 10 * 1 = 970.
                return TicketsPerLineWidth * maxTicketsInLine + TicketsPerLinePadding * (maxTicketsInLine - 1);
            }
        }

        /// <summary>
        /// Updates the location of the analysis controls contained in the panel
        /// </summary>
        private void UpdateControlsLocation()
        {
            // Scroll is reset to the top first so locations are set in unscrolled coordinates; a
            // resize restores the old position afterwards.
            pnlAnalysisContainer.VerticalScroll.Value = 0;
            if (pnlAnalysisContainer.Controls.Count == 0)
                return;

            int y = Padding_Y;
            int yPadding = 5;
            // Every child is assumed to have the first child's height; rows are spaced by this
            // height plus 5 pixels.
            int ticketHeight = pnlAnalysisContainer.Controls[0].Height;
            int maxTicketsInLine = MaxTicketsInLine;
            // Capped at the child count so a short page still wraps consistently.
            maxTicketsInLine = Math.Min(maxTicketsInLine, pnlAnalysisContainer.Controls.Count);

            int x = TicketsStartingLocationX;
            int startingX = x;

            int ticketsCounter = 0;

            for (int i = 0; i < pnlAnalysisContainer.Controls.Count; i++)
            {
                ticketsCounter++;

                pnlAnalysisContainer.Controls[i].Location = new Point(x, y);
                x += TicketsPerLineWidth + TicketsPerLinePadding;

                // Starts a new row once the line is full; when no card fits on a line, every card
                // gets its own row.
                if (maxTicketsInLine == 0 || ticketsCounter + 1 > maxTicketsInLine)
                {
                    ticketsCounter = 0;
                    x = startingX;
                    y += ticketHeight + yPadding;
                }
            }

            if (Common.GlobalFlags.IsArabic)
            {
                foreach (Control chartPanel in pnlAnalysisContainer.Controls)
                {
                    // In Arabic mode each x position is mirrored across the panel, leaving room
                    // for the vertical scrollbar, so the first card is on the right.
                    chartPanel.Location = new Point(pnlAnalysisContainer.Width - pnlAnalysisContainer.VerticalScroll.Width - chartPanel.Size.Width - chartPanel.Location.X,
                        chartPanel.Location.Y);
                }
            }
            // Listeners are raised after every relayout, including the relayout on resize.
            if (AnalysisLocationUpdated != null)
                AnalysisLocationUpdated(this, EventArgs.Empty);
            pnlAnalysisContainer.Refresh();
        }

        /// <summary>
        /// Handles the changes in the size of this control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            if (pnlAnalysisContainer == null)
                return;

            //Size the container so it takes the whole controll
            pnlAnalysisContainer.Size = new Size(this.Width, this.Height);

            // With nothing to lay out, only the width is recorded, so the next fill and resize
            // compare against the current width.
            if (pnlAnalysisContainer.Controls.Count < 1)
            {
                lastContainerWidth = pnlAnalysisContainer.Width;
                return;
            }

            // The warning message fills the panel by docking, so it needs no manual layout.
            if (pnlAnalysisContainer.Controls[0] is WarningMessageControl)
                return;

            // Layout runs only when the width changes; a height-only change cannot alter the
            // number of cards per line.
            if (lastContainerWidth != pnlAnalysisContainer.Width)
            {
                //Resize the container panel to match the size of this user control
                pnlAnalysisContainer.Size = new Size(this.Width, this.Height);

                //Save current vertical scroll position
                int currentVerticalScrollPosition = pnlAnalysisContainer.VerticalScroll.Value;

                //Just update the analysis location without resizing
                UpdateControlsLocation();

                lastContainerWidth = pnlAnalysisContainer.Width;

                //Restore vertical scroll position for better UX
                pnlAnalysisContainer.VerticalScroll.Value = currentVerticalScrollPosition;
            }
        }

        /// <summary>
        /// Sends the analysis's company to the screens linked to the screen hosting this control.
        /// </summary>
        private void ApplyAutoLink(PreviewAnalysisControl analysisPreview)
        {
            if (analysisPreview.AnalysisInfo == null || analysisPreview.AnalysisInfo.CompanyInfo == null)
                return;

            Services.ApplicationsSharedMethods.TcAppSharedMethods.UpdateAutoLinkedScreen(new object[] { FindForm(), analysisPreview.AnalysisInfo.CompanyInfo.Symbol });
        }

        /// <summary>
        /// Handles the analysis_clicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previewAnalysis_AnalysisClicked(object sender, EventArgs e)
        {
            ApplyAutoLink((PreviewAnalysisControl)sender);
        }

        /// <summary>
        /// Handles the  preview analysis's event of context menu open request
        /// </summary>
        /// <param name="location"></param>
        private void previewAnalysis_ContextMenuOpenRequested(object sender, Point location)
        {
            // The auto-link is applied before the menu opens, so the menu acts on the same
            // analysis a click would select.
            ApplyAutoLink((PreviewAnalysisControl)sender);

            PreviewAnalysisControl analysisDisplay = (PreviewAnalysisControl)sender;
            analysisContextMenu.AnalysisInfo = analysisDisplay.AnalysisInfo;
            analysisContextMenu.ShowContextMenu(analysisDisplay, location);
        }


        /// <summary>
        /// Gets the GUID of this control, created on first use
        /// </summary>
        private string RequestGuid
        {
            get
            {
                // Created lazily once and kept for the lifetime of the control.
                if (string.IsNullOrEmpty(requestGuid))
                    requestGuid = Common.ConversionUtils.ToString(System.Guid.NewGuid());
                return requestGuid;
            }
        }

        /// <summary>
        /// Displays the loading image for this control
        /// </summary>
        public void ShowLoadingImage()
        {
            loadingPanel.ShowLoadingImage();
        }

        /// <summary>
        /// Hides the loading image for this control
        /// </summary>
        public void HideLoadingImage()
        {
            loadingPanel.HideLoadingImage();
        }

        /// <summary>
        /// Build the context menu
        /// </summary>
        private void BuildContextMenu()
        {
            // false is passed here; the feed container passes its own isChartCenter value to the
            // same factory.
            analysisContextMenu = ctrl_AnalysisContextMenu.CreateContextMenu(false);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(500, 500);
            this.SizeChanged += OnSizeChanged;
        }


        #endregion


    }
}
