using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TickerDrawings.Patterns.ElliottWave
{
    /// <summary>
    /// Elliott wave triple combination with six control points. The first point has no label.
    /// </summary>
    public class ElliottWaveTripleComboObject : ElliottWaveBase
    {
        public override string[] LabelsText
        {
            get
            {
                // This array must have the same length as ControlPointNum, which is six here.
                return new string[] { "", "(W)", "w", "(X)", "(Y)", "(Z)" };
            }
        }

        public override int ControlPointNum
        {
            get { return 6;}
        }

        public override void InitElliott()
        {
            base.InitElliott();
        }
    }
}
