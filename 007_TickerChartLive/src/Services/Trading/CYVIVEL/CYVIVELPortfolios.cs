/*
 * Keeps an in-memory cache of a broker customer's portfolios, positions, buying power and open
 * orders, and refreshes it through the loader while updating the trading screens. A full refresh
 * fills the portfolios first, because buying power, positions and the customer code used for
 * orders are all read from that list. Push notifications go into a concurrent queue, and a
 * one-second UI timer drains them. It merges them by kind and portfolio, then runs the network
 * refresh on a background delegate thread. A second, optional timer polls open orders and
 * refreshes only the portfolios whose orders changed. Each UI update is marshalled back through
 * the main form's BeginInvoke.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common.ServerLogger;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;

using TickerChartLive.Views.Screens.Trading.CYVIVEL;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
	public class CYVIVELPortfolios
	{
		/// <summary>
		/// The main list of portfolios. FetchPortfolios replaces it as a whole, and every lookup
		/// below searches it in a linear scan.
		/// </summary>
		private List<CYVIVELPortfolioInfo> m_Portfolios;
		/// <summary>
		/// Maps a portfolio id to a copy of that portfolio's position values, taken when its
		/// holdings were last fetched. Only the symbol search reads it.
		/// </summary>
		private Dictionary<string, List<CYVIVELPositionInfo>> m_MapPortfolios;

		/// <summary>
		/// Orders from the last listing, newest first. FetchOpenOrders and the auto-refresh poll
		/// replace the whole list instead of changing it in place.
		/// </summary>
		private List<CYVIVELOrderInfo> m_Orders;
		/// <summary>
		/// Optional polling timer. It exists only after StartAutoRefreshTimer is called with a
		/// positive interval.
		/// </summary>
		private Timer m_AutoRefreshTimer;
		/// <summary>
		/// UI timer that drains the notification queue once per second. The constructor starts it.
		/// </summary>
		private Timer m_PortfolioNotificationsTimer;
		/// <summary>
		/// Used with BeginInvoke so the merged notification batch is refreshed off the UI thread.
		/// </summary>
		private delegate void handlePushNotificationUpdatesCallback( Dictionary<string, CYVIVELNotificationUpdateInfo> curUpdates,bool curUpdatesContainsPoistions);
		/// <summary>
		/// Used with BeginInvoke so the order poll runs off the UI thread.
		/// </summary>
		private delegate void autoRefreshCallback();

		private CYVIVELLoader m_Loader;
		/// <summary>
		/// Filled by PortfolioNotificationsRecieved from any thread and emptied only on the timer
		/// tick. That is why it is a ConcurrentQueue and not a plain queue.
		/// </summary>
		private  ConcurrentQueue<CYVIVELNotificationUpdateInfo> m_BufferedNotificationsQueue;

		public int Count
		{
			get
			{
				if ( m_Portfolios == null )
				{
					return 0;
				}

				return m_Portfolios.Count;
			}
		}

		/// <summary>
		/// Open orders are listed with this value, taken from the first portfolio. With no
		/// portfolios it is null.
		/// </summary>
		public string GBSCustomerCode
		{
			get
			{
				if ( m_Portfolios == null || m_Portfolios.Count == 0 )
				{
					return null;
				}

				return m_Portfolios[0].GBSCustomerCode;
			}
		}

		/// <summary>
		/// The notification timer starts right away, so notifications can be buffered before any
		/// refresh has filled the portfolios.
		/// </summary>
		public CYVIVELPortfolios( CYVIVELLoader loader )
		{
			m_Portfolios = new List<CYVIVELPortfolioInfo>();
			m_MapPortfolios = new Dictionary<string, List<CYVIVELPositionInfo>>();
			m_Orders = new List<CYVIVELOrderInfo>();
			m_Loader = loader;
			m_BufferedNotificationsQueue = new ConcurrentQueue<CYVIVELNotificationUpdateInfo>();
			StartPortfolioNotificationsTimer();
		}

		/// <summary>
		/// Returns a shallow copy so callers can enumerate it while a refresh replaces the field.
		/// </summary>
		public List<CYVIVELPortfolioInfo> GetAllPortfolios()
		{
			if ( m_Portfolios == null )
			{
				return new List<CYVIVELPortfolioInfo>();
			}

			return new List<CYVIVELPortfolioInfo>( m_Portfolios );
		}

		/// <summary>
		/// Matches the id exactly and case-sensitively, and returns the first match or null.
		/// </summary>
		public CYVIVELPortfolioInfo GetPortfolio( string portfolioId )
		{
			if ( m_Portfolios == null )
			{
				return null;
			}

			foreach ( CYVIVELPortfolioInfo portfolioInfo in m_Portfolios )
			{
				if ( portfolioInfo.PortfolioId == portfolioId )
				{
					return portfolioInfo;
				}
			}

			return null;
		}

        /// <summary>
        /// Sets the value on the first portfolio with this id. An unknown id changes nothing.
        /// </summary>
        private void UpdatePortfolioBurchasePower( string portfolioId, CYVIVELCashAccountBuyingPowerInfo purchasePower )
        {
            foreach ( CYVIVELPortfolioInfo portfolioInfo in m_Portfolios )
            {
                if ( portfolioInfo.PortfolioId != portfolioId )
                {
                    continue;
                }

                portfolioInfo.CashAccountBuyingPower = purchasePower;

                break;
            }
        }
        
		public string GetPortfolioName( string portfolioId )
		{
			CYVIVELPortfolioInfo portfolioInfo = GetPortfolio( portfolioId );

			if ( portfolioInfo == null )
			{
				return null;
			}

			return portfolioInfo.PortfolioName;
		}

		/// <summary>
		/// Returns the first portfolio whose cash account code matches exactly, or null.
		/// </summary>
		public string GetPortfolioIdByCashAccountCode( string cashAccountCode )
		{
			foreach ( CYVIVELPortfolioInfo portfolioInfo in m_Portfolios )
			{
				if ( portfolioInfo.CashAccountCode == cashAccountCode )
				{
					return portfolioInfo.PortfolioId;
				}
			}

			return null;
		}

		/// <summary>
		/// The symbols are the keys of the portfolio's Positions dictionary. An empty id, an
		/// unknown portfolio or no positions each give an empty list, never null.
		/// </summary>
		public List<string> GetPortfolioSymbols( string portfolioId )
		{
			if ( string.IsNullOrEmpty( portfolioId ) )
			{
				return new List<string>();
			}

			CYVIVELPortfolioInfo portfolioInfo = GetPortfolio( portfolioId );

			if ( portfolioInfo != null && portfolioInfo.Positions != null && portfolioInfo.Positions.Count > 0 )
			{
				return new List<string>( portfolioInfo.Positions.Keys );
			}

			return new List<string>();
		}

		/// <summary>
		/// Reads m_Portfolios without a null check. The constructor and every reset assign a list,
		/// so it is not null here.
		/// </summary>
		public string GetFirstPortfolioId()
		{
			if ( m_Portfolios.Count == 0 )
			{
				return null;
			}

			return m_Portfolios[0].PortfolioId;
		}

		/// <summary>
		/// Compares symbols while ignoring case and returns the first portfolio in list order that
		/// holds the symbol, or null.
		/// </summary>
		public string GetFirstPortfolioThatContainSymbol( string symbol )
		{
			if ( m_Portfolios != null )
			{
				foreach ( CYVIVELPortfolioInfo portfolioInfo in m_Portfolios )
				{
					foreach ( CYVIVELPositionInfo positionInfo in portfolioInfo.Positions.Values )
					{
					    if (string.Equals(positionInfo.Symbol, symbol, StringComparison.OrdinalIgnoreCase))
					    {
					        return portfolioInfo.PortfolioId; 
					    }
				    }
				}
			}

			return null;
		}

		/// <summary>
		/// Unlike GetPortfolio, this matches the id while ignoring case. It returns null, not an
		/// empty list, when no portfolio matches.
		/// </summary>
		public List<CYVIVELPositionInfo> GetPositions( string portfolioId )
		{
			foreach ( CYVIVELPortfolioInfo portfolioInfo in m_Portfolios )
			{
				if ( string.Equals(portfolioInfo.PortfolioId , portfolioId , StringComparison.OrdinalIgnoreCase) )
				{
					return new List<CYVIVELPositionInfo>( portfolioInfo.Positions.Values );
				}
			}

			return null;
		}

		/// <summary>
		/// Joins the positions of every portfolio in list order into one new list.
		/// </summary>
		public List<CYVIVELPositionInfo> GetAllPositions()
		{
			List<CYVIVELPositionInfo> lstPositions = new List<CYVIVELPositionInfo>();

			foreach ( CYVIVELPortfolioInfo portfolioInfo in m_Portfolios )
			{
				lstPositions.AddRange( portfolioInfo.Positions.Values );
			}

			return lstPositions;
		}

		/// <summary>
		/// Keeps the given id if it names a known portfolio. Otherwise it falls back to the first
		/// portfolio's id. Example: with portfolios "A" and "B", "X" gives "A" and "B" stays "B".
		/// With no portfolios, "X" is returned as is.
		/// </summary>
		public string InvalidatePortfolioId( string portfolioId )
		{
			string portfolioName = GetPortfolioName( portfolioId );

			if ( portfolioName == null )
			{
				string firstUserPortfolioId = GetFirstPortfolioId();

				if ( string.IsNullOrEmpty( firstUserPortfolioId ) == false  )
				{
					portfolioId = firstUserPortfolioId;
				}
			}

			return portfolioId;
		}

		/// <summary>
		/// Collects positions from the map snapshots whose symbol matches exactly,
		/// case-sensitively. They come in the map's enumeration order, and this method does no
		/// sorting of its own.
		/// </summary>
		public List<CYVIVELPositionInfo> GetSortedPositionsForSymbol( string symbol )
		{
			List<CYVIVELPositionInfo> lstSortedPositionsForSymbol = new List<CYVIVELPositionInfo>();

			foreach ( List<CYVIVELPositionInfo> lstPositionInfo in m_MapPortfolios.Values )
			{
				foreach ( CYVIVELPositionInfo positionInfo in lstPositionInfo )
				{
					if ( symbol != positionInfo.Symbol )
					{
						continue;
					}

					lstSortedPositionsForSymbol.Add( positionInfo );
				}
			}

			return lstSortedPositionsForSymbol;
		}

        /// <summary>
        /// Returns the buying power stored by the last successful FetchBuyingPower for this
        /// portfolio. If none has succeeded yet, it returns whatever the portfolio object already
        /// holds.
        /// </summary>
        public CYVIVELCashAccountBuyingPowerInfo GetPurchasePower( string portfolioId )
        {
            if ( string.IsNullOrEmpty( portfolioId ) )
            {
                return null;
            }

            CYVIVELPortfolioInfo portfolioInfo = GetPortfolio( portfolioId );
            if ( portfolioInfo == null )
            {
                return null;
            }

            return portfolioInfo.CashAccountBuyingPower;
        }

		/// <summary>
		/// Returns null when the id or symbol is empty, the portfolio is unknown, it has no
		/// positions dictionary, or the symbol is not a key in it.
		/// </summary>
		public CYVIVELPositionInfo GetPositionInfo( string portfolioId , string symbol )
		{
			if ( string.IsNullOrEmpty( portfolioId ) || string.IsNullOrEmpty( symbol ) )
			{
				return null;
			}

			CYVIVELPortfolioInfo portfolioInfo = GetPortfolio( portfolioId );
			if ( portfolioInfo == null )
			{
				return null;
			}

			if ( portfolioInfo.Positions == null )
			{
				return null;
			}

			if ( portfolioInfo.Positions.ContainsKey( symbol ) == false )
			{
				return null;
			}

			return portfolioInfo.Positions[symbol];
		}

		/// <summary>
		/// Keeps only open orders with exactly this symbol. They stay in m_Orders order, which is
		/// newest first.
		/// </summary>
		public List<CYVIVELOrderInfo> GetSortedActiveOrders( string symbol )
		{
			List<CYVIVELOrderInfo> lstSortedOrdersForOrder = new List<CYVIVELOrderInfo>();

			foreach ( CYVIVELOrderInfo orderInfo in m_Orders )
			{
				if ( symbol != orderInfo.Symbol )
				{
					continue;
				}
				
				if (orderInfo.IsOpen == false)
				{
					continue;
				}

				lstSortedOrdersForOrder.Add( orderInfo );
			}
		

			return lstSortedOrdersForOrder;
		}

        /// <summary>
        /// Copies every cached order. The IsOpen flag is not checked here.
        /// </summary>
        public List<CYVIVELOrderInfo> GetOpenOrders()
        {
            return new List<CYVIVELOrderInfo>(m_Orders);
        }
        
		/// <summary>
		/// Linear search by exact order number. Returns null when no order matches.
		/// </summary>
		public CYVIVELOrderInfo GetOrderInfo( string gbsOrderNumber )
		{
			foreach ( CYVIVELOrderInfo orderInfo in m_Orders )
			{
				if ( orderInfo.GBSOrderNumber == gbsOrderNumber )
				{
					return orderInfo;
				}
			}

			return null;
		}

		/// <summary>
		/// Empties the cached collections in place and detaches both timers. Other holders of these
		/// lists see them empty too.
		/// </summary>
		public void Dispose()
		{
			m_Portfolios.Clear();
			m_MapPortfolios.Clear();
			m_Orders.Clear();
			StopPortfolioNotificationsTimer();
			StopAutoRefreshTimer();
		}

		#region Data retrieval

		/// <summary>
		/// Full refresh. When the broker connection is off or the user is logged out, it clears the
		/// cache and returns null without touching the network.
		/// </summary>
		public CYVIVELResponse RefreshPortfolios()
		{
			if ( ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker == false ||
				CYVIVELService.Instance.IsLoggedIn() == false )
			{
				m_Portfolios = new List<CYVIVELPortfolioInfo>();
				m_MapPortfolios = new Dictionary<string, List<CYVIVELPositionInfo>>();
				m_Orders = new List<CYVIVELOrderInfo>();
				return null;
			}

			// Order matters: the following steps read m_Portfolios, and FetchOpenOrders reads
			// GBSCustomerCode from the first portfolio. Each step returns its response at the
			// first failure, so later steps are skipped.
			CYVIVELResponse response = FetchPortfolios();

			if ( response == null || response.IsSuccess == false )
			{
				return response;
			}

			response = FetchBuyingPower();

			if ( response == null || response.IsSuccess == false )
			{
				return response;
			}

			// Kept in its own variable because the portfolio screen is handed the positions
			// response, while the method itself returns the orders response.
			CYVIVELResponse loResponse = FetchPositions();

			if ( loResponse == null || loResponse.IsSuccess == false )
			{
				return loResponse;
			}

			response = FetchOpenOrders();

			if ( response == null || response.IsSuccess == false )
			{
				return response;
			}

			// The fetches run on the calling thread. Screen updates are queued to the UI thread,
			// and the method returns without waiting for them.
			TcAppSharedMethods.MainForm.BeginInvoke( new MethodInvoker( () =>
			                                                            {
				                                                            CYVIVELService.Instance.RefreshCYVIVELRelatedScreens();
                                                                            if ( CYVIVELMyOrdersScreen.IsInitialized )
                                                                            {
	                                                                            CYVIVELMyOrdersScreen._Instance.HandlePortfoliosRefreshed();
                                                                            }

                                                                            if ( CYVIVELAccountBalanceScreen._Instance != null )
                                                                            {
	                                                                            CYVIVELAccountBalanceScreen._Instance.HandlePortfoliosRefreshed();
                                                                            }

                                                                            if ( CYVIVELMyPortfolioScreen.IsInitialized )
                                                                            {
	                                                                            CYVIVELMyPortfolioScreen._Instance.HandlePositionsRefreshed( loResponse , false );
                                                                            }
                                                                        }) );

			return response;
		}

		/// <summary>
		/// Refetches holdings for every portfolio. The shared screen refresh runs only on success,
		/// but the balance and portfolio screens are notified either way and get the response so
		/// they can show the failure.
		/// </summary>
		public CYVIVELResponse RefreshPositions()
		{
			CYVIVELResponse response = FetchPositions();

			TcAppSharedMethods.MainForm.BeginInvoke( new MethodInvoker( () =>
			                                                            {
				                                                            if ( response != null && response.IsSuccess )
				                                                            {
					                                                            CYVIVELService.Instance.RefreshCYVIVELRelatedScreens();
				                                                            }


                                                                            if ( CYVIVELAccountBalanceScreen._Instance != null )
                                                                            {
	                                                                            CYVIVELAccountBalanceScreen._Instance.HandlePositionsRefreshed();
                                                                            }

                                                                            if ( CYVIVELMyPortfolioScreen.IsInitialized )
                                                                            {
	                                                                            CYVIVELMyPortfolioScreen._Instance.HandlePositionsRefreshed( response , true );
                                                                            }
                                                                        }) );

			return response;
		}

		/// <summary>
		/// Same as the overload above, but for a single portfolio. Its holdings and its map entry
		/// are replaced, and the other portfolios are left alone.
		/// </summary>
		public CYVIVELResponse RefreshPositions( CYVIVELPortfolioInfo portfolioInfo )
		{
			CYVIVELResponse response = FetchPositions( portfolioInfo );

			TcAppSharedMethods.MainForm.BeginInvoke( new MethodInvoker( () =>
			    {
				    if ( response != null && response.IsSuccess )
				    {
					    CYVIVELService.Instance.RefreshCYVIVELRelatedScreens();
				    }

                if ( CYVIVELAccountBalanceScreen._Instance != null )
                {
	                CYVIVELAccountBalanceScreen._Instance.HandlePositionsRefreshed();
                }

                if ( CYVIVELMyPortfolioScreen.IsInitialized )
                {
	                CYVIVELMyPortfolioScreen._Instance.HandlePositionsRefreshed( response , true );
                }
            }) );

			return response;
		}

		/// <summary>
		/// Refetches all open orders. showToUser is passed through to the orders screen.
		/// </summary>
		public CYVIVELResponse RefreshOrders( bool showToUser )
		{
			CYVIVELResponse response = FetchOpenOrders();

			TcAppSharedMethods.MainForm.BeginInvoke( new MethodInvoker( () =>
			                                                            {
				                                                            CYVIVELService.Instance.RefreshCYVIVELRelatedScreens();
                                                                            if ( CYVIVELMyOrdersScreen.IsInitialized )
                                                                            {
	                                                                            CYVIVELMyOrdersScreen._Instance.HandleOrdersRefreshed( response, showToUser );
                                                                            }
                                                                        }) );

			return response;
		}
        
        /// <summary>
        /// Refreshes orders first, and positions for this portfolio only if orders succeeded. The
        /// response handed to the screens and returned is from the last step that ran.
        /// </summary>
        public CYVIVELResponse RefreshPortfolio( CYVIVELPortfolioInfo portfolioInfo )
		{
            CYVIVELResponse response = FetchOpenOrders();
			if ( response != null && response.IsSuccess )
            {
                response = FetchPositions( portfolioInfo );
			}

			TcAppSharedMethods.MainForm.BeginInvoke( new MethodInvoker( () =>
			                                                            {
                                                                            CYVIVELService.Instance.RefreshCYVIVELRelatedScreens();
                                                                            if ( CYVIVELMyOrdersScreen.IsInitialized )
                                                                            {
	                                                                            CYVIVELMyOrdersScreen._Instance.HandleOrdersRefreshed( response , false );
                                                                            }

					                                                        if ( CYVIVELAccountBalanceScreen._Instance != null )
					                                                        {
						                                                        CYVIVELAccountBalanceScreen._Instance.HandlePositionsRefreshed();
                                                                            }

                                                                            if ( CYVIVELMyPortfolioScreen.IsInitialized )
                                                                            {
	                                                                            CYVIVELMyPortfolioScreen._Instance.HandlePositionsRefreshed( response , false );
                                                                            }
                                                                        }) );

			return response;
		}

		/// <summary>
		/// Tries up to three times. A success stops the loop, and a generic error flagged as
		/// session-expired returns at once without changing m_Portfolios.
		/// </summary>
		private CYVIVELResponse FetchPortfolios()
		{
			CYVIVELResponse response = null;

			for ( int i = 0 ; i < 3 ; i++ )
			{
				response = m_Loader.GetPortfolios();
				if ( response != null )
				{
					if ( response.IsSuccess )
					{
						break;
					}
					if ( response.ErrorCode == TickerChartLive_Properties.CYVIVELErrorCode.GenericError )
					{
						CYVIVELErrorInfo errorInfo = (CYVIVELErrorInfo)response.Result;

						if ( errorInfo.IsSessionExpired )
						{
							return response;
						}
					}
				}

				// Sleeps after each failed try. The back-off grows as 1000*(i*3+1) ms, so i=0,1,2
				// sleep 1 s, 4 s and 7 s. A null response is retried the same way.
				System.Threading.Thread.Sleep( 1000 * ( i * 3 + 1 ) );
			}

			// Only a success replaces the portfolio list. After three failures the old list stays,
			// and the last failed response is returned.
			if ( response != null && response.IsSuccess )
			{
				m_Portfolios = (List<CYVIVELPortfolioInfo>)response.Result;
			}

			return response;
		}

		/// <summary>
		/// Fetches buying power for each portfolio in turn. It returns the response for the last
		/// portfolio, or null when there are no portfolios.
		/// </summary>
		private CYVIVELResponse FetchBuyingPower()
		{
			CYVIVELResponse response = null;

			for ( int i = 0 ; i < m_Portfolios.Count ; i++ )
			{
                response = FetchBuyingPower( m_Portfolios[i] );
			}

			return response;
		}

        /// <summary>
        /// Public single-portfolio variant. After the fetch, it always queues the shared screen
        /// refresh on the UI thread.
        /// </summary>
        public CYVIVELResponse RefreshBuyingPower( CYVIVELPortfolioInfo portfolioInfo )
        {
            CYVIVELResponse response = FetchBuyingPower( portfolioInfo );

			TcAppSharedMethods.MainForm.BeginInvoke( new MethodInvoker( () =>
			{
				CYVIVELService.Instance.RefreshCYVIVELRelatedScreens();
			}) );
            
            return response;
		}

        /// <summary>
        /// On success, the result is cast to buying-power info and stored on the portfolio that has
        /// the same id.
        /// </summary>
        private CYVIVELResponse FetchBuyingPower( CYVIVELPortfolioInfo portfolioInfo )
        {
            CYVIVELResponse response = m_Loader.GetCashAccountBuyingPower( portfolioInfo );
			if ( response == null || response.IsSuccess == false )
			{
				return response;
			}

			CYVIVELCashAccountBuyingPowerInfo purchasePower = (CYVIVELCashAccountBuyingPowerInfo)response.Result;
            UpdatePortfolioBurchasePower ( portfolioInfo.PortfolioId , purchasePower );
            
            return response;
        }

		/// <summary>
		/// Replaces the map before the loop. If one portfolio's holdings fail, the loop returns at
		/// once, so portfolios before it are updated, and the rest keep their old Positions and
		/// have no map entry.
		/// </summary>
		private CYVIVELResponse FetchPositions()
		{
			m_MapPortfolios = new Dictionary<string, List<CYVIVELPositionInfo>>();

			CYVIVELResponse response = null;

			for ( int i = 0 ; i < m_Portfolios.Count ; i++ )
			{
				response = m_Loader.GetPortfolioHoldings( m_Portfolios[i] );
				if ( response == null || response.IsSuccess == false )
				{
					return response;
				}

				m_Portfolios[i].Positions = (Dictionary<string, CYVIVELPositionInfo>)response.Result;

				// The map gets its own copy of the values, so it does not follow later changes to
				// the Positions dictionary.
				m_MapPortfolios[m_Portfolios[i].PortfolioId] = new List<CYVIVELPositionInfo>( m_Portfolios[i].Positions.Values );
			}

			return response;
		}

		/// <summary>
		/// Replaces this portfolio's Positions and its map entry. Other entries are left alone, and
		/// nothing changes on failure.
		/// </summary>
		private CYVIVELResponse FetchPositions( CYVIVELPortfolioInfo portfolioInfo )
        {
	        CYVIVELResponse response = m_Loader.GetPortfolioHoldings( portfolioInfo );
	        if ( response == null || response.IsSuccess == false )
	        {
		        return response;
	        }

	        portfolioInfo.Positions = (Dictionary<string , CYVIVELPositionInfo>)response.Result;

	        m_MapPortfolios[portfolioInfo.PortfolioId] = new List<CYVIVELPositionInfo>( portfolioInfo.Positions.Values );

	        return response;
        }

		/// <summary>
		/// On failure the previous orders stay cached. On success the result list is sorted in
		/// place, newest insertion date first.
		/// </summary>
		private CYVIVELResponse FetchOpenOrders()
		{
			CYVIVELResponse response = m_Loader.ListOpenOrders( GBSCustomerCode );
			if ( response == null || response.IsSuccess == false )
			{
				return response;
			}

			m_Orders = (List<CYVIVELOrderInfo>)response.Result;

			// sort descending
			m_Orders.Sort( ( p , q ) => DateTime.Compare( q.InsertionDate , p.InsertionDate ) );

			return response;
		}
		#endregion

		/// <summary>
		/// Position notifications are dropped when their portfolio id is empty or not cached. Other
		/// kinds are queued without checks, and the timer tick deals with them later.
		/// </summary>
		public void PortfolioNotificationsRecieved( CYVIVELNotificationUpdateInfo notificationUpdateInfo)
		{
			if ( notificationUpdateInfo.RefreshType == CYVIVELNotificationUpdateType.Positions )
			{
				string portfolioId = notificationUpdateInfo.PortfolioId;

				if ( string.IsNullOrEmpty( portfolioId ) )
				{
					return;
				}

				if ( GetPortfolio( portfolioId ) == null )
				{
					return;
				}
			}

			m_BufferedNotificationsQueue.Enqueue(notificationUpdateInfo);
		}

		/// <summary>
		/// Clears the cache by assigning new collections, unlike Dispose, which clears in place.
		/// Both timers are then detached.
		/// </summary>
		public void HandleSessionExpired()
		{
			m_Portfolios = new List<CYVIVELPortfolioInfo>();
			m_MapPortfolios = new Dictionary<string, List<CYVIVELPositionInfo>>();
			m_Orders = new List<CYVIVELOrderInfo>();
			StopPortfolioNotificationsTimer();
			StopAutoRefreshTimer();
		}

		#region Portfolio notifications timer
		/// <summary>
		/// Stopping first makes sure a second call does not leave two timers subscribed to the same
		/// handler.
		/// </summary>
		public void StartPortfolioNotificationsTimer()
		{
			StopPortfolioNotificationsTimer();

			m_PortfolioNotificationsTimer = new Timer();
			m_PortfolioNotificationsTimer.Tick += PortfolioNotifications_TimerTick;
			m_PortfolioNotificationsTimer.Enabled = true;
			m_PortfolioNotificationsTimer.Interval = 1000;
			m_PortfolioNotificationsTimer.Start();

		}

		/// <summary>
		/// Unsubscribes and drops the reference so later code sees null.
		/// </summary>
		private void StopPortfolioNotificationsTimer()
		{
			if ( m_PortfolioNotificationsTimer != null )
			{
				m_PortfolioNotificationsTimer.Enabled = false;
				m_PortfolioNotificationsTimer.Tick -= PortfolioNotifications_TimerTick;
				m_PortfolioNotificationsTimer = null;
			}
		}


		/// <summary>
		/// Runs on the UI thread. It disables the timer while a batch is handled. The finally block
		/// of the background handler turns it back on.
		/// </summary>
		private void PortfolioNotifications_TimerTick( object sender , EventArgs e )
		{
			try
			{
				if (m_BufferedNotificationsQueue.Count > 0)
				{
					m_PortfolioNotificationsTimer.Enabled = false;
				
					// When not connected or not logged in, the cache is cleared and the queued
					// notifications are left in place.
					if ( ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker == false ||
					     CYVIVELService.Instance.IsLoggedIn() == false )
					{
						m_Portfolios = new List<CYVIVELPortfolioInfo>();
						m_MapPortfolios = new Dictionary<string, List<CYVIVELPositionInfo>>();
						m_Orders = new List<CYVIVELOrderInfo>();	
					}
					else
					{
						Dictionary<string, CYVIVELNotificationUpdateInfo> curUpdates = new Dictionary<string, CYVIVELNotificationUpdateInfo>();
						bool curUpdatesContainsPoistions = false;
						// Takes notifications that are at least one second old. The queue is FIFO,
						// so the first younger item ends the batch and stays queued for a later
						// tick.
						while (m_BufferedNotificationsQueue.Count > 0)
						{
							CYVIVELNotificationUpdateInfo notificationUpdateInfo;
							//Peek first 
							if (!m_BufferedNotificationsQueue.TryPeek(out notificationUpdateInfo))
							{
								break;
							}

							//Get the age of the request
							TimeSpan time = DateTime.Now - notificationUpdateInfo.RequestAge;

							//If the is no sufficient time that passed we are done
							if (time.TotalSeconds < 1)
							{
								break;
							}
							if (!m_BufferedNotificationsQueue.TryDequeue(out notificationUpdateInfo))
							{
								break;
							}
							
							// Merges the batch. All order notifications share one key, and the
							// others are keyed by kind plus portfolio id, such as "Positions"
							// followed by the id. When a key repeats, only its first notification
							// is kept.
							string key = notificationUpdateInfo.RefreshType == CYVIVELNotificationUpdateType.Orders? notificationUpdateInfo.RefreshType.ToString():string.Format("{0}{1}",notificationUpdateInfo.RefreshType,notificationUpdateInfo.PortfolioId);
							if ( !curUpdates.ContainsKey( key ))
							{
								curUpdates.Add(key,notificationUpdateInfo );
							}
							// Recorded because RefreshPortfolio also refetches orders, so a
							// separate orders refresh would fetch them twice.
							curUpdatesContainsPoistions |= notificationUpdateInfo.RefreshType == CYVIVELNotificationUpdateType.Positions;

						}

						 // BeginInvoke on the delegate runs the network work on a pool thread, so
						 // the tick returns at once.
						 handlePushNotificationUpdatesCallback method = HandlePushNotificationUpdatesOnThisThread;
						IAsyncResult result = method.BeginInvoke( curUpdates,curUpdatesContainsPoistions , null , null );
					}
				}
			}
			catch ( Exception exception )
			{
				ServerLogger.Instance.LogError( exception );
			}
		}
		
		// we need to invoke the asynch method on another thread cause network operation other would hang our gui
		private void HandlePushNotificationUpdatesOnThisThread(Dictionary<string, CYVIVELNotificationUpdateInfo> curUpdates,bool curUpdatesContainsPoistions)
		{
			CYVIVELResponse responce = null;
			try
			{
				// Handles each merged notification in turn. The loop stops early when a response
				// reports an expired session.
				foreach (CYVIVELNotificationUpdateInfo notificationUpdateInfo in curUpdates.Values)
				{
					CYVIVELNotificationUpdateType updateType = notificationUpdateInfo.RefreshType;

					switch (updateType)
					{
						case CYVIVELNotificationUpdateType.Orders:
							// Skipped when the batch has a position update, since RefreshPortfolio
							// refetches the orders anyway.
							if ( curUpdatesContainsPoistions == false )
							{
								responce = RefreshOrders(false);
							}
							break;
						case CYVIVELNotificationUpdateType.Positions:
							string portfolioId = notificationUpdateInfo.PortfolioId;
							CYVIVELPortfolioInfo portfolioInfo = GetPortfolio(portfolioId);
							if (portfolioInfo != null)
							{
								responce = RefreshPortfolio(portfolioInfo);

							}
							break;
						case CYVIVELNotificationUpdateType.CashBalance:
							portfolioId = notificationUpdateInfo.PortfolioId;
							portfolioInfo = GetPortfolio( portfolioId );
							if ( portfolioInfo != null )
							{
								responce = RefreshBuyingPower( portfolioInfo );
							}
							break;
						default:
							break;
					}

					// responce holds the latest response from any case, so an earlier
					// expired-session result also stops the loop.
					if (responce != null)
					{
                        if (responce.ErrorCode == TickerChartLive_Properties.CYVIVELErrorCode.GenericError)
                        {
                            CYVIVELErrorInfo errorInfo = (CYVIVELErrorInfo)responce.Result;

                            if (errorInfo.IsSessionExpired)
                            {
                                return;
                            }
                        }
					}
				}
			}
			catch (Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
			finally
			{
				// Queued in finally so that it runs after a normal end, an early return or an
				// exception. An expired session is handed to the service, and otherwise the timer
				// is turned back on.
				TcAppSharedMethods.MainForm.BeginInvoke( new MethodInvoker( () =>
				                                                            {
					                                                            if (responce != null &&
					                                                                responce.ErrorCode == TickerChartLive_Properties.CYVIVELErrorCode.GenericError &&
					                                                                ((CYVIVELErrorInfo)responce.Result).IsSessionExpired)
					                                                            {
						                                                            CYVIVELService.Instance.OnSessionExpired(false);
						                                                            return;
					                                                            }

					                                                            if (m_PortfolioNotificationsTimer != null)
						                                                            m_PortfolioNotificationsTimer.Enabled = true;
				                                                            }) );
			}
		}
		#endregion

		#region Auto refresh timer
		/// <summary>
		/// Polling is on only when the service interval, in seconds, is positive. Example: 30 gives
		/// a 30000 ms timer, and 0 leaves no timer at all.
		/// </summary>
		public void StartAutoRefreshTimer()
		{
			StopAutoRefreshTimer();

			if ( CYVIVELService.AutoRefreshInterval > 0 )
			{
				m_AutoRefreshTimer = new Timer();
				m_AutoRefreshTimer.Tick += AutoRefreshTimer_TimerTick;
				m_AutoRefreshTimer.Enabled = true;
				m_AutoRefreshTimer.Interval = CYVIVELService.AutoRefreshInterval * 1000;
				m_AutoRefreshTimer.Start();
			}
		}

		private void StopAutoRefreshTimer()
		{
			if ( m_AutoRefreshTimer != null )
			{
				m_AutoRefreshTimer.Enabled = false;
				m_AutoRefreshTimer.Tick -= AutoRefreshTimer_TimerTick;
				m_AutoRefreshTimer = null;
			}
		}

		/// <summary>
		/// Runs on the UI thread and sends the poll to a pool thread, so a slow network call does
		/// not block the form.
		/// </summary>
		private void AutoRefreshTimer_TimerTick( object sender , EventArgs e )
		{
			new autoRefreshCallback( HandleAutoRefreshOnNewThread ).BeginInvoke( null , null );
		}

		/// <summary>
		/// Polls open orders, compares them with the cached list to find the affected portfolios,
		/// then refreshes positions and buying power for those only. A failed listing leaves the
		/// cache untouched.
		/// </summary>
		private void HandleAutoRefreshOnNewThread()
		{
			try
			{
				CYVIVELResponse response = m_Loader.ListOpenOrders( GBSCustomerCode );

				if ( response == null || response.IsSuccess == false )
				{
					return;
				}

				List<CYVIVELOrderInfo> lstNewOrders = (List<CYVIVELOrderInfo>)response.Result;

				// sort descending
				lstNewOrders.Sort( ( p , q ) => DateTime.Compare( q.InsertionDate , p.InsertionDate ) );

				// Must run before m_Orders is replaced, because the old list is the baseline for
				// the comparison.
				List<string> lstPortfolioIds = GetPortfoliosWithChangedOrders( lstNewOrders , m_Orders );

				// The new list is cached even when no portfolio changed, so the next poll compares
				// against it.
				m_Orders = lstNewOrders;

				if ( lstPortfolioIds.Count == 0 )
				{
					return;
				}

				// Here we allow only the main thread to refresh the order screen
				TcAppSharedMethods.MainForm.BeginInvoke( new MethodInvoker( () =>
				                                                            {
					                                                            CYVIVELService.Instance.RefreshCYVIVELRelatedScreens();
                                                                                if (CYVIVELMyOrdersScreen.IsInitialized)
                                                                                {
	                                                                                CYVIVELMyOrdersScreen._Instance.HandlePortfoliosRefreshed();
                                                                                }
                                                                            }) );

				// Refreshes each affected portfolio in turn, with a 5 s pause between them. A
				// portfolio no longer cached is skipped.
				for ( int i = 0 ; i < lstPortfolioIds.Count ; i++ )
				{
					if ( i > 0 )
					{
						System.Threading.Thread.Sleep( 5000 );
					}
					CYVIVELPortfolioInfo portfolioInfo = GetPortfolio( lstPortfolioIds[i] );

					if ( portfolioInfo == null )
					{
						continue;
					}

					RefreshPositions( portfolioInfo );
					RefreshBuyingPower( portfolioInfo );
				}
			}
			catch ( Exception exception )
			{
				ServerLogger.Instance.LogError( exception );
			}
		}

		/// <summary>
		/// Returns each portfolio id with a new order, a changed order, or an order missing from
		/// the new list. Example: old {A:P1, B:P2}, new {A with another quantity:P1, C:P3} gives
		/// P1, P3 and P2. The HashSet keeps each id once.
		/// </summary>
		private List<string> GetPortfoliosWithChangedOrders( List<CYVIVELOrderInfo> newOrders , List<CYVIVELOrderInfo> currentOrders )
		{
			Dictionary<string, CYVIVELOrderInfo> dictNewOrders = ToDictionary( newOrders );
			Dictionary<string, CYVIVELOrderInfo> dictCurOrders = ToDictionary( currentOrders );

			HashSet<string> portfolioIdSet = new HashSet<string>();

			for ( int i = 0 ; i < newOrders.Count ; i++ )
			{
				CYVIVELOrderInfo newOrder = newOrders[i];
				// An order number missing from the old list counts as new.
				if ( dictCurOrders.ContainsKey( newOrder.GBSOrderNumber ) == false )
				{
					if ( portfolioIdSet.Contains( newOrder.PortfolioId ) == false )
					{
						portfolioIdSet.Add( newOrder.PortfolioId );
					}

					continue;
				}

				CYVIVELOrderInfo oldOrder = dictCurOrders[newOrder.GBSOrderNumber];

				// the order has a new status if one of the following changed
				if ( IsOrderChanged( newOrder , oldOrder ) == false ||
				     portfolioIdSet.Contains( newOrder.PortfolioId ) )
				{
					continue;
				}

				portfolioIdSet.Add( newOrder.PortfolioId );
			}

			// also if some older orders are missing
			foreach ( string gbsOrderNumber in dictCurOrders.Keys )
			{
				if ( dictNewOrders.ContainsKey( gbsOrderNumber ) )
				{
					continue;
				}

				string portfolioId = dictCurOrders[gbsOrderNumber].PortfolioId;
				if ( portfolioIdSet.Contains( portfolioId ) == false )
				{
					portfolioIdSet.Add( portfolioId );
				}
			}

			return portfolioIdSet.ToList();
		}

		/// <summary>
		/// Keys orders by order number. If a number appears twice, the later order overwrites the
		/// earlier one.
		/// </summary>
		private Dictionary<string, CYVIVELOrderInfo> ToDictionary( List<CYVIVELOrderInfo> lstOrders )
		{
			Dictionary<string, CYVIVELOrderInfo> dictResult = new Dictionary<string, CYVIVELOrderInfo>();

			foreach ( CYVIVELOrderInfo order in lstOrders )
			{
				dictResult[order.GBSOrderNumber] = order;
			}

			return dictResult;
		}

		/// <summary>
		/// Compares the listed fields one at a time and returns true at the first difference.
		/// Fields not listed here never count as a change.
		/// </summary>
		private bool IsOrderChanged( CYVIVELOrderInfo newOrder , CYVIVELOrderInfo oldOrder )
		{
			if ( newOrder.InsertionDate != oldOrder.InsertionDate )
			{
				return true;
			}

			if ( newOrder.OrderSignType != oldOrder.OrderSignType )
			{
				return true;
			}

			if ( newOrder.PriceType != oldOrder.PriceType )
			{
				return true;
			}

			if ( newOrder.LimitPrice != oldOrder.LimitPrice )
			{
				return true;
			}

			if ( newOrder.Quantity != oldOrder.Quantity )
			{
				return true;
			}

			if ( newOrder.RemainingQuantity != oldOrder.RemainingQuantity )
			{
				return true;
			}

			if ( newOrder.ExecutedQuantity != oldOrder.ExecutedQuantity )
			{
				return true;
			}

			if ( newOrder.OrderStatus != oldOrder.OrderStatus )
			{
				return true;
			}

			if ( newOrder.TimeParameter != oldOrder.TimeParameter )
			{
				return true;
			}

			if ( newOrder.ExpiryDate != oldOrder.ExpiryDate )
			{
				return true;
			}

			if ( newOrder.MinimumQuantity != oldOrder.MinimumQuantity )
			{
				return true;
			}

			if ( newOrder.DisclosedQuantity != oldOrder.DisclosedQuantity )
			{
				return true;
			}

			if ( newOrder.IsOpen != oldOrder.IsOpen )
			{
				return true;
			}

			if ( newOrder.CanBeAnnulled != oldOrder.CanBeAnnulled )
			{
				return true;
			}

			if ( newOrder.QuantityCanBeChanged != oldOrder.QuantityCanBeChanged )
			{
				return true;
			}

			if ( newOrder.PriceCanBeModified != oldOrder.PriceCanBeModified )
			{
				return true;
			}

			if ( newOrder.ExpiryDateCanBeModified != oldOrder.ExpiryDateCanBeModified )
			{
				return true;
			}

			return false;
		}
		#endregion
	}
}
