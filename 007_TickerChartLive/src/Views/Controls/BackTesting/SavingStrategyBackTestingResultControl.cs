/*
 * Paints a table of saving-strategy back-testing results straight onto the control's surface, with
 * no child controls. The constructor reads theme colours, then SetProperties loads translated
 * labels and theme fonts, and only after that is OnPaint attached to Paint, so every field it
 * reads is set before the first paint. ShowResult only stores the result list, and the table
 * reflects it on the next repaint. OnPaint draws a title strip, two rows of labels, then one row
 * per result. Each cell's position comes from DrawCellContent using fixed column widths and the
 * fixed RowHeight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FieldFormatter = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class SavingStrategyBackTestingResultControl : UserControl
    {
        /// <summary>
        /// Theme colours copied once in the constructor, so a theme change after construction does
        /// not reach this control.
        /// </summary>
        private Color _headerForeColor;
        private Color _fieldForeColor;
        private Color _lineColors;
        private Color _upForeColor;
        private Color _downForeColor;
        private Color _actionsBackColor;
        private Color _backColor;

        /// <summary>
        /// Translated captions filled by SetProperties and drawn as the title and column labels.
        /// </summary>
        private string _strategyBaseName;
        private string _TotalPerformanceName;  
        private string _TotalPerformanceInIndexName;
        private string _TotalPerformanceInStrategyToMarketName;
        private string _TotalTransactionsName; 
        private string _periodName;
        private string _costOfUseName;
        private string _priceOfUseName;

        /// <summary>
        /// Fonts taken from the theme's NonResizableFont variants in SetProperties.
        /// </summary>
        private Font _headerFont;
        private Font _smallFont;
        private Font _fdFieldFont;        
        private Font _fdItemFont;
        private Font _fdItemNumberFont;

        private string _BaseName;
        private string _TotalPerformance;       
        private string _TotalPerformanceInIndex;
        private string _TotalPerformanceInStrategyToMarket;
        private string _TotalTransactions;
        /// <summary>
        /// Reassigned for every result row in OnPaint to the up or down colour, based on the sign
        /// of that row's value.
        /// </summary>
        private Color _AbsolutePerformanceTextColor;
        private Color _IndexPerformanceTextColor;
        private Color _StrategyToMarketTextColor;
        /// <summary>
        /// Rows to draw. While this is null, OnPaint paints only the background.
        /// </summary>
        private List<Services.BackTesting.cls_BackTestingValues_Info_Result> _strategyResultInfo;
        private IContainer components;

     
        public SavingStrategyBackTestingResultControl()
        {

            // These are read before InitializeComponent and SetProperties, so no colour field is
            // still at its default when painting starts.
            _headerForeColor = ObtaRia.Main.CurrentTheme.SavingStrategyBackTestingResult_HeaderForeColor;
            _fieldForeColor = ObtaRia.Main.CurrentTheme.SavingStrategyBackTestingResult_FieldsForeColor;
            _lineColors = ObtaRia.Main.CurrentTheme.SavingStrategyBackTestingResult_LineColors;
            _upForeColor = ObtaRia.Main.CurrentTheme.SavingStrategyBackTestingResult_UpForeColor;
            _downForeColor = ObtaRia.Main.CurrentTheme.SavingStrategyBackTestingResult_DownForeColor;
            _actionsBackColor = ObtaRia.Main.CurrentTheme.SavingStrategyBackTestingResult_ActionsBackColor;
            _backColor = ObtaRia.Main.CurrentTheme.SavingStrategyBackTestingResult_BackColor;

            InitializeComponent();

            this.SetProperties();

            this.Paint += OnPaint;
        }

        private void SetProperties()
        {
            // Each caption is looked up by a text key plus a number, both passed straight to
            // ArabizingFormText.
            _strategyBaseName = Services.TextTranslation.TcTextTranslation.ArabizingFormText("BaseName", 7);
            _TotalPerformanceName = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Performance", 5);
            _TotalPerformanceInIndexName = Services.TextTranslation.TcTextTranslation.ArabizingFormText("PerformanceInIndex", 9);
            _TotalPerformanceInStrategyToMarketName = Services.TextTranslation.TcTextTranslation.ArabizingFormText("PerformanceInStrategyToMarket", 10);
            _TotalTransactionsName = Services.TextTranslation.TcTextTranslation.ArabizingFormText("TotalTransactions", 11);         
            _periodName = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Test_Period", 12);
            _costOfUseName = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Differential_Payment", 13);
            _priceOfUseName = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Differential_In_Points", 14);

            _headerFont = ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont;
            _smallFont = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            _fdFieldFont = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;            
            _fdItemFont = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
            _fdItemNumberFont = ObtaRia.Main.CurrentTheme.Header2NumberFont.NonResizableFont;
        }

        /// <summary>
        /// Fixed 40-pixel row height. A cell's top is the table top plus rowIndex * 40, so row 2
        /// starts 80 pixels down.
        /// </summary>
        public int RowHeight
        {
            get
            {
                return 40;
            }
        }

        /// <summary>
        /// Places one text cell from a row and column index. Columns 0 to 3 sit left to right with
        /// fixed widths of 120, 154, 160 and 180. Column 4 is 80 wide and anchored to the right
        /// edge. For example, column 2 starts at clientRect.X + 274. Any other column index leaves
        /// width 0.
        /// </summary>
        private void DrawCellContent(Graphics g, Rectangle clientRect, int rowIndex, int colIndex, string text, Font font, Color fontColor, StringFormat sf)
        {
            float width = 0;
            float baseWidth = 120;
            float periodWidth = 154;
            float totalPerformanceInIndexWidth = 160;
            float totalPerformanceInStrategyToMarketWidth = 180;
             float countOfTotalTransactions = 80f;

            float x = clientRect.X;
            switch (colIndex)
            {
                case 0:
                    // In Arabic mode only the first column is pushed 10 pixels right before the
                    // rectangle is passed to the rtl helper.
                    x += (Common.GlobalFlags.IsArabic ? 10 : 0);
                    width = baseWidth;
                    break;
                case 1:
                    x += baseWidth;
                    width = periodWidth;
                    break;
                case 2:
                    x += baseWidth + periodWidth;
                    width = totalPerformanceInIndexWidth;
                    break;
                case 3:
                    x += baseWidth + periodWidth + totalPerformanceInIndexWidth;
                    width = totalPerformanceInStrategyToMarketWidth;
                    break;
                case 4:
                    // The last column is measured back from the right edge, so it stays flush
                    // right whatever the control's width.
                    x += clientRect.Width - countOfTotalTransactions;
                    width = countOfTotalTransactions;
                    break;
            }

            RectangleF rect = new RectangleF(x, clientRect.Y + rowIndex * RowHeight, width, RowHeight);
            // The cell is laid out in left-to-right terms, then handed to DrawingUtils.rtl with
            // the Arabic flag and the bounding rectangle.
            rect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, rect, clientRect);
            using (SolidBrush b = new System.Drawing.SolidBrush(fontColor))
                Common.TextUtils.DrawString(g, text, font, b, rect, sf);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // Any exception while painting is logged and swallowed, so a bad row stops the rest of
            // the drawing but does not leave the Paint event.
            try
            {
            // The background is filled before the null check, so an empty control still shows the
            // theme back colour.
            using (SolidBrush b = new System.Drawing.SolidBrush(_backColor))
                e.Graphics.FillRectangle(b, this.ClientRectangle);

            if (_strategyResultInfo == null)
                return;

           

            // The three formats differ only in their two alignment arguments. In Arabic mode each
            // one also adds right-to-left direction, and all three use NoWrap.
            StringFormat sfBase = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Rtl, StringAlignment.Near, StringAlignment.Center, Common.GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
            StringFormat sfField = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Rtl, StringAlignment.Center, StringAlignment.Center, Common.GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
            StringFormat sfItem = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Rtl, StringAlignment.Center, StringAlignment.Far, Common.GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);


            // Leaves a 10-pixel margin on every side. At the default 754x332 size this gives (10,
            // 10, 734, 312).
            Rectangle clientRect = new Rectangle(10, 10, this.ClientRectangle.Width - 20, this.ClientRectangle.Height - 20);
            // A 20-pixel strip across the top for the title caption.
            Rectangle tickerChartAnalysisNameRect = new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, 20);

            using (SolidBrush b = new SolidBrush(_headerForeColor))
                Common.TextUtils.DrawString(e.Graphics, _strategyBaseName, _headerFont, b, tickerChartAnalysisNameRect, sfField);


            // The table area starts under the title strip and loses the strip's height plus 10
            // more. With the default size that is 312 - 20 - 10 = 282 pixels.
            clientRect = new Rectangle(tickerChartAnalysisNameRect.X, tickerChartAnalysisNameRect.Bottom, clientRect.Width, clientRect.Height - tickerChartAnalysisNameRect.Height - 10);


            // Row 0 holds only the period caption, in the fourth column's slot, in the small font.
            DrawCellContent(e.Graphics, clientRect, 0, 3, _periodName, _smallFont, this._fieldForeColor, sfItem);

            // Row 1 holds the column titles. The first column's title is the cost-of-use caption.
            DrawCellContent(e.Graphics, clientRect, 1, 0, _costOfUseName, _fdFieldFont, _fieldForeColor, sfBase);
            DrawCellContent(e.Graphics, clientRect, 1, 1, _TotalPerformanceName, _fdFieldFont, _fieldForeColor, sfField);
            DrawCellContent(e.Graphics, clientRect, 1, 2, _TotalPerformanceInIndexName, _fdFieldFont, _fieldForeColor, sfField);
            DrawCellContent(e.Graphics, clientRect, 1, 3, _TotalPerformanceInStrategyToMarketName, _fdFieldFont, _fieldForeColor, sfField);
            DrawCellContent(e.Graphics, clientRect, 1, 4, _TotalTransactionsName, _fdFieldFont, _fieldForeColor, sfField);


            // A separator under the two label rows, at two row heights (80 pixels) below the table
            // top.
            using (Pen pen = new Pen(_lineColors))
                e.Graphics.DrawLine(pen, clientRect.X, clientRect.Y + 2 * this.RowHeight, clientRect.Width, clientRect.Y + 2 * this.RowHeight);

            for (int i = 0; i < _strategyResultInfo.Count; i++)
            {

                var strategyResultInfo = _strategyResultInfo[i];
                // Result rows start at index 2, below the label rows, so result i is drawn at
                // rowIndex i + 2.
                int rowIndex = i + 2;
                // Only a value strictly above zero gets the up colour. Zero and negative values
                // both get the down colour.
                _AbsolutePerformanceTextColor = (strategyResultInfo.AbsolutePerformance > 0  ? _upForeColor : _downForeColor );
                _IndexPerformanceTextColor = (strategyResultInfo.IndexPerformance > 0  ? _upForeColor : _downForeColor );
                _StrategyToMarketTextColor =  (strategyResultInfo.StrategyToMarketPerformance > 0   ? _upForeColor : _downForeColor  );

                // The first column shows the result's period as text from GetPeriodText, in the
                // header colour.
                string period_text = Services.BackTesting.cls_StrategyBackTesting_Operation.GetPeriodText(strategyResultInfo.ResultPeriod);


                DrawCellContent(e.Graphics, clientRect, rowIndex, 0, period_text, _fdFieldFont, _headerForeColor, sfBase);
                // The default watchlist's general index symbol is looked up again for every row
                // and passed to the formatter as its symbol argument.
                var defaultWatchlistID = Services.Watchlist.WatchlistsService.Instance.GetDefaultWatchlistID();
                var defaultWatchlistSymbol = Services.Markets.MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(defaultWatchlistID);
                // Each performance value is turned into a string, formatted under the
                // "Performance" field, and then a " %" suffix is added.
                var formattedAbsolutePerformance = FieldFormatter.Instance.FormatField("Performance", Common.ConversionUtils.ToString(strategyResultInfo.AbsolutePerformance), defaultWatchlistSymbol) + " %";
                DrawCellContent(e.Graphics, clientRect, rowIndex, 1, formattedAbsolutePerformance, _fdItemNumberFont, _AbsolutePerformanceTextColor, sfField);
                var formattedIndexPerformance = FieldFormatter.Instance.FormatField("Performance", Common.ConversionUtils.ToString(strategyResultInfo.IndexPerformance), defaultWatchlistSymbol) + " %";
                DrawCellContent(e.Graphics, clientRect, rowIndex, 2, formattedIndexPerformance, _fdItemNumberFont, _IndexPerformanceTextColor, sfField);
                var formattedStrategyToMarketPerformance = FieldFormatter.Instance.FormatField("Performance", Common.ConversionUtils.ToString(strategyResultInfo.StrategyToMarketPerformance), defaultWatchlistSymbol) + " %";
                DrawCellContent(e.Graphics, clientRect, rowIndex, 3, formattedStrategyToMarketPerformance, _fdItemNumberFont, _StrategyToMarketTextColor, sfField);
                // The transaction count uses the "Count" field format, has no suffix, and is
                // always drawn in the plain field colour.
                var formattedTotalTransactions = FieldFormatter.Instance.FormatField("Count", Common.ConversionUtils.ToString(strategyResultInfo.TotalTransactions), defaultWatchlistSymbol);
                DrawCellContent(e.Graphics, clientRect, rowIndex, 4, formattedTotalTransactions, _fdItemNumberFont, _fieldForeColor, sfField);



                if(i != _strategyResultInfo.Count - 1)
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(_lineColors))
                    e.Graphics.DrawLine(pen, clientRect.X, clientRect.Y + (rowIndex + 1) * this.RowHeight, clientRect.Width, clientRect.Y + (rowIndex + 1) * this.RowHeight);
            }
            }
            catch (Exception ex)
            {
                // Exceptions from painting end up only in the server log.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Stores the list reference as given. Passing null makes OnPaint draw just the background
        /// again.
        /// </summary>
        public void ShowResult(List<Services.BackTesting.cls_BackTestingValues_Info_Result> lstStrategyResultInfo)
        {
            _strategyResultInfo = lstStrategyResultInfo;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The fonts come from the theme and are
            // left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based auto-scaling and the default 754x332 size that the layout numbers above
        /// assume.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(754, 332);
        }
    }
}
