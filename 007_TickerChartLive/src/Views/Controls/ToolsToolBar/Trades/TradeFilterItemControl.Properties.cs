/*
 * Exposes the row's state as values: the title text, the chosen operation as a
 * CompanyTradesFilterOperation, and both numbers as strings read from the decimal boxes. The
 * private setters are used only by SetProperties.
 */
using System.Windows.Forms;
using Common;
using Common.Interfaces;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ToolsToolBar.Trades
{
    public partial class TradeFilterItemControl
    {
        public string FilterName
        {
            set
            {
                lblTypeTitle.Text = value;
            }
        }

        /// <summary>
        /// Parses the selected item's string ItemValue back into the enum; returns None when
        /// nothing is selected.
        /// </summary>
        public CompanyTradesFilterOperation Condition
        {
            get
            {
                if (cmboPriceCondition.SelectedItem != null)
                {
                    return ((ExtendedComboBoxItem)cmboPriceCondition.SelectedItem).ItemValue.ToEnum<CompanyTradesFilterOperation>();
                }

                return CompanyTradesFilterOperation.None;
            }
	        // Selects the item whose ItemValue equals the enum's string without raising selection
	        // events, so callers must update dependent controls themselves. With no match, the
	        // selection stays as it was.
	        private set
	        {
	            string condition = value.ToEnumString();
                foreach (ExtendedComboBoxItem item in cmboPriceCondition.Items)
                {
                    if (item.ItemValue == condition)
                    {
                        cmboPriceCondition.SelectedItemWithoutEvents = item;
                        break;
                    }
                }

	        }
        }


        /// <summary>
        /// The string is parsed to decimal on set and formatted back from the box on get.
        /// </summary>
        public string Value
        {
            get
            {
                return ConversionUtils.ToString(numValue.NumValue);
            }
	        private set
	        {
                numValue.NumValue = value.ToDecimal();
	        }
        }

        public string ToValue
        {
            get
            {
                return ConversionUtils.ToString(numToValue.NumValue);
            }
            private set
            {
                numToValue.NumValue = value.ToDecimal();
            }
        }
    }
}
