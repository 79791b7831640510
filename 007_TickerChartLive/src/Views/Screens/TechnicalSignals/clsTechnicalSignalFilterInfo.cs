/*
 * Holds one technical-signal filter as five strings: signal key, field key, operator key and two
 * values. It is built either from an '@'-separated formula or directly from the parts.
 */
using Common;
using System;

namespace TickerChartLive.Views.Screens.TechnicalSignals
{
    /// <summary>
    /// This class contains customized object - filter
    /// </summary>
    public class clsTechnicalSignalFilterInfo
    {
        public string SignalKey { get; set; }
        public string FieldKey { get; set; }
        public string OperatorKey { get; set; }
        public string Value1 { get; set; }
        public string Value2 { get; set; }

        /// <summary>
        /// Parts are taken by position from the split, so 'S@F@Op@1@2' gives SignalKey S, FieldKey
        /// F, OperatorKey Op, Value1 1 and Value2 2. Null or empty input leaves every property
        /// null. Fewer than five parts makes the indexing throw, and extra parts are ignored.
        /// </summary>
        public clsTechnicalSignalFilterInfo(string filterFormula)
        {


            if (string.IsNullOrEmpty(filterFormula))
                return;

            var valueArray = filterFormula.Split('@');
            var signalKey = valueArray[0];
            var fieldKey =valueArray[1];
            var operatorKey = valueArray[2];
            var value1 = valueArray[3];
            var value2 = valueArray[4];

            SignalKey = signalKey;
            FieldKey = fieldKey;
            OperatorKey = operatorKey;
            Value1 = value1;
            Value2 = value2;
        }

        public clsTechnicalSignalFilterInfo(string signalKey, string fieldKey, string operatorKey, string value1, string value2)
        {
            SignalKey = signalKey;
            FieldKey = fieldKey;
            OperatorKey = operatorKey;
            Value1 = value1;
            Value2 = value2;
        }
    }
}
