/*
 * Keeps an anchored note at a fixed screen position. When creation ends, the pixel point of the
 * first control point is stored in pinPoint. Each Draw outside a move turns that point back into a
 * chart value. During a move, pinPoint is re-taken from the control point instead.
 */
using System.Drawing;
using Common;
using TickerChartLib.Services;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments
{
    public class AnchordNoteTextObject : NoteTextObject
    {
        #region Class Members

        [FieldTagName("PinPoint")]
        private PointF pinPoint;

        #endregion Class Members

        #region Drawing

        public override void Draw(Graphics g)
        {
            // PointF.IsEmpty holds only when X and Y are both 0, so a pin at (0,0) counts as unset
            // and the control point is left unchanged.
            if (!this.InMove && !pinPoint.IsEmpty)
            {
                // Area is copied to a local because a property can't be passed by ref.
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
            // The control points are always replaced. The pin comes through
            // ObjectCustomAttributesService, and a null result leaves this object's pinPoint as it
            // was.
            ControlPoints = (ObjectPoint[])curObject.ControlPoints.Clone();

            object val = ObjectCustomAttributesService.GetNonPublicFieldValueUsingFieldCustomAtrribute(curObject, "pinPoint");
            if (val != null)
                this.pinPoint = (PointF)val;
        }

        #endregion Hidden from User

        #region Constructor

        public AnchordNoteTextObject()
        {
            pinPoint = PointF.Empty;
        }

        #endregion Constructor
    }
}
