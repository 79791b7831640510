/*
 * Holds one price bar: date, time, open, high, low, close and volume, set once by the constructor
 * and changed in place only by Metafile.Split.
 */
using System;
using System.Xml.Serialization;
namespace MiveDex
{
    [XmlType("")]
    [Serializable()]
    public class Quote
    {

        /// <summary>
        /// Metafile stores this value with 19000000 already subtracted.
        /// </summary>
        public int QDate;
        /// <summary>
        /// Daily quotes always carry 0 here.
        /// </summary>
        public int QTime;
        public float QOpen;
        public float QHigh;
        public float QLow;
        public float QClose;
        public float QVolume;


        public Quote(int QDate, int QTime, float QOpen, float QHigh, float QLow, float QClose, float QVolume)
        {

            this.QDate = QDate;
            this.QTime = QTime;
            this.QOpen = QOpen;
            this.QHigh = QHigh;
            this.QLow = QLow;
            this.QClose = QClose;
            this.QVolume = QVolume;
        }

    }
}
