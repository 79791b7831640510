using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// On Balance Volume: the running total of volume, added when the source rises and taken off
    /// when it falls.
    /// </summary>
    public class OBV : FormulaBase
    {
        public string SOURCE = "";

        public OBV()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STDINPUT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData S = FML(SOURCE);
            FormulaData OBV = FILLNAN(SUM(IF(S > Ref(S, -1), VOLUME, IF(S < Ref(S, -1), -VOLUME, 0)), 0), S);
            OBV.Name = "OBV";
            OBV.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { OBV }, "");
        }

        public override string DisplayName
        {
            get { return "On Balance Volume"; }
        }
    }
}
