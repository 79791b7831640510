/*
 * Holds the saved settings of a smart orders center window: identity, link colour, title, grid
 * layout text, column auto-fill, a symbol and a status filter. The text fields default to empty
 * strings.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsSmartOrdersCenterProperties : clsTabProperties
    {
        private string mWindowGUID;

        public override string WindowGUID
        {
            get { return mWindowGUID; }
            set { mWindowGUID = value; }
        }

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

        private string mIGridLayout;

        public string IGridLayout
        {
            get { return mIGridLayout; }
            set { mIGridLayout = value; }
        }

        private bool mColumnsAutoFill;

        public bool ColumnsAutoFill
        {
            get { return mColumnsAutoFill; }
            set { mColumnsAutoFill = value; }
        }
        /// <summary>
        /// XmlSerializer omits ColumnsAutoFill from its output whenever the base class's
        /// GetNeedSerializeDefaultProperties returns false.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return GetNeedSerializeDefaultProperties();
        }

        private string mSymbol;

        public string Symbol
        {
            get { return mSymbol; }
            set { mSymbol = value; }
        }

        private string mFilterSmartOrderStatus;

        public string FilterSmartOrderStatus
        {
            get { return mFilterSmartOrderStatus; }
            set { mFilterSmartOrderStatus = value; }
        }

        public clsSmartOrdersCenterProperties()
        {
            WindowGUID = "";
            // Starts empty rather than null, so XmlSerializer writes it as an empty element
            // instead of leaving it out.
            IGridLayout = "";
            AutoLink = AutoLinkColor.White;
            Title = "";
            ColumnsAutoFill = true;
            Symbol = "";
            // The status filter is stored as a string, not as the SmartOrderStatus enum, and
            // starts as "-2".
            FilterSmartOrderStatus = "-2";
        }
    }
}
