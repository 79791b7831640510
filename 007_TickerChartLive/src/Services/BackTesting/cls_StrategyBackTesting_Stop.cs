/*
 * Pairs an exit-setting kind with its value as text and can copy itself into a new instance.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive.Services.BackTesting
{
    public class cls_StrategyBackTesting_Stop : ICloneable
    {
        #region [Properties]

        private BackTesting_ExitSettings stopType;

        /// <summary>
        /// نوع الوقف
        /// </summary>
        public BackTesting_ExitSettings stop_type
        {
            get
            {
                return stopType;
            }
            set
            {
                stopType = value;
            }
        }

        private string stopValue;

        /// <summary>
        /// قيمة الوقف
        /// </summary>
        public string stop_value
        {
            get
            {
                return stopValue;
            }
            set
            {
                stopValue = value;
            }
        }

        #endregion [Properties]

        public cls_StrategyBackTesting_Stop(BackTesting_ExitSettings stopType, string stopValue)
        {
            this.stop_type = stopType;
            this.stop_value = stopValue;
        }

        /// <summary>
        /// Leaves stop_type at its type's default and stop_value null, for callers that fill in the
        /// properties afterwards.
        /// </summary>
        public cls_StrategyBackTesting_Stop()
        {
        }

        /// <summary>
        /// Builds a new instance holding both current values. The result is typed object, so
        /// callers cast it back.
        /// </summary>
        public object Clone()
        {
            return new cls_StrategyBackTesting_Stop(this.stop_type, this.stop_value);
        }
    }
}
