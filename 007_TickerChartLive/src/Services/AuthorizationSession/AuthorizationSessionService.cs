/*
 * Logs in through AuthorizationSessionLoader on the calling thread, keeps the token and server
 * date from a successful response, and passes the response data to CurrentSubscriptionsService. On
 * session expiry, while the application is connected, it queues a disconnect request on
 * AsyncWorker. AsyncWorker later calls DisconnectApplication, which posts the disconnect with the
 * login dialog to the main form's thread. The instance is created lazily on first access.
 */
namespace TickerChartLive.Services.AuthorizationSession
{
	public class AuthorizationSessionService
	{
		// The key under which a loader passes the token to its HTTP requests.
		public const string PARAMETER_AUTHORIZATION_TOKEN = Common.AppProperties.Constants.Base.Client.OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN;
		/// <summary>
		/// A successful login replaces this with a new object, so references taken earlier keep the
		/// old date.
		/// </summary>
		private CurrentServerDateInfo currentServerDate;
		private string authorizationToken;
		private static AuthorizationSessionService instance;
		private TickerChartLive.Loaders.AuthorizationSession.AuthorizationSessionLoader authorizationSessionLoader;
		private Common.AsyncWorker.clsRequestInfo disconnectRequestInfo;
		public CurrentServerDateInfo CurrentServerDate
		{
			get
			{
				return this.currentServerDate;
			}
			internal set
			{
				this.currentServerDate = value;
			}
		}
		public string AuthorizationToken
		{
			get
			{
				return this.authorizationToken;
			}
			set
			{
				this.authorizationToken = value;
			}
		}
		public static AuthorizationSessionService Instance
		{
			get
			{
				if (AuthorizationSessionService.instance == null)
				{
					AuthorizationSessionService.instance = new AuthorizationSessionService();
				}
				return AuthorizationSessionService.instance;
			}
		}
		private AuthorizationSessionService()
		{
			bw.ajz.adtl();
			this.authorizationSessionLoader = new TickerChartLive.Loaders.AuthorizationSession.AuthorizationSessionLoader();
			this.CurrentServerDate = new CurrentServerDateInfo();
		}
		/// <summary>
		/// InvalidCredentails is checked before IsSuccess, so it alone sets the third flag; a null
		/// response and any other failure both give (false, false, false), and success gives (true,
		/// false, false).
		/// </summary>
		public TickerChartLive.Loaders.Base.LoaderResponse<bool> LoginInThisThread()
		{
			TickerChartLive.Loaders.AuthorizationSession.AuthorizationResponse<TickerChartLive.Loaders.AuthorizationSession.Responses.AuthorizationResponseInfo> authorizationResponse = this.authorizationSessionLoader.Login();
			if (authorizationResponse == null)
			{
				return new TickerChartLive.Loaders.Base.LoaderResponse<bool>(false, false, false);
			}
			if (authorizationResponse.InvalidCredentails)
			{
				return new TickerChartLive.Loaders.Base.LoaderResponse<bool>(false, false, true);
			}
			if (!authorizationResponse.IsSuccess)
			{
				return new TickerChartLive.Loaders.Base.LoaderResponse<bool>(false, false, false);
			}
			// The token and date are stored before the subscriptions service handles the response
			// data.
			this.AuthorizationToken = authorizationResponse.Data.Token;
			this.CurrentServerDate = new CurrentServerDateInfo();
			this.CurrentServerDate.StringDate = authorizationResponse.Data.Date;
			TickerChartLive.Services.CurrentSubscriptions.CurrentSubscriptionsService.Instance.HandleAuthorizationResponse(authorizationResponse.Data);
			return new TickerChartLive.Loaders.Base.LoaderResponse<bool>(true, false, false);
		}
		/// <summary>
		/// Passes the call straight to the loader and leaves the stored token unchanged.
		/// </summary>
		public TickerChartLive.Loaders.Base.LoaderResponse<TickerChartLive.Loaders.AuthorizationSession.Responses.RenewBrowserTempTokenResponseInfo> RenewBrowserTempToken(string tmpToken)
		{
			return this.authorizationSessionLoader.RenewBrowserTempToken(tmpToken);
		}
		public void HandleSessionExpiredOnThisThread()
		{
			// When offline, expiry queues no request and nothing is disconnected.
			if (!TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet)
			{
				return;
			}
			string text = bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23728690);
			// The same text is passed to the request and used as its key in AddRequest.
			this.disconnectRequestInfo = new Common.AsyncWorker.clsRequestInfo(text, 1000.0);
			this.disconnectRequestInfo.MethodName = new Common.AsyncWorker.clsRequestInfo.DelegateMethodName(this.DisconnectApplication);
			this.disconnectRequestInfo.Parameters = new object[]
			{
			};
			Common.AsyncWorker.AsyncWorker.GetInstance.AddRequest(text, this.disconnectRequestInfo);
		}
		private void DisconnectApplication(object[] parameters)
		{
			// Connectivity is checked again because it may have changed since the request was
			// queued.
			if (!TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet)
			{
				return;
			}
			// BeginInvoke posts the disconnect to the main form's thread and returns without
			// waiting for it.
			TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate()
			{
				TickerChartLive.Services.Login.LoginService.Instance.DisconnectWithShowLoginDialog(new TickerChartLive.Services.Login.DisconnectedByInvalidWorkSpaceParams());
			}));
		}
	}
}
