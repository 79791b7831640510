/*
 * Lists the harmonic patterns detected on a chart and lets the user place chosen ones on the chart
 * as locked drawings. SetChart attaches the chart, records the XABCD objects already on it so they
 * can be left out of the list, and hooks the chart's paint event. SearchChart runs detection with
 * an error range chosen from the chart interval, sorts the results by date and fills the tree
 * newest first, giving each node a date label and a checkbox. Clicking a node or its checkbox
 * zooms the chart to that pattern and makes it the one previewed by the paint handler, while
 * checked items collect in selectedItems until the button places them. Closing unhooks the paint
 * handler, resets the zoom and clears the Analyzer state.
 */
#pragma warning disable 612
#pragma warning disable 618

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.TreeView;
using FenvoVo.CustomControls.TreeView.Controls;
using FenvoVo.CustomControls.TreeView.Renderers;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive_Properties;
using ObtaRia;
using RalreVel.TickerDrawing;
using Common;
using static RalreVel.TickerDrawing.HarmonicsDetector;

namespace ChartControl4.RecognitionEngine
{
    public class CollectHarmonicsForm : CustomForm
    {
        /// <summary>
        /// Null until SetChart is called. SearchChart returns early while it is null, and the paint
        /// handler is only hooked after it is set.
        /// </summary>
        private TickerChartChartControl m_ChartControl = null;
        /// <summary>
        /// Snapshot of the XABCD objects on the chart when SetChart ran. SearchChart skips any
        /// detected harmonic that this list's Contains matches, so patterns that were already
        /// placed are not offered again.
        /// </summary>
        private List<XABCDDetectionObject> existingHarmonics;
        /// <summary>
        /// Stays true while InitDesigner builds the controls, so the checkbox handler does not
        /// start a search before a chart is attached.
        /// </summary>
        private bool isInitializing = true;

        internal CustomTreeView treeResult;
        internal CustomButton btnSelect;
        internal CustomCheckBox chkShowFuturHarmonicsOnly;
        /// <summary>
        /// Result of the latest FindAllHarmonics call. It supplies the harmonics for the tree and
        /// the ZigCybenix series that the paint handler draws.
        /// </summary>
        public HarmonicsDetector.ZigCybenixHarmonics _firstZigCybenixMatches = null;

        /// <summary>
        /// Class Constructor
        /// precondition: none.
        /// postcondition: none.
        /// </summary>
        public CollectHarmonicsForm()
        {
            existingHarmonics = new List<XABCDDetectionObject>();
            isInitializing = true;
            selectedItems = new List<BaseObject>();

            InitDesigner();

			TitleText = "Chart Harmonics".ArabizingFormText();
            this.KeyPreview = true;
            // KeyPreview lets the form see Escape even when a child control has focus.
            this.KeyDown += new KeyEventHandler(Form_KeyDown);
        }

        public void SetChart(TickerChartChartControl chartControl)
        {
            // Removes the handler from the previous chart so the form never paints into two
            // charts. A new delegate with the same target and method removes the existing one.
            if (m_ChartControl!=null)
                m_ChartControl.ChartWinControl1.NativePaint -= new NativePaintHandler(onChartNativePaint);

            // Cleared so the paint handler does not draw the previous chart's series on the new
            // chart.
            _firstZigCybenixMatches = null;

            existingHarmonics.Clear();

            m_ChartControl = chartControl;

            foreach(BaseObject obj in m_ChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects)
            {
                if (obj is XABCDDetectionObject)
                {
                    existingHarmonics.Add(obj as XABCDDetectionObject);
                }
            }

            // When the form is hidden, the search waits for OnShown instead.
            if (this.Visible)
                SearchChart();

            m_ChartControl.ChartWinControl1.NativePaint += new NativePaintHandler(onChartNativePaint);
        }

        /// <summary>
        /// Clips drawing to the main plot area without its Y axes, previews the selected pattern
        /// and optionally draws the ZigCybenix line, then restores the clip.
        /// </summary>
        private void onChartNativePaint(object sender, NativePaintArgs e)
        {
            RectangleF r = m_ChartControl.ChartWinControl1.Chart.MainArea.Rect;

            // Worked example: a main rect with X=0 and Width=800, a left axis 50 wide and a right
            // axis 60 wide gives X=50 and Width=690.
            foreach (FormulaAxisY axis in m_ChartControl.ChartWinControl1.Chart.MainArea.AxisYs)
            {
                if (axis.AxisPos == AxisPos.Left)
                {
                    r.X += axis.Width;
                    r.Width -= axis.Width;
                }
                else if (axis.AxisPos == AxisPos.Right)
                {
                    r.Width -= axis.Width;
                }
            }

            e.Graphics.SetClip(r);

            if (lastSelectedNode != null)
            {
                // The node's Tag is always the XABCDDetectionObject set in SearchChart. The object
                // is not on the chart yet, so its area and object manager are assigned on every
                // paint before Draw can map it to chart coordinates.
                var o = ((XABCDDetectionObject)lastSelectedNode.Tag);
                o.AreaID = m_ChartControl.ChartWinControl1.Chart.MainArea.AreaID;
                o.SetObjectManager(m_ChartControl.TickerChartControl_TechnicalDrawings.ObjectManager);
                o.Draw(e.Graphics);
            }


            // The zig-cybenix line is drawn only when GlobalFlags.inVisualStudio() is true. NaN
            // entries are skipped, so the path joins only the pivot points.
            if (_firstZigCybenixMatches != null && GlobalFlags.inVisualStudio()) {

                using (GraphicsPath c = new GraphicsPath())
                {
                    double[] zigzag = _firstZigCybenixMatches.ZigCybenix;
                    List<PointF> points = new List<PointF>();

                    // Each array index is a bar index. It is converted to a date and then to a
                    // screen point, so only non-NaN pivots become vertices of the path.
                    for (int i = 0; i < zigzag.Length; i++)
                    {
                        if (!double.IsNaN(zigzag[i]))
                        {
                            PointF point = m_ChartControl.ChartWinControl1.Chart.GetPointAt(
                               m_ChartControl.ChartWinControl1.Chart.MainArea,
                               m_ChartControl.ChartWinControl1.Chart.IndexToDate(i), null, zigzag[i]);
                            points.Add(point);
                        }
                    }

                    c.AddLines(points.ToArray());
                    using (Pen pm = new Pen(ObtaRia.Main.CurrentTheme.Harmonics_BullishColor, 2))
                    {
                        pm.DashStyle = DashStyle.Dash;
                        e.Graphics.DrawPath(pm, c);
                    }
                }
            }
            // Without this reset, painting that happens later in the same pass would stay clipped.
            e.Graphics.ResetClip();
        }

        /// <summary>
        /// Precondition : None.
        /// Postcondition : Components has been initialized.
        /// Description : This method initializes all the GUI Components of this form.
        /// </summary>
        private void InitDesigner()
        {
            isInitializing = true;
            this.treeResult = new CustomTreeView();
            this.btnSelect = new CustomButton();
            this.chkShowFuturHarmonicsOnly = new CustomCheckBox();
            this.SuspendLayout();

            // Margin in pixels used on both sides and at the bottom of the form.
            int DefaultOffset = 15;
            this.Size = new Size(360, 400);
            


            // btnSelect
            this.btnSelect.AutoSize = true;
            this.btnSelect.Text = "Place Selected Items".ArabizingFormText(); ;
            this.btnSelect.Location = new System.Drawing.Point(DefaultOffset, 40);
            this.btnSelect.Click += new EventHandler(OnSelectedDrawingSaveClicked);


            // chkShowFuturHarmonicsOnly
            this.chkShowFuturHarmonicsOnly.AutoSize = true;
            this.chkShowFuturHarmonicsOnly.Text = "Show Futur Harmonics Only".ArabizingFormText();;
            this.chkShowFuturHarmonicsOnly.BackColor = Color.Transparent;
            this.chkShowFuturHarmonicsOnly.CheckedChanged += new EventHandler(chkShowFuturHarmonicsOnly_Changed);

            var sep = new CustomHorizentalSeparator();
            // Places the separator 5 pixels below the button, and the tree 5 pixels below the
            // separator.
            sep.Location = new System.Drawing.Point(DefaultOffset, this.btnSelect.Location.Y + this.btnSelect.Height + 5);
            sep.Size = new Size(this.Width - DefaultOffset * 2, 1);



            // treeResult
            this.treeResult.Location = new System.Drawing.Point(DefaultOffset, sep.Location.Y + sep.Height + 5);
            // The tree fills the rest of the fixed 360x400 form, leaving the 15-pixel margin at
            // the bottom.
            this.treeResult.Size = new Size(this.Width - DefaultOffset * 2, this.Height - this.treeResult.Location.Y - DefaultOffset);
            this.treeResult.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.treeResult.ExpandOnClick = false;
            this.treeResult.CanUserExpand = false;
            treeResult.FirstChildTopPadding = 0;
            this.treeResult.BackColor = Color.Transparent;
            // OnTreePaint recenters the select button over the checkbox column each time the tree
            // paints.
            this.treeResult.Paint += new PaintEventHandler(OnTreePaint);

            // The cast throws if the tree uses a renderer other than NormalTreeRenderer.
            NormalTreeRenderer cusRenderer = ((NormalTreeRenderer)treeResult.TreeRenderer);
            cusRenderer.SelectedBackColor = Color.Empty;
            cusRenderer.HoverBorderColor = cusRenderer.SelectedBorderColor;
            cusRenderer.ColorTextFromParent = true;

            this.Controls.Add(treeResult);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.chkShowFuturHarmonicsOnly);
            this.Controls.Add(sep);

            chkShowFuturHarmonicsOnly.PerformLayout();

            if (GlobalFlags.IsArabic) { this.RightToLeft = System.Windows.Forms.RightToLeft.Yes; }

            this.ResumeLayout(false);
            this.PerformLayout();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            // The checkbox is positioned only once the form is shown, because its right-to-left
            // position depends on the final Width.
            this.Shown += new EventHandler(frm_FormShown);

            // From this point on, toggling the checkbox reruns the search.
            isInitializing = false;
        }

        private void frm_FormShown(object sender, EventArgs e)
        {
            this.Refresh();

            // In right-to-left layout the checkbox sits 15 pixels from the right edge. Otherwise
            // it sits 15 pixels from the left, at Y 36 in both cases.
            if (this.RightToLeft == RightToLeft.Yes)
                this.chkShowFuturHarmonicsOnly.Location = new Point(this.Width - this.chkShowFuturHarmonicsOnly.Width - 15, 36);
            else
                this.chkShowFuturHarmonicsOnly.Location = new Point(15, 36);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Precondition : None.
        /// Postcondition : None.
        /// Description : This method handles the save event when the button save is clicked.
        /// </summary>
        private void OnSelectedDrawingSaveClicked(object sender, EventArgs e)
        {
            // Close then runs OnClosed, which unhooks the painter and resets the zoom.
            PlaceItems();
            this.Close();
        }

        private void chkShowFuturHarmonicsOnly_Changed(object sender, EventArgs e)
        {
            if (isInitializing)
                return;

            SearchChart();
        }

        private void OnTreePaint(object sender, PaintEventArgs e)
        {
            // Controls[1] is the checkbox that SearchChart adds after the date label.
            if (treeResult.Nodes.Count > 0 && treeResult.Nodes[0].Controls.Count > 1)
            {
                RectangleF r = treeResult.Nodes[0].Controls[1].ClientRectangle;
                // An empty rectangle means the node has not been laid out yet.
                if (treeResult.Nodes[0].Controls[1].ClientRectangle.IsEmpty)
                {
                    return;
                }

                // Converts the checkbox position from tree coordinates to form coordinates.
                var p2 = treeResult.PointToScreen(Point.Round(r.Location));
                p2 = this.PointToClient(p2);
                int c = (int)r.Width;

                
                if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                {
                    int extra = 0;
                    if (treeResult.VerticalScroll.Visible)
                        extra = 15;

                    // Centers the button over the checkbox. For example, a checkbox at X=300 and
                    // width 20 with a button 120 wide gives X = 300 - 50 = 250. When the vertical
                    // scrollbar shows in right-to-left layout, 15 pixels are added.
                    btnSelect.Location = new System.Drawing.Point(p2.X - (this.btnSelect.Width - c) / 2 + extra, this.btnSelect.Location.Y);
                }
                else
                {
                    this.btnSelect.Location = new System.Drawing.Point(p2.X - (this.btnSelect.Width - c) / 2, this.btnSelect.Location.Y);
                }

                btnSelect.PerformLayout();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // SetChart also searches, but only when the form is already visible.
            this.SearchChart();


        }

        public void SearchClick(object sender, EventArgs e)
        {
            SearchChart();
        }

    

        public void SearchChart()
        {
            // There is nothing to search without a chart or its data.
            if (m_ChartControl == null || m_ChartControl.ChartWinControl1.Chart.DataProvider == null)
                return;

            // The button stays hidden until nodes exist and disabled until a checkbox is checked.
            btnSelect.Enabled = false;
            btnSelect.Visible = false;

            DrawingUtils.beginUpdate(this);
            // The checkboxes are rebuilt unchecked, so the old selection would no longer match
            // them.
            selectedItems.Clear();

            double initialErrorRange = CalculateZigCybenixInitial();


            // Stops the paint handler from previewing a node from the previous list.
            lastSelectedNode = null;
            var list = new List<XABCDDetectionObject>();

            _firstZigCybenixMatches = RalreVel.TickerDrawing.HarmonicsDetector.FindAllHarmonics(m_ChartControl.ChartWinControl1.Chart,
            m_ChartControl.ChartWinControl1.Chart.MainArea, (initialErrorRange*1.0));
           
            list.AddRange(_firstZigCybenixMatches.Harmonics);

            // Sorted by ascending date. The backward loop below then adds the newest pattern
            // first.
            list.Sort(CompareXABCD);

            treeResult.Nodes.Clear();

            for (int i = list.Count - 1; i > -1; i--)
            {
                XABCDDetectionObject h = list[i];
                // Skips patterns already placed on the chart when SetChart ran.
                if (existingHarmonics.Contains(h))
                    continue;

                // With the checkbox checked, patterns whose D point is already matched are left
                // out.
                if (h.Harmonic.IsDMatched && chkShowFuturHarmonicsOnly.Checked)
                    continue;

                CustomTreeNode node = new CustomTreeNode();
                node.Text = h.Harmonic.MatchName;
                node.Hoverable = true;
                node.CanUserCollaps = false;
                node.Tag = h;
                node.Click += OnNodeClicked;

                if (h.Harmonic.HarmonicType == (HarmonicType.Bearish))
                    node.Image = Analyzer.Bearish;
                else
                    node.Image = Analyzer.Bullish;

                CustomTreeNodeControl dDate = new CustomTreeNodeControl();
                // The pattern date is converted to a bar index and formatted with the X axis
                // cursor format. The label is disabled, so it only displays text.
                int idx = m_ChartControl.ChartWinControl1.Chart.DateToIndex(h.Harmonic.Date);
                dDate.Text = m_ChartControl.ChartWinControl1.Chart.MainArea.AxisX.AxisXProvider.GetString(m_ChartControl.ChartWinControl1.Chart,
                    idx, m_ChartControl.ChartWinControl1.Chart.MainArea.AxisX.CursorFormat);
                dDate.Enabled = false;
                dDate.Font = ObtaRia.Main.CurrentTheme.XSmallNumberFont.Font;
                node.Controls.Add(dDate);

                var checkbox = new TreeCheckBox();
                // The Tag holds the same object, so PlaceDrawingClicked can add it to the
                // selection.
                checkbox.Tag = h;
                checkbox.CheckChanged += PlaceDrawingClicked;
                checkbox.Padding = 5;
                node.Controls.Add(checkbox);

                treeResult.Nodes.Add(node);
            }

            // The button becomes visible only if at least one pattern was listed.
            btnSelect.Visible = treeResult.Nodes.Count > 0;
            DrawingUtils.endUpdate(this);
            PerformLayout();
            // Redraws the chart so the new ZigCybenix line appears and any stale preview
            // disappears.
            m_ChartControl.ChartNeedRedraw();
            this.Refresh();
        }

        private int CompareXABCD(XABCDDetectionObject dt1, XABCDDetectionObject dt2)
        {
            // Items without a Harmonic compare as equal, so their order relative to others is not
            // defined by date.
            if (dt1.Harmonic == null || dt2.Harmonic == null)
                return 0;

            return ConversionUtils.ParseOADate(dt1.Harmonic.Date).CompareTo(ConversionUtils.ParseOADate(dt2.Harmonic.Date));
        }

        /// <summary>
        /// Picks the error range passed to FindAllHarmonics. 1-minute charts use 0.25, repeats up
        /// to 15 minutes use 1 (a 5-minute chart gives 1), longer minute charts use 2, and every
        /// other interval uses 5.
        /// </summary>
        private double CalculateZigCybenixInitial()
        {
            if (m_ChartControl.CompanyInterval == EnumIntervals.Minute)
            {
                if (m_ChartControl.CompanyIntervalRepeat == 1)
                    return 0.25;
                if (m_ChartControl.CompanyIntervalRepeat <= 15)
                    return 1;
                return 2;

            }
            else if (m_ChartControl.CompanyInterval == EnumIntervals.Daily)
                return 5;
            else if (m_ChartControl.CompanyInterval == EnumIntervals.Weekly)
                return 5;
            else if (m_ChartControl.CompanyInterval == EnumIntervals.Yearly)
                return 5;
            else if (m_ChartControl.CompanyInterval == EnumIntervals.Monthly)
                return 5;

            return 5;
        }

        /// <summary>
        /// Adds or removes the item with its checkbox state, enables the button only while
        /// something is selected, then treats the click as a click on the owning node.
        /// </summary>
        private void PlaceDrawingClicked(object sender, EventArgs e)
        {
            TreeCheckBox checkbox = ((TreeCheckBox)sender);
            if (checkbox.Checked)
                selectedItems.Add(checkbox.Tag as BaseObject);
            else
                selectedItems.Remove(checkbox.Tag as BaseObject);

            btnSelect.Enabled = selectedItems.Count > 0;
            // OnNodeClicked casts the Parent to CustomTreeNode, so the checkbox must sit directly
            // in a node.
            OnNodeClicked(checkbox.Parent, EventArgs.Empty);
        }

        private void OnNodeClicked(object sender, EventArgs e)
        {
            // Becomes the pattern that onChartNativePaint previews.
            lastSelectedNode = (CustomTreeNode)sender;
            FocuseNode(lastSelectedNode);
        }

        /// <summary>
        /// Zoom for a better focus onto all the harmonic object..
        /// </summary>
        private void FocuseNode(CustomTreeNode node)
        {
            // Requires at least five points in Harmonic.Points. Their dates are converted to bar
            // indices so the zoom works in bar units.
            int PointX01 = m_ChartControl.ChartWinControl1.Chart.DateToIndex((node.Tag as XABCDDetectionObject).Harmonic.Points[0].X);
            int PointX12 = m_ChartControl.ChartWinControl1.Chart.DateToIndex((node.Tag as XABCDDetectionObject).Harmonic.Points[1].X);
            int PointX23 = m_ChartControl.ChartWinControl1.Chart.DateToIndex((node.Tag as XABCDDetectionObject).Harmonic.Points[2].X);
            int PointX34 = m_ChartControl.ChartWinControl1.Chart.DateToIndex((node.Tag as XABCDDetectionObject).Harmonic.Points[3].X);
            int PointX45 = m_ChartControl.ChartWinControl1.Chart.DateToIndex((node.Tag as XABCDDetectionObject).Harmonic.Points[4].X);

            double PointY01 = (node.Tag as XABCDDetectionObject).Harmonic.Points[0].Y;
            double PointY12 = (node.Tag as XABCDDetectionObject).Harmonic.Points[1].Y;
            double PointY23 = (node.Tag as XABCDDetectionObject).Harmonic.Points[2].Y;
            double PointY34 = (node.Tag as XABCDDetectionObject).Harmonic.Points[3].Y;
            double PointY45 = (node.Tag as XABCDDetectionObject).Harmonic.Points[4].Y;

            int xMin = Math.Min(PointX01, Math.Min(PointX12, Math.Min(PointX23, Math.Min(PointX34, PointX45))));
            int xMax = Math.Max(PointX01, Math.Max(PointX12, Math.Max(PointX23, Math.Max(PointX34, PointX45))));

            double yMin = Math.Min(PointY01, Math.Min(PointY12, Math.Min(PointY23, Math.Min(PointY34, PointY45))));
            double yMax = Math.Max(PointY01, Math.Max(PointY12, Math.Max(PointY23, Math.Max(PointY34, PointY45))));

            // Adds 5% padding of the pattern's price range. For example, a range of 100 to 120
            // gives extra = 1, so the range becomes 99 to 121.
            double extra = (yMax - yMin) * 0.05;

            yMin -= extra;

            yMax += extra;


            // Shows 30 bars on each side of the pattern, then clamps the result to the data range.
            xMin -= 30;
            xMax += 30;

            double[] dataHigh = m_ChartControl.ChartWinControl1.Chart.DataProvider["HighPrice"];
            double[] dataLow = m_ChartControl.ChartWinControl1.Chart.DataProvider["LowPrice"];

            xMin = Math.Max(0, xMin);
            // The loop below reads dataLow with the same indices, so the clamp uses the length of
            // dataHigh for both arrays.
            xMax = Math.Min(dataHigh.Length - 1, xMax);

            // Widens the price range to every high and low in view, skipping bars whose high is
            // NaN.
            for (int i = xMin; i <= xMax; i++)
            {
                if (!double.IsNaN(dataHigh[i]))
                {
                    yMax = Math.Max(dataHigh[i], yMax);
                    yMin = Math.Min(dataLow[i], yMin);
                }
            }
            // The same padding is applied again, still sized from the pattern's own range. For
            // example, bars reaching 95 to 125 become 94 to 126.
            yMin -= extra;

            yMax += extra;

            m_ChartControl.TickerChartControl_Zoom.Zoom(xMin, xMax, yMin, yMax);

            treeResult.Refresh();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Removes the paint hook and restores the chart's zoom, which FocuseNode changed.
            base.OnClosed(e);

            if (m_ChartControl != null)
            {
                m_ChartControl.ChartWinControl1.NativePaint -= new NativePaintHandler(onChartNativePaint);
                m_ChartControl.TickerChartControl_Zoom.Chart_ZoomReset();
            }

            // Clears the shared Analyzer rendering state before the final redraw.
            Analyzer.Instance.AllowRendering = false;
            Analyzer.Instance.FocusedPattern = null;
            if (m_ChartControl != null)
                m_ChartControl.ChartNeedRedraw();
        }

        /// <summary>
        /// Objects checked in the tree, in the order they were checked. The list is cleared on
        /// every search.
        /// </summary>
        private List<BaseObject> selectedItems;
        /// <summary>
        /// The clicked node, or null after a search. Its Tag is drawn as a preview on the chart.
        /// </summary>
        private CustomTreeNode lastSelectedNode;
        /// <summary>
        /// Precondition : None.
        /// Postcondition : The list of values from the tree view are placed.
        /// Description : This method places the items.
        /// </summary>
        private void PlaceItems()
        {
            if (selectedItems.Count > 0)
            {
                foreach (BaseObject obj in selectedItems)
                {
                    // Each placed object is locked before it is added to the chart's technical
                    // drawings.
                    obj.IsLocked = true;
                    m_ChartControl.TickerChartControl_TechnicalDrawings.AddTechnicalDrawing(obj, "");
                }

                m_ChartControl.ChartNeedRedraw();
                // Clears the manager's selection so none of the newly placed items appears
                // selected.
                m_ChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = null;
            }
        }
	}
}
