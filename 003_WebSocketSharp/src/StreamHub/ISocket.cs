using System;
using System.Net;

namespace StreamHub
{
	/**
	* Interface abstracting a socket used by StreamHub library.
	*/
	internal interface ISocket
	{
		/**
		* Connect to remote client.
		*/
		void Connect(EndPoint remoteEP);

		/**
		* Connect to remote client with blocking behaviour.
		*/
		void Connect(EndPoint remoteEP, TimeSpan timeout);

		/**
		* Perform a blocking read of data from socket.
		*/
		int Receive(byte[] buffer);

		/**
		* Perform a blocking send of data to socket.
		*/
		int Send(byte[] buffer);

		/**
		* Set to true if socket is connected.
		*/
		bool Connected { get; set; }

		/**
		* Close the socket.
		*/
		void Close();

		/**
		* Set proxy to use.
		*/
		void SetProxy(string url, string username, string password);
	}
}
