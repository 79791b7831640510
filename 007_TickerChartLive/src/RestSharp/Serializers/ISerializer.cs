/*
 * Serializer contract: an object becomes a string, labelled with a settable ContentType.
 */
namespace RestSharp.Serializers
{
	public interface ISerializer
	{
		string ContentType { get; set; }
		string Serialize(object obj);
	}
}
