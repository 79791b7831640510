/*
 * Pins a text area to a screen position, not a chart value. The first control point's pixel
 * location is saved after creation and during moves. Draw converts it back into a chart value on
 * every redraw that is not part of a move.
 */
using System.Drawing;
using TickerChartLib.Services;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments
{
    public class AnchordTextAreaObject : TextAreaObject
    {
        #region Class Members

        [FieldTagName("PinPoint")]
        private PointF pinPoint;

        #endregion Class Members

        #region Drawing

        public override void Draw(Graphics g)
        {
            // Both X and Y equal to 0 reads as no pin, so that position is re-captured from the
            // control point rather than applied.
            if (!this.InMove && !pinPoint.IsEmpty)
            {
                FormulaArea area = Area;
                ControlPoints[0] = Manager.GetValueFromPos(pinPoint.X, pinPoint.Y, ref area);
            }
            else
                pinPoint = ToPointF(ControlPoints[0]);

            base.Draw(g);
        }

        #endregion Drawing

        #region Hidden from User

        protected internal override void CreationFinished()
        {
            base.CreationFinished();

            pinPoint = ToPointF(ControlPoints[0]);
        }

        protected override void ExtraHandleSynchronizingPropertiesWhichCalculatedInDrawMode(BaseObject curObject)
        {
            ControlPoints = (ObjectPoint[])curObject.ControlPoints.Clone();

            // A null lookup keeps the current pin, while the cloned control points are taken over
            // regardless.
            object val = ObjectCustomAttributesService.GetNonPublicFieldValueUsingFieldCustomAtrribute(curObject, "pinPoint");
            if (val != null)
                this.pinPoint = (PointF)val;
        }

        #endregion Hidden from User

        #region Constructor

        public AnchordTextAreaObject()
        {
            pinPoint = PointF.Empty;
        }

        #endregion Constructor
    }
}
