namespace Common
{
	/// <summary>
	/// Values are distinct powers of two, so they can be combined as bits even though the enum has
	/// no Flags attribute.
	/// </summary>
	public enum AppLoginType
	{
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
		NotLogged = 0,
		ThirdPartyVisitor = 16,
		DISCONNECTED = NotLogged,
		Subscriber = Subscribed
	}
}
