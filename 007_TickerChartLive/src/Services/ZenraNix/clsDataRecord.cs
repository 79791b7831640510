/*
 * Pairs a string type tag with a FullDataPacket; the constructor sets both once, and the private
 * setters keep other classes from changing them.
 */
using Common;
using TickerChartLive.Services.Database;
using System;

namespace TickerChartLive.Services.ZenraNix
{
    public class clsDataRecord
    {
        public string Type
        {
            get;
            private set;
        }

        public FullDataPacket DataPacket
        {
            get;
            private set;
        }

        public clsDataRecord(string type, FullDataPacket dataPacket)
        {
            this.Type = type;
            this.DataPacket = dataPacket;
        }
    }
}
