/*
 * A user control that lists a page of company analysis previews stacked top to bottom in a panel,
 * with a pagination bar and a loading overlay. FillAnalysis clears and disposes the old previews,
 * adds one preview per item, positions them and then re-adds the pagination bar.
 * UpdateAnalysisInfo later refreshes a single preview, found by the name stored in its Tag. Page
 * and see-more clicks are passed on as argument-less events, so handlers read
 * PaginationBarSelectedPage. Resizing lays out the previews again only when the panel width
 * changes, and it keeps the scroll position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Community.Analysis.ContextMenu;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;

#nullable disable warnings
#pragma warning disable CS8714 // The tupe cannot be used as type parameter in the generic type or method. Nullability of type argument doesn't match 'notnull' constraint.

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public class ChartCenterCompanyAnalysisContainerControl : UserControl
    {
        public delegate void PaginationBarPageSelectedEventHandler();

        public event PaginationBarPageSelectedEventHandler SelectedPageChanged;

        public delegate void PaginationBarSeeMoreEventHandler();

        public event PaginationBarSeeMoreEventHandler SeeMoreClicked;

        /// <summary>
        /// Handlers of SelectedPageChanged get no arguments, so they read the new page from here.
        /// </summary>
        public int PaginationBarSelectedPage => PaginationBar.SelectedPage;

        private CustomPanel Panel;
        private PaginationBarControl PaginationBar;
        private CustomLoadingPanel LoadingPanel;
        /// <summary>
        /// Panel width at the last layout; SizeChanged compares against it so that height-only
        /// changes skip the relayout.
        /// </summary>
        private int _width;

        /// <summary>
        /// One menu instance is shared by every preview and is pointed at the clicked preview's
        /// AnalysisInfo before each show.
        /// </summary>
        private ChartCenterCompanyAnalysisContextMenuControl AnalysisContextMenu;

        #region constructor

        public ChartCenterCompanyAnalysisContainerControl()
        {
            InitializeComponent();
            InitDesigner();

            // UpdateLayout dereferences Panel, so it must run after InitDesigner has created it.
            UpdateLayout();

            BuildContextMenu();

            this.SizeChanged += ChartCenterCompanyAnalysisContainerControl_SizeChanged;
        }

        #endregion

        private void InitDesigner()
        {
            Panel = new CustomPanel();
            LoadingPanel = new CustomLoadingPanel();

            this.SuspendLayout();

            Panel.Dock = DockStyle.Fill;
            Panel.BackColor = Color.Transparent;

            // The bar is created once but not added here; FillAnalysis adds it into Panel, and
            // ClearControls keeps it alive between fills.
            PaginationBar = new PaginationBarControl(7, TcTextTranslation.ArabizingFormText(ChartCenterLocalization.PaginationBar_Previous, 1), TcTextTranslation.ArabizingFormText(ChartCenterLocalization.PaginationBar_Next, 0), true);
            PaginationBar.Dock = DockStyle.Bottom;
            this.PaginationBar.PageSelectedEventHandler += PageSelected;
            this.PaginationBar.SeeMoreClickedEventHandler += SeeMore_Clicked;

            LoadingPanel.Location = new Point(0, 0);
            LoadingPanel.Dock = DockStyle.Fill;

            // Added first, LoadingPanel sits at index 0, so it is drawn above the fill-docked
            // Panel while visible.
            this.Controls.Add(LoadingPanel);
            this.Controls.Add(Panel);

            this.ResumeLayout();
        }

        private void UpdateLayout()
        {
            // Only the Arabic setting changes direction; otherwise the inherited RightToLeft
            // stays.
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Panel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        public void ClearControls()
        {
            // A snapshot is needed because Clear empties the collection that the disposal loop
            // must still walk.
            var removedControls = new List<Control>();
            foreach (Control control in Panel.Controls)
                removedControls.Add(control);

            Panel.Controls.Clear();

            foreach (var control in removedControls)
            {
                // The paging bar is reused across fills, so it is kept alive.
                if (control == PaginationBar)
                    continue;

                // Unhooking keeps the disposed preview from holding a reference to this
                // container's handler.
                if (control is ChartCenterPreviewCompanyAnalysisControl preview)
                    preview.ContextMenuOpenRequested -= PreviewCompanyAnalysis_ContextMenuOpenRequested;

                control.Dispose();
            }
        }

        public void FillAnalysis(List<AnalysisInfo> analysis)
        {
            this.ClearControls();

            // In the empty case a warning fills the panel, and the bar returns only past page one,
            // which leaves a way back to earlier pages; on page one nothing else is shown.
            if (analysis.Count == 0)
            {
                var lblReport = new WarningMessageControl(WarningMessageType.Default);
                lblReport.Dock = DockStyle.Fill;
                lblReport.Message = TcTextTranslation.ArabizingFormText(ChartCenterLocalization.NoAnalysis, 97);
                this.Panel.Controls.Add(lblReport);

                if (PaginationBar.SelectedPage > 1)
                    this.Panel.Controls.Add(PaginationBar);

                return;
            }

            foreach (var item in analysis)
            {
                var previewSheet = new ChartCenterPreviewCompanyAnalysisControl(item);
                // The name in Tag is the key UpdateAnalysisInfo matches on; with duplicate names
                // only the first preview is updated.
                previewSheet.Tag = item.Name;
                previewSheet.ContextMenuOpenRequested += PreviewCompanyAnalysis_ContextMenuOpenRequested;
                Panel.Controls.Add(previewSheet);
            }

            // Previews are positioned before the bottom-docked bar is added. The count check below
            // always passes, because the empty case already returned.
            UpdateControlsLocation();
            if (analysis.Count > 0)
                this.Panel.Controls.Add(PaginationBar);
        }

        public void UpdateAnalysisInfo(AnalysisInfo updatedAnalysisInfo)
        {
            for (int i = 0; i < this.Panel.Controls.Count; i++)
            {
                // This is an exact type match, so subclasses of the preview control are skipped.
                if (this.Panel.Controls[i].GetType().Equals(typeof(ChartCenterPreviewCompanyAnalysisControl)))
                {
                    ChartCenterPreviewCompanyAnalysisControl previewControl = (ChartCenterPreviewCompanyAnalysisControl)this.Panel.Controls[i];
                    if (previewControl.Tag.Equals(updatedAnalysisInfo.Name))
                    {
                        previewControl.UpdateAnalysisInfo(updatedAnalysisInfo);
                        break;
                    }
                }
            }
        }

        private void UpdateControlsLocation()
        {
            // Scrolling back to the top makes the Y values set below measure from the top of the
            // content rather than the scrolled view.
            Panel.VerticalScroll.Value = 0;
            int currentY = 0;
            for (int i = 0; i < Panel.Controls.Count; i++)
            {
                // For example, in a 500-wide panel with previews 120 and 80 high, each gets width
                // 483 and Y values of 0 and 120, and currentY ends at 200.
                if (Panel.Controls[i].GetType().Equals(typeof(ChartCenterPreviewCompanyAnalysisControl)))
                {
                    ((ChartCenterPreviewCompanyAnalysisControl)Panel.Controls[i]).CurrentWidth = Panel.Width - 17;
                    Panel.Controls[i].Location = new System.Drawing.Point(0, currentY);
                    currentY += Panel.Controls[i].Height;
                }
            }
        }

        public void ResetSelectedPageToFirstOne()
        {
            this.PaginationBar.ResetSelectedPageToFirstOne();
        }

        public void ShowLoadingImage()
        {
            this.LoadingPanel.ShowLoadingImage();
        }

        public void HideLoadingImage()
        {
            this.LoadingPanel.HideLoadingImage();
        }

        private void ChartCenterCompanyAnalysisContainerControl_SizeChanged(object sender, EventArgs e)
        {
            if (Panel == null)
                return;

            Panel.Size = new Size(this.Width, this.Height);

            // An empty panel only records its width, so the next resize compares against the
            // current size.
            if (Panel.Controls.Count < 1)
            {
                _width = Panel.Width;
                return;
            }

            // A warning at index 0 means the empty state, which fills by docking and needs no
            // manual layout; _width is left as it was.
            if (Panel.Controls[0] is WarningMessageControl)
                return;

            // For example, a resize from 500x400 to 600x400 triggers the relayout, while 500x400
            // to 500x700 does not; the saved scroll value is restored after UpdateControlsLocation
            // resets it to 0.
            bool sizeChanged = _width != Panel.Width;
            if (sizeChanged)
            {
                int tempVerticalScrollValue = Panel.VerticalScroll.Value;

                UpdateControlsLocation();
                _width = Panel.Width;

                Panel.VerticalScroll.Value = tempVerticalScrollValue;
            }
        }

        private void PreviewCompanyAnalysis_ContextMenuOpenRequested(object sender, Point location)
        {
            // Only preview controls subscribe to this event, so the cast matches every sender
            // wired in FillAnalysis.
            ChartCenterPreviewCompanyAnalysisControl control = (ChartCenterPreviewCompanyAnalysisControl)sender;

            this.AnalysisContextMenu.AnalysisInfo = control.AnalysisInfo;
            this.AnalysisContextMenu.ShowContextMenu(control, location);
        }

        private void SeeMore_Clicked(object sender, EventArgs e)
        {
            // The events are raised only when something has subscribed.
            if (this.SeeMoreClicked != null)
                this.SeeMoreClicked();
        }

        private void PageSelected(object sender, EventArgs e)
        {
            if (this.SelectedPageChanged != null)
                this.SelectedPageChanged();
        }

        private void BuildContextMenu()
        {
            this.AnalysisContextMenu = new ChartCenterCompanyAnalysisContextMenuControl();
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer container is released here; child controls are disposed by the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;

            //
            // ChartCenterCompanyAnalysisContainerControl
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(500, 500);
        }

        #endregion

    }
}
