/*
 * Serializer contract that adds a settable XML namespace string.
 */
namespace RestSharp.Serializers.Xml
{
	public interface IXmlSerializer : ISerializer
	{
		string Namespace { get; set; }
	}
}
