namespace Common
{
	/// <summary>
	/// Values are distinct powers of two, so they can be combined as bits even though the enum has
	/// no Flags attribute.
	/// </summary>
	public enum AppLoginType
	{
		// A login through the main domain, which needs no token; a VIP login, which sends no
		// user name.
		MAINDOMAIN = 32,
		VIP = 64,
		/// <summary>
		/// Visitors are users that don't have accounts
		/// </summary>
		Visitor = 2,
		/// <summary>
		/// Registed are users that have normal accounts (free, no subscriptions)
		/// </summary>
		Registered = 4,
		/// <summary>
		/// Subscribed are users that have subscriptions
		/// </summary>
		Subscribed = 8,
		OpenAccess = 9,
		Demo = 10,
		Broker = 11,
		Offline = 12,
		Full = 13,
		Silent = 14,
		// The same three kinds of user under the names that other versions of the program use.
		VISITOR = Visitor,
		Trial = Visitor,
		SignUp = Registered,
		RegisteredUser = Registered,
		Login = Subscribed,
		SubscribedUser = Subscribed,
		NotLogged = 0,
		ThirdPartyVisitor = 16,
		DISCONNECTED = NotLogged,
		Subscriber = Subscribed,
		GUEST = Visitor,
		TrialUser = Visitor,
		DEMO = Demo,
		SUBSCIBABLE = Subscribed,
		WithSubscription = Subscribed,
		MONTHLY_SUBSCRIPTION = Subscribed,
		THREE_MONTHLY_SUBSCRIPTION = Subscribed,
		Free = 65,
		DelayedData = 66,
		Paid = 67,
		Retail = 68,
		Pipit_Pro = 69,
		Demo_Pro = 70,
		Windows = 71,
		NormalUser = Subscribed,
		Normal = Subscribed,
		NewDemo = 128,
		IgniteUser = 256,
		TickerChartURLPortocol = 512,
		// A login with user name and password (MDI sets Registered for it).
		UserName = Registered,
		ProfessionalTrial = 1024,
		CorporateTrial = 2048,
		// A personal subscription (the watchlists' limits name it): this version's subscribed login.
		Personal_With_Trading = Subscribed
	}
}
