/*
 * Two places OAuth parameters can go: the authorization header, or URL or post parameters.
 */
namespace RestSharp.Authenticators.OAuth
{
	public enum OAuthParameterHandling
	{
		HttpAuthorizationHeader,
		UrlOrPostParameters
	}
}
