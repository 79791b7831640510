using TickerChartLib;

namespace FML
{
    public class PPO : FormulaBase
    {
        public double LONG, SHORT;
        public string SOURCE = "", MA_TYPE = "";
        public PPO()
        {
            base.AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.CMBX);
            base.AddParam("LONG", "26", "1", "1000", "", FormulaParamType.NUMBER);
            base.AddParam("SHORT", "12", "1", "1000", "", FormulaParamType.NUMBER);
            base.AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.CMBX);
        }

        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData S = FML(SOURCE); S.Name = "S";
            FormulaData Q = MATYPE(FormulaBase.ParseSTDMA(MA_TYPE), S, SHORT); Q.Name = "Param1";
            FormulaData P = MATYPE(FormulaBase.ParseSTDMA(MA_TYPE), S, LONG); P.Name = "Param2";
            // Dividing by the long average makes the line independent of the price level. A short
            // average of 102 against a long one of 100 gives (102-100)/100*100 = 2.
            FormulaData PPO = (Q - P) / P * 100; PPO.Name = "PPO";
            PPO.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { PPO }, "");
        }
        public override string Description
        {
            get
            {
                return "An indicator which attempts to assess the momentum of price activity by the use of two or more moving averages, for a predefined time frame period.";
            }
        }

        public override string DisplayName
        {
            get
            {
                // Display name for the indicator in the indicator list
                return "Price Oscillator";
            }
        }
    }
}
