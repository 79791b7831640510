/*
 * Holds one grid row's market data and derives flags from it: whether the symbol is an index,
 * whether the open is above or below the previous close, and whether the last price has reached
 * the upper or lower limit. Setting Symbol, Open or PClose recomputes the first two flags. The
 * limit flags are worked out on each read. Open and PClose may be set in either order.
 */
using Common;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using ThreeStateBoolean = Common.AppUtils.ThreeStateBoolean;

namespace TickerChartLive.Services.Grid
{
    public class GridRowInfo
    {
        private string symbol;
        public string Symbol
        {
            get { return symbol; }
            // IsIndex is recomputed only when Symbol is set.
            set { symbol = value; IsIndex = MarketsInfoService.Instance.IsIndex(Symbol); }

        }
        private bool isIndex;

        public bool IsIndex
        {
            get { return isIndex; }
            private set { isIndex = value; }
        }

        private FieldInfo changePoint;
        public FieldInfo ChangePoint
        {
            get { return changePoint; }
            set { changePoint = value; }
        }

        private FieldInfo changePercent;
        public FieldInfo ChangePercent
        {
            get { return changePercent; }
            set { changePercent = value; }
        }

        private ThreeStateBoolean isOpenValueUp=ThreeStateBoolean.Unknown;
        public ThreeStateBoolean IsOpenValueUp
        {
            get { return isOpenValueUp; }
            private set {isOpenValueUp= value; }
        }



        private FieldInfo open;
        public FieldInfo Open
        {
            get { return open; }
            set {
                open = value;
                  // A missing Open or PClose counts as 0. Example: Open 10.5 with PClose 10.0
                  // gives True, and equal values give Unknown. Open 10.5 set before any PClose
                  // gives True, because 10.5 > 0.
                  var newOpenV = Open?.DoubleValue ?? 0;
               
                var oldOpenV = PClose?.DoubleValue ?? 0;
                IsOpenValueUp = ThreeStateBoolean.Unknown;
                if (newOpenV > oldOpenV)
                    IsOpenValueUp = ThreeStateBoolean.True;
                    
                else if (newOpenV < oldOpenV)
                    IsOpenValueUp = ThreeStateBoolean.False;


            }
        }
        private FieldInfo pClose;
        public FieldInfo PClose
        {

            get { return pClose; }
            // Repeats the Open comparison against the new previous close, so the flag matches both
            // current values whichever of the two was set last.
            set {
                pClose = value;

                var newOpenV = Open?.DoubleValue ?? 0;
         
                var oldOpenV = PClose.DoubleValue;
                IsOpenValueUp = ThreeStateBoolean.Unknown;
                if(newOpenV>oldOpenV)
                    IsOpenValueUp = ThreeStateBoolean.True;
                else if (newOpenV < oldOpenV)
                    IsOpenValueUp = ThreeStateBoolean.False;

            }

        }



        private FieldInfo lastPrice;
     
        public FieldInfo LastPrice
        {
            get { return lastPrice; }
            set { lastPrice = value;
            }
        }

        private FieldInfo maxPrice;

        public FieldInfo MaxPrice
        {
            get
            {
                return maxPrice;
            }
            set
            {
                this.maxPrice = value;
            }
        }


        private FieldInfo minPrice;
   
        public FieldInfo MinPrice
        {
            get { return minPrice; }
            set { minPrice = value; }
        }
        private LatestDirection<DirectionInfo> directions;
      
        public LatestDirection<DirectionInfo> Directions
        {
            get { return directions; }
            set { directions = value; }
        }

        public bool IsLimitUp
        {
           
            get {
                var max = MaxPrice?.DoubleValue ?? 0;
                var val = LastPrice?.DoubleValue ?? 0;
                // A MaxPrice of 0 or less, or a last price of 0, counts as no known limit, so the
                // row is not at its limit. Example: max 12.1 and last 12.1 give true, and max 0
                // gives false.
                if (max > 0 && val != 0)
                    return val >= max;
                
                return false;
            }
        }

        public bool IsLimitDown
        {
                get
            {
                var min = MinPrice?.DoubleValue ?? 0;
                var val = LastPrice?.DoubleValue ?? 0;
                // Mirrors IsLimitUp against MinPrice. The result is true only when a positive
                // minimum is known, the last price is non-zero, and the last price is at or below
                // that minimum.
                if (min > 0 && val != 0)
                    return val <= min;

                return false;
            }
        }


    }


}
