/*
 * Shows a one-line quote summary for a single symbol: a panel that keeps two ordered sets of
 * caption/value items, fills them from quote updates and lays them out across its width when
 * painted. The constructor builds the items, joins a static list of bars and registers with
 * QuotesTopicService. Setting CompanySymbol clears old values and asks the service to refresh the
 * subscription, which reads QuoteSymbols and QuoteRealTimeColumns. Updates arrive through
 * PushQuoteUpdates, are filtered to the current symbol, written into the items and followed by a
 * repaint. clsDrawbleItem holds one caption, its value, their brushes and cached pixel widths that
 * painting reuses until reset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using System.Collections.Generic;
using System.Collections.Specialized;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Views.Controls.CompanySummary
{
    public class CompanySummaryBarControl : Panel , IPainter , IQuotesSubscriber
    {        
        /// <summary>
        /// Width comes from the parent and height is fixed at 30 pixels, since DoPaintMe lays items
        /// out only horizontally and draws each string over the full height. Registration with the
        /// quote service comes last, after InitDictionary has built the dictionaries that
        /// QuoteRealTimeColumns reads.
        /// </summary>
        public CompanySummaryBarControl(int parentWidth)
        {
            // Double buffering with all painting done in WM_PAINT avoids flicker when frequent
            // quote updates invalidate the bar, and ResizeRedraw repaints on a width change so the
            // items are laid out again.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();
            
            BackColor = ObtaRia.Main.CurrentTheme.Grid_BackColor;
            fontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
            InitDictionary();
            Width = parentWidth;
            Height = 30;
            summaryBars.Add(this);
            QuotesTopicService.Instance.RegisterSubscriber(this);
        }

        #region Properties


        public string CompanySymbol
        {
            set 
            {
                // Every assignment goes through UpdateData, so even setting the same symbol again
                // notifies the quote service.
                UpdateData(value);
            }
            get
            {
                return companySymbol;
            }
        }

        private Font ItemFont
        {
            get { return fontMapper.Font; }
        }

        /// <summary>
        /// Each bar adds itself here in its constructor and removes itself in Dispose(true), so the
        /// list holds bars not yet disposed. The list itself is returned, not a copy.
        /// </summary>
        public static List<CompanySummaryBarControl> SummaryBars()
        {
            return summaryBars;
        }

        #endregion

        #region Cleanup Resources

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                // Removal and unregistering happen only when disposing is true; a call with false
                // leaves the bar in the static list and registered.
                if (disposing)
                {
                    summaryBars.Remove(this);
                    QuotesTopicService.Instance.UnRegisterSubscriber(this);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region InitDictionary

        /// <summary>
        /// Keys are field names, used both as the subscribed column names and to match incoming
        /// update keys. Insertion order fixes the order in which right items are tried in
        /// DoPaintMe. A failure is logged and not rethrown, so the control is still built with
        /// whatever items were added.
        /// </summary>
        private void InitDictionary()
        {
            try
            {
                leftItems = new OrderedDictionary();
                rightItems = new OrderedDictionary();

                // Constructor arguments are caption text, caption colour and value colour, so the
                // caption uses Grid_ForeColor and the value Gray_Color.
                leftItems.Add(FieldNames.LastTradePrice, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.LastTradePrice, true).Caption, ObtaRia.Main.CurrentTheme.Grid_ForeColor, ObtaRia.Main.CurrentTheme.Gray_Color));
                // The change item starts in the rise colour and the percent change item in the
                // fall colour. HandleQuoteMessage recolours both by the sign of each update.
                leftItems.Add(FieldNames.Change, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.Change, true).Caption, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor));
                leftItems.Add(FieldNames.PercentChange, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.PercentChange, true).Caption, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor));
                // Volume keeps both caption and value in blue, because HandleQuoteMessage never
                // recolours it.
                leftItems.Add(FieldNames.VolumeWithCurrency, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.VolumeWithCurrency, true).Caption, ObtaRia.Main.CurrentTheme.Blue_Color, ObtaRia.Main.CurrentTheme.Blue_Color));
                leftItems.Add(FieldNames.PreviousClosPrice, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.PreviousClosPrice, true).Caption, ObtaRia.Main.CurrentTheme.Grid_ForeColor, ObtaRia.Main.CurrentTheme.Gray_Color));

                // Right items are drawn only when space allows, and DoPaintMe tries them in this
                // order.
                rightItems.Add(FieldNames.HighPrice, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.HighPrice, true).Caption, ObtaRia.Main.CurrentTheme.Grid_ForeColor, ObtaRia.Main.CurrentTheme.Gray_Color));
                rightItems.Add(FieldNames.LowPrice, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.LowPrice, true).Caption, ObtaRia.Main.CurrentTheme.Grid_ForeColor, ObtaRia.Main.CurrentTheme.Gray_Color));
                rightItems.Add(FieldNames.AvgVolume, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.AvgVolume, true).Caption, ObtaRia.Main.CurrentTheme.Grid_ForeColor, ObtaRia.Main.CurrentTheme.Gray_Color));
                rightItems.Add(FieldNames.OpenPrice, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.OpenPrice, true).Caption, ObtaRia.Main.CurrentTheme.Grid_ForeColor, ObtaRia.Main.CurrentTheme.Gray_Color));
                rightItems.Add(FieldNames.MarketCap, new clsDrawbleItem(AvailableColumnsService.Instance.GetColumnInfo(FieldNames.MarketCap, true).Caption, ObtaRia.Main.CurrentTheme.Grid_ForeColor, ObtaRia.Main.CurrentTheme.Gray_Color));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region RecalculateItemsWidth

        /// <summary>
        /// Setting both cached widths back to -1 forces the next paint to measure again with the
        /// current font; Invalidate triggers that paint.
        /// </summary>
        public  void RecalculateItemsWidth()
        {
            try
            {
                for (int i = 0; i < leftItems.Keys.Count; i++)
                {
                    (leftItems[i] as clsDrawbleItem).TextWidth = -1;
                    (leftItems[i] as clsDrawbleItem).ValueWidth = -1;
                }
                for (int i = 0; i < rightItems.Keys.Count; i++)
                {
                    (rightItems[i] as clsDrawbleItem).TextWidth = -1;
                    (rightItems[i] as clsDrawbleItem).ValueWidth = -1;
                }

                this.Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }


        #endregion

        #region UpdateData

        public void UpdateData(string newSymbol)
        {
            // Setting a new symbol clears the values from the old symbol, so they are not shown
            // as belonging to the new one.
            if (newSymbol != companySymbol)
            {
                foreach (clsDrawbleItem item in leftItems.Values) item.ItemValue = null;
                foreach (clsDrawbleItem item in rightItems.Values) item.ItemValue = null;
                Invalidate();
            }
            // The symbol is stored before the service is notified, so QuoteSymbols already returns
            // the new symbol when the service asks.
            companySymbol = newSymbol;            
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }


        #endregion

        #region HandleQuoteMessage

        /// <summary>
        /// Each changed key is looked up in the left items first, then the right; keys in neither
        /// are ignored. The value is the server-formatted string, and some fields are then
        /// recoloured by the sign of their numeric value.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            try
            {
                foreach (string key in update.ChangedData.Keys)
                {

                    clsDrawbleItem item = null;

                    if (leftItems.Contains(key))
                    {
                        item = leftItems[key] as clsDrawbleItem;
                    }
                    else if (rightItems.Contains(key))
                    {
                        item = rightItems[key] as clsDrawbleItem;
                    }
                    
                    if (item != null)
                    {
                        item.ItemValue = update.ChangedData[key].FormattedValue;

                        FieldInfo fi = update.ChangedData[key];

                        // Previous close gets the rise colour only when its value is above zero;
                        // zero or negative gives the fall colour. Its text is wrapped in
                        // parentheses, so "25.40" becomes "(25.40)".
                        if (key == FieldNames.PreviousClosPrice)
                        {
                            item.TextBrush = fi.DoubleValue > 0 ? new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor) : new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor);
                            item.ValueBrush = item.TextBrush;
                            item.ItemValue = string.Format("({0})", item.ItemValue);
                        }
                        else if (key == FieldNames.HighPrice || key == FieldNames.Change || key == FieldNames.PercentChange)
                        {
                            item.TextBrush = fi.DoubleValue > 0 ? new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor) : new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor);
                            item.ValueBrush = item.TextBrush;
                        }
                    }
                }
                // One repaint per message, after all its keys are applied, rather than one per
                // field.
                Invalidate();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region
        protected override  void OnPaint(PaintEventArgs e)
        {
            // Painting is handed to DrawingUtils.paintMe together with this control.
            DrawingUtils.paintMe(this, e);

        }

        public void DoPaintMe(PaintEventArgs e)
        {
            #region Don't draw anything if all items are empty

            // Only the five left values are checked; if all are null or empty nothing is drawn,
            // even when right values exist.
            if (string.IsNullOrEmpty((leftItems[FieldNames.Change] as clsDrawbleItem).ItemValue) &&
                string.IsNullOrEmpty((leftItems[FieldNames.VolumeWithCurrency] as clsDrawbleItem).ItemValue) &&
                string.IsNullOrEmpty((leftItems[FieldNames.LastTradePrice] as clsDrawbleItem).ItemValue) &&
                string.IsNullOrEmpty((leftItems[FieldNames.PreviousClosPrice] as clsDrawbleItem).ItemValue) &&
                string.IsNullOrEmpty((leftItems[FieldNames.PercentChange] as clsDrawbleItem).ItemValue))
            {
                return;
            }
            #endregion

            int totalWidth = this.Width;
            // Sum of the five caption widths; the cached widths are measured on first use.
            int leftWidth = (leftItems[FieldNames.LastTradePrice] as clsDrawbleItem).GetItemTextWidth(e.Graphics, ItemFont) +
                            (leftItems[FieldNames.Change] as clsDrawbleItem).GetItemTextWidth(e.Graphics, ItemFont) +
                            (leftItems[FieldNames.PercentChange] as clsDrawbleItem).GetItemTextWidth(e.Graphics, ItemFont) +
                            (leftItems[FieldNames.VolumeWithCurrency] as clsDrawbleItem).GetItemTextWidth(e.Graphics, ItemFont) +
                            (leftItems[FieldNames.PreviousClosPrice] as clsDrawbleItem).GetItemTextWidth(e.Graphics, ItemFont);



            int leftValueWidth = (leftItems[FieldNames.LastTradePrice] as clsDrawbleItem).GetItemValueWidth(e.Graphics, ItemFont) +
                                 (leftItems[FieldNames.Change] as clsDrawbleItem).GetItemValueWidth(e.Graphics, ItemFont) +
                                 (leftItems[FieldNames.PercentChange] as clsDrawbleItem).GetItemValueWidth(e.Graphics, ItemFont) +
                                 (leftItems[FieldNames.VolumeWithCurrency] as clsDrawbleItem).GetItemValueWidth(e.Graphics, ItemFont) +
                                 (leftItems[FieldNames.PreviousClosPrice] as clsDrawbleItem).GetItemValueWidth(e.Graphics, ItemFont);

            // Four column paddings of 10 are added, e.g. value widths of 300 give 340.
            int minLeftWidth = leftValueWidth + Lefts_Column_Padding * 4 ;

            // Right items are considered only when the bar can also hold the left captions plus
            // five 5-pixel gaps. With captions of 250 and the 340 above, the width must be at
            // least 340 + 250 + 25 = 615.
            bool drawRight = totalWidth >= minLeftWidth + leftWidth + 5 * RIGHT_IITEMS_HORIZONTAL_PADDING;

            List<string> positions = new List<string>();

            //Add left items always
            {
                positions.Add(FieldNames.LastTradePrice);
                positions.Add(FieldNames.Change);
                positions.Add(FieldNames.PercentChange);
                positions.Add(FieldNames.VolumeWithCurrency);
                positions.Add(FieldNames.PreviousClosPrice);
            }

            //Add right items if they fit
            if (drawRight)
            {
                minLeftWidth += leftWidth + 5 * RIGHT_IITEMS_HORIZONTAL_PADDING;


                // Each right item needs caption + 5 + value + 10. The loop stops at the first item
                // that does not fit, so a later, narrower item is not tried.
                foreach (string itemName in rightItems.Keys)
                {
                    clsDrawbleItem it = rightItems[itemName] as clsDrawbleItem;
                    int itemWidth = it.GetItemTextWidth(e.Graphics, ItemFont) + RIGHT_IITEMS_HORIZONTAL_PADDING + it.GetItemValueWidth(e.Graphics, ItemFont) + Lefts_Column_Padding;
                    if (totalWidth < minLeftWidth + itemWidth)
                        break;

                    positions.Add(itemName);
                    minLeftWidth += itemWidth;
                }
            }

            //Calculate width of leftItems with column padding
            int leftItemsWidth = 0;
            // Total content width, used to share the spare space between items as padding.
            if (drawRight)
            {
                foreach (string itemName in positions)
                {
                    if (rightItems.Contains(itemName))
                    {
                        clsDrawbleItem it = rightItems[itemName] as clsDrawbleItem;
                        // Reads the cached fields directly, which holds because the fit loop above
                        // measured each of these items through the Get methods.
                        leftItemsWidth += it.ValueWidth + it.TextWidth + RIGHT_IITEMS_HORIZONTAL_PADDING;
                    }
                }
                leftItemsWidth += leftWidth + leftValueWidth + 5 * RIGHT_IITEMS_HORIZONTAL_PADDING;
            }
            else
            {
                // In the narrow layout left captions are not drawn, so only their value widths
                // count.
                leftItemsWidth += leftValueWidth;
            }


            // Spare width is split into one gap more than the item count. For example, 800 wide
            // with 700 of content and 6 items gives 100 / 7 = 14 pixels; a negative or tiny result
            // is raised to 4.
            int horizontalPadding = (totalWidth - leftItemsWidth) / (positions.Count + 1);
            int pad = horizontalPadding >= 4 ? horizontalPadding : 4;

            int xLocation = pad;

            foreach (string itemName in positions)
            {
                // Captions are drawn for left items only in the wide layout; right items always
                // show theirs.
                bool needsPadding = drawRight;

                clsDrawbleItem it = null;

                if (leftItems.Contains(itemName))
                {
                    it = leftItems[itemName] as clsDrawbleItem;
                }
                else if (rightItems.Contains(itemName))
                {
                    it = rightItems[itemName] as clsDrawbleItem;
                    needsPadding = true;
                }
                if (it != null)
                {
                    ///Draw Item text
                    StringFormat sf = null;

                    // Arabic mode adds the right-to-left flag so text is drawn in that direction
                    // within each rectangle.
                    if (GlobalFlags.IsArabic)
                    {
                        sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Tooltip, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                    }
                    else
                    {
                        sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Tooltip, StringAlignment.Near, StringAlignment.Center);
                    }
                    if (needsPadding)
                    {
                        //Padding between items
                        xLocation = xLocation + DrawString(e.Graphics, xLocation, it.ItemText, it.GetItemTextWidth(e.Graphics, ItemFont), it.TextBrush, sf);

                        xLocation = xLocation + RIGHT_IITEMS_HORIZONTAL_PADDING;
                    }

                    ///Draw Item Value
                    xLocation = xLocation + DrawString(e.Graphics, xLocation, it.ItemValue, it.GetItemValueWidth(e.Graphics, ItemFont), it.ValueBrush, sf);
                    
                    xLocation = xLocation + pad;
                }
            }
        }
        /// <summary>
        /// Draws one string in a full-height rectangle starting at xLocation. When RightToLeft is
        /// Yes the rectangle is mirrored within the client area, and the returned width is what the
        /// caller adds to advance x.
        /// </summary>
        private int DrawString(Graphics g, int xLocation, string itemText, int itemWidth, Brush itemBrush , StringFormat sf)
        {
            Rectangle offsetTextRect = new Rectangle(xLocation, 0, itemWidth, this.Height);
            offsetTextRect = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, offsetTextRect, ClientRectangle);

            TextUtils.DrawString(g, itemText, ItemFont, itemBrush, offsetTextRect, sf,false);

            return offsetTextRect.Width;
        }
        #endregion

        #region IQuotesSubscriber

        /// <summary>
        /// Returns an empty set when no symbol is set, so the bar then asks for no quotes.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> set = new HashSet<string>();

            if (!string.IsNullOrEmpty(companySymbol))
            {
                set.Add(companySymbol);
            }
            return set;
        }

        /// <summary>
        /// Requests every field in both dictionaries, including right items that may not fit on
        /// screen.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> set = new HashSet<string>();

            foreach (object key in leftItems.Keys)
            {
                set.Add(ConversionUtils.ToString(key));
            }

            foreach (object key in rightItems.Keys)
            {
                set.Add(ConversionUtils.ToString(key));
            }

            return set;
        }

        /// <summary>
        /// The type name is returned, so every bar shares the same filter ID.
        /// </summary>
        public string QuoteFilterID()
        {
            return this.GetType().ToString();
        }

        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            // Updates are dropped before a window handle exists or after disposal, since
            // HandleQuoteMessage ends in Invalidate.
            if ((this.IsDisposed) || (!this.IsHandleCreated))
                return;

            foreach (QuoteMessage qip in updates)
            {

                // Only messages for the current symbol are applied. A late message for a previous
                // symbol is dropped, as is any message with no CompanyInfo.
                if ((qip.CompanyInfo != null) && (qip.CompanyInfo.Symbol == this.CompanySymbol))
                {
                    HandleQuoteMessage(qip);
                }
            }
        }
        #endregion

        #region Private Variables



        #endregion

        #region Windows Form Designer Code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            //
            // CompanySummaryBarControl
            //
            this.Name = "CompanySummaryBarControl";

        }
        #endregion

        #region Members Variable

        string companySymbol;
        FontMapper fontMapper;
        static List<CompanySummaryBarControl> summaryBars = new List<CompanySummaryBarControl>();
        OrderedDictionary leftItems;
        OrderedDictionary rightItems;
        private int Lefts_Column_Padding = 10;
        private int RIGHT_IITEMS_HORIZONTAL_PADDING = 5;
        private System.ComponentModel.Container components;
        #endregion
    }
    /// <summary>
    /// One caption/value pair. A width of -1 means not yet measured; the GetItem*Width methods fill
    /// the cache and the setters clear it.
    /// </summary>
    public class clsDrawbleItem
    {
        public clsDrawbleItem(string itemText, Color textColor , Color valueColor)
        {
            TextWidth = -1;
            ValueWidth = -1;
            ItemText = itemText;
            TextColor = textColor;
            ValueColor = valueColor;
        }

        #region Properties

        string itemText;

        public  string ItemText
        {
            get { return itemText; }
            // Changing the text resets its cached width, so the next paint measures it again.
            set { itemText = value; TextWidth = -1; }
        }

        string itemValue;

        public  string ItemValue
        {
            get { return itemValue; }
            set { itemValue = value; ValueWidth = -1; }
        }

        public  int TextWidth;

        public  int ValueWidth;


        public  Brush TextBrush;
        

        /// <summary>
        /// The colour properties can only be set; each assignment creates a new solid brush.
        /// </summary>
        Color TextColor 
        {            
            set { TextBrush = new System.Drawing.SolidBrush(value);}
        }


        public Brush ValueBrush;


        Color ValueColor
        {
            set { ValueBrush = new System.Drawing.SolidBrush(value); }
        }

        #endregion

        #region GetItemTextWidth

        /// <summary>
        /// The measured width is truncated and then one pixel is added, e.g. 52.7 becomes 53. It is
        /// kept until TextWidth is reset to -1.
        /// </summary>
        public int GetItemTextWidth(Graphics g , Font font)
        {
            if (TextWidth == -1)
            {
                SizeF size = TextUtils.MeasureString(g, ItemText , font);
                TextWidth = (int)size.Width + 1;
            }
            return TextWidth;
        }

        #endregion

        #region GetItemValueWidth

        /// <summary>
        /// The same caching as for the caption, for the value string, which is set to null when the
        /// symbol changes.
        /// </summary>
        public int GetItemValueWidth(Graphics g, Font font)
        {
            if (ValueWidth == -1)
            {
                SizeF size = TextUtils.MeasureString(g, ItemValue, font);
                ValueWidth = (int)size.Width + 1;
            }
            return ValueWidth;
        }

        #endregion
    }
}
