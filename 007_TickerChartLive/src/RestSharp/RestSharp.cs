/*
 * Shared RestSharp types: a delegate that maps an HttpResponseMessage to a ResponseStatus; enums
 * for payload format, HTTP method, parameter placement, array query encoding and response status;
 * and two date format strings.
 */
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml;
using System.Xml.Serialization;
using RestSharp.Authenticators;
using RestSharp.Authenticators.OAuth;

namespace RestSharp
{
	public delegate ResponseStatus CalculateResponseStatus(HttpResponseMessage httpResponse);

	public enum DataFormat
	{
		Json,
		Xml,
		Binary,
		None
	}

	/// <summary>
	/// Both strings are standard .NET date format specifiers: "s" gives the sortable
	/// yyyy-MM-ddTHH:mm:ss form, and "u" gives the universal sortable yyyy-MM-dd HH:mm:ssZ form.
	/// </summary>
	public struct DateFormat
	{
		public const string ISO_8601 = "s";

		public const string ROUND_TRIP = "u";
	}

	public enum Method
	{
		Get,
		Post,
		Put,
		Delete,
		Head,
		Options,
		Patch,
		Merge,
		Copy,
		Search
	}

	public enum ParameterType
	{
		GetOrPost,
		UrlSegment,
		HttpHeader,
		RequestBody,
		QueryString
	}

	public enum RequestArrayQueryType
	{
		CommaSeparated,
		ArrayParameters
	}

	public enum ResponseStatus
	{
		None,
		Completed,
		Error,
		TimedOut,
		Aborted
	}
}
