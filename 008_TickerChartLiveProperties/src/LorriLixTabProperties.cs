/*
 * Defines two serializable data types: account-balance tab settings built on clsTabProperties,
 * holding a window GUID, auto-link color, title and portfolio id, and a standalone order-request
 * record. Neither type validates assigned values.
 */
using System;
using Common;
using ObtaRia;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class LorriLixAccountBalanceProperties : clsTabProperties
    {
        private string mstrWindowGUID = "";
        /// <summary>
        /// The None initializer is replaced by the constructor, so a newly built instance reports
        /// Blue.
        /// </summary>
        private AutoLinkColor menmAutoLink = AutoLinkColor.None;
        private string mstrTitle = "";       
        private string mstrPortfolioId = "";

        /// <summary>
        /// Overrides the inherited WindowGUID so the value is kept in this class's own field.
        /// </summary>
        public override string WindowGUID
        {
            get { return mstrWindowGUID; }
            set { mstrWindowGUID = value; }
        }     
        public AutoLinkColor AutoLink
        {
            get { return menmAutoLink; }
            set { menmAutoLink = value; }
        }

        public string Title
        {
            get { return mstrTitle; }
            set { mstrTitle = value; }
        }     
        public string PortfolioId
        {
            get { return mstrPortfolioId; }
            set { mstrPortfolioId = value; }
        }

        public LorriLixAccountBalanceProperties()
            : base()
        {
            mstrWindowGUID = "";
            menmAutoLink = AutoLinkColor.Blue;
            mstrTitle = "";            
            mstrPortfolioId = "";
            // SetThemeColors is inherited and runs last, after all four fields have been assigned.
            SetThemeColors();
        }
    }

    [Serializable()]
    public class LorriLixOrderRequestInfo
    {
        public string PortfolioNumber { get; set; }
        public LorriLixOrderSide Side { get; set; }
        public string Symbol { get; set; }
        public LorriLixOrderPriceType PriceType { get; set; }
        public double Price { get; set; }
        public int Quantity { get; set; }
        public int DisclosedQuantity { get; set; }
        public LorriLixTimeParameterType TimeParameterType { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string OrderClordId { get; set; }
        public LorriLixOrderStatus Status { get; set; }

        public LorriLixOrderRequestInfo()
            : base()
        {
            // ExpiryDate is stamped with the local time at construction; the string properties
            // stay null and Price, Quantity and DisclosedQuantity stay zero until set.
            ExpiryDate = DateTime.Now;
            Side = LorriLixOrderSide.BUY;
            PriceType = LorriLixOrderPriceType.MARKET;
            TimeParameterType = LorriLixTimeParameterType.DAY;
            Status = LorriLixOrderStatus.New;
        }
    }
}
