/*
 * Data object with a single read-write broker connection flag, which starts false because the
 * constructor sets nothing.
 */
using System.Drawing.Text;
using System.Runtime.CompilerServices;


namespace ChartControl4
{
    public class BeforeDrawMyTradesOnChartEventArgs
    {
        private bool _IsConnectedWithBroker;
        public bool IsConnectedWithBroker {
            get {
                return this._IsConnectedWithBroker;
            }
            set {
                this._IsConnectedWithBroker = value;
            }
        }
        
        /// <summary>
        /// Unlike the alert event data, this class does not derive from EventArgs.
        /// </summary>
        public BeforeDrawMyTradesOnChartEventArgs()
        {
        }
    }
}
