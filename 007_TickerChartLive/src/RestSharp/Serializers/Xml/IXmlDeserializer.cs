/*
 * Deserializer contract that adds a settable XML namespace string.
 */
namespace RestSharp.Serializers.Xml
{
	public interface IXmlDeserializer : IDeserializer
	{
		string Namespace { get; set; }
	}
}
