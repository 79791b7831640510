/*
 * Defines small chart formulas on TickerChartLib.FormulaBase, grouped in a "final" region and a
 * "draft" region that holds MI. Each constructor registers its inputs with AddParam, and Run reads
 * the public fields with matching names (N, M, PERIOD, SOURCE, INDI). Every Run first assigns
 * DataProvider, then combines built-in series such as C, VOL or STOCK, or evaluates another
 * formula by name through FML. It sets names and style attributes and returns the series in a
 * FormulaPackage with an empty second argument.
 */
namespace FML
{
    #region final
    public class AccumulatedNetValue : TickerChartLib.FormulaBase
    {
        public AccumulatedNetValue()
        {

        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            // DataProvider is set before any series or nested FML call is evaluated, as in every
            // Run in this file.
            DataProvider = DP;
            // Evaluates the NetValue output of the LiquidityValue formula and passes it to SUM
            // with a period argument of 0.
            TickerChartLib.FormulaData AccumulatedNetValue = SUM(FML("LiquidityValue[NetValue]"), 0D);
            AccumulatedNetValue.Name = "AccumulatedNetValue";
            AccumulatedNetValue.SetAttrs("UpColorBlue,DownColorBlue,Width1,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { AccumulatedNetValue }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Accumulated Liquidity Net Value";
            }
        }
    }
    public class DotLine : TickerChartLib.FormulaBase
    {
        public double N;
        public DotLine()
        {
            // N defaults to 0, is bounded from 0 to 20000, and is the level the line is drawn at.
            base.AddParam("N","0","0","20000", "", TickerChartLib.FormulaParamType.ShortText);
        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // Casting the double N to FormulaData gives a series at that constant value. The
            // dashed red style sets it apart from HL, which sets no attributes.
            TickerChartLib.FormulaData DotLine = (TickerChartLib.FormulaData)N;
            DotLine.SetAttrs("StyleDash,ColorRed");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { DotLine }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Dot Horizon Line";
            }
        }
    }
    public class EMA : TickerChartLib.FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public EMA()
        {
            CreateOnMainArea = true;
            // Source is a radio list with default "CLOSE", and Period defaults to 12 within 1 to
            // 1000. Run reads them through SOURCE and PERIOD.
            base.AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.RadioButtonList);
            base.AddParam("Period", "12", "1", "1000", "",  TickerChartLib.FormulaParamType.ShortText);
        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // SOURCE is cast to FormulaData and given an empty name. The calculation itself uses
            // FML(SOURCE) on the next line, which evaluates the chosen source by name.
            SETNAME((TickerChartLib.FormulaData)SOURCE, "");
            // The full qualification is required. The local variable named EMA is in scope for the
            // whole block, so an unqualified EMA(...) would refer to that local instead of the
            // inherited method.
            TickerChartLib.FormulaData EMA = TickerChartLib.FormulaBase.EMA(FML(SOURCE), PERIOD);
            EMA.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { EMA }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Exponenial Moving Average";
            }
        }
    }
    public class HL : TickerChartLib.FormulaBase
    {
        public double N;
        public HL()
        {
            base.AddParam("N","0","1","20000","", TickerChartLib.FormulaParamType.ShortText);
        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // Whatever N holds becomes the constant level. No SetAttrs call follows, so the series
            // keeps its default styling.
            TickerChartLib.FormulaData Horizon = (TickerChartLib.FormulaData)N;
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { Horizon }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Horizon Line";
            }
        }
    }
    public class MA : TickerChartLib.FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public MA()
        {
            CreateOnMainArea = true;
            base.AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.RadioButtonList);
            base.AddParam("Period", "12", "1", "1000", "", TickerChartLib.FormulaParamType.ShortText);
        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            SETNAME((TickerChartLib.FormulaData)SOURCE, "");
            // Same structure as EMA, using the simple average. The qualification is needed for the
            // same reason: the local MA hides the inherited method.
            TickerChartLib.FormulaData MA = TickerChartLib.FormulaBase.MA(FML(SOURCE), PERIOD);
            MA.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { MA }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Simple Moving Average";
            }
        }
    }
    public class MAIN : TickerChartLib.FormulaBase
    {
        public MAIN()
        {
        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // STOCK is returned whole as the price series. SETNAME("") blanks the formula name,
            // and SETTEXTVISIBLE(M, false) hides text for this series only.
            TickerChartLib.FormulaData M = STOCK;
            M.Name = "M";
            SETNAME("");
            SETTEXTVISIBLE(M, false);
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { M }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "MAIN";
            }
        }
    }
    public class MAIN2 : TickerChartLib.FormulaBase
    {
        public MAIN2()
        {

        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            TickerChartLib.FormulaData M = STOCK;
            M.Name = "M";
            // Unlike MAIN, the series is labelled with STKLABEL, and text visibility is switched
            // off through the overload that takes no series argument.
            SETNAME(M, STKLABEL);
            SETTEXTVISIBLE(false);
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { M }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Stock area show symbol and value";
            }
        }
    }
    public class OverlayV : TickerChartLib.FormulaBase
    {
        public OverlayV()
        {
        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            TickerChartLib.FormulaData V = VOL;
            // The series is given the Name "A" here and is then passed to SETNAME with "V" below.
            V.Name = "A";
            // Drawn as volume sticks with the attribute values HIGH0.2 and Alpha255. No colors are
            // set, unlike the VOL formula.
            V.SetAttrs("VOLSTICK,HIGH0.2,Alpha255");
            SETNAME(V, "V");
            SETTEXTVISIBLE(false);
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] {V }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Volume for overlay";
            }
        }
    }
    public class REF : TickerChartLib.FormulaBase
    {
        public double N;
        public double M;
        public string INDI = "";
        public REF()
        {
            // Indi accepts a symbol or variable expression, default "C", which Run evaluates
            // through FML(INDI). N is the shift and M is the count passed to BACKSET.
            base.AddParam("Indi", "C", "", "", "", TickerChartLib.FormulaParamType.SymbolWithVariables);
            base.AddParam("N", "1", "0", "10000", "", TickerChartLib.FormulaParamType.ShortText);
            base.AddParam("M", "20", "0", "10000", "", TickerChartLib.FormulaParamType.ShortText);
        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // The shift is negated before Ref is called, as in REFC and MI, so an entered N of 1
            // is passed as -1.
            TickerChartLib.FormulaData result = Ref(FML(INDI), -N);
            result.Name = "A";
            // BACKSET receives the ISLASTVALUE flag of the shifted series, the series itself and
            // M. Only its output B is returned, not result.
            TickerChartLib.FormulaData B = BACKSET(ISLASTVALUE(result), result, M);
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { B }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Reference Values";
            }
        }
    }
    public class REFC : TickerChartLib.FormulaBase
    {
        public double N;
        public REFC()
        {
            base.AddParam("N","1", "0", "1000000", "", TickerChartLib.FormulaParamType.ShortText);
        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // this.C is needed because the local C declared in this statement hides the inherited
            // close series throughout the block. The shift is -N, with N allowed up to 1000000.
            TickerChartLib.FormulaData C = Ref(this.C, -N);
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { C }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Reference Close Value";
            }
        }
    }
    public class VOL : TickerChartLib.FormulaBase
    {
        public VOL()
        {

        }
        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // Inside class VOL, the simple name VOL resolves to the inherited volume series.
            // Member lookup finds it before the enclosing type name, and constructors are not
            // found by that lookup.
            TickerChartLib.FormulaData VOLSTICK = VOL;
            // Green for up bars and red for down bars, width 2, solid, drawn as volume sticks.
            VOLSTICK.SetAttrs(",UPCOLORGreen,DOWNCOLORRed,Width2,StyleSolid,VolStick");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { VOLSTICK }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "Volume";
            }
        }
    }
    #endregion
    #region draft
    public class MI : TickerChartLib.FormulaBase
    {
        public double N;
        public MI()
        {
            // N defaults to 12 and is limited to 1 through 100. It sets both the Ref shift and the
            // SMA length.
            base.AddParam("N","12","1","100","", TickerChartLib.FormulaParamType.ShortText);
        }

        public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // A is the close minus the close shifted by -N.
            TickerChartLib.FormulaData A = C - Ref(C, -N);
            A.Name = "A";
            // SMA takes A, length N and weight 1. Both the raw difference A and the smoothed MI
            // are returned as two series.
            TickerChartLib.FormulaData MI = SMA(A, N, 1);
            MI.Name = "MI";
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { A, MI }, "");
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "MI";
            }
        }
    }

    #endregion

}
