/*
 * Common screen contract: a window GUID and a properties object, print and print preview, symbol
 * auto-linking, resets (general, or on one market's open), note updates, and a query for the
 * active symbol.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Screens
{
	public interface IScreen
	{
		#region Properties
		string WindowGUID { get; set; }
		clsProperties Properties { get; set; }
		#endregion

		#region Methods

		void PrintScreen();
		void PrintPreviewScreen();

		void UpdateAutoLinkScreen(string symbol);

		void Reset();
		void OnMarketOpenReset(string marketAbrv);

	    void NotesUpdated(string symbol);

        string GetActiveSymbol();

        #endregion
    }
}
