/*
 * Describes where a market's flat-file archive comes from and where it is saved. Url and Size are
 * set after construction, while MarketID is fixed.
 */
using System.IO;
using Newtonsoft.Json;

namespace Common.Market
{
	public class MarketFlatFilesDetails
	{
		private string _url;

		private string _size;

		private string _marketId;

		[JsonIgnore]
		public static string DownloadFolder => FilesPaths.PATH_TMP;

		/// <summary>
		/// Built from the market ID, so MarketID 12 gives PATH_TMP, a directory separator, then
		/// 12.zip; it is left out of JSON because it is derived.
		/// </summary>
		[JsonIgnore]
		public string DownloadPath => DownloadFolder + Path.DirectorySeparatorChar + MarketID + ".zip";

		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}

		public string Size
		{
			get
			{
				return _size;
			}
			set
			{
				_size = value;
			}
		}

		public string MarketID
		{
			get
			{
				return _marketId;
			}
			private set
			{
				_marketId = value;
			}
		}

		public MarketFlatFilesDetails(string marketID)
		{
			MarketID = marketID;
		}
	}
}
