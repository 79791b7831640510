using System;
using System.Net;

namespace StreamHub
{
	/*
	* API for the StreamHub library.
	*/
	public interface IConnecton
	{
		/*
		* Get Universal ID for the Connecton.
		*
		* Returns UID as string.
		*/
		string GetUID();

		/*
		* Connect to the StreamHub server with given address.
		*
		* serverAddress should be in the following format: "<host>:<port>".
		* Example: "localhost:8080".
		*
		* Throws an exception if Connecton connects to another server already.
		* Connect can be called again after calling Disconnect.
		*/
		System.Threading.Tasks.Task Connect(string serverAddress, IUpdateListener updaterListener, IConnectionListener connectionListener);
		/// <summary>
		/// Like the string overload, but takes an EndPoint and gives up after the connect timeout.
		/// </summary>
		void Connect(EndPoint serverAddress, TimeSpan timeout, IUpdateListener updaterListener, IConnectionListener connectionListener);
		/// <summary>
		/// proxyIP and proxyPort name the proxy to connect through. username and password are its
		/// credentials.
		/// </summary>
		void Connect(EndPoint serverAddress, TimeSpan timeout, IUpdateListener updaterListener, IConnectionListener connectionListener, string proxyIP, int proxyPort, string username, string password);

		/*
		* Disconnect from the StreamHub server.
		*/
		void Disconnect();

		/*
		* Returns true if connection is established.
		*/
		bool Connected { get; }

		/*
		* Subscribe for new messages concerning a Topic.
		*
		* 'keys' are topic keys defining the a specific Topic of interest.
		*/
		void Subscribe(string[] keys);

		/*
		* Unsubscribe for messages concerning a Topic.
		*/
		void Unsubscribe(string[] keys);

		/**
		* Set web proxy to be used by this Connecton.
		*/
		void SetProxy(string url, string username, string password);
	}
}
