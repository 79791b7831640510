using System;
using System.Net.Sockets;

namespace Org.Mentalis.Network.ProxySocket
{
	/// <summary>
	/// HandShakeComplete delegate.
	/// </summary>
	internal delegate void HandShakeComplete(Exception error);

	/// <summary>
	/// Proxy sockets types (parameter to ProxyType property). Currently, we
	/// support 2 different kinds of proxy sockets (no proxy socket also allowed).
	/// </summary>
	public enum ProxyTypes
	{
		/// <summary>
		/// No proxy socket is used.
		/// </summary>
		None = 0,

		/// <summary>
		/// SOCKS4, Simple but less safe firewall protocol. Doesn't support UDP.
		/// </summary>
		Socks4 = 1,

		/// <summary>
		/// SOCKS5, Simple and safe firewall protocol supports all known
		/// internet connections including TCP and UDP.
		/// </summary>
		Socks5 = 2,		
	};
}
