namespace RestSharp.Authenticators.OAuth
{
	/// <summary>
	/// Specifies where to place OAuth credentials
	/// </summary>
	public enum OAuthType
	{
		/// <summary>
		/// Used to obtain request token
		/// </summary>
		RequestToken,

		/// <summary>
		/// Used to obtain access token
		/// </summary>
		AccessToken,

		/// <summary>
		/// Used to access user resources
		/// </summary>
		ProtectedResource,

		/// <summary>
		/// Used for OAuth echo
		/// </summary>
		ClientAuthentication
	}
}
