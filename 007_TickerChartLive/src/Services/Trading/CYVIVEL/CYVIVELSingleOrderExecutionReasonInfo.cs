/*
 * Keeps one reason in two text forms, Unicode and Plain, both null until set; nothing keeps the
 * two in step.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELSingleOrderExecutionReasonInfo
    {
        private string _unicode;
        private string _plain;

        public string Unicode 
        { 
            get { return _unicode; } 
            set { _unicode = value; } 
        }

        public string Plain 
        { 
            get { return _plain; } 
            set { _plain = value; } 
        }
    }
}
