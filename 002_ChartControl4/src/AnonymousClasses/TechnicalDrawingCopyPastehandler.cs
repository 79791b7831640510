/*
 * Copies the selected technical drawing on a chart and pastes clones of it back onto the same
 * chart, shifted vertically. Copy stores a memory clone of the object manager's selected object.
 * Each Paste clones that stored copy again, moves its control points along the Y axis by a growing
 * offset, adds it to the object manager's objects and asks for a redraw. The offset restarts after
 * each new Copy, so repeated pastes of one copy are spaced apart instead of stacking.
 */
using ChartControl4;
using Common;
using Common.ServerLogger;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace ChartControl4.AnonymousClasses
{
    class TechnicalDrawingCopyPastehandler
    {
        private TickerChartChartControl _chartControl = null;
        /// <summary>
        /// Clone of the last copied drawing; it is only ever cloned again in this class, never
        /// added to the chart itself.
        /// </summary>
        private RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject _copyObject = null;

        /// <summary>
        /// True from a Copy until the next Paste finishes, which makes that paste restart the
        /// offset at 20 rather than add to it.
        /// </summary>
        private bool _singlePaste = false;
        private float _offsetY = 0;

        public TechnicalDrawingCopyPastehandler(TickerChartChartControl chartControl)
        {
            this._chartControl = chartControl;
        }

        bool PasteTest()
        {
            bool result = false;

            if (this._chartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject != null)
            {
                result = true;
            }

            return result;
        }

        bool CopyTest()
        {
            bool result = false;

            if (this._copyObject != null)
            {
                result = true;
            }

            return result;
        }

        public void Copy()
        {
            try
            {
                // PasteTest only checks that a drawing is selected; with nothing selected, any
                // earlier copy is kept as it was.
                if (PasteTest() == false) return;

                this._singlePaste = true;
                this._copyObject = null;

                this._copyObject = ObjectManager.MemoryCloneObject(this._chartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void Paste()
        {
            try
            {
                if (CopyTest() == false) return;

                float offset = 20;

                // The first paste after a copy uses 20; each later paste adds 20, giving 20, 40
                // and 60 for three pastes.
                if (this._singlePaste == false)
                {
                    this._offsetY += offset;
                }
                else
                {
                    this._offsetY = offset;
                }

                // Cloning the stored copy again leaves it unchanged, so every paste starts from
                // the same original points.
                RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject obj = ObjectManager.MemoryCloneObject(this._copyObject);

                obj.SetObjectManager(this._chartControl.TickerChartControl_TechnicalDrawings.ObjectManager);

                PointF[] points = obj.ToPoints(obj.ControlPoints);

                // Each point keeps its X value and takes the value found at its converted Y plus
                // the offset, read back through the selected area's Y axis.
                for (int i = 0; i < this._copyObject.ControlPoints.Length; i++)
                {
                    //
                    // userd offset only in y direction
                    //

                    TickerChartLib.ObjectPoint pt = new TickerChartLib.ObjectPoint(obj.ControlPoints[i].X,
                        this._chartControl.ChartWinControl1.Chart.SelectedArea.AxisY.GetValueFromY(points[i].Y + this._offsetY));

                    obj.ControlPoints[i] = pt;
                }



                this._chartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Add(obj);


                this._chartControl.ChartNeedRedraw();

                this._singlePaste = false;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
