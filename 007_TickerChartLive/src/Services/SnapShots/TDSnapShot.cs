/*
 * Holds one saved chart snapshot, along with the XML names used for its file. The snapshot keeps
 * its symbol, interval, period, custom range, thumbnail, object manager XML and creation time.
 * Sorting a list of snapshots through CompareTo puts the newest first. SnapShotFileName derives
 * each file's path from the symbol and creation time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Common;

namespace TickerChartLive.Services.SnapShots
{
    public class TDSnapShot : IComparable
    {
        // The extension of a snapshot's file (SnapShotFileName).
        public const string TD_SNAPSHOT_EXTENSION = ".xml";

        // Names of the elements and attributes of a snapshot's file: the root element holds the
        // snapshot's attributes, its thumb and its drawings under their unique identifier.
        public const string XML_ROOT = "SnapShots";
        public const string XML_ATTRIBUTES = "SnapShot";
        public const string XML_ATTRIBUTES_CREATIONDATE = "CreationDate";
        public const string XML_ATTRIBUTES_SYMBOL = "Symbol";
        public const string XML_ATTRIBUTES_INTERVAL = "Interval";
        public const string XML_ATTRIBUTES_PERIOD = "Period";
        public const string XML_ATTRIBUTES_CUSTOMPERIODSTARTDATE = "CustomPeriodStartDate";
        public const string XML_ATTRIBUTES_CUSTOMPERIODENDDATE = "CustomPeriodEndDate";
        public const string XML_ATTRIBUTES_INTERVALREPEAT = "IntervalRepeat";
        public const string XML_THUMB = "Thumb";
        public const string XML_UNIQUEIDENTIFIER = "ObjectManager";
        public const string XML_UNIQUEIDENTIFIER_ATTRIBUTE = "UniqueIdentifier";

        public Bitmap SnapShotThumb { get; set; }

        public string Symbol { get; set; }

        public string Interval { get; set; }

        public string Period { get; set; }

        public DateTime CustomPeriodStartDate { get; set; }

        public DateTime CustomPeriodEndDate { get; set; }

        public int IntervalRepeat { get; set; }

        public string ObjectManagerXml { get; set; }

        public string UniqueStateIdentifier { get; set; }

        public DateTime CreationDate { get; set; }

        public TDSnapShot()
        {
        }

        /// <summary>
        /// Compares other against this, reversing the usual order: if this snapshot is newer, the
        /// result is negative and it sorts first. obj must be a TDSnapShot, or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            TDSnapShot other = (TDSnapShot)obj;
            return Comparer<DateTime>.Default.Compare(other.CreationDate, CreationDate);
        }

        /// <summary>
        /// Builds the path as the company directory + Symbol + "_" + a 14-digit yyyyMMddHHmmss
        /// stamp + the same extension as TD_SNAPSHOT_EXTENSION. The directory is joined as-is, and
        /// two snapshots of one symbol created in the same second get the same name.
        /// </summary>
        public string SnapShotFileName
        {
            get
            {
                string directory = TDSnapShotUtils.GetSnapShotDirectoryPathForCompany(Symbol);
                return directory + Symbol + "_" + ConversionUtils.ToString(CreationDate, "yyyyMMddHHmmss") + ".xml";
            }
        }
    }
}
