/*
 * Holds the saved settings of an international markets window: identity, size, link colour, title,
 * splitter position, which market type is shown, the selected item and the selected period.
 */
using System;
using TickerChartDocking.Docking;
using TickerChartLib;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsInternationalMarketsProperties : clsTabProperties
    {
        private string mWindowGUID;

        public override string WindowGUID
        {
            get { return mWindowGUID; }
            set { mWindowGUID = value; }
        }

        private System.Drawing.Size mScreenSize;

        public System.Drawing.Size ScreenSize
        {
            get { return mScreenSize; }
            set { mScreenSize = value; }
        }

        // automatic link
        private AutoLinkColor mAutoLink;

        public AutoLinkColor AutoLink
        {
            get { return mAutoLink; }
            set { mAutoLink = value; }
        }

        private string mTitle;

        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        private int mSplitterDistance;

        public int SplitterDistance
        {
            get { return mSplitterDistance; }
            set { mSplitterDistance = value; }
        }

        private InternationalMarketsTypes mInternationalMarketType;

        public InternationalMarketsTypes InternationalMarketType
        {
            get { return mInternationalMarketType; }
            set { mInternationalMarketType = value; }
        }

        private string mSelectedItem;

        public string SelectedItem
        {
            get { return mSelectedItem; }
            set { mSelectedItem = value; }
        }

        private EnumPeriods mSelectedPeriod;

        public EnumPeriods SelectedPeriod
        {
            get { return mSelectedPeriod; }
            set { mSelectedPeriod = value; }
        }

        /// <summary>
        /// AutoLink and SelectedItem are not set here. A new object therefore keeps the enum's zero
        /// value and null for them until they are assigned or deserialized.
        /// </summary>
        public clsInternationalMarketsProperties()
        {
            WindowGUID = "";
            Title = "";
            // Defaults to -1 rather than 0. SelectedPeriod defaults to OneWeek and the window to
            // 850 wide by 440 high.
            SplitterDistance = -1;
            InternationalMarketType = InternationalMarketsTypes.InternationalMarket;
            SelectedPeriod = EnumPeriods.OneWeek;
            ScreenSize = new System.Drawing.Size(850, 440);
        }

    }
}
