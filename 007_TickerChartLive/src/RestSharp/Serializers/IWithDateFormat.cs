/*
 * Lets a serializer expose a settable date format string.
 */
namespace RestSharp.Serializers
{
	public interface IWithDateFormat
	{
		string DateFormat { get; set; }
	}
}
