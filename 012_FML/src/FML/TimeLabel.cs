/*
 * Defines chart formulas, each a FormulaBase subclass, that turn bar data from an IDataProvider
 * into a FormulaPackage of named, styled series or drawings. The constructor registers user
 * parameters with AddParam, and some constructors also set CreateOnMainArea. Run stores the
 * provider, builds series from inherited helpers such as HIGH, CLOSE, FML, MA or DRAWTEXT, applies
 * display tokens through SetAttrs, and wraps the outputs in a package. DisplayName gives a label,
 * and Description is empty in all but two classes. No state is shared between classes; each
 * instance keeps only its own parameter fields.
 */
namespace FML
{
    using TickerChartLib;
    using TickerChartLib.DataProvider;
    using TickerChartLib.Services.VolumeProfileTypes;

    /// <summary>
    /// Draws one text label on the bar that NEARESTTIME chooses for the date and time parameters,
    /// styled by a user string.
    /// </summary>
    public class TimeLabel : FormulaBase
    {
        /// <summary>
        /// D and T hold the date and time the label is anchored to. They are doubles because the
        /// constructor registers them as LONGTIME parameters, and Run passes them straight to
        /// NEARESTTIME.
        /// </summary>
        public double D;
        public double T;
        public string TEXT = "";
        public string STYLE = "";

        #region Methods

        /// <summary>
        /// Registers four parameters whose names match the fields D, T, TEXT and STYLE apart from
        /// letter case. Run reads those fields rather than calling anything on the parameter list.
        /// </summary>
        public TimeLabel()
        {
            AddParam("D", "20031231", "0", "100000000", "", FormulaParamType.LONGTIME);
            AddParam("T", "091000", "0", "100000000", "", FormulaParamType.LONGTIME);
            AddParam("Text", "Rumour", "0", "0", "", FormulaParamType.STRING);
            AddParam("Style", "Font(Verdana, 10pt, style=Bold, Italic),ColorRed", "0", "0", "", FormulaParamType.STRING);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // NEARESTTIME(D, T) sets the horizontal position, and C, the close series, supplies
            // the value for the vertical placement. The label text is TEXT, unchanged.
            FormulaData DRAWTEXT1 = DRAWTEXT(NEARESTTIME(D, T), C, TEXT);
            // The series is given a short name before it is styled. Other formulas in this
            // namespace that build a single series often leave it unnamed.
            DRAWTEXT1.Name = "AA";

            // Unlike the other classes, which pass fixed tokens to SetAttrs, this one hands the
            // user-editable STYLE string to SETATTR. The default STYLE value combines a font
            // specification with a colour token, so either kind of token can come from the
            // parameter.
            SETATTR(DRAWTEXT1, STYLE);
            // This call runs after the text series is built and styled, and it takes no series
            // argument.
            SETTEXTVISIBLE(false);

            return new FormulaPackage(new FormulaData[] { DRAWTEXT1 });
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
                return "Draw label at specific time";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Produces one series from the inherited TMF helper, using the Period parameter as its only
    /// argument, and draws it in its own area because CreateOnMainArea is not set.
    /// </summary>
    public class TMF : FormulaBase
    {
        public double PERIOD;

        #region Methods

        public TMF()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The call resolves to the inherited helper of the same name. Its result is renamed to
            // the display text before the attributes are applied.
            FormulaData TMF1 = TMF(PERIOD);
            TMF1.Name = "Twiggs Money Flow";
            TMF1.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { TMF1 });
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
                return "Twiggs Money Flow";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Plots the per-bar mean of high, low and close on the main price area. It has no parameters.
    /// </summary>
    public class TPRICE : FormulaBase
    {
        #region Methods

        public TPRICE()
        {
            CreateOnMainArea = true;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A bar with high 12, low 8 and close 10 gives (12 + 8 + 10) / 3 = 10. The 3d literal
            // keeps the division in floating point.
            FormulaData TPRICE1 = (HIGH + LOW + CLOSE) / 3d;
            TPRICE1.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { TPRICE1 });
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
                return "Typical Price";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Wraps the inherited TrueRange helper in a single green series. There are no parameters, and
    /// the constructor is empty, so the series is not placed on the main area.
    /// </summary>
    public class TR : FormulaBase
    {
        #region Methods

        public TR()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TR1 = TrueRange();
            TR1.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { TR1 });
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
                return "True Range";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Smooths a user-chosen source series with the inherited TRIANGULARMA helper and overlays the
    /// result on the main area.
    /// </summary>
    public class TRIANGULARMA : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";

        #region Methods

        public TRIANGULARMA()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRING);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // FML turns the Source string, which defaults to CLOSE, into a series. The name "S" is
            // set on this intermediate series, but only the smoothed series goes into the package.
            FormulaData FML1 = FML(SOURCE);
            FML1.Name = "S";

            FormulaData TRIANGULARMA1 = TRIANGULARMA(FML1, PERIOD);
            TRIANGULARMA1.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { TRIANGULARMA1 });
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
                return "Triangular Moving Average";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Follows the same Source-then-Period pattern as TRIANGULARMA, but passes the source series to
    /// the inherited TSMA helper instead.
    /// </summary>
    public class TSMA : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";

        #region Methods

        public TSMA()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRING);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData FML1 = FML(SOURCE);
            FML1.Name = "S";

            FormulaData TSMA1 = TSMA(FML1, PERIOD);
            TSMA1.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { TSMA1 });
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
                return "Time Series Moving Average";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Runs the inherited TVI helper on a source series. The second argument is MINTICKVALUE, not a
    /// period, and the result is drawn in a separate area.
    /// </summary>
    public class TVI : FormulaBase
    {
        public double MINTICKVALUE;
        public string SOURCE = "";

        #region Methods

        public TVI()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRING);
            AddParam("MinTickValue", "25", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData FML1 = FML(SOURCE);
            FML1.Name = "S";

            // The attribute tokens give this series different up and down colours, green and red.
            // The moving-average classes use one colour for both directions.
            FormulaData TVI1 = TVI(FML1, MINTICKVALUE);
            TVI1.SetAttrs("UpColorGreen,DownColorRed,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { TVI1 });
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
                return "Trade Volume Index";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Applies the inherited VARIABLEMA helper to the Source series over PERIOD bars, drawn on the
    /// main area in orange.
    /// </summary>
    public class VARIABLEMA : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";

        #region Methods

        public VARIABLEMA()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRING);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData FML1 = FML(SOURCE);
            FML1.Name = "S";

            FormulaData VARIABLEMA1 = VARIABLEMA(FML1, PERIOD);
            VARIABLEMA1.SetAttrs("UpColorOrange,DownColorOrange,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { VARIABLEMA1 });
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
                return "Variable Moving Average";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Measures trendiness as the range of a source series over PERIOD bars, divided by the total
    /// absolute bar-to-bar movement across the same window.
    /// </summary>
    public class VHF : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";

        #region Methods

        public VHF()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRING);
            // The default period here is 28, where most other period parameters in this namespace
            // default to 14.
            AddParam("Period", "28", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData FML1 = FML(SOURCE);
            FML1.Name = "S";

            // The PERIOD - 1 absolute differences span the same PERIOD values that HHV and LLV
            // scan. For example, with PERIOD 3 and values 10, 12, 10, the range is 2 and the
            // movement is 2 + 2 = 4, giving 0.5. Values 10, 11, 13 give 3 / (1 + 2) = 1, which is
            // a straight run.
            FormulaData VHF1 = (HHV(FML1, PERIOD) - LLV(FML1, PERIOD)) / SUM(ABS(FML1 - Ref(FML1, -1)), PERIOD - 1);
            VHF1.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { VHF1 });
        }

        public override string Description
        {
            get
            {
                return "Vertical Horizontal Filter (VHF) was created by Adam White to identify trending and ranging markets. VHF measures the level of trend activity, similar to ADX in the Directional Movement System. Trend indicators can then be employed in trending markets and momentum indicators in ranging markets.\n\nVary the number of periods in the Vertical Horizontal Filter to suit different time frames. White originally recommended 28 days but now prefers an 18-day window smoothed with a 6-day moving average.\n";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Vertical Horizontal Filter";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Overlays the inherited VIDYA helper on the main area. It takes a source, a period and a
    /// third R2Scale parameter.
    /// </summary>
    public class VIDYA : FormulaBase
    {
        public double PERIOD;
        public double R2SCALE;
        public string SOURCE = "";

        #region Methods

        public VIDYA()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRING);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.LONGTIME);
            AddParam("R2Scale", "65", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData FML1 = FML(SOURCE);
            FML1.Name = "S";

            // R2SCALE is passed as the third argument exactly as registered, with default 65. Any
            // scaling of that number happens inside the helper.
            FormulaData VIDYA1 = VIDYA(FML1, PERIOD, R2SCALE);
            VIDYA1.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { VIDYA1 });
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
                return "VIDYA Moving Average";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Shows volume relative to its own moving average as a fraction, so 0 means volume equals its
    /// average over PERIOD bars.
    /// </summary>
    public class VolChange : FormulaBase
    {
        public double PERIOD;

        #region Methods

        public VolChange()
        {
            AddParam("Period", "13", "0", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // For example, a volume of 150 against an MA(V, PERIOD) of 100 gives 150 / 100 - 1 =
            // 0.5, which is 50 percent above average. A volume of 50 gives -0.5.
            FormulaData VolChange1 = V / MA(V, PERIOD) - 1;
            VolChange1.SetAttrs("UpColorGreen,DownColorRed,Width2,StyleSolid,Normal");
            // The display name is set through SETNAME instead of assigning Name on the series, as
            // other classes here do.
            SETNAME("Vol%Change");

            return new FormulaPackage(new FormulaData[] { VolChange1 });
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
                return "Volume Change";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Builds a volume-profile series over the provider's full bar count, configured for
    /// per-session display and drawn on the left side of the main area.
    /// </summary>
    public class VPIS : FormulaBase
    {
        /// <summary>
        /// These initial values match the defaults that the constructor registers for RowsLayout,
        /// RowSize and ValueAreaVolume.
        /// </summary>
        public string ROWSLAYOUT = "NUMBER_OF_ROWS";
        public double ROWSIZE = 24;
        public double VALUEAREAVOLUME = 70;

        #region Methods

        public VPIS()
        {
            CreateOnMainArea = true;
            AddParam("RowsLayout", "NUMBER_OF_ROWS", "0", "0", "", FormulaParamType.STRING);
            AddParam("RowSize", "24", "1", "1000", "", FormulaParamType.LONGTIME);
            AddParam("ValueAreaVolume", "70", "1", "100", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // DP.Count passes the number of bars the provider holds, so the profile request covers
            // every loaded bar.
            FormulaData VPIS1 = VOLUMEPROFILE(DP.Count);
            VPIS1.Name = "VPIS";
            // The final token, VOLUME_PROFILE_SESSION_VOLUME, is what distinguishes this series
            // from VPVR's VOLUME_PROFILE_VISIBLE_BARS. Both also set IsVolumeProfileSeries below.
            VPIS1.SetAttrs("UpColorBlue,DownColorRed,Width1,StyleSolid,VOLUME_PROFILE_SESSION_VOLUME");
            VPIS1.IsVolumeProfileSeries = true;
            // The first FromArgb argument is alpha. Ordinary up and down bars use 60, and the
            // value-area colours below reuse the same RGB values with 140, so the value area is
            // drawn more opaque.
            VPIS1.VolumeProfile_UpVolumeColor = System.Drawing.Color.FromArgb(60, 30, 144, 255);
            VPIS1.VolumeProfile_DownVolumeColor = System.Drawing.Color.FromArgb(60, 240, 190, 50);
            VPIS1.VolumeProfile_ValueAreaUpColor = System.Drawing.Color.FromArgb(140, 30, 144, 255);
            VPIS1.VolumeProfile_ValueAreaDownColor = System.Drawing.Color.FromArgb(140, 240, 190, 50);
            // Only this class sets a histogram box colour. VPVR leaves it at whatever the series
            // already holds.
            VPIS1.VolumeProfile_HistogramBoxColor = System.Drawing.Color.FromArgb(25, 30, 144, 255);
            VPIS1.VolumeProfile_WidthPercentageOfTheBox = 30;
            VPIS1.VolumeProfile_Placement = VolumeProfilePlacement.Left;
            VPIS1.VolumeProfile_ShowVolumeProfileBars = true;
            VPIS1.VolumeProfile_VolumeProfileLine_Show = true;
            VPIS1.VolumeProfile_VolumeProfileLine_Width = 2;
            VPIS1.VolumeProfile_VolumeProfileLine_DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            VPIS1.VolumeProfile_VolumeProfileLine_Color = System.Drawing.Color.Red;

            return new FormulaPackage(new FormulaData[] { VPIS1 });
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
                return "Volume Profile Intraday Session";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Mirrors VPIS with the visible-bars attribute token and right-hand placement, and without a
    /// histogram box colour.
    /// </summary>
    public class VPVR : FormulaBase
    {
        public string ROWSLAYOUT = "NUMBER_OF_ROWS";
        public double ROWSIZE = 24;
        public double VALUEAREAVOLUME = 70;

        #region Methods

        public VPVR()
        {
            CreateOnMainArea = true;
            AddParam("RowsLayout", "NUMBER_OF_ROWS", "0", "0", "", FormulaParamType.STRING);
            AddParam("RowSize", "24", "1", "1000", "", FormulaParamType.LONGTIME);
            AddParam("ValueAreaVolume", "70", "1", "100", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The same DP.Count request as VPIS is made here. Which bars are actually profiled
            // depends on the attribute token below, not on this argument.
            FormulaData VPVR1 = VOLUMEPROFILE(DP.Count);
            VPVR1.Name = "VPVR";
            VPVR1.SetAttrs("UpColorBlue,DownColorRed,Width1,StyleSolid,VOLUME_PROFILE_VISIBLE_BARS");
            VPVR1.IsVolumeProfileSeries = true;
            VPVR1.VolumeProfile_UpVolumeColor = System.Drawing.Color.FromArgb(60, 30, 144, 255);
            VPVR1.VolumeProfile_DownVolumeColor = System.Drawing.Color.FromArgb(60, 240, 190, 50);
            VPVR1.VolumeProfile_ValueAreaUpColor = System.Drawing.Color.FromArgb(140, 30, 144, 255);
            VPVR1.VolumeProfile_ValueAreaDownColor = System.Drawing.Color.FromArgb(140, 240, 190, 50);
            VPVR1.VolumeProfile_WidthPercentageOfTheBox = 30;
            // Right placement is the only placement difference from VPIS, which uses Left.
            VPVR1.VolumeProfile_Placement = VolumeProfilePlacement.Right;
            VPVR1.VolumeProfile_ShowVolumeProfileBars = true;
            VPVR1.VolumeProfile_VolumeProfileLine_Show = true;
            VPVR1.VolumeProfile_VolumeProfileLine_Width = 2;
            VPVR1.VolumeProfile_VolumeProfileLine_DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            VPVR1.VolumeProfile_VolumeProfileLine_Color = System.Drawing.Color.Red;

            return new FormulaPackage(new FormulaData[] { VPVR1 });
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
                return "Volume Profile Visible Range";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Computes a volume-weighted average of typical price, with the summation window chosen by the
    /// Anchor string, and overlays it on the main area.
    /// </summary>
    public class VWAP : FormulaBase
    {
        public string ANCHOR = "";

        #region Methods

        public VWAP()
        {
            CreateOnMainArea = true;
            AddParam("Anchor", "Session", "0", "0", "", FormulaParamType.STRING);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Parses the Anchor text, which defaults to "Session", once. The result is shared by
            // both sums below.
            VWAP_ANCHOR ANCHOR1 = Parse_VWAP_ANCHOR(ANCHOR);
            // The DATE series is read from the provider by key and cast, so SUM_VWAP can use bar
            // dates to decide where each anchored window begins.
            FormulaData DATE1 = ((FormulaData)DataProvider["DATE"]);

            // The numerator sums typical price (HIGH + LOW + CLOSE) / 3 multiplied by volume.
            FormulaData SUM_VWAP1 = SUM_VWAP((HIGH + LOW + CLOSE) / 3 * VOLUME, DATE1, ANCHOR1);

            FormulaData SUM_VWAP2 = SUM_VWAP(VOLUME, DATE1, ANCHOR1);

            // Both sums use the same DATE1 and ANCHOR1, so they cover matching bars. For example,
            // two bars with typical prices 10 and 12 and volumes 100 and 300 give (1000 + 3600) /
            // 400 = 11.5.
            FormulaData VWAP1 = SUM_VWAP1 / SUM_VWAP2;
            VWAP1.SetAttrs("UpColorBlue,DownColorBlue,LINETHICK2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { VWAP1 });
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
                return "Volume Weighted Average Price";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Builds a running total of per-bar accumulation and distribution amounts based on how each
    /// close compares with the previous close.
    /// </summary>
    public class WAD : FormulaBase
    {
        #region Methods

        public WAD()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The per-bar term works as follows. For an up close, it is close minus the lower of
            // the previous close and the low: previous 10, close 11 and low 10.5 give 11 - 10 = 1.
            // For a down close, it is close minus the higher of the previous close and the high:
            // previous 10, close 9 and high 9.8 give 9 - 10 = -1. An unchanged close adds 0.
            DataProvider = DP;

            // FILLNAN is given H as its second argument, so the summed series is blanked (NaN) on
            // the bars where H is NaN.
            FormulaData WAD1 = FILLNAN(SUM(IF((CLOSE > Ref(CLOSE, -1)), CLOSE - MIN(Ref(CLOSE, -1), LOW), IF((CLOSE < Ref(CLOSE, -1)), CLOSE - MAX(Ref(CLOSE, -1), HIGH), 0)), 0), H);
            WAD1.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { WAD1 });
        }

        public override string Description
        {
            get
            {
                return "A price indicator attempting to assess the accumulation or distribution of securities.";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "William's Accumulation/Distribution";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Overlays a close-weighted price on the main area. The close counts twice against one each
    /// for the high and the low.
    /// </summary>
    public class WCLOSE : FormulaBase
    {
        #region Methods

        public WCLOSE()
        {
            CreateOnMainArea = true;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // For example, high 12, low 8 and close 11 give (12 + 8 + 22) / 4 = 10.5, which is
            // closer to the close than the typical price of 10.33.
            FormulaData WCLOSE1 = (HIGH + LOW + CLOSE * 2) / 4;
            WCLOSE1.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { WCLOSE1 });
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
                return "Weighted Close";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Passes a Source series and PERIOD to the inherited WEIGHTEDMA helper and draws the result on
    /// the main area in orange.
    /// </summary>
    public class WEIGHTEDMA : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";

        #region Methods

        public WEIGHTEDMA()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRING);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData FML1 = FML(SOURCE);
            FML1.Name = "S";

            FormulaData WEIGHTEDMA1 = WEIGHTEDMA(FML1, PERIOD);
            WEIGHTEDMA1.SetAttrs("UpColorOrange,DownColorOrange,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { WEIGHTEDMA1 });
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
                return "Weighted Moving Average";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Passes a Source series and PERIOD to the inherited WWSMOOTHING helper and draws the result
    /// on the main area in purple.
    /// </summary>
    public class WWSMOOTHING : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";

        #region Methods

        public WWSMOOTHING()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRING);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData FML1 = FML(SOURCE);
            FML1.Name = "S";

            FormulaData WWSMOOTHING1 = WWSMOOTHING(FML1, PERIOD);
            WWSMOOTHING1.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { WWSMOOTHING1 });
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
                return "Welles Wilder Smoothing";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Marks peaks and troughs found with sensitivity N by drawing image icons, without setting
    /// CreateOnMainArea.
    /// </summary>
    public class ZigIcon : FormulaBase
    {
        public double N;

        #region Methods

        public ZigIcon()
        {
            AddParam("N", "6", "1", "100", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The peak icon is anchored at H and tagged Top. The trough icon below is anchored at
            // L with a different image and tagged Bottom, so the two sets sit at opposite extremes
            // of their bars.
            FormulaData DRAWICON1 = DRAWICON(FINDPEAK(N), H, "dn.gif");
            DRAWICON1.SetAttrs("Top");

            FormulaData DRAWICON2 = DRAWICON(FINDTROUGH(N), L, "up.gif");
            DRAWICON2.SetAttrs("Bottom");

            return new FormulaPackage(new FormulaData[] { DRAWICON1, DRAWICON2 });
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
                return "Zig Cybenix Buy/Sell Icon";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Writes the numeric high at each peak and the low at each trough found with sensitivity N, on
    /// the main area.
    /// </summary>
    public class ZigLabel : FormulaBase
    {
        public double N;

        #region Methods

        public ZigLabel()
        {
            CreateOnMainArea = true;
            AddParam("N", "6", "1", "100", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // H is passed both as the anchor value and as the number to print, so each peak label
            // shows that bar's high.
            FormulaData DRAWNUMBER1 = DRAWNUMBER(FINDPEAK(N), H, H, "f2");
            DRAWNUMBER1.SetAttrs("Label3,UpColorBlack,DownColorWhite");
            DRAWNUMBER1.Name = "Up Label";

            // This series mirrors the peak label using L. The added Valign2 token sets its
            // vertical alignment differently from the peak label.
            FormulaData DRAWNUMBER2 = DRAWNUMBER(FINDTROUGH(N), L, L, "f2");
            DRAWNUMBER2.SetAttrs("Label3,Valign2,UpColorBlack,DownColorWhite");
            DRAWNUMBER2.Name = "Down Label";

            return new FormulaPackage(new FormulaData[] { DRAWNUMBER1, DRAWNUMBER2 });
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
                return "Zig Cybenix Label";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Draws a resistance line through the two most recent zig peaks and a support line through the
    /// two most recent troughs, labelling each end point.
    /// </summary>
    public class ZigSR : FormulaBase
    {
        public double N;

        #region Methods

        public ZigSR()
        {
            CreateOnMainArea = true;
            AddParam("N", "10", "1", "100", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // All later series derive from this zig series. It is computed once and shared by the
            // peak and trough branches.
            FormulaData CALCULATE_ZIG1 = CALCULATE_ZIG(N);
            CALCULATE_ZIG1.Name = "fZig";

            FormulaData ZIG_PEAK1 = ZIG_PEAK(CALCULATE_ZIG1);
            ZIG_PEAK1.Name = "fPeak";

            FormulaData ZIG_TROUGH1 = ZIG_TROUGH(CALCULATE_ZIG1);
            ZIG_TROUGH1.Name = "fTrough";

            // The second argument selects which peak is used, 1 or 2. The matching PEAKBARS calls
            // below use the same index, so each value is paired with its bar position.
            FormulaData ZIGSR_PEAK1 = ZIGSR_PEAK(ZIG_PEAK1, 1);
            ZIGSR_PEAK1.Name = "A1";

            FormulaData ZIGSR_PEAK2 = ZIGSR_PEAK(ZIG_PEAK1, 2);
            ZIGSR_PEAK2.Name = "A2";

            FormulaData ZIGSR_PEAKBARS1 = ZIGSR_PEAKBARS(ZIG_PEAK1, 1);
            ZIGSR_PEAKBARS1.Name = "B1";

            FormulaData ZIGSR_PEAKBARS2 = ZIGSR_PEAKBARS(ZIG_PEAK1, 2);
            ZIGSR_PEAKBARS2.Name = "B2";

            // LASTDATA takes the final element of each series, so the line runs from the index-2
            // point to the index-1 point as of the latest bar. The final argument is 1.
            FormulaData DRAWLINE1 = DRAWLINE(ZIGSR_PEAKBARS2.LASTDATA, ZIGSR_PEAK2.LASTDATA, ZIGSR_PEAKBARS1.LASTDATA, ZIGSR_PEAK1.LASTDATA, 1);
            DRAWLINE1.SetAttrs("ColorGreen,ONECOLOR");
            DRAWLINE1.Name = "Resistance Line";

            FormulaData DRAWTEXT2 = DRAWTEXT(ZIGSR_PEAKBARS2.LASTDATA, ZIGSR_PEAK2.LASTDATA, "{HIGH} +hi[UP]");
            DRAWTEXT2.SetAttrs("UpColorBlack,DownColorWhite");
            DRAWTEXT2.Name = "Resistance Up Label";

            FormulaData DRAWTEXT3 = DRAWTEXT(ZIGSR_PEAKBARS1.LASTDATA, ZIGSR_PEAK1.LASTDATA, "{HIGH} +hi");
            DRAWTEXT3.SetAttrs("UpColorBlack,DownColorWhite");
            DRAWTEXT3.Name = "Resistance Down Label";

            // The support half repeats the resistance steps using the trough series. The indices,
            // the final line argument and the LASTDATA pairing are the same.
            FormulaData ZIGSR_TROUGH1 = ZIGSR_TROUGH(ZIG_TROUGH1, 1);
            ZIGSR_TROUGH1.Name = "D1";

            FormulaData ZIGSR_TROUGH2 = ZIGSR_TROUGH(ZIG_TROUGH1, 2);
            ZIGSR_TROUGH2.Name = "D2";

            FormulaData ZIGSR_TROUGHBARS1 = ZIGSR_TROUGHBARS(ZIG_TROUGH1, 1);
            ZIGSR_TROUGHBARS1.Name = "E1";

            FormulaData ZIGSR_TROUGHBARS2 = ZIGSR_TROUGHBARS(ZIG_TROUGH1, 2);
            ZIGSR_TROUGHBARS2.Name = "E2";

            FormulaData DRAWLINE2 = DRAWLINE(ZIGSR_TROUGHBARS2.LASTDATA, ZIGSR_TROUGH2.LASTDATA, ZIGSR_TROUGHBARS1.LASTDATA, ZIGSR_TROUGH1.LASTDATA, 1);
            DRAWLINE2.SetAttrs("ColorRed,ONECOLOR");
            DRAWLINE2.Name = "Support Line";

            FormulaData DRAWTEXT4 = DRAWTEXT(ZIGSR_TROUGHBARS2.LASTDATA, ZIGSR_TROUGH2.LASTDATA, "{LOW} +lo[up channel]");
            DRAWTEXT4.SetAttrs("VAlign2,UpColorBlack,DownColorWhite");
            DRAWTEXT4.Name = "Support Up Label";

            FormulaData DRAWTEXT5 = DRAWTEXT(ZIGSR_TROUGHBARS1.LASTDATA, ZIGSR_TROUGH1.LASTDATA, "{LOW} +lo[b/o retest]");
            DRAWTEXT5.SetAttrs("VAlign2,UpColorBlack,DownColorWhite");
            DRAWTEXT5.Name = "Support Down Label";

            // Only the two lines and four labels are returned. The named intermediate zig, peak
            // and trough series are computed but not packaged.
            return new FormulaPackage(new FormulaData[] { DRAWLINE1, DRAWTEXT2, DRAWTEXT3, DRAWLINE2, DRAWTEXT4, DRAWTEXT5 });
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
                return "Zig Support and Resistance";
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Combines a zig series with dashed polylines through peaks and troughs and numeric labels
    /// taken from ZIGP, all based on N.
    /// </summary>
    public class ZigW : FormulaBase
    {
        public double N;

        #region Methods

        public ZigW()
        {
            AddParam("N", "10", "1", "100", "", FormulaParamType.LONGTIME);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The zig line is the first output and the only one styled with Width2.
            FormulaData ZIG1 = ZIG(N);
            ZIG1.SetAttrs("Width2");
            FormulaData FINDPEAK1 = FINDPEAK(N);
            FINDPEAK1.Name = "A";
            FormulaData FINDTROUGH1 = FINDTROUGH(N);
            FINDTROUGH1.Name = "B";

            // Both TOVALUE calls use 0.5 as the third argument. The first takes peaks with H and
            // the second takes troughs with L, and their results serve as both the position and
            // the anchor value for the number labels.
            FormulaData TOVALUE1 = TOVALUE(FINDPEAK1, H, 0.5);
            TOVALUE1.Name = "A1";

            FormulaData TOVALUE2 = TOVALUE(FINDTROUGH1, L, 0.5);
            TOVALUE2.Name = "A2";

            // Two dashed polylines link the high of each peak and the low of each trough. The
            // trough line also carries the SameColor token.
            FormulaData POLYLINE1 = POLYLINE(FINDPEAK1, H);
            POLYLINE1.SetAttrs("StyleDash");

            FormulaData POLYLINE2 = POLYLINE(FINDTROUGH1, L);
            POLYLINE2.SetAttrs("StyleDash,SameColor");

            // ZIGP(N) supplies the numbers printed by both DRAWNUMBER series. The peak and trough
            // labels therefore show values from one shared series at different positions.
            FormulaData ZIGP1 = ZIGP(N);
            ZIGP1.Name = "A3";

            FormulaData DRAWNUMBER1 = DRAWNUMBER(TOVALUE1, TOVALUE1, ZIGP1, "f3");
            DRAWNUMBER1.SetAttrs("Label3,VAlign0");

            FormulaData DRAWNUMBER2 = DRAWNUMBER(TOVALUE2, TOVALUE2, ZIGP1, "f3");
            DRAWNUMBER2.SetAttrs("Label3,VAlign0");

            // The package holds five outputs. FINDPEAK1, FINDTROUGH1, the TOVALUE series and ZIGP1
            // feed these outputs but are not returned themselves.
            return new FormulaPackage(new FormulaData[] { ZIG1, POLYLINE1, POLYLINE2, DRAWNUMBER1, DRAWNUMBER2 });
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
                return "Zig /w retracements";
            }
        }

        #endregion Methods
    }
}
