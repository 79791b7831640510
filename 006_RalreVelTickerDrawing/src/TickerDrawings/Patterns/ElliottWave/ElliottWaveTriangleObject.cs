/*
 * Describes a six-point Elliott wave triangle by giving ElliottWaveBase its label texts and point
 * count.
 */
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TickerDrawings.Patterns.ElliottWave
{
    public class ElliottWaveTriangleObject : ElliottWaveBase
    {
        public override string[] LabelsText
        {
            get
            {
                // Each read builds a new array; its six entries must stay in step with
                // ControlPointNum.
                return new string[] { "", "(A)", "(B)", "(C)", "(D)", "(E)" };
            }
        }

        public override int ControlPointNum
        {
            get { return 6; }
        }

        public override void InitElliott()
        {
            base.InitElliott();
        }
    }
}
