/*
 * Maps a direction string to a grid cell brush: each DirectionInfo picks the up, down or equal
 * color when its Direction is set, and LatestDirection keeps a fixed number of them in a circular
 * buffer whose latest entry can be read back.
 */
using System.Drawing;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Services.Grid
{
    public class LatestDirection<T> : Common.CircularBuffer<T>
        where T : DirectionInfo
    {
        public LatestDirection(int length) : base(length)
        {
        }

        public DirectionInfo LastItemValue
        {
            // Returns the item just before the next free slot, or the item in the last slot when the
            // next free slot is 0 (null if that slot is still empty).
            get { return nextFree == 0 ? circularBuffer[circularBuffer.Length - 1] : circularBuffer[nextFree - 1]; }
        }
    }
    
    public class DirectionInfo
    {
        public static Brush NotSet1;
        public static Brush NotSet2;
        /// <summary>
        /// Read once in the constructor, so later changes to the grid colors or theme do not reach
        /// instances already built.
        /// </summary>
        Color upColor, downColor, notSetColor;

        public DirectionInfo()
        {
        
            upColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
            downColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
            notSetColor= ObtaRia.Main.CurrentTheme.Grid_Direction_Equal;
            
        }

        /// <summary>
        /// Runs once before the type is first used, so the two not-set brushes are shared by every
        /// instance.
        /// </summary>
        static DirectionInfo()
        {
            NotSet1 = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_Direction_NotSet1);
            NotSet2 = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_Direction_NotSet2);
        }
        string direction;

        public string Direction
        {
            get { return direction; }
            set
            {
                direction = value;
                // Only the exact strings "+" and "-" pick the up and down colors; anything else,
                // null included, gets the equal color.
                var color = direction == "+" ? upColor : direction == "-" ? downColor : notSetColor;
                Brush = new SolidBrush(color);

            }
        }
       
        SolidBrush brush;

        public SolidBrush Brush
        {
            get { return brush; }
             private set { brush = value; }
        }
    }
}
