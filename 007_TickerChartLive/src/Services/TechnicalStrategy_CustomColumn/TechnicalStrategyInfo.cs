/*
 * Holds a strategy's equation, interval and note, and keeps a derived custom column in step with
 * them. Setting the equation rebuilds that column with the interval name attached to each
 * indicator, and the column's formula setter then extracts the variables and builds the evaluation
 * expression. The unique indicator list is computed lazily from those variables and cleared
 * whenever the equation or interval changes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive_Properties.Properties;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    public class TechnicalStrategyInfo : GenericColumnInfo
    {
        private string originalFormula;

        private string note;

        private TechnicalStrategyIntervalInfo strategyInterval;

        /// <summary>
        /// Not serialized; it is rebuilt from the equation by ResetValues.
        /// </summary>
        [JsonIgnore]
        public CustomColumnInfo TechnicalStrategyColumnInfo;

        private string strategyEquation;

        private List<string> strategyUniqueIndicators;

        public string OriginalFormula
        {
            get => originalFormula;
            set => originalFormula = value;
        }

        public string Note
        {
            get => note;
            set => note = value;
        }

        public TechnicalStrategyIntervalInfo StrategyInterval
        {
            get => strategyInterval;
            set
            {
                strategyInterval = value;
                // only the list of unique indicators needs to be recomputed
                strategyUniqueIndicators = null;
            }
        }

        public string StrategyEquation
        {
            get => strategyEquation;
            set
            {
                strategyEquation = value;
                // if there is a change in the strategy equation, one needs to add the interval to each of the indicators and reset the values
                ResetValues();
            }
        }

        /// <summary>
        /// Reads StrategyInterval.Name, so the interval must be set before the equation or this
        /// call.
        /// </summary>
        public void ResetValues()
        {
            // reset the value
            TechnicalStrategyColumnInfo = new CustomColumnInfo();
            //// reset the unique indicators
            strategyUniqueIndicators = null;

            TechnicalStrategyColumnInfo.CustomColumnFormula =
                FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(strategyEquation, StrategyInterval.Name);
        }

        [JsonIgnore]
        public List<string> StrategyUniqueIndicators
        {
            get
            {
                // Needs TechnicalStrategyColumnInfo, which stays null until ResetValues has run at
                // least once.
                if (strategyUniqueIndicators == null)
                {
                    strategyUniqueIndicators =
                        FormulaUtilities.GetUniqueIndicatorsFromFormula(TechnicalStrategyColumnInfo.Variables);
                }

                return strategyUniqueIndicators;
            }
        }

        public TechnicalStrategyInfo()
        {
            // Assigns the field directly, so no column info is built at construction.
            strategyEquation = "";
        }
    }
}
