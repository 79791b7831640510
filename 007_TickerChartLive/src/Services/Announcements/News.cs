/*
 * Pairs a viewed or not-viewed icon with a per-symbol title for news and analysis items. baseNews
 * picks the icon from Status, and each subclass loads its icons from the current theme when
 * constructed and gets its title from its own service.
 */
using System.Drawing;
using ObtaRia;

namespace TickerChartLive.Services.Announcements
{
    public abstract class baseNews
    {
        private Bitmap notViewedImage;
        public Bitmap NotViewedImage
        {
            get { return notViewedImage; }
            set { notViewedImage = value; }
        }

        private Bitmap viewedImage;
        public Bitmap ViewedImage
        {
            get { return viewedImage; }
            set { viewedImage = value; }
        }

        /// <summary>
        /// Public field read by GetImage; only Not_Viewed and Viewed map to an icon.
        /// </summary>
        public NewsStatus Status;
        /// <summary>
        /// The base returns null; subclasses supply the title lookup.
        /// </summary>
        public virtual string GetTitle(string symbol)
        {
            return null;
        }

        /// <summary>
        /// Any Status other than Not_Viewed or Viewed returns null.
        /// </summary>
        public Bitmap GetImage()
        {
            if (Status == NewsStatus.Not_Viewed)
            {
                return NotViewedImage;
            }

            if (Status == NewsStatus.Viewed)
            {
                return ViewedImage;
            }
            return null;
        }
    }

    public class News : baseNews
    {
        public News()
        {
            // Icons are copied from the theme once, so a later theme change does not reach an
            // existing instance.
            NotViewedImage = (Bitmap)Main.CurrentTheme.MarketWatch_News_Not_Viewed;
            ViewedImage = (Bitmap)Main.CurrentTheme.MarketWatch_News_Viewed;
        }
        public override string GetTitle(string symbol)
        {
            // Title of the company's highest-ID announcement, or empty when it has none.
            return AnnouncementsService.Instance.GetCompanyLastAnnouncementTitle(symbol);
        }
    }

    public class Analysis : baseNews
    {
        public Analysis()
        {
            NotViewedImage = (Bitmap)Main.CurrentTheme.MarketWatch_Analysis_Not_Viewed;
            ViewedImage = (Bitmap)Main.CurrentTheme.MarketWatch_Analysis_Viewed;
        }
        public override string GetTitle(string symbol)
        {
            // The title comes from AnalysisService instead of the announcement store.
            return TickerChartLive.Services.Community.Analysis.AnalysisService.Instance.GetCompanyLastAnalysisTitle(symbol);
        }
    }
}
