/*
 * An authentication method that sends nothing to the proxy and reports success straight away.
 */
using System.Net.Sockets;

namespace StreamHub.SocksProxy
{
	internal sealed class AuthNone : Org.Mentalis.Network.ProxySocket.Authentication.AuthMethod
	{
		public AuthNone(Socket server) : base(server)
		{
		}

		public override void Authenticate()
		{
		}

		public override void BeginAuthenticate(Org.Mentalis.Network.ProxySocket.HandShakeComplete callback)
		{
			// A null error tells the handshake that authentication succeeded.
			callback(null);
		}
	}
}
