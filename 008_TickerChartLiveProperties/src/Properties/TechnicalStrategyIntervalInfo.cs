/*
 * Holds Arabic and English captions plus a name that only the constructor can set, and returns the
 * caption that matches the global language flag.
 */
namespace TickerChartLive_Properties.Properties
{
    public class TechnicalStrategyIntervalInfo
    {
        public string ArabicCaption;
        public string EnglishCaption;

        string _Name;
        public string Name
        {
            get { return _Name; }
            private set { _Name = value; }
        }

        public TechnicalStrategyIntervalInfo(string arabicCaption, string englishCaption, string name)
        {
            this.ArabicCaption = arabicCaption;
            this.EnglishCaption = englishCaption;
            this.Name = name;
        }

        public string CurrentName()
        {
            // The flag is read on every call, so a language switch takes effect without rebuilding
            // the object.
            if(Common.GlobalFlags.IsArabic)
                return this.ArabicCaption;
            return this.EnglishCaption;
        }
    }
}
