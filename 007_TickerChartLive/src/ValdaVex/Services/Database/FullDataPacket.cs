/*
 * Copies one parsed streamer row into a packet with plain get/set properties. OADate is the only
 * timestamp kept, because the source's DateTime string is not copied.
 */
using Common.Market;

namespace TickerChartLive.Services.Database
{
    public class FullDataPacket
    {
        private CompanyRowInfo _companyInfo;
        private double _oaDate;
        private double _open;
        private double _high;
        private double _low;
        private double _close;
        private double _volume;
        private double _value;

        public CompanyRowInfo CompanyInfo
        {
            get { return _companyInfo; }
            set { _companyInfo = value; }
        }
        public double OADate
        {
            get { return _oaDate; }
            set { _oaDate = value; }
        }
        public double Open
        {
            get { return _open; }
            set { _open = value; }
        }
        public double High
        {
            get { return _high; }
            set { _high = value; }
        }
        public double Low
        {
            get { return _low; }
            set { _low = value; }
        }
        public double Close
        {
            get { return _close; }
            set { _close = value; }
        }
        public double Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Every field is read from info with no null check, so a null argument throws
        /// NullReferenceException. The doubles are copied by value, so later changes to info's
        /// numbers do not reach the packet.
        /// </summary>
        public FullDataPacket(FullDayFullMinuteStreamerMessageInfo info)
        {
            // CompanyInfo is assigned straight from the source, with no lookup or validation.
            CompanyInfo = info.CompanyInfo;
            OADate = info.OADate;
            Open = info.Open;
            High = info.High;
            Low = info.Low;
            Close = info.Close;
            Volume = info.Volume;
            Value = info.Value;
        }
    }
}
