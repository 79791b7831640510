/*
 * Turns the JSON responses of community publishing requests into app objects: an idea's publish
 * info, a tag list, a publisher profile and a category map. Each method picks the sub-object keyed
 * by a ListingUrl value's description, then a fixed inner key, and reads values through
 * ConversionUtils.ToString. The methods share no state and can be called in any order. Optional
 * fields are read only when their key exists, so a missing key leaves that property at its
 * default.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Linq;
using TickerChartLive.Services.Community.PublishChart;
using Common;
namespace TickerChartLive.Loaders.Community.PublishChart
{
	public class PublishChartLoaderParser
	{
		public UpdatePublishChartInfo ParseGetIdeaInfoResponse(JToken jsonData)
		{
			// Casting the inner object to IDictionary gives the Keys.Contains checks below a way
			// to test for optional fields by name.
			IDictionary<string, JToken> jsonObject = jsonData[ListingUrl.LoadIdea.GetDescription()]["DataInfo"] as JObject;
			UpdatePublishChartInfo x = new UpdatePublishChartInfo();

			if (jsonObject.Keys.Contains("Title")) {
				x.Title = ConversionUtils.ToString(jsonObject["Title"]);
			}
			if (jsonObject.Keys.Contains("Description")) {
				x.Description = ConversionUtils.ToString(jsonObject["Description"]);
			}
			// Categories and Tags are always given a list, so a response without these keys yields
			// empty lists rather than null.
			x.Categories = new List<string>();
			if (jsonObject.Keys.Contains("Categories")) {
				// Count() here is the LINQ count over the token's children, which for a JSON array
				// is its element count.
				for (int i = 0; i < jsonObject["Categories"].Count(); i++) {
					x.Categories.Add(ConversionUtils.ToString(jsonObject["Categories"][i]));
				}
			}
			x.Tags = new List<string>();
			if (jsonObject.Keys.Contains("Tags")) {
				for (int i = 0; i < jsonObject["Tags"].Count(); i++) {
					x.Tags.Add(ConversionUtils.ToString(jsonObject["Tags"][i]));
				}
			}
			if (jsonObject.Keys.Contains("YoutubeVideoURL")) {
				x.YoutubeVideoURL = ConversionUtils.ToString(jsonObject["YoutubeVideoURL"]);
			}
			if (jsonObject.Keys.Contains("RelatedIdea")) {
				var jsonRelatedIdeaObject = jsonObject["RelatedIdea"] as JObject;
				if (jsonRelatedIdeaObject != null && ((IDictionary<string, JToken>)jsonRelatedIdeaObject).Keys.Contains("Id")) {
					// The link is built by filling the configured ideas portal pattern with "View"
					// and the related idea's Id; a related idea without an Id sets no URL.
					x.RelatedIdeaURL = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas, "View", ConversionUtils.ToString(jsonRelatedIdeaObject["Id"]));
				}
			}

			// AccessType is read without a key check and lowercased, so "Public" and "PUBLIC" both
			// match; any other text leaves AccessType at its default.
			var accessTypeText = ConversionUtils.ToString(jsonObject["AccessType"]).ToLower();

			switch (accessTypeText) {
				case "public":
					x.AccessType = AccessType.Public;
					break;
				case "private":
					x.AccessType = AccessType.Private;
					break;
			}

			return x;
		}

		public List<string> ParseGetTagsResponse(JToken resultJson)
		{
			List<string> tags = new List<string>();

			// Each element of the Data array becomes one tag string, kept in array order.
			var dataArray = resultJson[ListingUrl.GetTags.GetDescription()]["Data"] as JArray;

			for (int i = 0; i < dataArray.Count; i++) {
				tags.Add(ConversionUtils.ToString(dataArray[i]));
			}

			return tags;
		}

		public PublisherProfile ParseLoadPublisherProfileResponse(JToken jsonData)
		{
			IDictionary<string, JToken> jsonObject = jsonData[ListingUrl.LoadPublisherProfile.GetDescription()]["PublisherInfo"] as JObject;

			PublisherProfile x = new PublisherProfile();
			// Id, Nickname, Name and Experiences are read without key checks, unlike the contact
			// and social fields after them.
			x.Identifier = ConversionUtils.ToString(jsonObject["Id"]);
			x.NickName = ConversionUtils.ToString(jsonObject["Nickname"]);
			x.Name = ConversionUtils.ToString(jsonObject["Name"]);
			x.Experiences = ConversionUtils.ToString(jsonObject["Experiences"]);
			if (jsonObject.Keys.Contains("Website")) {
				x.Website = ConversionUtils.ToString(jsonObject["Website"]);
			}
			if (jsonObject.Keys.Contains("Email")) {
				x.Email = ConversionUtils.ToString(jsonObject["Email"]);
			}
			if (jsonObject.Keys.Contains("Mobile")) {
				x.Mobile = ConversionUtils.ToString(jsonObject["Mobile"]);
			}
			if (jsonObject.Keys.Contains("TwitterUserName")) {
				x.Twitter = ConversionUtils.ToString(jsonObject["TwitterUserName"]);
			}
			if (jsonObject.Keys.Contains("FacebookURL")) {
				x.Facebook = ConversionUtils.ToString(jsonObject["FacebookURL"]);
			}
			if (jsonObject.Keys.Contains("YoutubeURL")) {
				x.Youtube = ConversionUtils.ToString(jsonObject["YoutubeURL"]);
			}
			if (jsonObject.Keys.Contains("SnapChatURL")) {
				x.SnapChat = ConversionUtils.ToString(jsonObject["SnapChatURL"]);
			}
			if (jsonObject.Keys.Contains("ProfilePictureURL")) {
				x.ProfilePictureUrl = ConversionUtils.ToString(jsonObject["ProfilePictureURL"]);
			}

			return x;
		}

		public Dictionary<string, List<string>> ParseGetPublishChartCategoriesResponse(JToken resultJson)
		{
			Dictionary<string, List<string>> categories = new Dictionary<string, List<string>>();

			var categoriesObject = resultJson[ListingUrl.GetCategories.GetDescription()]["CategoriesInfo"] as JObject;
			// Each key of CategoriesInfo becomes a category and its array lists the subcategories,
			// so {"A":["x","y"]} gives A mapped to [x, y].
			foreach (var categoryKey in ((IDictionary<string, JToken>)categoriesObject).Keys) {
				categories.Add(categoryKey, new List<string>());

				var subCategoryArray = categoriesObject[categoryKey] as JArray;
				for (int i = 0; i < subCategoryArray.Count; i++) {
					categories[categoryKey].Add(ConversionUtils.ToString(subCategoryArray[i]));
				}
			}

			return categories;
		}
	}

}
