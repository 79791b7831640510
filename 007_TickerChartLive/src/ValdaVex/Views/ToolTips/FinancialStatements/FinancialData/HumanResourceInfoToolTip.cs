/*
 * A reusable tooltip shows one company human-resource entry: the person's name, a biography, and a
 * grid of positions with start and end dates. The constructor builds the controls, adds the grid
 * columns and mirrors the layout for Arabic. Before the tooltip is shown, the name comes at once
 * from HumanResourcesInfo, while the positions are fetched by a background delegate and handed
 * back to the main form's UI thread. A reply is dropped if HumanResourcesInfo has changed in the
 * meantime. Filling the grid sizes it to its rows, then recomputes the column widths and the
 * right-to-left layout.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.ToolTips.FinancialStatements.FinancialData
{
    public class HumanResourceInfoToolTip : CustomToolTipBase
    {
        /// <summary>
        /// Cached instance handed out by Instance; it is replaced only when missing or disposed.
        /// </summary>
        private static HumanResourceInfoToolTip _instance = null;

        private CompanyHumanResourcesInfoResponse m_humanResources;
        private CustomPanel mainPanel;
        private CustomLabel lblName;
        private CustomLabel lblBiography;
        private CustomLabel lblPositions;
        private CustomGrid grdPositions;
        private Panel noDataPanel;
        private CustomLoadingPanel m_loadingPanelPositions;

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.HumanResourcesToolTip; }
        }

        public static HumanResourceInfoToolTip Instance
        {
            get
            {
                // A disposed tooltip cannot be shown again, so a fresh one is built rather than
                // reusing its dead controls.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new HumanResourceInfoToolTip();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Must be set before HandleToolTipBeforeShown, which reads Name and ID with no null check.
        /// The reference is also compared to decide whether a late positions reply still belongs to
        /// the entry on screen.
        /// </summary>
        public CompanyHumanResourcesInfoResponse HumanResourcesInfo
        {
            get { return m_humanResources; }
            set { m_humanResources = value; }
        }

        public HumanResourceInfoToolTip()
        {
            DoubleBuffered = true;
            Alignment = ToolTipAlignment.None;
            IsSupportMouseTracker = true;
            // Light themes use the inactive float-window colour; only the dark theme uses the
            // active one.
            BackColor = !(ObtaRia.Main.CurrentTheme is ObtaRia.cls_Theme_Dark) ? ObtaRia.Main.CurrentTheme.DockPanel_FloatWindow_InactiveBackColor : ObtaRia.Main.CurrentTheme.DockPanel_FloatWindow_ActiveBackColor;
            // InitializeComponent must run first because it sets ClientSize to 550x320. Every
            // "Width - 40" in InitDesigner and the column widths in InitPositionGrid read that
            // size. UpdateLayout comes last because it mirrors positions that the earlier steps
            // set.
            InitializeComponent();
            InitDesigner();
            InitPositionGrid();
            UpdateLayout();
            ToolTipCustomLocationRequested += HumanResourcesToolTip_CustomLocationRequested;

            Height = 320;
        }

        /// <summary>
        /// Stacks the name, biography, positions caption, grid and spacer panel vertically, each
        /// fixed at Width - 40 wide. Each control starts just below the previous one's Bottom, and
        /// the SizeChanged handlers restack them once the text arrives.
        /// </summary>
        private void InitDesigner()
        {
            mainPanel = new CustomPanel();
            lblName = new CustomLabel();
            lblBiography = new CustomLabel();
            lblPositions = new CustomLabel();
            grdPositions = new CustomGrid();
            noDataPanel = new Panel();
            m_loadingPanelPositions = new CustomLoadingPanel();
            // Layout is suspended while the controls are configured and added, then resumed
            // without forcing an immediate layout pass.
            SuspendLayout();

            //
            // mainPanel
            //
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.BorderStyle = BorderStyle.FixedSingle;

            //
            // loadingPanel
            //
            m_loadingPanelPositions.Dock = DockStyle.Fill;

            //
            // lblName
            //
            lblName.BackColor = Color.Transparent;
            lblName.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            lblName.Location = new Point(10, 0);
            lblName.TextAlign = ContentAlignment.MiddleLeft;
            lblName.SetFont(ObtaRia.Main.CurrentTheme.Header2BoldFont.Font);
            lblName.NonResizableFont = true;
            lblName.LabelForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            lblName.AutoSize = true;
            // Equal minimum and maximum widths pin the width, and a maximum height of 0 means no
            // height limit. An AutoSize label then wraps long text and grows downward, which
            // raises SizeChanged.
            lblName.MaximumSize = new Size(Width - 40, 0);
            lblName.MinimumSize = new Size(Width - 40, 0);
            lblName.SizeChanged += LblName_SizeChanged;

            //
            // lblBiography
            //

            lblBiography.BackColor = Color.Transparent;
            lblBiography.LabelForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            // The name label is still empty here, so this starting Top is provisional;
            // LblName_SizeChanged moves the biography whenever the name's height changes.
            lblBiography.Location = new Point(lblName.Left, lblName.Bottom);
            lblBiography.AutoSize = true;
            lblBiography.MaximumSize = new Size(Width - 40, 0);
            lblBiography.MinimumSize = new Size(Width - 40, 0);
            lblBiography.TextAlign = ContentAlignment.TopLeft;
            lblBiography.NonResizableFont = true;
            lblBiography.SizeChanged += LblBiography_SizeChanged;

            //
            // lblPositions
            //

            lblPositions.BackColor = Color.Transparent;
            lblPositions.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            lblPositions.Location = new Point(10, lblBiography.Bottom);
            lblPositions.TextAlign = ContentAlignment.MiddleLeft;
            lblPositions.SetFont(ObtaRia.Main.CurrentTheme.LargeBoldFont.Font);
            lblPositions.NonResizableFont = true;
            lblPositions.LabelForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            lblPositions.Size = new Size(Width - 40, 30);
            lblPositions.MinimumSize = new Size(Width - 40, 0);
            lblPositions.MaximumSize = new Size(Width - 40, 0);

            //
            // grdPositions
            //
            grdPositions.BackColor = Color.Transparent;
            grdPositions.Location = new Point(lblName.Left, lblPositions.Bottom);
            grdPositions.BorderStyle = iGBorderStyle.HeaderSurrounded;
            grdPositions.Grid_Selection_ForeColor = Color.Empty;
            grdPositions.HotTracking = false;
            // The last column and row stretch to fill the grid, and columns may be resized by the
            // user or grow automatically.
            grdPositions.LayoutObject.Flags = iGLayoutFlags.ExtendLastCol | iGLayoutFlags.ExtendLastRow 
                | iGLayoutFlags.AllowResizeCols | iGLayoutFlags.AutoGrowCols;
            grdPositions.PageCapacity = 300;
            grdPositions.SelCellsForeColor = Color.Empty;
            grdPositions.SelCellsForeColorNoFocus = Color.Empty;
            grdPositions.SelectionMode = iGSelectionMode.MultiExtended;
            grdPositions.ShowHorizontalGridlines = true;
            grdPositions.ShowVerticalGridlines = true;
            grdPositions.SingleClickEdit = true;
            grdPositions.RowHeader.Visible = false;
            grdPositions.BorderStyle = iGBorderStyle.FixedSingle;
            grdPositions.BorderWidth = 1;
            grdPositions.BorderColor = ObtaRia.Main.CurrentTheme.Grid_ShareHolder_BorderColor;
            grdPositions.Size = new Size(Width - 40, 50);
            grdPositions.MinimumSize = new Size(Width - 40, 0);
            grdPositions.MaximumSize = new Size(Width - 40, 0);

            grdPositions.NonResizableFont = true;

            grdPositions.VScrollBar.Visibility = iGScrollBarVisibility.Automatic;
            // Rows get alternating background colours through CustomIGrid1_CellDynamicFormatting.
            grdPositions.CellDynamicFormatting += CustomIGrid1_CellDynamicFormatting;

            // A fixed 10-pixel strip that FillPositionsDetails keeps directly under the grid
            // whenever the grid's height changes.
            noDataPanel.BackColor = Color.Transparent;
            noDataPanel.Size = new Size(Width - 40, 10);
            noDataPanel.MinimumSize = new Size(Width - 40, 10);
            noDataPanel.MaximumSize = new Size(Width - 40, 10);
            noDataPanel.Location = new Point(lblName.Left, grdPositions.Bottom);


            mainPanel.Controls.Add(lblName);
            mainPanel.Controls.Add(lblBiography);
            mainPanel.Controls.Add(lblPositions);
            mainPanel.Controls.Add(grdPositions);
            mainPanel.Controls.Add(noDataPanel);
            Controls.Add(mainPanel);
            Controls.Add(m_loadingPanelPositions);
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs only in Arabic. Each child is first reset to Left = 10 and then mirrored inside
        /// mainPanel. Without the reset, a second call would flip a control back to the left. For
        /// example, with mainPanel 550 wide, a 510-wide label at 10 moves to 550 - 10 - 510 = 30,
        /// and mirroring 30 again would give 10.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            lblName.Left = 10;
            lblBiography.Left = 10;
            lblPositions.Left = 10;
            grdPositions.Left = 10;
            noDataPanel.Left = 10;
            RightToLeft = RightToLeft.Yes;

            // When mainPanel shows a vertical scrollbar, its width is subtracted so right-aligned
            // controls do not sit under it.
            int scrollerWidth = mainPanel.VerticalScroll.Visible ? mainPanel.VerticalScroll.Width : 0;

            mainPanel.Location = new Point(Width - mainPanel.Location.X - mainPanel.Width, mainPanel.Location.Y);
            lblName.Location = new Point(mainPanel.Width - lblName.Location.X - lblName.Width - scrollerWidth, lblName.Location.Y);
            lblBiography.Location = new Point(mainPanel.Width - lblBiography.Location.X - lblBiography.Width - scrollerWidth, lblBiography.Location.Y);
            lblPositions.Location = new Point(mainPanel.Width - lblPositions.Location.X - lblPositions.Width - scrollerWidth, lblPositions.Location.Y);
            grdPositions.Location = new Point(mainPanel.Width - grdPositions.Location.X - grdPositions.Width - scrollerWidth, grdPositions.Location.Y);
            noDataPanel.Location = new Point(mainPanel.Width - noDataPanel.Location.X - noDataPanel.Width - scrollerWidth, noDataPanel.Location.Y);
        }

        /// <summary>
        /// Applies the application-wide gridline and selection colours, which override the gridline
        /// values set in InitDesigner. The grid width is split into thirds: the title gets two
        /// thirds and each date column gets half a third. For example, a 510-wide grid gives 170
        /// per third, so the title is 340 and each date is 85.
        /// </summary>
        private void InitPositionGrid()
        {
            grdPositions.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            grdPositions.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            grdPositions.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            grdPositions.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            grdPositions.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            grdPositions.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            grdPositions.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            grdPositions.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            grdPositions.Header.BackColor = Color.Transparent;

            int width = grdPositions.Width / 3;
            // The MCS keys are used again by FillPositionsDetails and DoResize to find these cells
            // and columns.
            var position = grdPositions.AddDefaultColumn(MCS.PositionTitle, TcTextTranslation.ArabizingFormText("Position", 49), width * 2, false);
            // The title column is right-aligned in both its cells and its header.
            position.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
            position.ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;
            grdPositions.AddDefaultColumn(MCS.PositionStartDate, TcTextTranslation.ArabizingFormText("Start Date", 48), width / 2, false);
            grdPositions.AddDefaultColumn(MCS.PositionEndData, TcTextTranslation.ArabizingFormText("End Date", 50), width / 2, false);
        }

        public override void HandleToolTipOnShown()
        {
        }

        /// <summary>
        /// Shows the name and the loading image straight away, then fetches the positions off the
        /// UI thread.
        /// </summary>
        public override void HandleToolTipBeforeShown()
        {
            lblName.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, HumanResourcesInfo.Name);
            m_loadingPanelPositions.ShowLoadingImage();

            // The entry is captured locally, so the request uses the ID current at call time. The
            // later reference check can then tell whether HumanResourcesInfo was reassigned for
            // another person before the reply came back.
            var requestedInfo = HumanResourcesInfo;
            // Calling BeginInvoke on a delegate runs it asynchronously on a thread-pool thread, so
            // the blocking service call does not freeze the UI.
            new MethodInvoker(()=>
            {
                var response = 
                FinancialDataService.Instance.GetHumanResourcePositionsOnCurrentThread(requestedInfo.ID);

                CompanyHumanResourcesPositionsInfoResponse info = null;

                // On failure info stays null, and FillPositionsDetails then only clears the grid.
                if (response.IsSuccess)
                    info = (CompanyHumanResourcesPositionsInfoResponse)response.Result;
                // Controls may only be touched on the UI thread, so the result is posted through
                // the main form's BeginInvoke.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                    {
                        // A reply for an entry that has since been replaced is ignored, and the
                        // loading image stays up for the newer request.
                        if (!ReferenceEquals(requestedInfo, HumanResourcesInfo))
                            return;
                        m_loadingPanelPositions.Hide();
                        FillPositionsDetails(info);
                    }));
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Returns early if the grid was disposed while the request was running. The finally block
        /// recomputes column widths and the Arabic layout even when the response is null or filling
        /// throws.
        /// </summary>
        private void FillPositionsDetails(CompanyHumanResourcesPositionsInfoResponse response)
        {
            if (grdPositions.IsDisposed)
                return;
            try
            {
                // Rows from a previous person are removed even when no data came back. With a null
                // response the biography and caption keep their earlier text.
                grdPositions.Rows.Clear();
                if (response != null)
                {
                    lblBiography.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                        response.Bio);
                    lblPositions.Text = TcTextTranslation.ArabizingFormText("Positions", 51);
                    // All rows are allocated first and then filled by index, addressing each cell
                    // by its column key.
                    grdPositions.Rows.Count = response.Experiences.Length;
                    for (int i = 0; i < response.Experiences.Length; i++)
                    {
                        var experiance = response.Experiences[i];
                        grdPositions.Rows[i].Cells[MCS.PositionTitle].Value =
                            TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, experiance.Title);

                        grdPositions.Rows[i].Cells[MCS.PositionStartDate].Value =
                            FinancialDataService.Instance.FormatFinancialFieldDate(experiance.StartDate);

                        grdPositions.Rows[i].Cells[MCS.PositionEndData].Value =
                            FinancialDataService.Instance.FormatFinancialFieldDate(experiance.EndDate);
                    }
                    // The height covers every row plus one extra default-row height. For example,
                    // 3 positions with 20-pixel rows give 3 * 20 + 20 = 80.
                    grdPositions.Height = (grdPositions.Rows.Count * grdPositions.DefaultRow.Height) + grdPositions.DefaultRow.Height;
                    noDataPanel.Top = grdPositions.Bottom;
                }
            }
            finally
            {
                DoResize();
                UpdateLayout();
            }
        }

        /// <summary>
        /// Keeps the biography directly under the name when the name wraps onto more lines.
        /// </summary>
        private void LblName_SizeChanged(object sender, System.EventArgs e)
        {
            lblBiography.Top = lblName.Bottom;
        }

        /// <summary>
        /// The positions caption has a fixed height, so moving it raises no SizeChanged of its own;
        /// the grid has to be moved here as well.
        /// </summary>
        private void LblBiography_SizeChanged(object sender, System.EventArgs e)
        {
            lblPositions.Top = lblBiography.Bottom;
            grdPositions.Top = lblPositions.Bottom;
        }

        private void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // Odd row indexes use the second column colour and even ones, including row 0, use the
            // first.
            e.BackColor = e.RowIndex % 2 != 0 ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
        }

        /// <summary>
        /// Places the tooltip just to the right of the hovered bounds in left-to-right mode, or
        /// just to the left in Arabic, one pixel below their top. ToolTipService then adjusts the
        /// point to keep it on screen.
        /// </summary>
        private void HumanResourcesToolTip_CustomLocationRequested(Control parent, Rectangle curBounds)
        {
            var targetPoint = !GlobalFlags.IsArabic
                ? new Point(curBounds.Right, curBounds.Top + 1) //ltr
                : new Point(curBounds.Left - Width, curBounds.Top + 1); //rtl
            Location = ToolTipService.Instance.ReCalculateLocationToScreenBounds(parent, Size,
                   targetPoint, curBounds);
        }

        /// <summary>
        /// With no columns it returns early, which avoids dividing by zero. Otherwise one share is
        /// (grid width - 1) / column count; the title gets two shares and every other column half a
        /// share. For example, with a 510-wide grid and 3 columns a share is 169, so the title is
        /// 338 and each date is 84.
        /// </summary>
        private void DoResize()
        {
            if (grdPositions.Cols.Count == 0)
                return;
            int width = (grdPositions.Width - 1) / grdPositions.Cols.Count;

            foreach (iGCol col in grdPositions.Cols)
                col.Width = col.Key == MCS.PositionTitle ? (width * 2) : (width / 2);
        }

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 320);
        }
    }
}
