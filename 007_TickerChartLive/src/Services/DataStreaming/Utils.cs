/*
 * Static helpers for stream topics and field values. Two precompiled regular expressions classify
 * historical technical column names and normalise the number inside strategy equations. The two
 * indicator converters split a topic on underscores, rewrite, add or drop its last segment, and
 * join the parts again. GetFormattedField turns a key and raw value into a typed FieldInfo by
 * checking two special keys first, then the column's declared value format, then whether the value
 * is numeric.
 */
using Common;
using TickerChartLive.Services.AvailableColumns;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Common.ServerLogger;

namespace TickerChartLive.Services.DataStreaming
{
	public class Utils
	{
        static readonly Regex salHistoricalTechnicalColumn = new Regex(bv.ajj.tE1kD1vbB(-655458288 ^ -654842602), RegexOptions.Compiled);
        static Regex salStrategyEquation = new Regex(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250115863), RegexOptions.Compiled);

        /// <summary>
        /// A topic is valid exactly when StringSearchUtil can split it, meaning it returns
        /// non-null.
        /// </summary>
        public static bool IsValidTopic(string topic)
        {
            var topicParts = Common.StringSearchUtil.GetTopicSplittedParts(topic);
            return topicParts != null;
        }

        /// <summary>
        /// Searches the indicator's name if it ends with a number
        /// Topick sample:Vol.Ind_Topick_cc1_3 return true
        /// </summary>
        public static bool IsHistoricalTechnicalColumn(string columnName)
        {
            MatchCollection resultsMatched = salHistoricalTechnicalColumn.Matches(columnName);

            if (resultsMatched.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Get a calculable equation from strategy equation topics
        /// </summary>
        /// <param name="equation">ex:PVT-3.0Pi</param>
        /// <returns>ex:PVT-3Pi</returns>
        public static string GetStrategyEquation(string equation)
        {
            try
            {
                Match m = salStrategyEquation.Match(equation);
                if (!m.Success)
                    return equation;

                // Only the first match's first group is normalised, by a round trip through double
                // and back to text. Replace then swaps every occurrence of that text in the
                // equation. With no match, or if parsing throws (which is logged), the input comes
                // back unchanged.
                equation = equation.Replace(m.Groups[1].Value, ConversionUtils.ToString(ConversionUtils.ToDouble(m.Groups[1].Value)));

                return equation;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
            return equation;
        }

        public static string ConvertTechnicalIndicatorTopicTo_Points(string indicatorName)
        {
            // Split always returns at least one element, so the last-index access is never out of
            // range, even for an empty name. A null name throws.
            List<string> indicatorSplittedParts = new List<string>(indicatorName.Split(new char[] { '_' }));
            if (indicatorSplittedParts[indicatorSplittedParts.Count - 1].StartsWith(bv.ajj.tE1kD1vbB(80464608 ^ 81336554)))
            {
                indicatorSplittedParts[indicatorSplittedParts.Count - 1] = indicatorSplittedParts[indicatorSplittedParts.Count - 1].Replace(bv.ajj.tE1kD1vbB((~1006863667) ^ -1007769402), bv.ajj.tE1kD1vbB(-596274364 ^ -596838482));
            }
            else
            {
                indicatorSplittedParts.Add(bv.ajj.tE1kD1vbB(769030715 ^ 768548553));
            }
            return string.Join(bv.ajj.tE1kD1vbB((-1395676576 >> 1) ^ -697842646), indicatorSplittedParts.ToArray());
        }

        public static string ConvertTechnicalIndicatorTopicTo_Prv(string indicatorName)
        {
            List<string> indicatorSplittedParts = new List<string>(indicatorName.Split(new char[] { '_' }));
            string lastPart = indicatorSplittedParts[indicatorSplittedParts.Count - 1];
            // Only a last segment with this prefix is changed. An exact match removes the segment,
            // and any other such segment has a substring replaced.
            if (lastPart.StartsWith(bv.ajj.tE1kD1vbB((-103055935 >> 1) ^ -51062262)))
            {
                if (lastPart == bv.ajj.tE1kD1vbB((1576631450 >> 4) ^ 96924475))
                {
                    // For a one-segment name this leaves an empty list, which joins to an empty
                    // string.
                    indicatorSplittedParts.RemoveAt(indicatorSplittedParts.Count - 1);
                }
                else
                {
                    lastPart = lastPart.Replace(bv.ajj.tE1kD1vbB(1367462090 ^ 1368962080), bv.ajj.tE1kD1vbB(-655458288 ^ -654552550));
                    indicatorSplittedParts[indicatorSplittedParts.Count - 1] = lastPart;
                }
            }
            return string.Join(bv.ajj.tE1kD1vbB((-100347620 << 5) ^ 1083847322), indicatorSplittedParts.ToArray());
        }
        public static FieldInfo GetFormattedField(string key, string value, string symbol)
        {
            // The first special key yields a Boolean field whose text depends on a
            // case-insensitive comparison of the value. The second yields a String field without
            // the symbol.
            if (key == bv.ajj.tE1kD1vbB(-1290911907 ^ -1290925125))
            {
                string valueInfo;
                if (value.Equals(bv.ajj.tE1kD1vbB(-235736382 ^ -236218818), StringComparison.InvariantCultureIgnoreCase))
                {
                    valueInfo = bv.ajj.tE1kD1vbB((638094120 << 3) ^ 809766694);
                }
                else
                {
                    valueInfo = bv.ajj.tE1kD1vbB(2102383723 ^ 2102362649);
                }
                return new FieldInfo(FieldType.Boolean, key, valueInfo, value);
            }

            if (key == bv.ajj.tE1kD1vbB(473488126 ^ 473492992))
            {
                return new FieldInfo(FieldType.String, key, value);
            }

            ColumnValueFormat format = AvailableColumnsService.Instance.GetColumnInfo_ColumnValueFormat(key);
            // Numeric-style formats become Double fields and StringValue becomes String. Any other
            // format falls through to the numeric check below.
            switch (format)
            {
                case ColumnValueFormat.NumericValue:
                case ColumnValueFormat.PriceValue:
                case ColumnValueFormat.RealNumberValue:
                case ColumnValueFormat.LocalCurrencyValue:
                    return new FieldInfo(FieldType.Double, key, value, symbol);

                case ColumnValueFormat.StringValue:
                    return new FieldInfo(FieldType.String, key, value, symbol);
            }
            // For unlisted formats, values that look numeric become Double and everything else
            // becomes String.
            if (ConversionUtils.IsNumeric(value))
                return new FieldInfo(FieldType.Double, key, value, symbol);
            else
                return new FieldInfo(FieldType.String, key, value, symbol);
        }
    }
}
