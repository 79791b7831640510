/*
 * Lets a serializer expose a settable root element name.
 */
namespace RestSharp.Serializers
{
	public interface IWithRootElement
	{
		string RootElement { get; set; }
	}
}
