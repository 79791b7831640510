/*
 * Body parameter fixed to Json format with no encoding, defaulting to application/json; the
 * nameless overload passes an empty name.
 */
namespace RestSharp
{
	public class JsonParameter : BodyParameter
	{
		public JsonParameter(string name, object value, string contentType = "application/json")
    : base(name, value, contentType, DataFormat.Json, null)
		{
		}

		public JsonParameter(object value, string contentType = "application/json")
    : this("", value, contentType)
		{
		}
	}
}
