/*
 * Shows five side-by-side segments, each a LinePatternRectangle carrying a line pattern value from
 * 0 to 4, and lets the user pick one by clicking. Layout waits for the first Paint, which sizes
 * the segments from Width and Height, marks the ends as rounded and then syncs the selection to
 * the LinePattern property. Mouse moves update each segment's hover flag and repaint only on
 * change. A click on a different segment updates LinePattern and raises LinePatternChanged.
 * Setting LinePattern from code takes effect on the next paint and raises no event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
namespace FenvoVo.CustomControls.LinePatternControl
{
    public class LinePatternControl : System.Windows.Forms.UserControl
    {
        #region Private fields

        /// <summary>
        /// Raised only when a click picks a different segment; it carries no arguments, so handlers
        /// read LinePattern.
        /// </summary>
        public delegate void LinePatternChangedEventHandler();
        public event LinePatternChangedEventHandler LinePatternChanged;

        /// <summary>
        /// Assigned first in PrepareItems, so it is null until the first Paint.
        /// </summary>
        private LinePatternRectangle selectedLinePattern;

        /// <summary>
        /// Pattern number requested by callers; Paint compares it with the selected segment and
        /// reselects when they differ.
        /// </summary>
        private int linePattern;

        private LinePatternRectangle linePatternSolid;
        private LinePatternRectangle linePatternDash;
        private LinePatternRectangle linePatternDot;
        private LinePatternRectangle linePatternDashDot;
        private LinePatternRectangle linePatternDashDotDot;

        private List<LinePatternRectangle> allLinePatterns;

        /// <summary>
        /// True until the first Paint lays out the segments; after that a resize repaints but does
        /// not recompute the rectangles.
        /// </summary>
        private bool needToInitDesignerData;

        private int borderSize;

        /// <summary>
        /// Divisor for the segment width; the layout code always builds exactly five segments.
        /// </summary>
        private int numberOfItems;

        private IContainer components;
        #endregion

        #region Constructors

        public LinePatternControl()
        {
            needToInitDesignerData = true;
            borderSize = 1;
            numberOfItems = 5 ;
            // Style settings.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            InitializeComponent();
            InitDesigner();

            this.Paint += new PaintEventHandler(LinePatternControl_Paint);
            this.MouseClick += new MouseEventHandler(LinePatternControl_MouseClick);
            this.MouseMove += new MouseEventHandler(LinePatternControl_MouseMove);
            this.MouseLeave += new EventHandler(LinePatternControl_MouseLeave);
        }
        #endregion

        #region Public properties

        public LinePatternRectangle SelectedLinePattern
        {
            get { return selectedLinePattern; }
            set { selectedLinePattern = value; }
        }

        /// <summary>
        /// Returns the first segment, in fixed Solid-to-DashDotDot order, whose IsMouseHover is
        /// set, or null when none is.
        /// </summary>
        public LinePatternRectangle HoveredLinePattern
        {
            get
            {
                if (linePatternSolid.IsMouseHover)
                {
                    return linePatternSolid;
                }

                if (linePatternDash.IsMouseHover)
                {
                    return linePatternDash;
                }

                if (linePatternDot.IsMouseHover)
                {
                    return linePatternDot;
                }

                if (linePatternDashDot.IsMouseHover)
                {
                    return linePatternDashDot;
                }

                if (linePatternDashDotDot.IsMouseHover)
                {
                    return linePatternDashDotDot;
                }
                return null;
            }
        }

        /// <summary>
        /// The setter only stores the value; it neither repaints nor raises LinePatternChanged.
        /// </summary>
        public int LinePattern
        {
            get { return linePattern; }
            set { linePattern = value; }
        }

        #endregion

        #region Private methods

        private void InitDesigner()
        {
            Size = new Size(225, 33);
            BackColor = Color.Transparent;
            // The requested pattern starts at 1 while PrepareItems preselects segment 0, so the
            // first Paint moves the selection to the pattern-1 segment.
            LinePattern = 1;

            linePatternSolid = new LinePatternRectangle();
            linePatternSolid.LinePattern = 0;

            linePatternDash = new LinePatternRectangle();
            linePatternDash.LinePattern = 1;

            linePatternDot = new LinePatternRectangle();
            linePatternDot.LinePattern = 2;

            linePatternDashDot = new LinePatternRectangle();
            linePatternDashDot.LinePattern = 3;

            linePatternDashDotDot = new LinePatternRectangle();
            linePatternDashDotDot.LinePattern = 4;

            // Filled by PrepareItems, so it stays empty until the first paint.
            allLinePatterns = new List<LinePatternRectangle>();
        }

        private void LinePatternControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Layout needs the final Width and Height, so it waits until the first paint.
                if (needToInitDesignerData)
                {
                    PrepareItems();
                    needToInitDesignerData = false;
                }
                if (LinePattern != SelectedLinePattern.LinePattern)
                {
                    UpdateSelectedLinePattern();
                }

                // Every segment is drawn, then the selected and hovered ones again so they end up
                // on top of neighbouring segments.
                linePatternSolid.Draw(e.Graphics);
                linePatternDash.Draw(e.Graphics);
                linePatternDot.Draw(e.Graphics);
                linePatternDashDot.Draw(e.Graphics);
                linePatternDashDotDot.Draw(e.Graphics);
                SelectedLinePattern.Draw(e.Graphics);

                LinePatternRectangle hoverLinePattern = HoveredLinePattern;
                if (hoverLinePattern != null)
                {
                    hoverLinePattern.Draw(e.Graphics);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged through ServerLogger and swallowed, so a failed paint does not
                // propagate out of the Paint event.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void PrepareItems()
        {
            // Example with the default 225x33 size and borderSize 1: width 224 / 5 = 44 and height
            // 32. Segments start at x 0, 44, 88, 132 and 176, and the last is widened by 4 *
            // borderSize to 48, so it ends at 224.
            int singleLineWidth = (Width - borderSize) / numberOfItems;
            int height2 = Height - borderSize;

            Rectangle linePatternSolidRect = new Rectangle(0, 0, singleLineWidth, height2);
            linePatternSolid.Rectangle = linePatternSolidRect;
            allLinePatterns.Add(linePatternSolid);

            Rectangle linePatternDashRect = new Rectangle(singleLineWidth, 0, singleLineWidth, height2);
            linePatternDash.Rectangle = linePatternDashRect;
            allLinePatterns.Add(linePatternDash);

            Rectangle linePatternDotRect = new Rectangle(2 * singleLineWidth, 0, singleLineWidth, height2);
            linePatternDot.Rectangle = linePatternDotRect;
            allLinePatterns.Add(linePatternDot);

            Rectangle linePatternDashDotRect = new Rectangle(3 * singleLineWidth, 0, singleLineWidth, height2);
            linePatternDashDot.Rectangle = linePatternDashDotRect;
            allLinePatterns.Add(linePatternDashDot);

            Rectangle linePatternDashDotDotRect = new Rectangle(4 * singleLineWidth, 0, singleLineWidth + 4 * borderSize, height2);
            linePatternDashDotDot.Rectangle = linePatternDashDotDotRect;
            allLinePatterns.Add(linePatternDashDotDot);

            // For Arabic, each rectangle is passed through DrawingUtils.rtl with the control
            // bounds minus the border; the list order stays the same.
            if (GlobalFlags.IsArabic)
            {
                Rectangle bpunds = new Rectangle(0, 0,
                    this.Width - borderSize,
                    this.Height - borderSize);
                foreach (LinePatternRectangle lp in allLinePatterns)
                {
                    lp.Rectangle = DrawingUtils.rtl(GlobalFlags.IsArabic, lp.Rectangle, bpunds);
                }
            }

            // Rounding goes by list position, so Solid gets RoundLeft and DashDotDot gets
            // RoundRight, even after mirroring.
            allLinePatterns[0].RoundLeft = true;
            allLinePatterns[allLinePatterns.Count - 1].RoundRight = true;
            // Solid is always preselected here; the Paint handler then switches to LinePattern if
            // it differs.
            SelectedLinePattern = linePatternSolid;
            SelectedLinePattern.IsClicked = true;
            this.Invalidate();
        }

        /// <summary>
        /// Moves the IsClicked mark from the current segment to the one whose pattern equals
        /// LinePattern.
        /// </summary>
        private void UpdateSelectedLinePattern()
        {
            if (SelectedLinePattern.LinePattern == LinePattern) 
                return;

            SelectedLinePattern.IsClicked = false;

            foreach (LinePatternRectangle lpr in allLinePatterns)
            {
                if (lpr.LinePattern == LinePattern)
                {
                    if (lpr.LinePattern == LinePattern)
                    {
                        lpr.IsClicked = true;
                        SelectedLinePattern = lpr;
                        return;
                    }
                }
            }
        }

        private void LinePatternControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Kept to tell whether the click changed the selection; clicking the current segment
            // clears and resets its IsClicked, then returns without an event.
            LinePatternRectangle oldSelectedLinePattern = SelectedLinePattern;

            SelectedLinePattern.IsClicked = false;
            foreach (LinePatternRectangle lpr in allLinePatterns)
            {
                if (lpr.Rectangle.Contains(e.Location))
                {
                    lpr.IsClicked = true;
                    SelectedLinePattern = lpr;
                    break;
                }
            }

            if (SelectedLinePattern == oldSelectedLinePattern)
            {
                return;
            }

            // The property is updated before the event is raised, so handlers already see the new
            // value.
            LinePattern = SelectedLinePattern.LinePattern;
             
            this.Invalidate();

            HandleLinePatternChanged();
        }

        private void LinePatternControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Each HandleMouseMove may set this shared ref flag; repainting happens only if some
            // segment's hover state changed.
            bool mouseHoverChanged = false;
            linePatternSolid.HandleMouseMove(e.Location, ref mouseHoverChanged);
            linePatternDash.HandleMouseMove(e.Location, ref mouseHoverChanged);
            linePatternDot.HandleMouseMove(e.Location, ref mouseHoverChanged);
            linePatternDashDot.HandleMouseMove(e.Location, ref mouseHoverChanged);
            linePatternDashDotDot.HandleMouseMove(e.Location, ref mouseHoverChanged);

            if (mouseHoverChanged)
            {
             
                this.Invalidate();
            }
        }

        private void LinePatternControl_MouseLeave(object sender, EventArgs e)
        {
            // Clears hover on all five segments so none stays drawn in the hover state after the
            // pointer leaves.
            linePatternSolid.IsMouseHover = false;
            linePatternDash.IsMouseHover = false;
            linePatternDot.IsMouseHover = false;
            linePatternDashDot.IsMouseHover = false;
            linePatternDashDotDot.IsMouseHover = false;

            
            this.Invalidate();
        }

        private void HandleLinePatternChanged()
        {
            // Skips raising when no handler is attached.
            if (LinePatternChanged != null)
            {
                LinePatternChanged();
            }
        }
        #endregion

        #region Component

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None keeps the control from rescaling, so the pixel sizes from
        /// InitDesigner and PrepareItems stay as set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.None;
        }
        #endregion
    }
}
