/*
 * Asynchronous hook receiving the RestClient and the RestRequest to authenticate, returning a
 * ValueTask.
 */
using System.Threading.Tasks;

namespace RestSharp.Authenticators
{
	public interface IAuthenticator
	{
		ValueTask Authenticate(RestClient client, RestRequest request);
	}
}
