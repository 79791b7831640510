/*
 * Holds, for drawings made of several levels, parallel arrays of pens and split fractions, where
 * pens[i] styles the level at split[i], and takes its bounds from Area.
 */
using System;
using System.Drawing;
using Common;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    [Serializable]
    public class MultiLevelObjectsBase : BaseObject
    {
        protected PenMapper[] pens;
        protected float[] split;
        public PenMapper[] Pens
        {
            get
            {
                return pens;
            }
            set
            {
                pens = value;
            }
        }
        public float[] Split
        {
            get
            {
                return split;
            }
            set
            {
                split = value;
            }
        }

        /// <summary>
        /// Reads Area.Rect without a null check, so Area must be set before this is called.
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            return ((RectangleF)Area.Rect);
        }
        public MultiLevelObjectsBase()
        {
            
        }
    }
}
