namespace StreamHub
{
	/**
	* On topic update.
	*/
	public interface IUpdateListener
	{
		/// <summary>
		/// Receives each update for a subscribed topic together with its JSON payload.
		/// </summary>
		void OnUpdate(string topic, JSONPayload data);
	}
}
