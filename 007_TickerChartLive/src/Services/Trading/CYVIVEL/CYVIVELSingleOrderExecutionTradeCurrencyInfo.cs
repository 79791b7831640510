/*
 * Stores a code, a description and an integer DecimalNumbers as plain read-write values for one
 * trade currency entry.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELSingleOrderExecutionTradeCurrencyInfo
    {
        private string _code;
        private int _decimalNumbers;
        private string _description;

        public string Code 
        { 
            get { return _code; } 
            set { _code = value; } 
        }

        /// <summary>
        /// Zero when unset; any int, negative included, is accepted without a range check.
        /// </summary>
        public int DecimalNumbers 
        { 
            get { return _decimalNumbers; } 
            set { _decimalNumbers = value; } 
        }

        public string Description 
        { 
            get { return _description; } 
            set { _description = value; } 
        }
    }
}
