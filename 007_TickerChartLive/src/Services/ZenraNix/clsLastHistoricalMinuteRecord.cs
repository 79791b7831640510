/*
 * Holds one record's date-time value along with its open, high, low, close and volume. The
 * constructor routes through Update, so creating a record and refreshing it set the same six
 * fields the same way.
 */
using Common;

namespace TickerChartLive.Services.ZenraNix
{
    public class clsLastHistoricalMinuteRecord
    {
        public double LastDateTime
        {
            get;
            private set;
        }

        public float LastOpen
        {
            get;
            private set;
        }

        public float LastHigh
        {
            get;
            private set;
        }

        public float LastLow
        {
            get;
            private set;
        }

        public float LastClose
        {
            get;
            private set;
        }

        public float LastVolume
        {
            get;
            private set;
        }

        public clsLastHistoricalMinuteRecord(double dateTime, float open, float high, float low, float close, float volume)
        {
            this.Update(dateTime, open, high, low, close, volume);
        }

        /// <summary>
        /// Overwrites all six fields at once without comparing them to the stored values, so a call
        /// with an earlier dateTime still replaces the current record.
        /// </summary>
        public void Update(double dateTime, float open, float high, float low, float close, float volume)
        {
            this.LastDateTime = dateTime;
            this.LastOpen = open;
            this.LastHigh = high;
            this.LastLow = low;
            this.LastClose = close;
            this.LastVolume = volume;
        }
    }
}
