/*
 * Stores a code, a description and an integer DecimalNumbers as plain read-write values, with no
 * checks tying them together.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELSingleOrderExecutionDvsEmissInfo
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
        /// Defaults to zero when never set, and because there is no range check a negative count is
        /// kept as given.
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
