/*
 * Builds chart indicators. Each class adds its parameters in its constructor through AddParam and
 * keeps matching public fields, which Run reads (N, PERIOD, SOURCE and similar). Run always stores
 * the given provider in DataProvider first, before any price series such as C, H, HIGH, LOW or
 * CLOSE is used. It then combines those series with FormulaBase helpers into FormulaData results,
 * sets a Name and display attributes on each, and returns the chosen results in a FormulaPackage,
 * in the order the array lists them. CreateOnMainArea is set to true in some constructors and left
 * unset in others.
 */
using System;
using System.Linq;
using TickerChartLib;
using Common;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Momentum convergence/divergence: per-bar close change, smoothed, then the gap between two
    /// moving averages of that smoothed series, smoothed once more.
    /// </summary>
    public class MICD : FormulaBase
    {
        public double N;
        public double N1;
        public double N2;

        public MICD()
            : base()
        {
            // The three periods default to 3, 10 and 20; the fields N, N1 and N2 carry the same
            // names as these parameters.
            AddParam("N", "3", "1", "100", "", FormulaParamType.Double);
            AddParam("N1", "10", "1", "100", "", FormulaParamType.Double);
            AddParam("N2", "20", "1", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Close minus close shifted by one bar through Ref, so each value is a one-bar change;
            // it is named but not returned.
            FormulaData MTM = C - Ref(C, -1);
            MTM.Name = "MI";
            // SMA of the change over N bars with weight 1; AMTM feeds DIF only through a one-bar
            // Ref shift.
            FormulaData AMTM = SMA(MTM, N, 1);
            AMTM.Name = "AMI";
            // Short average minus long average of the shifted AMI series. With the defaults, DIF
            // is above zero when the 10-bar average sits above the 20-bar one.
            FormulaData DIF = MA(Ref(AMTM, -1), N1) - MA(Ref(AMTM, -1), N2);
            DIF.Name = "DIF";
            // The last smoothing uses the constant 10, whatever N, N1 or N2 are set to.
            FormulaData MICD = SMA(DIF, 10, 1);
            MICD.Name = "MICD";
            // Only DIF and MICD are returned; MI and AMI are built but left out of the package.
            return new FormulaPackage(new FormulaData[] { DIF, MICD });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "MICD"; }
        }
    }

    /// <summary>
    /// Ratio of close to the close N bars away, smoothed over N bars; only the smoothed line is
    /// returned.
    /// </summary>
    public class RC : FormulaBase
    {
        public double N;
        
        public RC()
            : base()
        {
            AddParam("N", "50", "1", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Ref is given -N, so N is negated here. Example: close 110 over a shifted close of
            // 100 gives 1.1, and equal closes give 1.0.
            FormulaData RC = C / Ref(C, -N);
            RC.Name = "RC";

            // The ratio is shifted one more bar before the SMA, which uses period N and weight 1,
            // so N sets both the ratio lag and the smoothing length.
            FormulaData ARC = SMA(Ref(RC, -1), N, 1);
            ARC.Name = "ARC";

            return new FormulaPackage(new FormulaData[] { ARC });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Rate of Change"; }
        }
    }

    /// <summary>
    /// Extends the RC pipeline with a two-average difference and a final smoothing, returning DIF
    /// and RCCD.
    /// </summary>
    public class RCCD : FormulaBase
    {
        public double N;
        public double N1;
        public double N2;

        public RCCD()
            : base()
        {
            AddParam("N", "59", "1", "100", "", FormulaParamType.Double);
            AddParam("N1", "21", "1", "100", "", FormulaParamType.Double);
            AddParam("N2", "28", "1", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Same ratio as RC, with default N of 59.
            FormulaData RC = C / Ref(C, -N);
            RC.Name = "RC";

            FormulaData ARC = SMA(Ref(RC, -1), N, 1);
            ARC.Name = "ARC";
            
            // Averages of ARC shifted one bar, over N1 (default 21) minus N2 (default 28).
            FormulaData DIF = MA(Ref(ARC, -1), N1) - MA(Ref(ARC, -1), N2);
            DIF.Name = "DIF";

            // Smooths DIF with N, the same period used for the ratio lag and the ARC smoothing,
            // not N1 or N2.
            FormulaData RCCD = SMA(DIF, N, 1);
            RCCD.Name = "RCCD";

            return new FormulaPackage(new FormulaData[] { DIF, RCCD });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Rate of Change Convergence Divergence"; }
        }
    }

    /// <summary>
    /// Signed relative change between close and the close N bars away.
    /// </summary>
    public class SRMI : FormulaBase
    {
        public double N;

        public SRMI()
            : base()
        {
            AddParam("N", "9", "1", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // The divisor is the larger of the two prices. Falling, close 90 against 100 gives
            // (90-100)/100 = -0.1. Rising, close 110 against 100 gives 10/110 ≈ 0.0909. Equal
            // closes give 0. For positive prices the result stays between -1 and 1.
            FormulaData SRMI = IF(C < Ref(C, -N), (C - Ref(C, -N)) / Ref(C, -N), IF(C == Ref(C, -N), 0, (C - Ref(C, -N)) / C));

            return new FormulaPackage(new FormulaData[] { SRMI });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "SRMI"; }
        }
    }

    /// <summary>
    /// Takes no parameters and wraps ADLG, passing the number of bars in the provider.
    /// </summary>
    public class ADLineGeneral : FormulaBase
    {
        public ADLineGeneral()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // DP.Count is passed directly, so the helper receives the full bar count instead of a
            // period setting.
            FormulaData ADLineGeneral = ADLG(DP.Count);
            ADLineGeneral.Name = "ADLineGeneral";
            // Drawn as colour sticks, green for up and red for down.
            ADLineGeneral.SetAttrs("COLORSTICK,UpColorGreen,DownColorRed");
            return new FormulaPackage(new FormulaData[] 
            {
                ADLineGeneral
            });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "ADLine General index"; }
        }
    }

    /// <summary>
    /// Same shape as ADLineGeneral, but built from ADLS with the provider's bar count.
    /// </summary>
    public class ADLineSector : FormulaBase
    {
        public ADLineSector()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ADLineSector = ADLS(DP.Count);
            ADLineSector.Name = "ADLineSector";
            ADLineSector.SetAttrs("COLORSTICK,UpColorGreen,DownColorRed");
            return new FormulaPackage(new FormulaData[] 
            {
                ADLineSector
            });
        }

        public override string Description
        {
            get { return "Calculate ADLine for sector index"; }
        }

        public override string DisplayName
        {
            get { return "ADLine Sector index"; }
        }
    }

    /// <summary>
    /// Three smoothed moving averages of the median price, each shifted by its own offset, drawn as
    /// Jaw, Teeth and Lips.
    /// </summary>
    public class Alligator : FormulaBase
    {
        /// <summary>
        /// These six fields match the six parameters added below, whose names are mixed case
        /// (Jaw_Length and so on). Lengths default to 13, 8 and 5, offsets to 8, 5 and 3.
        /// </summary>
        public double JAW_LENGTH;
        public double TEETH_LENGTH;
        public double LIPS_LENGTH;
        public double JAW_OFFSET;
        public double TEETH_OFFSET;
        public double LIPS_OFFSET;

        public Alligator()
            : base()
        {
            AddParam("Jaw_Length", "13", "1", "1000", "", FormulaParamType.Double);
            AddParam("Teeth_Length", "8", "1", "1000", "", FormulaParamType.Double);
            AddParam("Lips_Length", "5", "1", "1000", "", FormulaParamType.Double);
            AddParam("Jaw_Offset", "8", "1", "1000", "", FormulaParamType.Double);
            AddParam("Teeth_Offset", "5", "1", "1000", "", FormulaParamType.Double);
            AddParam("Lips_Offset", "3", "1", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Median price per bar. Example: high 12 and low 10 give 11.
            FormulaData Med_Price = (HIGH + LOW) / 2.0;

            // SMMA over the length is shifted by the negated offset through Ref; each of the three
            // lines repeats this with its own pair of fields.
            FormulaData Jaw = Ref(SMMA(Med_Price, JAW_LENGTH), -JAW_OFFSET);
            Jaw.Name = "Jaw";
            Jaw.SetAttrs("UPCOLORBLUE,DownColorBlue,Width2,StyleSolid, Normal");
            FormulaData Teeth = Ref(SMMA(Med_Price, TEETH_LENGTH), -TEETH_OFFSET);
            Teeth.Name = "Teeth";
            Teeth.SetAttrs("UPCOLORRED,DownColorRed,Width2,StyleSolid, Normal");
            FormulaData Lips = Ref(SMMA(Med_Price, LIPS_LENGTH), -LIPS_OFFSET);
            // This series is named "lips" in lower case, unlike Jaw and Teeth.
            Lips.Name = "lips";
            Lips.SetAttrs("UPCOLORGREEN,DownColorGreen,Width2,StyleSolid, Normal");

            return new FormulaPackage(new FormulaData[] { Jaw, Teeth, Lips });
        }

        /// <summary>
        /// Reports how far the shifted lines reach so the chart can allow horizontal room for them.
        /// </summary>
        public override int GetHorizontalShift()
        {
            // The largest of the three offsets, cast to int, which drops any fraction. With the
            // defaults 8, 5 and 3 it returns 8, and an offset of 8.7 would give 8.
            return (int)Math.Max(JAW_OFFSET, Math.Max(TEETH_OFFSET, LIPS_OFFSET));
        }

        public override bool IsHorizontalShiftParamChanged(string changedParamName)
        {
            // An exact, case-sensitive match on the three offset parameter names; any other name,
            // length parameters included, returns false.
            if (changedParamName == "Jaw_Offset" || changedParamName == "Teeth_Offset" || changedParamName == "Lips_Offset")
            {
                return true;
            }
            return false;
        }
               
        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Williams Alligator"; }
        }
    }

    /// <summary>
    /// Applies the CFO helper to a source series picked by name, with a default period of 14.
    /// </summary>
    public class CFO : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";

        public CFO()
            : base()
        {
            // The source defaults to the text CLOSE and is stored as a string parameter.
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.String);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // FML turns the source string into a series, so any name that FML accepts can be used
            // here.
            FormulaData SOURCE_FML = FML(SOURCE);
            // The local variable is also named CFO, so the inherited helper has to be reached
            // through this; an unqualified CFO would refer to the local.
            FormulaData CFO = this.CFO(SOURCE_FML, PERIOD);
            CFO.Name = "ChandeForecastOscillator";
            CFO.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { CFO });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Chande Forecast Oscillator"; }
        }
    }

    /// <summary>
    /// Applies the CMO helper to a named source series, with a default period of 9.
    /// </summary>
    public class CMO : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public CMO()
            : base()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.String);
            AddParam("Period", "9", "1", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData SOURCE_FML = FML(SOURCE);
            // The source series is named S. The oscillator result below is given no name.
            SOURCE_FML.Name = "S";
            // FILLNAN is applied with H as its second argument twice: once to the source before
            // CMO runs, and again to the CMO output. this.CMO reaches the inherited helper.
            FormulaData CFO = FILLNAN( this.CMO(FILLNAN(SOURCE_FML,H), PERIOD), H);
            CFO.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { CFO });
        }

        public override string Description
        {
            get { return "FILLNAN(..,26) This part added by john doe in order to solve the adding of 26 day of fake data to the data provider class"; }
        }

        public override string DisplayName
        {
            get { return "Chande Momentum Oscillator"; }
        }
    }

    /// <summary>
    /// Applies the COG helper to a named source series over PERIOD bars, default 14.
    /// </summary>
    public class COG : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public COG()
            : base()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.String);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData SOURCE_FML = FML(SOURCE);
            // FILLNAN takes the source series itself as its second argument, not a price series.
            FormulaData COG = FILLNAN(this.COG(SOURCE_FML, PERIOD), SOURCE_FML);
            COG.Name = "COG";
            COG.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { COG});
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Center Of Gravity"; }
        }
    }

    /// <summary>
    /// Overlays a comparison line on the main price area and adds a single string parameter for the
    /// symbol.
    /// </summary>
    public class CompareWithCompany : FormulaBase
    {
        public string COMPARE_SYMBOL = "";

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Compare With Company"; }
        }

        /// <summary>
        /// The formula name comes from TypeName in upper case, not from DisplayName.
        /// </summary>
        public override string FormulaName
        {
            get { return TypeName.ToUpper(); }
        }
        /// <summary>
        /// Returning false tells the base not to include parameters that still hold their default
        /// values.
        /// </summary>
        public override bool IncludeParamsWithDefaults
        {
            get { return false; }
        }

        public CompareWithCompany()
            : base()
        {
            // Sets the line to draw on the main price area instead of a separate pane.
            CreateOnMainArea = true;
            // Compare_Symbol starts empty. Run does not pass the COMPARE_SYMBOL field to
            // ComapreWith explicitly.
            AddParam("Compare_Symbol", "", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // ComapreWith takes no arguments. The three Compare classes call it the same way and
            // differ only in the name and colour they set.
            FormulaData CCC = ComapreWith();
            CCC.Name = "CompareWithCompany";
            CCC.SetAttrs("UpColorGreen,DownColorGreen,LINETHICK4,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { CCC });
        }
    }

    /// <summary>
    /// Same ComapreWith overlay as CompareWithCompany, with no parameters, drawn in purple.
    /// </summary>
    public class CompareWithGeneral : FormulaBase
    {
        
        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Compare With General"; }
        }

        public CompareWithGeneral()
            : base()
        {
            CreateOnMainArea = true;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData CCG = ComapreWith();
            CCG.Name = "CompareWithGeneral";
            CCG.SetAttrs("UpColorPurple,DownColorPurple,LINETHICK4,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { CCG });
        }
    }

    /// <summary>
    /// Same ComapreWith overlay with no parameters, drawn in aqua.
    /// </summary>
    public class CompareWithSector : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Compare With Sector"; }
        }

        public CompareWithSector()
            : base()
        {
            CreateOnMainArea = true;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData CCS = ComapreWith();
            CCS.Name = "CompareWithSector";
            CCS.SetAttrs("UpColorAqua,DownColorAqua,LINETHICK4,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { CCS });
        }
    }

    /// <summary>
    /// Runs the CoppockCurve helper on a source series picked by name, with no period parameter.
    /// </summary>
    public class CoppockCurve : FormulaBase
    {
        public string SOURCE = "";
        public CoppockCurve()
            : base()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData SOURCE_FML = FML(SOURCE);
            FormulaData COC = CoppockCurve(SOURCE_FML);
            COC.Name = "CoppockCurve";
            COC.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { COC});
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Coppock Curve"; }
        }
    }

    /// <summary>
    /// Builds the force index from the EFI helper, plus a signal line, with no parameters.
    /// </summary>
    public class EFI : FormulaBase
    {
        public string SOURCE = "";

        public EFI()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The helper takes no arguments, so the result depends only on the data provider set
            // above.
            FormulaData SOURCE_FML = EFI();
            
            SOURCE_FML.Name = "Elder Force Index";
            SOURCE_FML.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            
            // The signal is a 2-bar EMA of the force index. The call is qualified with FormulaBase
            // because the local variable is named EMA.
            FormulaData EMA =  FormulaBase.EMA(SOURCE_FML, 2);
            EMA.Name = "Signal";
            EMA.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            
            return new FormulaPackage(new FormulaData[] { SOURCE_FML,EMA });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Elder Force Index"; }
        }
    }

    /// <summary>
    /// Produces a Fish line from the period and a Trigger line derived from Fish.
    /// </summary>
    public class EhlerFisherTransform : FormulaBase
    {
        public double PERIOD;
        public EhlerFisherTransform()
            : base()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // PERIOD, default 14, is the only input.
            FormulaData Fish = EhlerFisherTransform_Fish(PERIOD);
            Fish.Name = "Fish";
            Fish.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            // Trigger is computed from Fish and then passed through FILLNAN with Fish as the
            // second argument.
            FormulaData Trigger = FILLNAN( EhlerFisherTransform_Trigger(Fish), Fish);
            Trigger.Name = "Trigger";
            Trigger.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            
            return new FormulaPackage(new FormulaData[] { Fish, Trigger});
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Ehler Fisher Transform"; }
        }
    }

    /// <summary>
    /// Bull and bear power lines, drawn on the main area, with a period and a moving-average type
    /// given as text.
    /// </summary>
    public class ElderRay : FormulaBase
    {
        public double PERIOD;
        public string MA_TYPE = "";
        public ElderRay()
            : base()
        {
            CreateOnMainArea = true;
            
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Double);
            // The MA type defaults to the text MA; ParseSTDMA converts it when Run is called.
            AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // ParseSTDMA runs once for each line, so both lines use the same parsed type and the
            // same PERIOD.
            FormulaData BullPower = ElderRay_BullPower(PERIOD, ParseSTDMA(MA_TYPE));
            BullPower.Name = "Bull Power";
            BullPower.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            FormulaData BearPower = ElderRay_BearPower(PERIOD, ParseSTDMA(MA_TYPE));
            BearPower.Name = "Bear Power";
            BearPower.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            
            return new FormulaPackage(new FormulaData[] { BullPower, BearPower});
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Elder Ray"; }
        }
    }

    /// <summary>
    /// Wraps the ET helper with no parameters. The local is named _ET so that ET() still refers to
    /// the helper.
    /// </summary>
    public class ET : FormulaBase
    {
        public ET()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData _ET = ET();
            _ET.Name = "Elder Thermometer";
            _ET.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            
            return new FormulaPackage(new FormulaData[] { _ET });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Elder Thermometer"; }
        }
    }

    /// <summary>
    /// Draws two bands from the FCB helper on the main area.
    /// </summary>
    public class FCB : FormulaBase
    {
        public double PERIOD;

        public FCB()
            : base()
        {
            CreateOnMainArea = true;
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The helper returns an array. Index 0 is used as the upper line and index 1 as the
            // lower, so at least two elements are needed.
            FormulaData[] MLA = FCB(PERIOD);

            // Each band is passed through FILLNAN with close as the second argument, then named
            // HIGH or LOW.
            FormulaData ML1 = FILLNAN(MLA[0], C);
            ML1.Name = "HIGH";
            ML1.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            FormulaData ML2 = FILLNAN(MLA[1], C);
            ML2.Name = "LOW";
            ML2.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { ML1, ML2 });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Fractal Chaos Bands"; }
        }
    }

    /// <summary>
    /// Single oscillator from the FCO helper, which takes no period.
    /// </summary>
    public class FCO : FormulaBase
    {
        public FCO()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The FCO output goes through FILLNAN with close as the second argument before it is
            // named.
            FormulaData FO = FILLNAN(FCO(), C);
            FO.Name = "Fractal Chaos Oscillator";
            FO.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { FO });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Fractal Chaos Oscillator"; }
        }
    }

    /// <summary>
    /// Horizontal retracement levels between the highest high and lowest low of the last PERIOD
    /// bars.
    /// </summary>
    public class Fibonnaci : FormulaBase
    {
        public double PERIOD;
        public Fibonnaci()
            : base()
        {
            // The default of 100 is the same value as the fourth argument, 100.
            AddParam("Period", "100", "1", "100", "", FormulaParamType.Double);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A and B are rolling highest high and lowest low; only their final values are used
            // below.
            FormulaData A = HHV(H, PERIOD);
            A.Name = "A";
            
            FormulaData B = LLV(L, PERIOD);
            B.Name = "B";

            // BACKSET's result is multiplied by A's last value, so HH is nonzero only where
            // BACKSET is nonzero. LL is built the same way from B.
            FormulaData HH = BACKSET(ISLASTBAR, PERIOD) * (FormulaData)A.LASTDATA;
            HH.Name = "HH";
            HH.SetAttrs("Width2");

            FormulaData LL = BACKSET(ISLASTBAR, PERIOD) * (FormulaData)B.LASTDATA;
            LL.Name = "LL";
            LL.SetAttrs("Width2");

            FormulaData Height = HH - LL;
            Height.Name = "Height";
            
            // Levels at 38.2%, 50% and 61.8% of the range above LL. Example: HH 120 and LL 100
            // give a Height of 20, so A1 = 107.64, A2 = 110 and A3 = 112.36.
            FormulaData A1 = LL + Height * 0.382;
            A1.Name = "A1";
            
            FormulaData A2 = LL + Height * 0.5;
            A2.Name = "A2";
            
            FormulaData A3 = LL + Height * 0.618;
            A3.Name = "A3";

            // Hides the text labels of the five returned lines. Height, A and B are not returned.
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);
            SETTEXTVISIBLE(A3, false);

            return new FormulaPackage(new FormulaData[] { HH,LL,A1,A2,A3 });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Fibonnaci"; }
        }
    }

    /// <summary>
    /// Wraps the GRI helper over PERIOD bars, default 14. this is needed because the local variable
    /// is named GRI.
    /// </summary>
    public class GRI : FormulaBase
    {
        public double PERIOD;
        public GRI()
            : base()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData GRI = this.GRI(PERIOD);
            GRI.Name = "Gopalakrishnan Range Index";
            GRI.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { GRI });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Gopalakrishnan Range Index"; }
        }
    }

    /// <summary>
    /// Rolling highest HIGH over PERIOD bars, drawn on the main area. It is qualified with
    /// FormulaBase because the local variable is named HHV.
    /// </summary>
    public class HighestHighValue : FormulaBase
    {
        public double PERIOD;
        public HighestHighValue()
            : base()
        {
            CreateOnMainArea = true;
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData HHV = FormulaBase.HHV(HIGH, PERIOD);
            HHV.Name = "Highest High Value";
            HHV.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { HHV });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "Highest High Value"; }
        }
    }

    /// <summary>
    /// Three VIDYA lines on the main area: top from HIGH, middle from CLOSE and bottom from LOW,
    /// each with the factor 0.8.
    /// </summary>
    public class HLBAND : FormulaBase
    {
        public double PERIOD;
        
        public HLBAND()
            : base()
        {
            CreateOnMainArea = true;
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The top and bottom lines use the full PERIOD and are drawn at width 1.
            FormulaData TOP = this.VIDYA(HIGH, PERIOD, 0.8);
            TOP.Name = "Top";
            TOP.SetAttrs("UpColorBlue,DownColorBlue,Width1,StyleSolid,Normal");

            // The middle line uses half the period and is drawn at width 2. Example: the default
            // 14 gives 7, and a period of 1 gives 0.5.
            FormulaData MID = this.VIDYA(CLOSE, PERIOD / 2.0, 0.8);
            MID.Name = "Mid";
            MID.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            FormulaData BOT = this.VIDYA(LOW, PERIOD, 0.8);
            BOT.Name = "Bot";
            BOT.SetAttrs("UpColorBlue,DownColorBlue,Width1,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { TOP, MID, BOT });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "High/Low Band"; }
        }
    }

    /// <summary>
    /// Per-bar range with no parameters.
    /// </summary>
    public class HML : FormulaBase
    {
        public HML()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // High minus low for each bar. Example: high 105 and low 98 give 7. No Name is set on
            // this series.
            FormulaData HL= HIGH - LOW;
            HL.SetAttrs("UpColorBlack,DownColorBlack,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { HL });
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get { return "High Minus Low"; }
        }
    }

}
