/*
 * Holds one value filter rule (target action, field, comparison operator and up to two bounds),
 * built from a single delimited string or from separate parts.
 */
using System;

namespace TickerChartLive.Views.Screens.MarketScope
{
    public class clsFilterInfo
    {
        #region [  Public Properties  ]

        public string ActionKey { get; set; }
        public string FieldKey { get; set; }
        public string OperatorKey { get; set; }
        public string Value1 { get; set; }
        public string Value2 { get; set; }

        #endregion

        #region [  Constructors  ]
        /// <summary>
        /// Expects at least five '@'-separated parts in the order action, field, operator, value1,
        /// value2; fewer parts throw IndexOutOfRangeException, and a null or empty string leaves
        /// every property null.
        /// </summary>
        public clsFilterInfo(string filterFormula)
        {
            if (string.IsNullOrEmpty(filterFormula))
                return;

            string[] arrData = filterFormula.Split('@');

            string actionKey = arrData[0];
            string fieldKey = arrData[1];
            string operatorKey = arrData[2];
            string value1 = arrData[3];
            string value2 = arrData[4];

            // In both constructors only ActionKey is upper-cased; the other parts are kept as
            // given.
            this.ActionKey = actionKey.ToUpper();
            this.FieldKey = fieldKey;
            this.OperatorKey = operatorKey;
            this.Value1 = value1;
            this.Value2 = value2;
        }

        public clsFilterInfo(string actionKey, string fieldKey, string operatorKey, string value1, string value2)
        {
            this.ActionKey = actionKey.ToUpper();
            this.FieldKey = fieldKey;
            this.OperatorKey = operatorKey;
            this.Value1 = value1;
            this.Value2 = value2;
        }
        #endregion
    }
}
