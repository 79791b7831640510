/*
 * Turns one chart indicator, held as a formula in a chart area, into the JSON object a published
 * chart expects. GetIndicatorJsonData starts from a fixed style template and adds the area's
 * weight, one horizontal line per constant series of the package, the formula's unique ID, the
 * area index, a style block and the subclass's TA index. The style block comes from
 * GetIndicatorStyleAndParameters, which copies series styles from SeriesInPackage into the
 * subclass's parameter template and then lets UpdateIndicatorParameters write the indicator's own
 * inputs. Subclasses supply the template, the series, the parameter update and the TA index, while
 * the base holds the references given to the constructor.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::TickerChartLib;

    public abstract class IndicatorBase {
        /// <summary>
        /// Static members are not overridden, so each subclass must declare its own EquivalentFML
        /// to hide this one; reading it through IndicatorBase always throws.
        /// </summary>
        public static string EquivalentFML {
            get {
                throw new Exception("This is here to remind you that you hould have a 'public static string EquivalentFML { get; }' in all subclasses");
            }
        }

        protected abstract string IndicatorParametersTemplate { get; }
        protected abstract Dictionary<string, FormulaData> SeriesInPackage { get; }

        /// <summary>
        /// Written out as the indicator's "area" value, while _Area itself serves as the key for
        /// the area's weight.
        /// </summary>
        protected int _AreaIndex;
        protected FormulaArea _Area;
        protected FormulaBase _Formula;
        protected FormulaPackage _Package;
        protected IndicatorsState _IndicatorState;

        protected IndicatorBase(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) {
            _IndicatorState = indicatorsState;
            _Area = area;
            _Formula = formula;
            _Package = package;
            _AreaIndex = areaIndex;
        }

        public JToken GetIndicatorJsonData() {
            // Parsed anew on every call, so each result is a separate token that can be changed
            // without touching the constant.
            JToken result = JToken.Parse(INDICATOR_STYLE);

            // Set at the top level of the result, beside studyStyle; the weigthInArea inside the
            // studyStyle template stays as it is.
            result["weigthInArea"] = _IndicatorState.DicAreasWeights[_Area];

            JToken hlinesInfo = GetIndicatorHorizontalLines(_Package);

            // The helper always returns a JArray, so the test comes down to the count: with no
            // Const series the horizontalLines key is left out rather than sent empty.
            if (hlinesInfo is JArray && hlinesInfo.Count() > 0) {
                result["horizontalLines"] = hlinesInfo;
            }

            result["uniqID"] = _Formula.UniqueID;
            result["area"] = _AreaIndex;
            result["style"] = GetIndicatorStyleAndParameters();
            result["TAIndex"] = GetTaIndicator();

            return result;
        }

        /// <summary>
        /// Copies series styles into the template by position: the first series gives the line's
        /// style, a second the signal's (the "2" keys), a third the band's (the "3" keys), whatever
        /// each subclass names them. The subclass parameters are written last, so they override the
        /// shared style values.
        /// </summary>
        protected virtual JToken GetIndicatorStyleAndParameters() {
            JToken result = JToken.Parse(IndicatorParametersTemplate);

            // Applying the style from the FORMULA for each _Package value
            if (SeriesInPackage.Keys.Count >= 1) {
                // Position follows the enumeration order of the dictionary's values. Example: with
                // two series, the first fills lineWidth, dashStyle and the None/Sark colours and
                // the second fills the 2 keys, while the 3 keys keep whatever the template holds;
                // a fourth series or beyond is never read.
                result["lineWidth"] = SeriesInPackage.Values.ElementAt(0).LineWidth;
                result["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(SeriesInPackage.Values.ElementAt(0).DashStyle);
                result["colorForVisualCuesNone"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage.Values.ElementAt(0).FormulaUpColor);
                result["colorForVisualCuesSark"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage.Values.ElementAt(0).FormulaDownColor);
            }

            if (SeriesInPackage.Keys.Count >= 2) {
                result["lineWidth2"] = SeriesInPackage.Values.ElementAt(1).LineWidth;
                result["dashStyle2"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(SeriesInPackage.Values.ElementAt(1).DashStyle);
                result["colorForVisualCuesBullMkt"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage.Values.ElementAt(1).FormulaUpColor);
                result["colorForVisualCuesBearMkt"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage.Values.ElementAt(1).FormulaDownColor);
            }

            if (SeriesInPackage.Keys.Count >= 3) {
                result["lineWidth3"] = SeriesInPackage.Values.ElementAt(2).LineWidth;
                result["dashStyle3"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(SeriesInPackage.Values.ElementAt(2).DashStyle);
                result["colorForVisualCuesConfusion"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage.Values.ElementAt(2).FormulaUpColor);
                result["colorForVisualCuesYellowAlert"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage.Values.ElementAt(2).FormulaDownColor);
            }

            // The subclass edits the token in place and returns nothing, so its writes must go
            // into formulaInputs itself to reach the result.
            UpdateIndicatorParameters(result);

            return result;
        }

        protected abstract void UpdateIndicatorParameters(JToken formulaInputs);

        /// <summary>
        /// Its value goes into the TAIndex key of the result.
        /// </summary>
        protected abstract int GetTaIndicator();

        private JToken GetIndicatorHorizontalLines(FormulaPackage package) {
            JArray result = new JArray();

            // Every entry of the package is checked by index, not only the series in
            // SeriesInPackage. Example: a package holding a line, a Const at 70 and a Const at 30
            // yields two lines, in package order, with constValue 70 then 30.
            for (int i = 0; i < package.Count; i++) {
                FormulaData fd = package[i];
                if (fd.FormulaType == FormulaType.Const) {
                    // Const found in Formula
                    JToken hline = JToken.Parse(HORIZONTAL_LINE_JSON);
                    hline["constValue"] = fd.ConstValue;
                    hline["style"]["lineWidth"] = fd.LineWidth;
                    hline["style"]["color"] = PublishChartService.Instance.ConvertToHex(fd.FormulaUpColor);
                    // Lowercased here only; the series styles above pass the converted dash style
                    // on unchanged.
                    hline["style"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(fd.DashStyle).ToLower();

                    result.Add(hline);
                }
            }

            return result;
        }

        #region Templates
        private const string INDICATOR_STYLE = "{\"studyStyle\": {\"PriceChartBorder\": \"White\",\"PriceChartInitialArea\": 150,\"PriceChartMaximumZoomClicks\": 42,\"PriceChartStick\": false,\"PriceChartGrid\": false,\"PriceChartMaximumTextSize\": 12,\"PriceChartMinimumTextSize\": 6,\"PriceChartPadding\": 0,\"PriceChartPanelBackColor\": \"LightSkyBlue\",\"PriceChartShowDateChanged\": true,\"PriceChartShowPriceToYAxis\": false,\"PriceChartTextAngle\": 50,\"XAxisBackGround\": 255,\"XAxisGrid\": false,\"XAxisLinesColor\": 0,\"XAxisShowLine\": false,\"XAxisTextColor\": 0,\"XAxisTextSize\": 12,\"XAxisTop\": 3,\"YAxisBackGround\": 255,\"YAxisGrid\": false,\"YAxisLinesColor\": 0,\"YAxisShowBigBoldFont\": false,\"YAxisShowLine\": false,\"YAxisTextColor\": 0,\"YAxisTextSize\": 12,\"YAxisTop\": 3,\"name\": \"Style #2\",\"weigthInArea\": 3,\"ShowHLinesAndValues\": true},\"HLine\": [],\"version\": \"nodeJS\"}";
        /// <summary>
        /// Each horizontal line starts from this template. Only constValue, lineWidth, color and
        /// dashStyle are replaced; the other fields are sent as they stand.
        /// </summary>
        /// <summary>
        /// One entry of an indicator's SERIES list: the style of one of its series, under the keys
        /// that the indicators with SERIES write their style to.
        /// </summary>
        protected const string SERIES_STYLE_TEMPLATE = "{\"LINE_WIDTH\": 1,\"DASH_STYLE\": \"solid\",\"UP_COLOR\": \"#c9c9c9\",\"DOWN_COLOR\": \"#c9c9c9\"}";
        private const string HORIZONTAL_LINE_JSON = "{\"constType\": 0,\"constValue\": 16.0099983215332,\"endTime\": 1575403200,\"hIndicatorId\": 2,\"material\": \"White\",\"showText\": true,\"startTime\": 1575230400,\"style\": {\"color\": \"#c9c9c9\",\"dashStyle\": \"solid\",\"fontSize\": 16,\"fontStyle\": \"f\",\"lineWidth\": 2,\"showLabel\": false},\"text\": \"\"}";
        #endregion
    }
}
