/*
 * Describes a financial column that stores its original formula, its equation, default and hidden
 * flags, and a CustomColumnInfo built from the equation. Setting Equation calls ResetValues, which
 * rebuilds EquationInfo and clears the cached indicator list. EquationUniqueIndicators then
 * recomputes that list from EquationInfo.Variables the next time it is read. The flags,
 * EquationInfo and the indicator list are JsonIgnore, so of this class's own members only the
 * formula strings serialize.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Services.FinancialColumn
{
    public class FinancialColumnInfo : GenericColumnInfo
    {
        private bool mvarIsDefaultFinancialColumn;
        private bool mvarIsHiddenFinancialColumn;
        private string mvarOriginalFormula;
        private string mvarEquation;
        private List<string> mvarEquationUniqueIndicators;

        #region Attributes

        #region Temp Fields

        [JsonIgnore]
        public bool IsDefault
        {
            get
            {
                return mvarIsDefaultFinancialColumn;
            }

            set
            {
                mvarIsDefaultFinancialColumn = value;
            }
        }

        [JsonIgnore]
        public bool IsHidden
        {
            get
            {
                return mvarIsHiddenFinancialColumn;
            }

            set
            {
                mvarIsHiddenFinancialColumn = value;
            }
        }
        #endregion

        /// <summary>
        /// Stays null until Equation is set or ResetValues runs, because the constructor assigns
        /// mvarEquation directly and skips the setter.
        /// </summary>
        [JsonIgnore]
        public CustomColumnInfo EquationInfo;

        public string OriginalFormula
        {
            get
            {
                return mvarOriginalFormula;
            }

            set
            {
                mvarOriginalFormula = value;
            }
        }

        public string Equation
        {
            get
            {
                return mvarEquation;
            }

            set
            {
                mvarEquation = value;
                ResetValues();
            }
        }

        public void ResetValues()
        {
            EquationInfo = new CustomColumnInfo();
            // Clearing the cache makes the next read of EquationUniqueIndicators parse the
            // variables of the new EquationInfo.
            mvarEquationUniqueIndicators = null;
            EquationInfo.CustomColumnFormula = mvarEquation;
        }

        [JsonIgnore]
        public List<string> EquationUniqueIndicators
        {
            get
            {
                // Null marks the list as stale, so it is computed at most once per equation.
                if (mvarEquationUniqueIndicators == null)
                {
                    mvarEquationUniqueIndicators = FormulaUtilities.GetUniqueIndicatorsFromFormula(EquationInfo.Variables);
                }

                return mvarEquationUniqueIndicators;
            }
        }

        #endregion

        #region Constructor/Destructor

        public FinancialColumnInfo()
        {
            // Starts as an empty string, not null, without going through the setter.
            mvarEquation = "";
        }

        #endregion
    }
}
