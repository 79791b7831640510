using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ObtaRia
{
    public abstract partial class cls_Theme
    {
        /// <summary>
        /// The values that the dark and light themes' constructors load are not in the first
        /// commit. Each image, icon, brush and pen that a theme leaves unset is given its plainest
        /// working form — a blank image, the application icon, an empty brush or pen — so that
        /// reading one never gives null; its text colours are the default text colour, and its
        /// other colours stay empty but for those set below.
        /// </summary>
        protected void SetPlaceholdersForMissingValues()
        {
            // Private fields are found on the type that declares them, so each type of the theme
            // is walked, down to cls_Theme's own auto-properties.
            for (System.Type type = GetType(); type != typeof(object); type = type.BaseType)
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // A text colour left empty paints nothing: it is the default text colour, which the
                // settings also keep (an empty colour is written as 0 and read back at the next
                // start as transparent: the grids' texts vanished from the second start on).
                if (field.FieldType == typeof(Color) && ((Color)field.GetValue(this)).IsEmpty && Regex.IsMatch(field.Name, "(Fore|Font|Text|Value)Color", RegexOptions.IgnoreCase))
                {
                    field.SetValue(this, SystemColors.WindowText);
                }
                if (field.GetValue(this) != null)
                {
                    continue;
                }
                if (field.FieldType == typeof(Image) || field.FieldType == typeof(Bitmap))
                {
                    field.SetValue(this, new Bitmap(16, 16));
                }
                else if (field.FieldType == typeof(Icon))
                {
                    field.SetValue(this, SystemIcons.Application);
                }
                else if (field.FieldType == typeof(Brush))
                {
                    field.SetValue(this, new SolidBrush(Color.Empty));
                }
                else if (field.FieldType == typeof(Pen))
                {
                    field.SetValue(this, new Pen(Color.Empty));
                }
            }
            // The order screens' details and their sides' back colours are the controls' default
            // back colour (empty, their text boxes took the transparent colour that the screens set
            // and refused it, so the screens never opened); the balance pie's cash slice (and the
            // option buttons) the highlight colour, which stands out on it; the chart's candles and
            // their wicks the chart's own up and down colours.
            OrderDetailsControls_BackColor =
                LorriLix_BuyAndSell_PriceVolume_BuyNotSelected_BackColor = LorriLix_BuyAndSell_PriceVolume_SellNotSelected_BackColor =
                TalsaTro_BuyAndSell_PriceVolume_BuyNotSelected_BackColor = TalsaTro_BuyAndSell_PriceVolume_SellNotSelected_BackColor =
                PaperTradingBuyAndSell_PriceVolume_BuyNotSelected_BackColor = PaperTradingBuyAndSell_PriceVolume_SellNotSelected_BackColor = SystemColors.Control;
            PaperTrading_MyOrders_Options_BackColor = SystemColors.Highlight;
            Chart_Candle_UpColor = Chart_Candle_UpStickColor = TickerChartLib.FormulaRenderer.UpColor;
            Chart_Candle_DownColor = Chart_Candle_DownStickColor = TickerChartLib.FormulaRenderer.DownColor;
        }
    }

    public partial class cls_Theme_Dark
    {
        public cls_Theme_Dark()
        {
            SetPlaceholdersForMissingValues();
        }
    }

    public partial class cls_Theme_Light
    {
        public cls_Theme_Light()
        {
            SetPlaceholdersForMissingValues();
        }
    }
}
