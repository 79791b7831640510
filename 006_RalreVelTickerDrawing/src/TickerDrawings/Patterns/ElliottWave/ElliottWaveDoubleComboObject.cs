/*
 * Describes a four-point Elliott wave double combination by giving ElliottWaveBase its label texts
 * and point count.
 */
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TickerDrawings.Patterns.ElliottWave
{
    public class ElliottWaveDoubleComboObject : ElliottWaveBase
    {
        public override string[] LabelsText 
        {
            get
            {
                // Each read builds a new array whose four entries pair with the four control
                // points.
                return new string[] { "", "(W)", "(X)", "(Y)" };
            }
        }

        public override int ControlPointNum
        {
            get { return 4; }
        }

        public override void InitElliott()
        {
            base.InitElliott();
        }
    }
}
