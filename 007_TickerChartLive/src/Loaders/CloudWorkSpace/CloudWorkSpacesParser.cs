/*
 * Turns JSON responses from a cloud workspace service into model objects: own and shared workspace
 * lists keyed by name, an author profile, a workspace's subscribers, shared subscribers keyed by
 * mobile number, and an upload reply message. Each method reads fields by constant keys through
 * ConversionUtils and builds new objects. ParseCloudWorkSpaceSubscribers is the exception: it
 * changes and returns the workspace it is given. The parser keeps no state of its own, so its
 * methods can be called in any order. The generic response type at the end adds a
 * workspace-specific error code to a loader result.
 */
using System;
using System.Collections.Generic;
using Common;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.CloudWorkSpaces;

namespace TickerChartLive.Loaders.CloudWorkSpace
{
    public class CloudWorkSpacesParser
    {
        public Dictionary<string, CloudWorkSpaceInfo> ParseWorkSpacesList(JToken jsonToken)
        {
            var workSpacesDic = new Dictionary<string, CloudWorkSpaceInfo>();
            var json = jsonToken as JObject;
            // The response must hold an array under the items key; if the key is missing or holds
            // something else, itemsArray is null and reading Count throws.
            var itemsArray = json[Constants.Parameters.Items] as JArray;

            for (var i = 0; i < itemsArray.Count; i++)
            {
                var service = itemsArray[i] as JObject;

                // Any platform value other than the Mobile constant, including a missing one,
                // becomes Web. Likewise any access type other than Market becomes Public. The
                // commit date must match the format exactly, with three fractional-second digits.
                var workSpaceInfo = new CloudWorkSpaceInfo
                {
                    Description = ConversionUtils.ToString(service[Constants.Parameters.Description]),
                    Name = ConversionUtils.ToString(service[Constants.Parameters.Name]),
                    Title = ConversionUtils.ToString(service[Constants.Parameters.Title]),
                    ThumbnailURL = ConversionUtils.ToString(service[Constants.Parameters.ThumbnailURL]),
                    URL = ConversionUtils.ToString(service[Constants.Parameters.URL]),
                    WorkSpacePlatform =
                        ConversionUtils.ToString(service[Constants.Parameters.Platform]) ==
                        Constants.Parameters.Mobile
                            ? WorkSpaceSupportedPlatforms.Mobile
                            : WorkSpaceSupportedPlatforms.Web,
                    LastUpdatedDate =
                        ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(service[Constants.Parameters.LastCommitDate]),
                            "yyyy-MM-ddTHH:mm:ss.fff"),

                    DownloadCount = ConversionUtils.ToInt(ConversionUtils.ToString(service[Constants.Parameters.DownloadCount])),
                    AccessType =
                        ConversionUtils.ToString(service[Constants.Parameters.AccessType]) ==
                        Constants.Parameters.Market
                            ? WorkSpace_AccessType.Market
                            : WorkSpace_AccessType.Public


                };


                // Add throws on a repeated name, so two items with the same name make the whole
                // call fail instead of one replacing the other.
                workSpacesDic.Add(workSpaceInfo.Name, workSpaceInfo);
            }

            return workSpacesDic;
        }

        public Dictionary<string, CloudWorkSpaceInfo> ParseSharedWorkSpacesList(JToken jsonToken)
        {
            var sharedWorkSpacesDic = new Dictionary<string, CloudWorkSpaceInfo>();
            var json = jsonToken as JObject;
            // Same shape as the own-workspace list, but read from the shared-items array instead.
            var itemsArray = json[Constants.Parameters.SharedItems] as JArray;

            for (var i = 0; i < itemsArray.Count; i++)
            {
                var service = itemsArray[i] as JObject;

                // Access type and IsSharedToMe are fixed here rather than read from the item, and
                // the owner fields are read in addition to the common ones.
                var workSpaceInfo = new CloudWorkSpaceInfo
                {
                    AccessType = WorkSpace_AccessType.Shared,
                    IsSharedToMe = true,
                    Description = ConversionUtils.ToString(service[Constants.Parameters.Description]),
                    Name = ConversionUtils.ToString(service[Constants.Parameters.Name]),
                    Title = ConversionUtils.ToString(service[Constants.Parameters.Title]),
                    ThumbnailURL = ConversionUtils.ToString(service[Constants.Parameters.ThumbnailURL]),
                    URL = ConversionUtils.ToString(service[Constants.Parameters.URL]),
                    WorkSpacePlatform =
                        ConversionUtils.ToString(service[Constants.Parameters.Platform]) ==
                        Constants.Parameters.Mobile
                            ? WorkSpaceSupportedPlatforms.Mobile
                            : WorkSpaceSupportedPlatforms.Web,
                    LastUpdatedDate =
                        ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(service[Constants.Parameters.LastCommitDate]),
                            "yyyy-MM-ddTHH:mm:ss.fff"),

                    DownloadCount = ConversionUtils.ToInt(ConversionUtils.ToString(service[Constants.Parameters.DownloadCount])),

                    OwnerIdentifier = ConversionUtils.ToString(service[Constants.Parameters.OwnerIdentifier]),
                    OwnerName = ConversionUtils.ToString(service[Constants.Parameters.OwnerName]),
                    OwnerNickName = ConversionUtils.ToString(service[Constants.Parameters.OwnerNickName])


                };

                sharedWorkSpacesDic.Add(workSpaceInfo.Name, workSpaceInfo);
            }

            return sharedWorkSpacesDic;
        }

        public CloudWorkSpaceAuthorProfileInfo ParseProfileInfo(JToken jsonToken)
        {
            // A missing or non-object profile gives null and the method returns null instead of a
            // partly filled profile.
            var profileInfoToken = jsonToken[Constants.Parameters.Profile] as JObject;

            if (profileInfoToken == null) return null;

            var itemsDictionary = profileInfoToken as IDictionary<string, JToken>;

            // Identifier and Name are always read. The optional fields that follow are set only
            // when their key is present, so an absent key leaves that property at its default.
            var userInfo = new CloudWorkSpaceAuthorProfileInfo
            {
                Identifier = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.UserID]),
                Name = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Name])
            };


            if (itemsDictionary.Keys.Contains(Constants.Parameters.NickName))
            {
                userInfo.NickName = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.NickName]);
            }

            if (itemsDictionary.Keys.Contains(Constants.Parameters.Biography))
            {
                userInfo.Biography = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Biography]);
            }


            if (itemsDictionary.Keys.Contains(Constants.Parameters.Snapchat))
            {
                userInfo.Snapchat = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Snapchat]);
            }

            if (itemsDictionary.Keys.Contains(Constants.Parameters.Youtube))
            {
                userInfo.Youtube = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Youtube]);
            }

            if (itemsDictionary.Keys.Contains(Constants.Parameters.Facebook))
            {
                userInfo.Facebook = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Facebook]);
            }

            if (itemsDictionary.Keys.Contains(Constants.Parameters.Twitter))
            {
                userInfo.Twitter = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Twitter]);
            }

            if (itemsDictionary.Keys.Contains(Constants.Parameters.Website))
            {
                userInfo.Website = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Website]);
            }


            if (itemsDictionary.Keys.Contains(Constants.Parameters.Mobile))
            {
                userInfo.Mobile = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Mobile]);
            }

            if (itemsDictionary.Keys.Contains(Constants.Parameters.Email))
            {
                userInfo.Email = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.Email]);
            }

            if (itemsDictionary.Keys.Contains(Constants.Parameters.AvatarURL))
            {
                userInfo.AvatarUrl = ConversionUtils.ToString(itemsDictionary[Constants.Parameters.AvatarURL]);
            }


            return userInfo;
        }

        public CloudWorkSpaceInfo ParseCloudWorkSpaceSubscribers(CloudWorkSpaceInfo workspaceInfo, JToken jsonData)
        {
            // Clearing first means a repeated call replaces the list rather than adding to it. The
            // access type is also refreshed from this payload, overwriting whatever the workspace
            // held.
            workspaceInfo.Subscribers.Clear();
            workspaceInfo.AccessType = ConversionUtils.ToString(jsonData[Constants.Parameters.AccessType]) ==
                                       Constants.Parameters.Market
                ? WorkSpace_AccessType.Market
                : WorkSpace_AccessType.Public;

            // A Public workspace returns here with an empty subscriber list, because of the Clear
            // above.
            if (workspaceInfo.AccessType == WorkSpace_AccessType.Public)
                return workspaceInfo;

            var subscribersArray = jsonData[Constants.Parameters.Items] as JArray;

            for (var i = 0; i < subscribersArray.Count; i++)
            {
                var subscriber = subscribersArray[i] as JObject;

                var subscriptionInfo = new WorkSpaceSubscriberInfo
                {
                    Name = ConversionUtils.ToString(subscriber[Constants.Parameters.Name]),
                    Mobile = FormattingValuesUtilsForLive.Instance.ToEnglishNumbers(ConversionUtils.ToString(subscriber[Constants.Parameters.Mobile])),
                    ExpiryDate =
                        ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(subscriber[Constants.Parameters.ExpiryDate]),
                            "yyyy-MM-ddTHH:mm:ss"),
                    Downloaded = ConversionUtils.ToInt(ConversionUtils.ToString(subscriber[Constants.Parameters.Downloaded])) == 1

                };
                // Duplicates are found with the list's own equality check. Only the entry with the
                // later expiry is kept. Example: if the stored entry expires later than or on the
                // same date as the new one, the new one is skipped. If the new one expires later,
                // the stored one is removed and the new one is appended, so it moves to the end of
                // the list.
                if (workspaceInfo.Subscribers.Contains(subscriptionInfo))
                {
                    int duplicateIndex = workspaceInfo.Subscribers.IndexOf(subscriptionInfo);

                    if (workspaceInfo.Subscribers[duplicateIndex].ExpiryDate >= subscriptionInfo.ExpiryDate)
                    {
                        continue;
                    }

                    workspaceInfo.Subscribers.RemoveAt(duplicateIndex);

                }

                workspaceInfo.Subscribers.Add(subscriptionInfo);
            }

            return workspaceInfo;

        }

        public Dictionary<string, WorkSpaceSubscriberInfo> ParseSharedSubscribersInfo(JToken jsonData)
        {

            // Unlike the workspace lists, this uses indexer assignment, so a repeated mobile
            // number does not throw; the last entry with that number wins.
            var subscribersDictionary = new Dictionary<string, WorkSpaceSubscriberInfo>();
            var subscribersArray = jsonData[Constants.Parameters.Items] as JArray;

            for (var i = 0; i < subscribersArray.Count; i++)
            {
                var subscriber = subscribersArray[i] as JObject;

                var subscriptionInfo = new WorkSpaceSubscriberInfo
                {
                    Mobile = FormattingValuesUtilsForLive.Instance.ToEnglishNumbers(ConversionUtils.ToString(subscriber[Constants.Parameters.Mobile])),
                    Name = ConversionUtils.ToString(subscriber[Constants.Parameters.Name])
                };

                // The key is the converted mobile number, so lookups must use the same converted
                // form.
                subscribersDictionary[subscriptionInfo.Mobile] = subscriptionInfo;

            }
            return subscribersDictionary;

        }

        public string ParseUploadWorkSpaceRequest(JToken jsonUploadWorkSpace)
        {
            // Returns the description text nested inside the response-content object. A missing
            // response-content object leaves response null and the next line throws.
            var response = jsonUploadWorkSpace[Constants.Parameters.ResponseContent] as JObject;
            return ConversionUtils.ToString(response[Constants.Parameters.Description]);
        }
    }

    /// <summary>
    /// Carries a loader result together with an error code specific to cloud workspaces.
    /// </summary>
    public class CloudWorkSpacesResponse<T> : LoaderResponse<T>
    {
        /// <summary>
        /// Set only by the constructor, so the code cannot change after creation from outside the
        /// class.
        /// </summary>
        public CloudWorkSpacesErrorCode CloudWorkSpacesErrorCode { get; private set; }

        /// <summary>
        /// The success flag, session-expired flag and data go to the base response; only the error
        /// code is stored here.
        /// </summary>
        public CloudWorkSpacesResponse(bool isSuccess, bool isSessionExpired, T data, CloudWorkSpacesErrorCode cloudWorkSpacesErrorCode)
            : base(isSuccess, isSessionExpired, data)
        {
            CloudWorkSpacesErrorCode = cloudWorkSpacesErrorCode;
        }
    }
}
