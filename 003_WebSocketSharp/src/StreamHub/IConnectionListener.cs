namespace StreamHub
{
	/**
	* On connection state changes.
	*/
	public interface IConnectionListener
	{
		/// <summary>
		/// Callbacks that report each gain and loss of the server connection.
		/// </summary>
		void OnConnectionEstablished();
		void OnConnectionLost();
	}
}
