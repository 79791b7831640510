namespace RestSharp.Authenticators.OAuth
{
	/// <summary>
	/// Various states used to represent how the oauth_signature parameter is treated when encoding the OAuth parameters
	/// </summary>
	public enum OAuthSignatureTreatment
	{
		/// <summary>
		/// oauth signature value is included in escaped form, this is the default state for all OAuth *except* Echo
		/// </summary>
		Escaped,

		/// <summary>
		/// oauth signature form in the unescaped form, this is the required unescape state for OAuth Echo
		/// </summary>
		Unescaped
	}
}
