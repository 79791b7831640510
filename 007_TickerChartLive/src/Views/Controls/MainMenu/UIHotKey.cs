using System.Collections.Generic;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.MainMenu
{
    /// <summary>
    /// A keyboard shortcut as the main menu shows it beside an entry: the key sequence that
    /// ShortcutsService registers for the screen the entry opens ("Ctrl+S", "Alt+R+1"). An entry
    /// whose screen has no shortcut shows an empty text.
    /// </summary>
    public class UIHotKey
    {
        public static UIHotKey HotKey_SaveWorkSpace = new UIHotKey(Keys.Control, Keys.S);
        public static UIHotKey HotKey_SaveWorkSpaceAs = new UIHotKey(Keys.F12);

        public static UIHotKey HotKey_NewChart = new UIHotKey(Keys.Control, Keys.D2);
        public static UIHotKey HotKey_NewScreen = new UIHotKey(Keys.Control, Keys.D3);
        public static UIHotKey HotKey_NewLastTrades = new UIHotKey(Keys.Control, Keys.D4);
        public static UIHotKey HotKey_NewOrderDepth = new UIHotKey(Keys.Control, Keys.D5);
        public static UIHotKey HotKey_NewPriceDepth = new UIHotKey(Keys.Control, Keys.D6);
        public static UIHotKey HotKey_NewDetailedQuote = new UIHotKey(Keys.Control, Keys.D7);
        public static UIHotKey HotKey_NewHistoryWindow = new UIHotKey(Keys.Control, Keys.D8);
        public static UIHotKey HotKey_NewCompanyAnnouncements = new UIHotKey(Keys.Control, Keys.D9);
        public static UIHotKey HotKey_NewStrategyReport = new UIHotKey(Keys.Control, Keys.R);
        public static UIHotKey HotKey_NewCompanyAnalysis = new UIHotKey(Keys.Control, Keys.N);
        public static UIHotKey HotKey_NewTradesSummary = new UIHotKey(Keys.Control, Keys.T, Keys.D1);
        public static UIHotKey HotKey_NewVolumeSummary = new UIHotKey(Keys.Control, Keys.T, Keys.D2);
        public static UIHotKey HotKey_NewValueSummary = new UIHotKey(Keys.Control, Keys.T, Keys.D3);
        public static UIHotKey HotKey_NewLiquidityTime = new UIHotKey(Keys.Control, Keys.Q, Keys.D1);
        public static UIHotKey HotKey_NewLiquidityPrice = new UIHotKey(Keys.Control, Keys.Q, Keys.D2);

        public static UIHotKey HotKey_NewChartCenter = new UIHotKey(Keys.Alt, Keys.D1);
        public static UIHotKey HotKey_NewIndexAnalysis = new UIHotKey(Keys.Alt, Keys.D2);
        public static UIHotKey HotKey_NewMarketScope = new UIHotKey(Keys.Alt, Keys.D3);
        public static UIHotKey HotKey_NewMarketPreOpen = new UIHotKey(Keys.Alt, Keys.D4);
        public static UIHotKey HotKey_NewMarketTrades = new UIHotKey(Keys.Alt, Keys.D5);
        public static UIHotKey HotKey_NewBigTrades = new UIHotKey(Keys.Alt, Keys.D6);
        public static UIHotKey HotKey_NewMarketScanTechnicalSignals = new UIHotKey(Keys.Alt, Keys.D7);
        public static UIHotKey HotKey_NewGainers = new UIHotKey(Keys.Alt, Keys.M, Keys.D1);
        public static UIHotKey HotKey_NewLosers = new UIHotKey(Keys.Alt, Keys.M, Keys.D2);
        public static UIHotKey HotKey_NewActiveVolume = new UIHotKey(Keys.Alt, Keys.M, Keys.D3);
        public static UIHotKey HotKey_NewActiveValue = new UIHotKey(Keys.Alt, Keys.M, Keys.D4);
        public static UIHotKey HotKey_NewActiveTrades = new UIHotKey(Keys.Alt, Keys.M, Keys.D5);
        public static UIHotKey HotKey_NewMAReport = new UIHotKey(Keys.Alt, Keys.R, Keys.D1);
        public static UIHotKey HotKey_NewTechReport = new UIHotKey(Keys.Alt, Keys.R, Keys.D2);
        public static UIHotKey HotKey_NewSignalsReport = new UIHotKey(Keys.Alt, Keys.R, Keys.D3);
        public static UIHotKey HotKey_NewOBOSReport = new UIHotKey(Keys.Alt, Keys.R, Keys.D4);
        public static UIHotKey HotKey_NewIchmokReport = new UIHotKey(Keys.Alt, Keys.R, Keys.D5);

        private readonly Keys[] keys;

        public UIHotKey(params Keys[] keys)
        {
            this.keys = keys;
        }

        /// <summary>
        /// The keys joined by "+", modifiers as Ctrl, Alt and Shift and digits without their D.
        /// </summary>
        public string HotKeyAsString
        {
            get
            {
                List<string> names = new List<string>();
                foreach (Keys key in keys)
                {
                    names.Add(GetKeyName(key));
                }
                return string.Join("+", names);
            }
        }

        private static string GetKeyName(Keys key)
        {
            switch (key)
            {
                case Keys.Control:
                    return "Ctrl";
                case Keys.Alt:
                    return "Alt";
                case Keys.Shift:
                    return "Shift";
            }
            if (key >= Keys.D0 && key <= Keys.D9)
            {
                return (key - Keys.D0).ToString();
            }
            return key.ToString();
        }
    }
}
