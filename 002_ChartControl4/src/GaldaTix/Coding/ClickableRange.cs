/*
 * A text range that also carries data for a clickable area: a keyword, a bounding rectangle, an
 * arbitrary tag, a second rectangle for a delete image, a hover flag and a list of images. Each of
 * the three constructors passes its arguments to the matching base Range constructor and then
 * creates an empty image list. The properties are plain get/set pairs with no checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FenvoVo.TickerChartTextBox;
using r = ConvUtils.SpiderMonkey;

namespace ChartControl4.GaldaTix.Coding
{
    /// <summary>
    /// Clickable range for menu
    /// </summary>
    public class ClickableRange : Range
    {
        private string keyword;
        private Rectangle rect;
        private object tag;
        private Rectangle deleteImageRect;
        private bool isHovering;
        private List<Image> items;

        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        public Rectangle Rect
        {
            get { return rect; }
            set { rect = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public Rectangle DeleteImageRect
        {
            get { return deleteImageRect; }
            set { deleteImageRect = value; }
        }

        public bool IsHovering
        {
            get { return isHovering; }
            set { isHovering = value; }
        }



        public ClickableRange(TickerChartTextBox tb) : base(tb) 
        { 
            r.bp.bca(); 
            items = new List<Image>();
        }
        public ClickableRange(TickerChartTextBox tb, int iStartChar, int iStartLine, int iEndChar, int iEndLine) : base(tb, iStartChar, iStartLine, iEndChar, iEndLine) 
        { 
            r.bp.bca(); 
            items = new List<Image>();
        }
        public ClickableRange(TickerChartTextBox tb, Place start, Place end) : base(tb, start, end) 
        { 
            r.bp.bca(); 
            items = new List<Image>(); 
        }


        /// <summary>
        /// Returns the live list rather than a copy, so callers add or remove images on it
        /// directly. With no setter and only the constructors assigning the field, this is never
        /// null after construction.
        /// </summary>
        public List<Image> ToolbarItems { get { return items; } }


    }

}
