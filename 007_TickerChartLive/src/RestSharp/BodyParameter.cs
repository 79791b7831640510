/*
 * Describes a request-body parameter by handing the value and content type to the base Parameter
 * as ParameterType.RequestBody, then recording a data format and optional content encoding that
 * stay read-only outside the class.
 */
using System;

namespace RestSharp
{
	public class BodyParameter : Parameter
	{
		private DataFormat _dataFormat;

		private string _contentEncoding;

		public DataFormat DataFormat
		{
			get
			{
				return _dataFormat;
			}
			private set
			{
				_dataFormat = value;
			}
		}

		public string ContentEncoding
		{
			get
			{
				return _contentEncoding;
			}
			private set
			{
				_contentEncoding = value;
			}
		}

		public BodyParameter(string name, object value, string contentType, DataFormat dataFormat = DataFormat.None, string contentEncoding = null)
    : base(name, value, ParameterType.RequestBody, false, contentType)
		{
			_dataFormat = DataFormat.None;
			// Binary format requires the value to be a byte array; any other value, including
			// null, is rejected before the properties are set.
			if (dataFormat == DataFormat.Binary && !(value is byte[]))
			{
				throw new ArgumentException(ResponseText.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289640007));
			}
			DataFormat = dataFormat;
			ContentEncoding = contentEncoding;
		}

		public BodyParameter(object value, string contentType, DataFormat dataFormat = DataFormat.None, string contentEncoding = null)
    : this("", value, contentType, dataFormat, contentEncoding)
		{
		}
	}
}
