using System;
using System.Net;
using Org.Mentalis.Network.ProxySocket;
using System.Net.Sockets;

namespace StreamHub
{
	/**
	* Implementation of ISocket interface wrapping various methods on a Socksifier ProxySocket object.
	*/
	internal class WrappedSocksProxySocket : ISocket
	{
		private ProxySocket socket;
		private AddressFamily addressFamily;
		private SocketType socketType;
		private ProtocolType protocolType;
		private string proxyIP;
		private int proxyPort;
		private string username;
		private string password;

		/**
		* Initialize socket with parameters.
		*/
		public WrappedSocksProxySocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType, string proxyIP, int proxyPort, string username, string password)
		{
			this.addressFamily = addressFamily;
			this.socketType = socketType;
			this.protocolType = protocolType;
			this.proxyIP = proxyIP;
			this.proxyPort = proxyPort;
			this.username = username;
			this.password = password;
		}

		/**
		* Implementation of ISocket.
		*/
		public void Connect(EndPoint remoteEP)
		{
			// Each call builds a new ProxySocket, so the wrapper can be connected again after
			// Close. Before the first Connect the socket field is null.
			socket = new ProxySocket(addressFamily, socketType, protocolType);
			// IPAddress.Parse only accepts a literal IP address, not a host name. A host name
			// throws FormatException.
			socket.ProxyEndPoint = new IPEndPoint(IPAddress.Parse(proxyIP), proxyPort);
			socket.ProxyUser = username;
			socket.ProxyPass = password;
			socket.ProxyType = ProxyTypes.Socks5;
			socket.Connect(remoteEP);
		}

		/**
		* Implementation of ISocket.
		*/
		public void Connect(EndPoint remoteEP, TimeSpan timeout)
		{
			socket = new ProxySocket(addressFamily, socketType, protocolType);
			socket.ProxyEndPoint = new IPEndPoint(IPAddress.Parse(proxyIP), proxyPort);
			socket.ProxyUser = username;
			socket.ProxyPass = password;
			socket.ProxyType = ProxyTypes.Socks5;
			// Waits at most timeout for the proxy connection to finish. If the wait runs out, the
			// socket is closed and an exception is thrown.
			IAsyncResult result = socket.BeginConnect(remoteEP, null, null);
			if (!result.AsyncWaitHandle.WaitOne(timeout, false))
			{
				socket.Close();
				throw new Exception("Failed to connect to " + remoteEP + " after " + timeout);
			}
			socket.EndConnect(result);
		}

		/**
		* Implementation of ISocket.
		*/
		public int Receive(byte[] buffer)
		{
			try
			{
				return socket.Receive(buffer);
			}
			catch (ObjectDisposedException e) // Shouldn't happen but seen on occasion
			{
				// A disposed socket reads as 0 bytes, the same result as a peer that has closed.
				return 0;
			}
		}

		/**
		* Implementation of ISocket.
		*/
		public int Send(byte[] buffer)
		{
			try
			{
				return socket.Send(buffer);
			}
			catch (ObjectDisposedException e) // Shouldn't happen but seen on occasion
			{
				// A disposed socket reports 0 bytes sent instead of throwing.
				return 0;
			}
		}

		/**
		* Implementation of ISocket.
		*/
		public bool Connected
		{
			get
			{
				try
				{
					if (!socket.Connected)
					{
						return false;
					}

					// The blocking mode is saved so the finally block restores it after the
					// non-blocking probe.
					bool blockingState = socket.Blocking;

					try
					{
						byte[] tmp = new byte[1];

						socket.Blocking = false;
						// Sends zero bytes, which tests the link without putting any data on the
						// stream.
						socket.Send(tmp, 0, SocketFlags.None);
					}
					catch (SocketException e)
					{
						// Only error code 10035 counts as still connected. Any other socket error
						// reports the connection as down.
						if (e.NativeErrorCode.Equals(10035)) // Can happen on heavily loaded systems
						{
							return true;
						}
						else
						{
							return false;
						}
					}
					finally
					{
						socket.Blocking = blockingState;
					}
					return socket.Connected;
				}
				catch (ObjectDisposedException e) // Shouldn't happen but seen on occasion
				{
					return false;
				}
			}
			// Assignments are ignored, because the value always comes from the live socket.
			set
			{
			}
		}

		/**
		* Implementation of ISocket.
		*/
		public void Close()
		{
			try
			{
				socket.Close();
			}
			catch (ObjectDisposedException e) // Shouldn't happen but seen on occasion
			{
			}
		}

		/**
		* Implementation of ISocket.
		* Not used for SOCKS5 sockets so we just provide dummy implementation.
		*/
		public void SetProxy(string url, string username, string password)
		{
		}
	}
}
