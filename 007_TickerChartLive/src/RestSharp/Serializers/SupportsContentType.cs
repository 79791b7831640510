/*
 * Predicate answering whether a given content-type string is handled.
 */
namespace RestSharp.Serializers
{
	public delegate bool SupportsContentType(string contentType);
}
