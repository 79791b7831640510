using System;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;
using FML;
	namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {

  /// <summary>
  /// Publishes a Negative Volume Index: one output series and the price source as its only setting.
  /// </summary>
  public class NegativeVolumeIndex_State : IndicatorBase {

    /// <summary>
    /// The full type name of FML.NVI is the key that pairs this state class with its chart formula,
    /// so it must name the same type as the cast in UpdateIndicatorParameters.
    /// </summary>
    public static string EquivalentFML { get { return typeof( FML.NVI ).ToString(); } }
    public NegativeVolumeIndex_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    /// <summary>
    /// Each key in this template is a setting the website expects, and UpdateIndicatorParameters
    /// overwrites it. The zero only holds the key's place until then.
    /// </summary>
    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        // Series are exported by name, and "ItemValues" always maps to the first series in the
        // package.
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      // This explicit cast throws InvalidCastException if the formula is not an FML.NVI, so this
      // state must only be built for that formula type.
      var nvi = ( FML.NVI )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( nvi.SOURCE );
    }

    /// <summary>
    /// Identifier of this indicator on the website. Each state class returns its own value, so a
    /// copied class must change it.
    /// </summary>
    protected override int GetTaIndicator() {
      return 51;
    }
  }

  /// <summary>
  /// Publishes On Balance Volume: one output series and the price source as its only setting.
  /// </summary>
  public class OnBalanceVolume_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.OBV ).ToString(); } }
    public OnBalanceVolume_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var obv = ( FML.OBV )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( obv.SOURCE );
    }

    protected override int GetTaIndicator() {
      return 52;
    }
  }

#if FML_SAR // left out of the build: this version's formula library has no parabolic SAR formula (FML.ColorSar colours the bars)
  /// <summary>
  /// Publishes Parabolic SAR. The chart stores its settings as percentages, and the website takes
  /// fractions.
  /// </summary>
  public class ParabolicSAR_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.SAR ).ToString(); } }
    public ParabolicSAR_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        // These defaults match the converted chart values: a STEP of 2 becomes 0.02 and a MAXIMUM
        // of 20 becomes 0.2.
        return @"{ Step: 0.02, Max: 0.2 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var sar = ( FML.SAR )_Formula;
      // Dividing by 100 turns the chart percentage into a fraction, so a STEP of 2 becomes 0.02. 2
      // is passed as the precision argument, and null is passed in place of a market.
      formulaInputs[ "Step" ] = MarketHelper.Instance.RoundAccordingToMarket( null , ( Common.ConversionUtils.ToDouble( sar.STEP ) ) / 100.0, 2 );
      // MAXIMUM is converted the same way as STEP, so a MAXIMUM of 20 becomes 0.2.
      formulaInputs[ "Max" ] = MarketHelper.Instance.RoundAccordingToMarket( null , ( Common.ConversionUtils.ToDouble( sar.MAXIMUM ) ) / 100.0, 2 );
    }

    protected override int GetTaIndicator() {
      return 17;
    }
  }
#endif

  /// <summary>
  /// Publishes the Performance Index: one output series and the price source as its only setting.
  /// </summary>
  public class PerformanceIndex_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.PERF ).ToString(); } }
    public PerformanceIndex_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var perf = ( FML.PERF )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( perf.SOURCE );
    }

    protected override int GetTaIndicator() {
      return 32;
    }
  }

  /// <summary>
  /// Publishes the Positive Volume Index: one output series and the price source as its only
  /// setting.
  /// </summary>
  public class PositiveVolumeIndex_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.PVI ).ToString(); } }
    public PositiveVolumeIndex_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var pvi = ( FML.PVI )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( pvi.SOURCE );
    }

    protected override int GetTaIndicator() {
      return 53;
    }
  }

  /// <summary>
  /// Publishes the Price Oscillator with its short and long windows and its moving-average type.
  /// </summary>
  public class PriceOscillator_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.PPO ).ToString(); } }
    public PriceOscillator_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, ShortWindow: 0, LongWindow: 0, Type: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var ppo = ( FML.PPO )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( ppo.SOURCE );
      // The short and long periods go out under the website's window names and keep their values.
      formulaInputs[ "ShortWindow" ] = ( ppo.SHORT );
      formulaInputs[ "LongWindow" ] = ( ppo.LONG );
      // MA_TYPE is parsed into the chart's moving-average kind first, and that kind is then mapped
      // to the website's integer code. Both steps are needed, because the website does not take
      // the chart's own value.
      formulaInputs[ "Type" ] = PublishChartService.Instance.ConvertMovingAverageToWebInt( FormulaBase.ParseSTDMA( ppo.MA_TYPE ) );
    }

    protected override int GetTaIndicator() {
      return 16;
    }
  }

#if FML_ROC // left out of the build: this version's formula library has no price rate of change (FML.RC is a smoothed ratio)
  /// <summary>
  /// Publishes the Price Rate of Change with a period and a source key.
  /// </summary>
  public class PriceROC_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.ROC ).ToString(); } }
    public PriceROC_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, Period: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var roc = ( FML.ROC )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( roc.SOURCE );
      formulaInputs[ "Period" ] = ( roc.PERIOD );
    }

    protected override int GetTaIndicator() {
      return 39;
    }
  }
#endif

  /// <summary>
  /// Publishes the Price Volume Trend: one output series and the price source as its only setting.
  /// </summary>
  public class PriceVolumeTrend_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.PVT ).ToString(); } }
    public PriceVolumeTrend_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var pvt = ( FML.PVT )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( pvt.SOURCE );
    }

    protected override int GetTaIndicator() {
      return 31;
    }
  }

  /// <summary>
  /// Publishes the Relative Strength Index with its price source and period.
  /// </summary>
  public class RelativeStrengthIndex_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.RSI ).ToString(); } }
    public RelativeStrengthIndex_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, Period: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var rsi = ( FML.RSI )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( rsi.SOURCE );
      formulaInputs[ "Period" ] = ( rsi.PERIOD );
    }

    protected override int GetTaIndicator() {
      return 54;
    }
  }

  /// <summary>
  /// Publishes the Simple Moving Average. The website calls its period "TimePeriod", not "Period".
  /// </summary>
  public class SimpleMovingAverage_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.MA ).ToString(); } }
    public SimpleMovingAverage_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, TimePeriod: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var ma = ( FML.MA )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( ma.SOURCE );
      // The key must stay "TimePeriod" to match the template. A key that is not in the template
      // would be added as a new key instead of filling the expected one.
      formulaInputs[ "TimePeriod" ] = ( ma.PERIOD );
    }

    protected override int GetTaIndicator() {
      return 0;
    }
  }

  /// <summary>
  /// Publishes Standard Deviation with its period, deviation multiplier and moving-average type.
  /// </summary>
  public class StandardDeviation_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.STD ).ToString(); } }
    public StandardDeviation_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, Period: 0, Deviation: 0, Type: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var std = ( FML.STD )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( std.SOURCE );
      formulaInputs[ "Period" ] = ( std.PERIOD );
      // STANDARD_DEV is sent as it is, with no percentage scaling, unlike the SAR and TVI
      // settings.
      formulaInputs[ "Deviation" ] = ( std.STANDARD_DEV );
      // The moving-average type is converted in two steps, the same way as for the Price
      // Oscillator.
      formulaInputs[ "Type" ] = PublishChartService.Instance.ConvertMovingAverageToWebInt( FormulaBase.ParseSTDMA( std.MA_TYPE ) );
    }

    protected override int GetTaIndicator() {
      return 38;
    }
  }

  /// <summary>
  /// Publishes the slow stochastic. It is the only class in this file that exports two series.
  /// </summary>
  public class StochasticOscillator_State : IndicatorBase {

    /// <summary>
    /// This class is paired with FML.SlowSTO, not a fast stochastic formula.
    /// </summary>
    public static string EquivalentFML { get { return typeof( FML.SlowSTO ).ToString(); } }
    public StochasticOscillator_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Period: 0, PeriodForK: 0, PeriodForD: 0, Type: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        // "Plot0" takes the second series, so the package must hold at least two series for this
        // class.
        dict.Add( "Plot0", _Package[ 1 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var sto = ( FML.SlowSTO )_Formula;
      // The chart and website names differ here: K_PERIOD goes to "Period" and SLOWING goes to
      // "PeriodForK". Swapping them would publish different smoothing.
      formulaInputs[ "Period" ] = ( sto.K_PERIOD );
      formulaInputs[ "PeriodForK" ] = ( sto.SLOWING );
      // D_PERIOD keeps its meaning under the name "PeriodForD".
      formulaInputs[ "PeriodForD" ] = ( sto.D_PERIOD );
      formulaInputs[ "Type" ] = PublishChartService.Instance.ConvertMovingAverageToWebInt( FormulaBase.ParseSTDMA( sto.MA_TYPE ) );
    }

    protected override int GetTaIndicator() {
      return 56;
    }
  }

  /// <summary>
  /// Publishes the Swing Index. Its only setting is the limit move, and it has no source setting.
  /// </summary>
  public class SwingIndex_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.SI ).ToString(); } }
    public SwingIndex_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ LimitMove: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var si = ( FML.SI )_Formula;
      // LIMIT_MOVE is sent as it is, with no scaling.
      formulaInputs[ "LimitMove" ] = ( si.LIMIT_MOVE );
    }

    protected override int GetTaIndicator() {
      return 46;
    }
  }

  /// <summary>
  /// Publishes the Time Series Moving Average with its price source and period.
  /// </summary>
  public class TimeSeriesMovingAverage_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.TSMA ).ToString(); } }
    public TimeSeriesMovingAverage_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, Period: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var tsma = ( FML.TSMA )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( tsma.SOURCE );
      formulaInputs[ "Period" ] = ( tsma.PERIOD );
    }

    protected override int GetTaIndicator() {
      return 2;
    }
  }

  /// <summary>
  /// Publishes the Trade Volume Index with its price source and minimum tick.
  /// </summary>
  public class TradeVolumeIndex_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.TVI ).ToString(); } }
    public TradeVolumeIndex_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, MinTick: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var tvi = ( FML.TVI )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( tvi.SOURCE );
      // MINTICKVALUE gets the same conversion as the SAR settings: it is divided by 100 and 2 is
      // passed as the precision argument. A value of 5 becomes 0.05.
      formulaInputs[ "MinTick" ] = Common.FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket( null , ( Common.ConversionUtils.ToDouble( tvi.MINTICKVALUE ) ) / 100.0, 2 );
    }

    protected override int GetTaIndicator() {
      return 55;
    }
  }

  /// <summary>
  /// Publishes the Triangular Moving Average with its price source and period.
  /// </summary>
  public class TriangularMovingAverage_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.TRIANGULARMA ).ToString(); } }
    public TriangularMovingAverage_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, Period: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var tma = ( FML.TRIANGULARMA )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( tma.SOURCE );
      formulaInputs[ "Period" ] = ( tma.PERIOD );
    }

    protected override int GetTaIndicator() {
      return 3;
    }
  }

  /// <summary>
  /// Publishes TRIX with its price source and period.
  /// </summary>
  public class TRIX_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.TRIX ).ToString(); } }
    public TRIX_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        return @"{ Source: 0, Period: 0 }";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
      var trix = ( FML.TRIX )_Formula;
      formulaInputs[ "Source" ] = PublishChartService.Instance.ConvertSourceToWebSource( trix.SOURCE );
      formulaInputs[ "Period" ] = ( trix.PERIOD );
    }

    protected override int GetTaIndicator() {
      return 66;
    }
  }

  /// <summary>
  /// Publishes True Range, which has no settings.
  /// </summary>
  public class TrueRange_State : IndicatorBase {

    public static string EquivalentFML { get { return typeof( FML.TR ).ToString(); } }
    public TrueRange_State( IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex ) : base( indicatorsState, area, formula, package, areaIndex ) { }


    protected override string IndicatorParametersTemplate {
      get {
        // The empty template means no parameters are published for this indicator.
        return @"{}";
      }
    }

    protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage {
      get {
        var dict = new System.Collections.Generic.Dictionary<string, FormulaData>();
        dict.Add( "ItemValues", _Package[ 0 ] );
        return dict;
      }
    }


    /// <summary>
    /// Left empty on purpose, because there is nothing to fill in an empty template.
    /// </summary>
    protected override void UpdateIndicatorParameters( JToken formulaInputs ) {
    }

    /// <summary>
    /// Identifier of True Range on the website.
    /// </summary>
    protected override int GetTaIndicator() {
      return 13;
    }
  }
	}
