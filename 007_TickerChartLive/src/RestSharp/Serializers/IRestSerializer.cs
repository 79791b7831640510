/*
 * Bundles a serializer and a deserializer with the content types and DataFormat they handle;
 * SupportsContentType is a predicate over content-type strings.
 */
using RestSharp.Serializers.Xml;

namespace RestSharp.Serializers
{
	public interface IRestSerializer
	{
		ISerializer Serializer { get; }

		IDeserializer Deserializer { get; }

		string[] AcceptedContentTypes { get; }

		SupportsContentType SupportsContentType { get; }

		DataFormat DataFormat { get; }

		string Serialize(Parameter parameter);
	}
}
