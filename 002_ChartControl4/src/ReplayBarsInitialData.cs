/*
 * Keeps the bar data a data provider holds at construction: the bar count and the open, high, low,
 * close and volume series. Every setter is private and runs only in the constructor, so callers
 * cannot reassign a series afterwards. The arrays are stored as the references the provider's
 * indexer returns; nothing here copies them.
 */
using TickerChartLib.DataProvider;
using System.Drawing.Text;
using TA_Lib_Core;

namespace ChartControl4
{
    public class ReplayBarsInitialData
    {
        private int _Count;
        public int Count {
            get { return _Count; }
            private set { _Count = value; }
        }
        
        private double[] _Open;
        public double[] Open {
            get { return _Open; }
            private set { _Open = value; }
        }
        
        private double[] _High;
        public double[] High {
            get { return _High; }
            private set { _High = value; }
        }
        
        private double[] _Low;
        public double[] Low {
            get { return _Low; }
            private set { _Low = value; }
        }
        
        private double[] _Close;
        public double[] Close {
            get { return _Close; }
            private set { _Close = value; }
        }
        
        private double[] _VolumeValue;
        public double[] VolumeValue {
            get { return _VolumeValue; }
            private set { _VolumeValue = value; }
        }
        
        public ReplayBarsInitialData(IDataProvider dataProvider)
		{
            // The count is read from the provider itself, not taken from an array length.
            this.Count = dataProvider.Count;
            this.Open = dataProvider[VariableNames_C.Open];
            this.High = dataProvider[VariableNames_C.High];
            this.Low = dataProvider[VariableNames_C.Low];
            this.Close = dataProvider[VariableNames_C.Close];
            this.VolumeValue = dataProvider[VariableNames_C.Volume];
		}
	}
}
