/*
 * Holds a watchlist's ID, name and list of strategy names. The constructor creates an empty list,
 * and add, remove and clear all act on whatever list LstWatchlistStrategies holds.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.DisableConfuserRenaming
{
	[System.Serializable]
	public class clsStrategyWatchlistInfo
	{
		private string _WatchlistID;
		private string _WatchlistName;
		private List<string> _WatchlistStrategies_List;

		public string WatchlistID
		{
			get
			{
				return _WatchlistID;
			}

			set
			{
				_WatchlistID = value;
			}
		}

		public string WatchlistName
		{
			get
			{
				return _WatchlistName;
			}

			set
			{
				_WatchlistName = value;
			}
		}

		public List<string> LstWatchlistStrategies
		{
			get
			{
				return _WatchlistStrategies_List;
			}

			// Assigning null here makes the add, remove and clear methods throw.
			set
			{
				_WatchlistStrategies_List = value;
			}
		}

		public void AddStrategy(string symbol)
		{
			// Skips values already present, so this method never adds a duplicate.
			if (LstWatchlistStrategies.Contains(symbol) == false)
			{
				LstWatchlistStrategies.Add(symbol);
			}
		}
		public void RemoveStrategy(string symbol)
		{
			if (LstWatchlistStrategies.Contains(symbol) == true)
			{
				LstWatchlistStrategies.Remove(symbol);
			}
		}
		public void ClearAllStrategies()
		{
			LstWatchlistStrategies.Clear();
		}
		public clsStrategyWatchlistInfo()
		{
			LstWatchlistStrategies = new List<string>();
		}
	}
}
