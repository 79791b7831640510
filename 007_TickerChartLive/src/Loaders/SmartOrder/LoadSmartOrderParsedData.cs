/*
 * Holds the collections produced when smart orders are parsed: orders indexed both by alert id and
 * by id, lists of expired and to-be-deleted order strings, and the trader type a deletion applies
 * to.
 */
using System;
using System.Collections.Generic;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.SmartOrder
{
    public class LoadSmartOrderParsedData
    {
        public Dictionary<string, clsSmartOrderInfo> DicSmartOrdersByAlertId
        {
            get;
            set;
        }

        public Dictionary<string, clsSmartOrderInfo> DicSmartOrdersById
        {
            get;
            set;
        }

        public List<String> ListExpiredSmartOrders
        {
            get;
            set;
        }

        public List<String> LstSmartOrdersToDelete
        {
            get;
            set;
        }

        public SmartOrderTraderType DeleteSmartOrderTraderType
        {
            get;
            set;
        }

        /// <summary>
        /// Every collection starts empty, never null, so callers can add to them at once. The
        /// delete trader type defaults to BOSA_SMART_ORDERS until it is set.
        /// </summary>
        public LoadSmartOrderParsedData()
        {
            DicSmartOrdersByAlertId = new Dictionary<string, clsSmartOrderInfo>();
            DicSmartOrdersById = new Dictionary<string, clsSmartOrderInfo>();
            ListExpiredSmartOrders = new List<String>();
            LstSmartOrdersToDelete = new List<string>();
            DeleteSmartOrderTraderType = SmartOrderTraderType.BOSA_SMART_ORDERS;
        }
    }
}
