/*
 * Holds the criteria for an order search (portfolio, order sign, order statuses, a date range,
 * order number, symbol and page number) as settable properties. Each getter and setter reads or
 * writes its field directly, so nothing is validated, converted or defaulted here.
 */
using System;
using System.Collections.Generic;

using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELSearchForOrdersRequestParamsInfo
    {
        private CYVIVELPortfolioInfo portfolioInfo;
        private SearchInquiryOrderSignType orderSign;
        /// <summary>
        /// Stays null until assigned. The getter hands out the stored list itself, so a caller that
        /// adds or removes statuses changes this object's criteria.
        /// </summary>
        private List<SearchInquiryOrderStatus> lstOrderStatus;
        /// <summary>
        /// If never set, both dates stay at DateTime.MinValue. Nothing here checks that fromDate is
        /// on or before toDate.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private string orderNumber;
        private string symbolWithoutAbrv;
        /// <summary>
        /// Kept as text, so a value such as "2" or an empty string is stored exactly as given.
        /// </summary>
        private string pageNumber;
        public CYVIVELPortfolioInfo PortfolioInfo
        {
            get
            {
                return portfolioInfo;
            }
            set
            {
                portfolioInfo = value;
            }
        }
        public SearchInquiryOrderSignType OrderSign
        {
            get
            {
                return orderSign;
            }
            set
            {
                orderSign = value;
            }
        }

        public List<SearchInquiryOrderStatus> LstOrderStatus
        {
            get
            {
                return lstOrderStatus;
            }
            set
            {
                // Stores the reference passed in, null included.
                lstOrderStatus = value;
            }
        }
        public System.DateTime FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                fromDate = value;
            }
        }
        public System.DateTime ToDate
        {
            get
            {
                return toDate;
            }
            set
            {
                toDate = value;
            }
        }
        public string OrderNumber
        {
            get
            {
                return orderNumber;
            }
            set
            {
                orderNumber = value;
            }
        }

        public string SymbolWithoutAbrv
        {
            get
            {
                return symbolWithoutAbrv;
            }
            set
            {
                symbolWithoutAbrv = value;
            }
        }
        public string PageNumber
        {
            get
            {
                return pageNumber;
            }
            set
            {
                pageNumber = value;
            }
        }
    }
}
