/*
 * Shows one text message above a chart window as a shared tooltip whose window region is a box
 * with a tail at the bottom. Setting ToolTipText stores the text and arms a one-shot flag.
 * HandleToolTipOnShown closes the tip if no text was set since the last show, then clears the
 * flag. OnPaint passes painting to DrawingUtils.paintMe. DoPaintMe re-measures the text, resizes
 * the control, rebuilds the clipping region and outline path, and draws both. Every size change
 * re-runs placement so the tip stays centred above the requested point.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using FenvoVo.ToolTips;
using TickerChartLib;
using RalreVel.TickerDrawing;
using ObtaRia;
using Strings = Microsoft.VisualBasic.Strings;

namespace ChartControl4.Views.ToolTips
{
    public class BaseObjectImageToolTip : ChartCustomToolTipBase, IPainter
    {
        /// <summary>
        /// Armed by the ToolTipText setter and cleared by HandleToolTipOnShown, so each text
        /// assignment keeps the tip open for one show only.
        /// </summary>
        private bool m_ShowToolTipHintRequested;
        /// <summary>
        /// Until text is set, CalculateSize does nothing, m_TriangleGraphicsPath stays null and
        /// DoPaintMe draws nothing.
        /// </summary>
        private bool m_TextSet;
        private string m_WelcomeText;
        private static BaseObjectImageToolTip m_Instance;
        /// <summary>
        /// Outline path drawn by DoPaintMe; CalculateSize rebuilds it on every paint and disposes
        /// the previous one first.
        /// </summary>
        private GraphicsPath m_TriangleGraphicsPath;

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.ChartBaseObjectToolTip; }
        }


        public string ToolTipText
        {
            set
            {
                m_TextSet = true;
                m_WelcomeText = value;
                m_ShowToolTipHintRequested = true;
            }
        }

        public BaseObjectImageToolTip()
        {
            Alignment = ToolTipAlignment.TopCenterParent;
            Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            Size = new Size(600, 80);
            SizeChanged += BaseObjectImageToolTip_SizeChanged;
            ToolTipCustomLocationRequested += BaseObjectImageToolTip_CustomLocationRequested;
        }

        /// <summary>
        /// Centres the tip on curBounds.X and places its bottom 10 pixels above curBounds.Y. Only
        /// the left edge is clamped: with working area X 0, Width 600 and curBounds.X 100, Left is
        /// max(0, 100 - 300) = 0.
        /// </summary>
        void BaseObjectImageToolTip_CustomLocationRequested(Control parent, Rectangle curBounds)
        {
            var myForm = parent as TickerChartLib.TickerForm.ChartWinControl;
            if (myForm == null)
                return; // only chart window relevant
            var newRequestedPosition = new Point(curBounds.X, curBounds.Y);
            var myScreen = Screen.FromPoint(newRequestedPosition);
            Rectangle rect = myScreen.WorkingArea;
            Left = Math.Max(rect.X, newRequestedPosition.X - Width/2);
            Top = newRequestedPosition.Y - Height - 10;
        }

        /// <summary>
        /// Size changes during painting (CalculateSize sets Size), and placement depends on Width
        /// and Height, so it is recomputed here.
        /// </summary>
        void BaseObjectImageToolTip_SizeChanged(object sender, EventArgs e)
        {
            BaseObjectImageToolTip_CustomLocationRequested(ParentControl, AbsoluteBounds);
        }

        /// <summary>
        /// Shared instance, recreated whenever it is null or has been disposed.
        /// </summary>
        public static BaseObjectImageToolTip Instance
        {
            get
            {
                if (m_Instance == null || m_Instance.IsDisposed)
                    m_Instance = new BaseObjectImageToolTip();
                return m_Instance;
            }
        }

        /// <summary>
        /// Width is the measured text width plus 10. Height is the text height plus 20 with a
        /// minimum of 40, leaving the bottom 10 pixels for the tail. A 200 x 30 text gives a 210 x
        /// 50 control.
        /// </summary>
        private void CalculateSize(Graphics g)
        {
            if (!m_TextSet)
                return;
            SizeF textSize = TextUtils.MeasureString(g, m_WelcomeText, Font, 400);
            Size = new Size(
                (int) textSize.Width + 10,
                Math.Max((int) textSize.Height + 10 + 10, 40));
            // The body is the client area without its bottom 10 pixels, and the tail is added
            // below it. The resulting path becomes the window Region, so the control is clipped to
            // that shape.
            using (var path = DrawingUtils.AddTailToRectangle(new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height - 10), 10, TailLocation.Bottom))
            {
                Region = new Region(path);

                if (m_TriangleGraphicsPath != null)
                    m_TriangleGraphicsPath.Dispose(); //release resources
                // The outline follows points 0 to 6 of the tail path, so that path must have at
                // least seven points; otherwise the exception is logged by DoPaintMe. Points 1 to
                // 5 are raised one pixel and points 4 to 6 moved one pixel left, pulling the
                // 1-pixel outline's bottom and right edges in from the region border.
                m_TriangleGraphicsPath = new GraphicsPath();
                m_TriangleGraphicsPath.AddLine(path.PathData.Points[0],
                                               new PointF(path.PathData.Points[1].X, path.PathData.Points[1].Y - 1));
                m_TriangleGraphicsPath.AddLine(new PointF(path.PathData.Points[1].X, path.PathData.Points[1].Y - 1),
                                               new PointF(path.PathData.Points[2].X, path.PathData.Points[2].Y - 1));
                m_TriangleGraphicsPath.AddLine(new PointF(path.PathData.Points[2].X, path.PathData.Points[2].Y - 1),
                                               new PointF(path.PathData.Points[3].X, path.PathData.Points[3].Y - 1));
                m_TriangleGraphicsPath.AddLine(new PointF(path.PathData.Points[3].X, path.PathData.Points[3].Y - 1),
                                               new PointF(path.PathData.Points[4].X - 1, path.PathData.Points[4].Y - 1));
                m_TriangleGraphicsPath.AddLine(new PointF(path.PathData.Points[4].X - 1, path.PathData.Points[4].Y - 1),
                                               new PointF(path.PathData.Points[5].X - 1, path.PathData.Points[5].Y - 1));
                m_TriangleGraphicsPath.AddLine(new PointF(path.PathData.Points[5].X - 1, path.PathData.Points[5].Y - 1),
                                               new PointF(path.PathData.Points[6].X - 1, path.PathData.Points[6].Y));
                m_TriangleGraphicsPath.AddLine(new PointF(path.PathData.Points[6].X - 1, path.PathData.Points[6].Y),
                                               path.PathData.Points[0]);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Any exception is logged and not rethrown, leaving the tip partly drawn.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            try
            {
                CalculateSize(e.Graphics);
                if (m_TriangleGraphicsPath == null)
                    return;
                StringFormat sf = null;
                // Arabic text adds right-to-left direction; both formats centre the text both
                // ways.
                if (GlobalFlags.IsArabic)
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultText, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                else
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultText, StringAlignment.Center, StringAlignment.Center);
                using (var textBrush = new SolidBrush(ForeColor))
                {
                    // Shifting the full-height rectangle up by 5 puts its centre at the centre of
                    // the body, which excludes the 10-pixel tail.
                    TextUtils.DrawString(e.Graphics,
                                         m_WelcomeText,
                                         Font,
                                         textBrush,
                                         new Rectangle(ClientRectangle.X, ClientRectangle.Y - 5,
                                                       ClientRectangle.Width, ClientRectangle.Height),
                                          sf);
                }
                using (var viewPen = new Pen(BorderColor, 1))
                {
                    e.Graphics.DrawPath(viewPen, m_TriangleGraphicsPath);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// If nothing was set since the last show, the tip closes; either way the flag is reset, so
        /// a later show needs new text.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            if (!m_ShowToolTipHintRequested)
            {
                Close();
            }
            m_ShowToolTipHintRequested = false;
            Refresh();
        }
    }
}
