/*
 * Contract that turns a RestResponse into an instance of the requested type T.
 */
namespace RestSharp.Serializers
{
	public interface IDeserializer
	{
		T Deserialize<T>(RestResponse response);
	}
}
