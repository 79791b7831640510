/*
 * Supplies a search box with its searchable companies keyed by string, the market list, and the
 * markets selected for its tooltip, which it can read and replace.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common.Market;
namespace Common.Interfaces
{
	public interface ISearchBox
	{
		Dictionary<string, SearchableCompanyInfo> GetAllSearchableCompanies();

		List<MarketRowInfo> GetAllMarkets();

		List<string> GetSearchBoxToolTipSelectedMarkets();

		void UpdateSearchBoxToolTipSelectedMarkets(List<string> selectedMarkets);

		void ShowDelaydCompanyToolTip(string companySymbol, Control parentControl, Rectangle relativeBounds);
	} 
}
