/*
 * Shows a tooltip panel for one symbol with a heading line, an opening analysis sentence and a
 * closing analysis sentence, all drawn by hand in a Paint handler. Setting CompanySymbol clears
 * the eight cached values and both sentences, then pulls the symbol's quote snapshot from
 * QuotesTopicService. Matching snapshot fields are copied into the values dictionary, the two
 * sentences are built from them, and the control is repainted. HandleToolTipOnShown repeats the
 * snapshot pull for the current symbol. One shared instance is handed out through Instance and is
 * rebuilt once it has been disposed.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using FenvoVo.ToolTips;

namespace TickerChartLive.Views.ToolTips.PreOpen
{
    public class MarketPreOpenOpeningAndClosingAnalysisToolTip : CustomToolTipBase
    {
        /// <summary>
        /// Backing field for CompanySymbol; HandleCompanySnapShot reads it back through the
        /// property.
        /// </summary>
        private string companySymbol;
        /// <summary>
        /// Heading drawn at the top of the panel, filled from the company's Name and
        /// SymbolWithoutAbrv by the CompanySymbol setter.
        /// </summary>
        private string analysisCompanyName;
        /// <summary>
        /// Opening and closing sentences drawn under their titles. Both start at the same default
        /// value that SnapShotRecieved compares against to treat a field as absent.
        /// </summary>
        private string openingAnalysisText;
        private string closingAnalysisText;
        /// <summary>
        /// Holds exactly eight entries whose keys are fixed by InitValuesDictionary: the first four
        /// feed the opening sentence and the last four the closing one. Entries are only
        /// overwritten, never added or removed, so every later indexer lookup finds its key.
        /// </summary>
        private Dictionary<string, string> values;
        /// <summary>
        /// Shared instance returned by Instance.
        /// </summary>
        private static MarketPreOpenOpeningAndClosingAnalysisToolTip instance;

        public override ToolTipType ToolTipType
        {
            get
            {
                return ToolTipType.MarketPreOpenOpeningAndClosingAnalysis;
            }
        }

        public string CompanySymbol
        {
            get
            {
                return this.companySymbol;
            }
            // Order matters here. Values are cleared first so fields from the previous symbol
            // can't leak into the new sentences. The snapshot is applied next, and then the
            // heading is rebuilt and the control invalidated so Paint picks up all three.
            set
            {
                this.companySymbol = value;
                this.ResetOpeningAndClosingValues();
                this.HandleCompanySnapShot();
                string formText = null;
                // Indices and companies use different ArabizingFormText entries, 14 and 11. Both
                // are then filled with the company Name and SymbolWithoutAbrv.
                if (!MarketsInfoService.Instance.IsIndex(this.companySymbol))
                {
                    formText = TcTextTranslation.ArabizingFormText(ManagedRuntime.ManagedProject.ToString(new byte[] { 150, 14, 0x99, 0x11, 0x97, 0x17, 0x94, 0x18, 0x98, 13, 0x9a, 9, 0x9a, 14, 0x98 }, 0x10, 6), 11);
                }
                else
                {
                    formText = TcTextTranslation.ArabizingFormText(ManagedRuntime.ManagedProject.ToString(new byte[] { 150, 14, 0x99, 0x11, 0x97, 0x17, 0x94, 0x18, 0x98, 13, 0x9a, 9, 0x9a, 14, 0x98 }, 0x10, 6), 14);
                }
                Common.Market.CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(this.companySymbol);
                // When no company info is found, analysisCompanyName is left as it was.
                if (companyInfo != null)
                {
                    this.analysisCompanyName = string.Format(formText, companyInfo.Name, companyInfo.SymbolWithoutAbrv);
                }
                // SnapShotRecieved does not repaint on its own, so this Invalidate is what brings
                // the new heading and sentences on screen.
                base.Invalidate();
            }
        }

        public static MarketPreOpenOpeningAndClosingAnalysisToolTip Instance
        {
            get
            {
                // A disposed form can't be shown again, so a fresh one replaces it. Callers should
                // read Instance each time rather than keep an old reference.
                if ((instance == null) || instance.IsDisposed)
                {
                    instance = new MarketPreOpenOpeningAndClosingAnalysisToolTip();
                }
                return instance;
            }
        }

        public MarketPreOpenOpeningAndClosingAnalysisToolTip()
        {
            // Both sentences start at the default value that ResetOpeningAndClosingValues also
            // assigns and SnapShotRecieved compares against.
            this.openingAnalysisText = ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10);
            this.closingAnalysisText = ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10);
            // Double buffering avoids flicker, since every repaint redraws the whole surface.
            this.DoubleBuffered = true;
            base.Alignment = ToolTipAlignment.TopLeft;
            base.IsSupportMouseTracker = true;
            this.BackColor = Main.CurrentTheme.Market_PreOpen_ScreenBackColor;
            // Dark themes use the active float-window border color; all other themes use the
            // inactive one.
            base.BorderColor = !(Main.CurrentTheme is cls_Theme_Dark) ? Main.CurrentTheme.DockPanel_FloatWindow_InactiveBorderColor : Main.CurrentTheme.DockPanel_FloatWindow_ActiveBorderColor;
            // Width is 850 pixels, or 750 when GlobalFlags.IsArabic is set; height is 180 in both
            // cases.
            base.Size = new Size(!GlobalFlags.IsArabic ? 850 : 750, 180);
            // The dictionary must exist before any CompanySymbol assignment, because the setter's
            // reset indexes into it.
            this.InitValuesDictionary();
            this.Paint += new PaintEventHandler(this.MarketPreOpen_OpeningAndClosingAnalysis_Paint);
        }

        /// <summary>
        /// Seeds the eight keys with empty strings. SnapShotRecieved uses ContainsKey on this fixed
        /// set to decide which snapshot fields to keep.
        /// </summary>
        private void InitValuesDictionary()
        {
            this.values = new Dictionary<string, string>();
            this.values.Add(ManagedRuntime.ManagedProject.ToString(new byte[] { 4, 0x10, 0x19, 0x13, 0x10, 0, 0x12, 7, 7, 1, 9, 8, 0x10, 2 }, 1, 0x14), "");
            this.values.Add(ManagedRuntime.ManagedProject.ToString(new byte[] { 11, 11, 3, 0x11, 0x17, 2, 8, 11, 11, 0x12, 11 }, 1, 0x1c), "");
            this.values.Add(ManagedRuntime.ManagedProject.ToString(new byte[] { 0x17, 4, 2, 0x1a, 0x12, 5, 14, 2, 4, 1, 0x18, 0x13, 2, 3 }, 1, 15), "");
            this.values.Add(ManagedRuntime.ManagedProject.ToString(new byte[] { 0x19, 0x1b, 0x16, 2, 2, 0x13, 9, 0x1b, 0x1b, 5, 0x1a, 11, 0x1b, 11 }, 1, 0x11), "");
            this.values.Add(ManagedRuntime.ManagedProject.ToString(new byte[] { 0x15, 0x10, 11, 2, 0x19, 0x1c, 2, 0x10, 0x10, 0x18, 0x1b, 3, 0x10, 3 }, 1, 12), "");
            this.values.Add(ManagedRuntime.ManagedProject.ToString(new byte[] { 1, 2, 14, 8, 3, 12, 0x18, 2, 2, 8, 14, 0x12, 2, 10, 1, 2 }, 1, 7), "");
            this.values.Add(ManagedRuntime.ManagedProject.ToString(new byte[] { 7, 0x10, 15, 9, 0x11, 14, 7, 0x10, 0x10, 7, 10, 11, 0x10, 11 }, 1, 0x1a), "");
            this.values.Add(ManagedRuntime.ManagedProject.ToString(new byte[] { 1, 15, 0x17, 1, 0x19, 4, 1, 15, 15, 3, 13, 13, 15, 13 }, 1, 13), "");
        }

        /// <summary>
        /// Blanks the same eight keys and restores both sentences to the default. A symbol whose
        /// snapshot is missing or incomplete therefore shows the default text instead of the
        /// previous symbol's figures.
        /// </summary>
        private void ResetOpeningAndClosingValues()
        {
            this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 4, 0x10, 0x19, 0x13, 0x10, 0, 0x12, 7, 7, 1, 9, 8, 0x10, 2 }, 1, 0x14)] = "";
            this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 11, 11, 3, 0x11, 0x17, 2, 8, 11, 11, 0x12, 11 }, 1, 0x1c)] = "";
            this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 0x17, 4, 2, 0x1a, 0x12, 5, 14, 2, 4, 1, 0x18, 0x13, 2, 3 }, 1, 15)] = "";
            this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 0x19, 0x1b, 0x16, 2, 2, 0x13, 9, 0x1b, 0x1b, 5, 0x1a, 11, 0x1b, 11 }, 1, 0x11)] = "";
            this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 0x15, 0x10, 11, 2, 0x19, 0x1c, 2, 0x10, 0x10, 0x18, 0x1b, 3, 0x10, 3 }, 1, 12)] = "";
            this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 1, 2, 14, 8, 3, 12, 0x18, 2, 2, 8, 14, 0x12, 2, 10, 1, 2 }, 1, 7)] = "";
            this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 7, 0x10, 15, 9, 0x11, 14, 7, 0x10, 0x10, 7, 10, 11, 0x10, 11 }, 1, 0x1a)] = "";
            this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 1, 15, 0x17, 1, 0x19, 4, 1, 15, 15, 3, 13, 13, 15, 13 }, 1, 13)] = "";
            this.openingAnalysisText = ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10);
            this.closingAnalysisText = ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10);
        }

        /// <summary>
        /// Lays out five text blocks from top to bottom, each placed from the measured size of the
        /// one above it. It then mirrors them for right-to-left and draws them with one brush
        /// before drawing the border.
        /// </summary>
        private void MarketPreOpen_OpeningAndClosingAnalysis_Paint(object sender, PaintEventArgs e)
        {
            SizeF stringAnalysisCompanyName = e.Graphics.MeasureString(this.analysisCompanyName, Main.CurrentTheme.LargeBoldFont.Font);
            string openingTitle = TcTextTranslation.ArabizingFormText(ManagedRuntime.ManagedProject.ToString(new byte[] { 150, 14, 0x99, 0x11, 0x97, 0x17, 0x94, 0x18, 0x98, 13, 0x9a, 9, 0x9a, 14, 0x98 }, 0x10, 6), 12);
            SizeF openingTitleSize = e.Graphics.MeasureString(openingTitle, Main.CurrentTheme.NormalBoldFont.Font);
            SizeF openingTextSize = e.Graphics.MeasureString(this.openingAnalysisText, Main.CurrentTheme.NormalFont.Font);
            string closingTitle = TcTextTranslation.ArabizingFormText(ManagedRuntime.ManagedProject.ToString(new byte[] { 150, 14, 0x99, 0x11, 0x97, 0x17, 0x94, 0x18, 0x98, 13, 0x9a, 9, 0x9a, 14, 0x98 }, 0x10, 6), 13);
            SizeF closingTitleSize = e.Graphics.MeasureString(closingTitle, Main.CurrentTheme.NormalBoldFont.Font);
            SizeF closingTextSize = e.Graphics.MeasureString(this.closingAnalysisText, Main.CurrentTheme.NormalFont.Font);
            // Example: if the heading measures 20 high, it spans y 10 to 30. The opening title
            // then starts at x 30, y 40, and its sentence is indented to x 40, starting 5 pixels
            // below the title.
            RectangleF titleRect = new RectangleF(10f, 10f, stringAnalysisCompanyName.Width, stringAnalysisCompanyName.Height);
            RectangleF openingTitleRect = new RectangleF(30f, titleRect.Bottom + 10f, openingTitleSize.Width, openingTitleSize.Height);
            RectangleF openingTextRect = new RectangleF(openingTitleRect.Left + 10f, openingTitleRect.Bottom + 5f, openingTextSize.Width, openingTextSize.Height);
            // The closing block is placed below the opening sentence's bottom, so its position
            // depends on the measured height of the opening text.
            RectangleF closingTitleRect = new RectangleF(30f, openingTextRect.Bottom + 10f, closingTitleSize.Width, closingTitleSize.Height);
            RectangleF closingTextRect = new RectangleF(closingTitleRect.Left + 10f, closingTitleRect.Bottom + 5f, closingTextSize.Width, closingTextSize.Height);
            // Rectangles are computed in left-to-right coordinates first and only then passed
            // through DrawingUtils.rtl with IsArabic and the client rectangle.
            titleRect = Common.DrawingUtils.rtl(GlobalFlags.IsArabic, titleRect, base.ClientRectangle);
            openingTitleRect = Common.DrawingUtils.rtl(GlobalFlags.IsArabic, openingTitleRect, base.ClientRectangle);
            openingTextRect = Common.DrawingUtils.rtl(GlobalFlags.IsArabic, openingTextRect, base.ClientRectangle);
            closingTitleRect = Common.DrawingUtils.rtl(GlobalFlags.IsArabic, closingTitleRect, base.ClientRectangle);
            closingTextRect = Common.DrawingUtils.rtl(GlobalFlags.IsArabic, closingTextRect, base.ClientRectangle);
            StringFormat format = null;
            // The Arabic format adds DirectionRightToLeft; line alignment and centering are
            // otherwise the same.
            format = !GlobalFlags.IsArabic ? Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.LineCenter, StringAlignment.Near, StringAlignment.Center) : Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.LineCenter, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.Grid_ForeColor))
            {
                e.Graphics.DrawString(this.analysisCompanyName, Main.CurrentTheme.LargeBoldFont.Font, brush, titleRect, format);
                e.Graphics.DrawString(openingTitle, Main.CurrentTheme.NormalBoldFont.Font, brush, openingTitleRect, format);
                e.Graphics.DrawString(this.openingAnalysisText, Main.CurrentTheme.NormalFont.Font, brush, openingTextRect, format);
                e.Graphics.DrawString(closingTitle, Main.CurrentTheme.NormalBoldFont.Font, brush, closingTitleRect, format);
                e.Graphics.DrawString(this.closingAnalysisText, Main.CurrentTheme.NormalFont.Font, brush, closingTextRect, format);
            }
            using (Pen pen = new Pen(this.BorderColor))
            {
                // DrawRectangle with a pen covers width plus one pixels, so Width - 1 and Height -
                // 1 keep the border inside the control.
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, (base.Width - 1), (base.Height - 1)));
            }
        }

        /// <summary>
        /// Fetches the current snapshot for CompanySymbol. A null snapshot leaves the values and
        /// sentences untouched, which after a reset means the defaults stay.
        /// </summary>
        private void HandleCompanySnapShot()
        {
            ConcurrentDictionary<string, FieldInfo> companySnapshot = QuotesTopicService.Instance.GetCompanySnapshot(this.CompanySymbol);
            if (companySnapshot != null)
            {
                this.SnapShotRecieved(companySnapshot);
            }
        }

        /// <summary>
        /// Does nothing unless the topic field is present. That field's FormattedValue is split
        /// into parts, and part 2 gives the currency short name used in both sentences. Only keys
        /// already in values are copied, so unrelated snapshot fields are ignored.
        /// </summary>
        private void SnapShotRecieved(ConcurrentDictionary<string, FieldInfo> update)
        {
            if (update.ContainsKey(ManagedRuntime.ManagedProject.ToString(new byte[] { 0x6f, 5, 13, 4, 0x68, 0, 15, 6, 0x71, 1, 12, 6, 0x6b, 6, 9, 11, 0x6b, 6, 15, 1, 0x71, 1, 0x69, 6, 110, 0x1b, 110, 0x18, 0x68, 1, 0x6b, 7, 12, 4 }, 1, 2)))
            {
                string[] topicSplittedParts = Common.StringSearchUtil.GetTopicSplittedParts(update[ManagedRuntime.ManagedProject.ToString(new byte[] { 0x6f, 5, 13, 4, 0x68, 0, 15, 6, 0x71, 1, 12, 6, 0x6b, 6, 9, 11, 0x6b, 6, 15, 1, 0x71, 1, 0x69, 6, 110, 0x1b, 110, 0x18, 0x68, 1, 0x6b, 7, 12, 4 }, 1, 2)].FormattedValue);
                if (topicSplittedParts != null)
                {
                    string.Format(ManagedRuntime.ManagedProject.ToString(new byte[] { 14, 3, 8, 0, 13, 0x11, 2, 1, 14, 0x12, 14, 1, 8, 3, 10, 15, 14, 1 }, 1, 12), topicSplittedParts[1], topicSplittedParts[2]);
                    // Copies matching fields. A field missing from this snapshot keeps whatever
                    // value the dictionary already held, which is empty right after a reset.
                    foreach (string key in update.Keys)
                    {
                        if (this.values.ContainsKey(key))
                        {
                            this.values[key] = update[key].FormattedValue;
                        }
                    }
                    string firstOpeningValue = this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 4, 0x10, 0x19, 0x13, 0x10, 0, 0x12, 7, 7, 1, 9, 8, 0x10, 2 }, 1, 0x14)];
                    string secondOpeningValue = this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 11, 11, 3, 0x11, 0x17, 2, 8, 11, 11, 0x12, 11 }, 1, 0x1c)];
                    string thirdOpeningValue = this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 0x17, 4, 2, 0x1a, 0x12, 5, 14, 2, 4, 1, 0x18, 0x13, 2, 3 }, 1, 15)];
                    string fourthOpeningValue = this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 0x19, 0x1b, 0x16, 2, 2, 0x13, 9, 0x1b, 0x1b, 5, 0x1a, 11, 0x1b, 11 }, 1, 0x11)];
                    string currencyShortName = Common.Constants.GetCurrencyShortName(topicSplittedParts[2]);
                    // Resetting before the check means a failed check leaves the default text
                    // rather than an older sentence.
                    this.openingAnalysisText = ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10);
                    // The opening sentence is built when the second and fourth values are present,
                    // or when the third and fourth are; the first value is not checked. Example:
                    // with second and fourth set and third empty, the first branch passes and the
                    // sentence is formatted with an empty third value.
                    if (((!string.IsNullOrEmpty(fourthOpeningValue) && (fourthOpeningValue != ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10))) && (!string.IsNullOrEmpty(secondOpeningValue) && (secondOpeningValue != ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10))))
                        || ((!string.IsNullOrEmpty(thirdOpeningValue) && (thirdOpeningValue != ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10))) && (!string.IsNullOrEmpty(fourthOpeningValue) && (fourthOpeningValue != ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10)))))
                    {
                        // Passes six arguments in this order: first, second, currency, third,
                        // fourth, currency.
                        this.openingAnalysisText = string.Format(TcTextTranslation.ArabizingFormText(ManagedRuntime.ManagedProject.ToString(new byte[] { 150, 14, 0x99, 0x11, 0x97, 0x17, 0x94, 0x18, 0x98, 13, 0x9a, 9, 0x9a, 14, 0x98 }, 0x10, 6), 15), new object[] { firstOpeningValue, secondOpeningValue, currencyShortName, thirdOpeningValue, fourthOpeningValue, currencyShortName });
                    }
                    string firstClosingValue = this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 0x15, 0x10, 11, 2, 0x19, 0x1c, 2, 0x10, 0x10, 0x18, 0x1b, 3, 0x10, 3 }, 1, 12)];
                    string secondClosingValue = this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 1, 2, 14, 8, 3, 12, 0x18, 2, 2, 8, 14, 0x12, 2, 10, 1, 2 }, 1, 7)];
                    string thirdClosingValue = this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 7, 0x10, 15, 9, 0x11, 14, 7, 0x10, 0x10, 7, 10, 11, 0x10, 11 }, 1, 0x1a)];
                    string fourthClosingValue = this.values[ManagedRuntime.ManagedProject.ToString(new byte[] { 1, 15, 0x17, 1, 0x19, 4, 1, 15, 15, 3, 13, 13, 15, 13 }, 1, 13)];
                    // As with the opening sentence, the default is restored first so a failed
                    // check leaves it in place.
                    this.closingAnalysisText = ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10);
                    // The closing sentence needs all four closing values to be non-empty and not
                    // equal to the default. If any one of them is missing, the default text stays.
                    if ((!string.IsNullOrEmpty(firstClosingValue) && (firstClosingValue != ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10)))
                        && (!string.IsNullOrEmpty(secondClosingValue) && (secondClosingValue != ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10)))
                        && (!string.IsNullOrEmpty(thirdClosingValue) && (thirdClosingValue != ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10)))
                        && (!string.IsNullOrEmpty(fourthClosingValue) && (fourthClosingValue != ManagedRuntime.ManagedProject.ToString(new byte[] { 15, 8, 0x10, 11, 8, 0x69, 0x10, 11, 7, 0x6c, 6, 15, 0x11, 13, 10, 0x6f, 0x11, 9, 6, 0x6e, 6, 13, 13, 0x6b, 9, 10, 15 }, 0x10, 10))))
                    {
                        // Uses the same argument order as the opening sentence, but with format
                        // entry 0x10.
                        this.closingAnalysisText = string.Format(TcTextTranslation.ArabizingFormText(ManagedRuntime.ManagedProject.ToString(new byte[] { 150, 14, 0x99, 0x11, 0x97, 0x17, 0x94, 0x18, 0x98, 13, 0x9a, 9, 0x9a, 14, 0x98 }, 0x10, 6), 0x10), new object[] { firstClosingValue, secondClosingValue, currencyShortName, thirdClosingValue, fourthClosingValue, currencyShortName });
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the snapshot pull for the current symbol when this override is called, so the
        /// values and sentences reflect the latest snapshot.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            this.HandleCompanySnapShot();
        }

        public override void HandleToolTipBeforeShown()
        {
        }
    }
}
