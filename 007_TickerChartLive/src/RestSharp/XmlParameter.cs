/*
 * Body parameter fixed to Xml format with no encoding, defaulting to application/xml, that also
 * keeps an optional XML namespace, null when not given; the nameless overload passes an empty
 * name.
 */
namespace RestSharp
{
	public class XmlParameter : BodyParameter
	{
		private readonly string _xmlNamespace;

		public string XmlNamespace
		{
			get
			{
				return _xmlNamespace;
			}
		}

		public XmlParameter(string name, object value, string xmlNamespace = null, string contentType = "application/xml")
    : base(name, value, contentType, DataFormat.Xml, null)
		{
			_xmlNamespace = xmlNamespace;
		}

		public XmlParameter(object value, string xmlNamespace = null, string contentType = "application/xml")
    : this("", value, xmlNamespace, contentType)
		{
		}
	}
}
