/*
 * Shows a window title made of a main title, a company name looked up from a symbol, a row of
 * annotation icons and trailing extra text items, and draws them in one line that can run
 * horizontally or vertically. Setting CompanyInfo fills the company name and rebuilds the
 * annotation list, dropping RelatedArticles annotations when that flag is in the ignored set. Draw
 * clips and translates the Graphics to the given bounds, stores ParentBounds and the orientation,
 * and has PrepareNeededWindowTitleDrawableItems give each item a local rectangle along a running
 * offset. Each rectangle is then converted for right-to-left and vertical layout and drawn. The
 * tooltip methods hit-test against the annotation bounds and ParentBounds stored by the most
 * recent Draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using FenvoVo.ToolTips;

using TickerChartDocking.Docking;

using Common;
using Common.Market;

using TickerChartLive.Services.Markets;
using TickerChartLive.Views.ToolTips.Annotations;

namespace TickerChartLive.Views.Screens.TickerChartDockContent
{
    public class CompanyWindowTitleInfo : WindowTitleInfo
    {
        /// <summary>
        /// Stays null until a non-null company is assigned; the setter ignores null, so it cannot
        /// be cleared once set.
        /// </summary>
        CompanyRowInfo companyInfo;

        /// <summary>
        /// Starts with empty text, so layout and drawing skip the company name until a company is
        /// assigned.
        /// </summary>
        WindowTitleTextItem companyNameTitle;
        List<AnnotationDrawableItem> companyAnnotations;
        /// <summary>
        /// Set only by the flags constructor; the CompanyInfo setter checks it only for the
        /// RelatedArticles flag.
        /// </summary>
        AnnotationType ignoredAnnotationTypes;

        public override string FullTitleText
        {
            get
            {
                // The parentheses are always added, and each extra item is appended with " - ";
                // for example title "AAPL", company "Apple" and extras "1D" and "Close" give "AAPL
                // (Apple) - 1D - Close".
                string fullTitleString = string.Format("{0} ({1})", Title.Text, companyNameTitle.Text);
                foreach (WindowTitleTextItem titleEndExtraParam in TitleEndExtraParams)
                {
                    fullTitleString = string.Format("{0} - {1}", fullTitleString, titleEndExtraParam.Text);
                }

                return fullTitleString;
            }
        }
        public CompanyRowInfo CompanyInfo
        {
            set
            {
                // A null assignment leaves the previous company, name and annotations unchanged.
                if (value == null)
                {
                    return;
                }
                companyInfo = value;
                // The displayed name is resolved from the symbol by the markets service, not taken
                // from the row itself.
                companyNameTitle = new WindowTitleTextItem(MarketsInfoService.Instance.GetCompanyNameOrSymbol(companyInfo.Symbol));
                // Annotations are rebuilt for each company. Setting a second company replaces the
                // first company's icons.
                companyAnnotations.Clear();
                foreach (AnnotantionInfo CurAnnotation in companyInfo.CompanyAnnotations)
                {
                    // Only RelatedArticles annotations can be filtered out; annotations of every
                    // other type are always kept.
                    if (CurAnnotation.Type == AnnotationType.RelatedArticles)
                    {
                        if (ignoredAnnotationTypes.HasFlag(AnnotationType.RelatedArticles))
                        {
                            continue;
                        }
                    }
                    companyAnnotations.Add(new AnnotationDrawableItem(CurAnnotation));
                }
            }
            get
            {
                return companyInfo;
            }
        }
        public List<AnnotationDrawableItem> CompanyAnnotations
        {
            get
            {
                return companyAnnotations;
            }
        }
        public CompanyWindowTitleInfo() : base()
        {
            companyNameTitle = new WindowTitleTextItem("");
            companyAnnotations = new List<AnnotationDrawableItem>();
        }
        public CompanyWindowTitleInfo(AnnotationType ignoredAnnotations) : this()
        {
            ignoredAnnotationTypes = ignoredAnnotations;
        }
        public override Size GetTotalSize(Graphics g, Font curFont)
        {
            // Only the icon widths are added to the base width; the height stays as the base
            // computed it. For example a base width of 120 with two 16-pixel icons gives 152.
            Size fullSize = base.GetTotalSize(g, curFont);
            foreach (AnnotationDrawableItem CurAnnotation in companyAnnotations)
            {
                fullSize.Width += CurAnnotation.AnnotationInfo.Icon.Width;
            }

            return fullSize;
        }
        public override Size GetTotalSize(Graphics g, Font curFont, Size maxSize, StringFormat stingFormat)
        {
            // Same icon widening as the overload above, applied to the size measured within
            // maxSize.
            Size fullSize = base.GetTotalSize(g, curFont, maxSize, stingFormat);
            foreach (AnnotationDrawableItem CurAnnotation in companyAnnotations)
            {
                fullSize.Width += CurAnnotation.AnnotationInfo.Icon.Width;
            }

            return fullSize;
        }
        /// <summary>
        /// Returns the cross-axis offset that centres the first non-empty item: the title, else the
        /// company name, else the first extra item. Horizontally it centres by height and
        /// vertically by width; for example bounds 24 high and text 15.2 high round up to 16,
        /// giving (24 - 16) / 2 = 4, or 3 with the Arabic -1 start. With no items it returns just
        /// the -1 or 0 start.
        /// </summary>
        protected virtual int GetWindowTitleStartingTopLocation(Graphics g, Rectangle fullBounds, Font font, StringFormat format)
        {
            int spacingBetweenTitles = GlobalFlags.IsArabic ? -1 : 0;
            if (!string.IsNullOrEmpty(Title.Text))
            {
                SizeF myStringTitleMeasure = g.MeasureString(Title.Text, font, fullBounds.Location, format);
                spacingBetweenTitles += !IsTransFormedVertically
                    ? (fullBounds.Height - (int)Math.Ceiling(myStringTitleMeasure.Height)) / 2
                    : (fullBounds.Width - (int)Math.Ceiling(myStringTitleMeasure.Width)) / 2;
                
                return spacingBetweenTitles;
            }
            if (!string.IsNullOrEmpty(companyNameTitle.Text))
            {
                SizeF mySecondTextMeasure = g.MeasureString(companyNameTitle.Text, font, fullBounds.Location, format);
                spacingBetweenTitles += !IsTransFormedVertically
                    ? (fullBounds.Height - (int)Math.Ceiling(mySecondTextMeasure.Height)) / 2
                    : (fullBounds.Width - (int)Math.Ceiling(mySecondTextMeasure.Width)) / 2;

                return spacingBetweenTitles;
            }
            if (TitleEndExtraParams.Count > 0)
            {
                SizeF myThirdTitleMeasure = g.MeasureString(TitleEndExtraParams[0].Text, font, fullBounds.Location, format);
                spacingBetweenTitles += !IsTransFormedVertically
                    ? (fullBounds.Height - (int)Math.Ceiling(myThirdTitleMeasure.Height)) / 2
                    : (fullBounds.Width - (int)Math.Ceiling(myThirdTitleMeasure.Width)) / 2;

                return spacingBetweenTitles;
            }

            return spacingBetweenTitles;
        }
        protected override void PrepareNeededWindowTitleDrawableItems(Graphics g, Rectangle fullBounds, Font font, StringFormat format)
        {
            // Running offset along the main axis, starting 3 pixels in from the leading edge; each
            // placed item advances it.
            int spacingBetweenTitles = 3;
            // Bounds are rebuilt from scratch on every Draw, so the in-place conversions Draw
            // applies afterwards do not build up across repaints.
            int startingTopLocation = GetWindowTitleStartingTopLocation(g, fullBounds, font, format);
            if (!string.IsNullOrEmpty(Title.Text))
            {
                SizeF myStringTitleMeasure = g.MeasureString(Title.Text, font, fullBounds.Location, format);
                Title.Bounds = new Rectangle(spacingBetweenTitles, startingTopLocation,
                    (int)Math.Ceiling(myStringTitleMeasure.Width), (int)Math.Ceiling(myStringTitleMeasure.Height));
                // Advances by width when horizontal and by height when vertical, because the main
                // axis flips with the orientation.
                spacingBetweenTitles += !IsTransFormedVertically
                    ? Title.Bounds.Width
                    : Title.Bounds.Height;
            }
            if (!string.IsNullOrEmpty(companyNameTitle.Text))
            {
                if (!string.IsNullOrEmpty(Title.Text))
                {
                    // The 5-pixel gap is added only when a main title comes before the company
                    // name.
                    spacingBetweenTitles += 5;
                }

                SizeF mySecondTextMeasure = g.MeasureString(companyNameTitle.Text, font, fullBounds.Location, format);
                companyNameTitle.Bounds = new Rectangle(spacingBetweenTitles, startingTopLocation,
                    (int)Math.Ceiling(mySecondTextMeasure.Width), (int)Math.Ceiling(mySecondTextMeasure.Height));
                spacingBetweenTitles += !IsTransFormedVertically
                    ? companyNameTitle.Bounds.Width
                    : companyNameTitle.Bounds.Height;

                // Annotation icons are laid out only inside this branch, so they get new bounds
                // only when the company name is non-empty; a 5-pixel gap goes before and after the
                // group.
                if (companyAnnotations.Count > 0)
                {
                    spacingBetweenTitles += 5;
                }

                foreach (AnnotationDrawableItem annotation in companyAnnotations)
                {
                    int widthOfEachAnnotation = !IsTransFormedVertically
                        ? annotation.AnnotationInfo.Icon.Width
                        : annotation.AnnotationInfo.Icon.Height;
                    int heightOfEachAnnotation = !IsTransFormedVertically
                        ? annotation.AnnotationInfo.Icon.Height
                        : annotation.AnnotationInfo.Icon.Width;

                    // Icon width and height are swapped when vertical, and the icon sits 2 pixels
                    // into the cross axis, or its height plus 2 when vertical.
                    annotation.Bounds = new Rectangle(spacingBetweenTitles, startingTopLocation + (IsTransFormedVertically ? (heightOfEachAnnotation + 2) : 2),
                                                      widthOfEachAnnotation, heightOfEachAnnotation);
                    spacingBetweenTitles += !IsTransFormedVertically
                        ? annotation.Bounds.Width
                        : annotation.Bounds.Height;
                }

                if (companyAnnotations.Count > 0)
                {
                    spacingBetweenTitles += 5;
                }
            }
            // A 3-pixel gap is always added before the extra items. Example: title 40 wide,
            // company 60 wide and two 16-pixel icons place the title at 3, the company at 48, the
            // icons at 113 and 129, and the extras at 153.
            spacingBetweenTitles += 3;
            foreach (WindowTitleTextItem titleEndExtraParam in TitleEndExtraParams)
            {
                SizeF myThirdTitleMeasure = g.MeasureString(titleEndExtraParam.Text, font, fullBounds.Location, format);
                titleEndExtraParam.Bounds = new Rectangle(spacingBetweenTitles, startingTopLocation,
                    (int)Math.Ceiling(myThirdTitleMeasure.Width), (int)Math.Ceiling(myThirdTitleMeasure.Height));
                spacingBetweenTitles += !IsTransFormedVertically
                    ? titleEndExtraParam.Bounds.Width
                    : titleEndExtraParam.Bounds.Height;
            }
        }
        public override void Draw(Graphics g, Rectangle fullBounds, Color forColor, Font font, StringFormat format)
        {
            // Saved so the finally block can restore the caller's clip even if drawing throws.
            Region OldClippingRegion = g.Clip;
            try
            {
                // Setting the Clip Region to the correct clipping region..
                g.Clip = new Region(fullBounds);
                // After this translation, every item rectangle is local to the top-left corner of
                // fullBounds.
                g.TranslateTransform(fullBounds.X, fullBounds.Y);

                // Setting Bounds..
                ParentBounds = fullBounds;
                // Orientation comes from the string format, and both layout and icon choice depend
                // on it, so it must be set before the prepare step.
                IsTransFormedVertically = format.FormatFlags.HasFlag(StringFormatFlags.DirectionVertical);

                // Prepare Ready To Use Drawables to be drawn High Quality Text..
                PrepareNeededWindowTitleDrawableItems(g, fullBounds, font, format);

                // Drawing The Window Real Title..
                if (!string.IsNullOrEmpty(Title.Text))
                {
                    // Bounds are overwritten with the converted rectangle, so after Draw they hold
                    // the final local positions that the tooltip hit-tests read.
                    Title.Bounds = GetRightToLeftRectangle(fullBounds, Title.Bounds);
                    Title.Bounds = GetRectangleTransformedVertically(Title.Bounds);
                    Title.Draw(g, forColor, font, format);
                }
                // Drawing The Window Second Title..
                if (!string.IsNullOrEmpty(companyNameTitle.Text))
                {
                    companyNameTitle.Bounds = GetRightToLeftRectangle(fullBounds, companyNameTitle.Bounds);
                    companyNameTitle.Bounds = GetRectangleTransformedVertically(companyNameTitle.Bounds);
                    companyNameTitle.Draw(g, forColor, font, format);
                }

                for (int AnnotationCounter = 0;
                    AnnotationCounter <= companyAnnotations.Count - 1; AnnotationCounter++)
                {
                    companyAnnotations[AnnotationCounter].Bounds = GetRightToLeftRectangle(fullBounds, companyAnnotations[AnnotationCounter].Bounds);
                    companyAnnotations[AnnotationCounter].Bounds = GetRectangleTransformedVertically(companyAnnotations[AnnotationCounter].Bounds);
                    // Vertical titles use the pre-rotated icon, drawn unscaled and clipped to the
                    // bounds computed for it.
                    g.DrawImageUnscaledAndClipped(!IsTransFormedVertically
                        ? companyAnnotations[AnnotationCounter].AnnotationInfo.Icon
                        : companyAnnotations[AnnotationCounter].AnnotationInfo.RotatedIcon, companyAnnotations[AnnotationCounter].Bounds);
                }
                for (int TitleCounter = 0;
                    TitleCounter <= TitleEndExtraParams.Count - 1; TitleCounter++)
                {
                    TitleEndExtraParams[TitleCounter].Bounds = GetRightToLeftRectangle(fullBounds, TitleEndExtraParams[TitleCounter].Bounds);
                    TitleEndExtraParams[TitleCounter].Bounds = GetRectangleTransformedVertically(TitleEndExtraParams[TitleCounter].Bounds);
                    TitleEndExtraParams[TitleCounter].Draw(g, forColor, font, format);
                }

                // Clears the translation set above so later drawing on this Graphics uses
                // untranslated coordinates.
                g.ResetTransform();
            }
            finally
            {
                g.Clip = OldClippingRegion;
            }
        }
        public override void ShowAnnotationToolTipIfNeeded(Control baseControl, MouseEventArgs e)
        {
            foreach (AnnotationDrawableItem annotation in companyAnnotations)
            {
                // Annotation bounds are local to ParentBounds because they were drawn under the
                // translation, so adding ParentBounds brings them into the control coordinates of
                // the mouse location.
                Rectangle rect = annotation.Bounds;
                rect.X += ParentBounds.X;
                rect.Y += ParentBounds.Y;

                // Only RelatedArticles icons show a tooltip; every icon under the cursor triggers
                // its own Show call.
                if (rect.Contains(e.Location) && annotation.AnnotationInfo.Type == AnnotationType.RelatedArticles)
                {
                    DelayedCompanyAnnotationToolTip.Instance.CompanySymbol = companyInfo.Symbol;
                    // The tooltip is anchored on the icon's rectangle converted to screen
                    // coordinates.
                    ToolTipService.Instance.Show(DelayedCompanyAnnotationToolTip.Instance, baseControl, baseControl.RectangleToScreen(rect));
                }
            }
        }
        public override void HideAnnotationToolTip()
        {
            // Hides by tooltip type, so it does not depend on which icon opened the tooltip.
            ToolTipService.Instance.Hide(ToolTipType.CompanyAnnotationToolTip);
        }
        public override void ShowAnnotationToolTipIfNeededRelativeToASpecificRect(Control baseControl, Rectangle parentRect, MouseEventArgs e)
        {
            foreach (AnnotationDrawableItem annotation in companyAnnotations)
            {
                Rectangle rect = annotation.Bounds;
                rect.X += ParentBounds.X;
                rect.Y += ParentBounds.Y;

                if (rect.Contains(e.Location) && annotation.AnnotationInfo.Type == AnnotationType.RelatedArticles)
                {
                    DelayedCompanyAnnotationToolTip.Instance.CompanySymbol = companyInfo.Symbol;
                    // The hit test matches the method above, but the tooltip is anchored on the
                    // caller's parentRect instead of the icon.
                    ToolTipService.Instance.Show(DelayedCompanyAnnotationToolTip.Instance, baseControl, baseControl.RectangleToScreen(parentRect));
                }
            }
        }
        /// <summary>
        /// Compares the main title, extra item texts in order, company symbol, and annotation types
        /// in order; it returns false for null and for any other runtime type, subclasses included.
        /// </summary>
        public bool IsEqual(IWindowTitleInfo windowsTitle)
        {
            if (windowsTitle == null)
            {
                return false;
            }
            if (windowsTitle.GetType() != typeof(CompanyWindowTitleInfo))
            {
                return false;
            }

            CompanyWindowTitleInfo anotherCompanyWindowTitleInfo = ((CompanyWindowTitleInfo) windowsTitle);
            if (Title.Text != anotherCompanyWindowTitleInfo.Title.Text)
            {
                return false;
            }

            if (TitleEndExtraParams.Count != anotherCompanyWindowTitleInfo.TitleEndExtraParams.Count)
            {
                return false;
            }

            for (int i = 0; i < TitleEndExtraParams.Count; i++)
            {
                if (TitleEndExtraParams[i].Text != anotherCompanyWindowTitleInfo.TitleEndExtraParams[i].Text)
                {
                    return false;
                }
            }

            // Titles without CompanyInfo match only other titles without CompanyInfo.
            if ((CompanyInfo == null) != (anotherCompanyWindowTitleInfo.CompanyInfo == null))
            {
                return false;
            }
            // After the null-match check above, the other CompanyInfo is also non-null here, so
            // reading its Symbol cannot throw.
            if (CompanyInfo != null && CompanyInfo.Symbol != anotherCompanyWindowTitleInfo.CompanyInfo.Symbol)
            {
                return false;
            }

            if (CompanyAnnotations.Count != anotherCompanyWindowTitleInfo.CompanyAnnotations.Count)
            {
                return false;
            }

            // Annotations are compared only by type and position, so annotations of the same types
            // in the same order count as equal.
            for (int i = 0; i < CompanyAnnotations.Count; i++)
            {
                if (CompanyAnnotations[i].AnnotationInfo.Type != anotherCompanyWindowTitleInfo.CompanyAnnotations[i].AnnotationInfo.Type)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
