/*
 * Converts the free column list reply into FreeColumnInfo objects. ParseFreeColumns walks the
 * "data" array, and ParseFreeColumnInfo copies each object's known properties, leaving a property
 * at its default when its key is absent.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using TickerChartLive.Services.FreeColumns;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.Free_Columns    
{
	public class FreeColumnsLoaderParser
	{
		public List<FreeColumnInfo> ParseFreeColumns(JObject jsonFreeColumns)
		{
			List<FreeColumnInfo> freeColumns = new List<FreeColumnInfo>();

			// A missing or non-array "data" value gives null here, and an empty list is returned.
			JArray jsonData = jsonFreeColumns["data"] as JArray;
			if (jsonData != null && jsonData.Any())
			{
				for (int index = 0; index < jsonData.Count(); index++)
				{
					JObject jsonFreeColumn = jsonData[index] as JObject;
					FreeColumnInfo freeColumnInfo = ParseFreeColumnInfo(jsonFreeColumn);

					if (freeColumnInfo != null)
						freeColumns.Add(freeColumnInfo);
				}
			}

			return freeColumns;
		}

		private FreeColumnInfo ParseFreeColumnInfo(JObject jsonData)
		{
			FreeColumnInfo freeColumnInfo = new FreeColumnInfo();
			// Viewing the object as a dictionary lets each key be checked with Keys.Contains
			// before it is read.
			IDictionary<string, JToken> jsonDictionary = jsonData;

			if (jsonDictionary.Keys.Contains("Id"))
				freeColumnInfo.Id = ConversionUtils.ToString(jsonData["Id"]);

			if (jsonDictionary.Keys.Contains("Caption"))
				freeColumnInfo.Caption = ConversionUtils.ToString(jsonData["Caption"]);

			if (jsonDictionary.Keys.Contains("IsNumeric"))
				freeColumnInfo.IsNumeric = ConversionUtils.ToString(jsonData["IsNumeric"]) == "True";

			if (jsonDictionary.Keys.Contains("Fields"))
			{
				JArray jsonFields = jsonData["Fields"] as JArray;

				Dictionary<string, FreeColumnFieldInfo> fields = new Dictionary<string, FreeColumnFieldInfo>();
				for (int index = 0; index < jsonFields.Count; index++)
				{
					JObject jsonField = jsonFields[index] as JObject;

					FreeColumnFieldInfo freeColumnFieldInfo = new FreeColumnFieldInfo();
					freeColumnFieldInfo.CompanyID = ConversionUtils.ToString(jsonField["CompanyID"]);
					freeColumnFieldInfo.Value = ConversionUtils.ToString(jsonField["Value"]);

					// Fields are keyed by CompanyID, so if one column repeats a CompanyID, Add
					// throws ArgumentException.
					fields.Add(freeColumnFieldInfo.CompanyID, freeColumnFieldInfo);
				}

				freeColumnInfo.Fields = fields;
			}

			return freeColumnInfo;
		}
	}
}
