/*
 * Runs cloud workspace and author-profile operations against a server and wraps each outcome in a
 * CloudWorkSpacesResponse. Every public method builds a new DataRequest, sets its MethodName from
 * a member of the shared CloudWorkSpaceHttpRequests instance, adds named parameters (each one
 * includes the current session token), then calls Perform and checks IsSuccess. A failure returns
 * success false, the request's session-expired flag, empty data and a method-specific error code.
 * A success either passes the server reply to the shared CloudWorkSpacesParser or echoes one of
 * the caller's inputs back as the data.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.CloudWorkSpaces;

namespace TickerChartLive.Loaders.CloudWorkSpace
{
	/// <summary>
	/// Holds no per-call state beyond its two helpers, so its methods can be called in any order.
	/// Each method builds its own DataRequest and waits for Perform to return before building the
	/// response.
	/// </summary>
	public class CloudWorkSpacesLoader
	{
		/// <summary>
		/// Turns reply JSON into workspace, profile and subscriber objects. It is only used after a
		/// request has succeeded.
		/// </summary>
		private CloudWorkSpacesParser cloudWorkSpacesParser;
		/// <summary>
		/// Supplies the MethodName that tells each DataRequest which server operation to perform.
		/// </summary>
		private CloudWorkSpaceHttpRequests cloudWorkSpaceHttpRequests;

		/// <summary>
		/// Both helpers are created here, one per loader, and reused by every request it makes.
		/// </summary>
		public CloudWorkSpacesLoader()
		{
			this.cloudWorkSpacesParser = new CloudWorkSpacesParser();
			this.cloudWorkSpaceHttpRequests = new CloudWorkSpaceHttpRequests();
		}

		/// <summary>
		/// Fetches the user's own workspace list. On success the reply's data node is parsed into a
		/// dictionary keyed by string. On failure the data is null and the error code is
		/// ERROR_GETTING_WORKSPACES_LIST.
		/// </summary>
		public CloudWorkSpacesResponse<Dictionary<string, CloudWorkSpaceInfo>> RefreshWorkSpacesListRequest()
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.RefreshCloudWorkSpacesListHttpRequest;
			// The token is read from the session singleton on each call rather than stored, so
			// every request carries whatever token is current at that moment.
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			JToken jtokenResult = dataRequest.Perform();
			// IsSessionExpired is copied into the failed response so the result records whether
			// the session had run out. Success responses always report false for it.
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<Dictionary<string, CloudWorkSpaceInfo>>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_GETTING_WORKSPACES_LIST);
			}

			// Only the data member of the reply is parsed. Any other members of the JSON are
			// ignored here.
			Dictionary<string, CloudWorkSpaceInfo> retData = this.cloudWorkSpacesParser.ParseWorkSpacesList(jtokenResult["data"]);

			return new CloudWorkSpacesResponse<Dictionary<string, CloudWorkSpaceInfo>>(true, false, retData, CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Same steps as the own-list request, but it uses the shared-with-me operation, its own
		/// parser method and ERROR_GETTING_SHARED_WORKSPACES_LIST.
		/// </summary>
		public CloudWorkSpacesResponse<Dictionary<string, CloudWorkSpaceInfo>> RefreshSharedWithMeWorkSpacesListRequest()
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.RefreshSharedWithMeCloudWorkSpacesListHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			JToken jtokenResult = dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<Dictionary<string, CloudWorkSpaceInfo>>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_GETTING_SHARED_WORKSPACES_LIST);
			}

			Dictionary<string, CloudWorkSpaceInfo> retData = this.cloudWorkSpacesParser.ParseSharedWorkSpacesList(jtokenResult["data"]);

			return new CloudWorkSpacesResponse<Dictionary<string, CloudWorkSpaceInfo>>(true, false, retData, CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Returns the current user's profile, parsed from the data node. It sends nothing but the
		/// token, so the server works out whose profile it is from the token alone.
		/// </summary>
		public CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> GetMyProfileInfoRequest()
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.GetMyProfileInfoHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			JToken jtokenResult = dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_GETTING_MY_PROFILE_INFO);
			}
			return new CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo>(true, false, this.cloudWorkSpacesParser.ParseProfileInfo(jtokenResult["data"]), CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Saves the given profile, with the cancellation source passed among the parameters. The
		/// reply is discarded; on success the caller's own profileInfo object is returned as the
		/// data.
		/// </summary>
		public CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> AddEditProfileRequest(CloudWorkSpaceAuthorProfileInfo profileInfo, CancellationTokenSource cancellationTokenSource)
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.AddEditPortfolioHttpRequest;
			dataRequest.Parameters.Add("CancellationTokenSource", cancellationTokenSource);
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			dataRequest.Parameters.Add("Info", profileInfo);
			dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_ADDEDIT_MY_PROFILE);
			}
			return new CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo>(true, false, profileInfo, CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Looks up another author's profile by the given identifier. Parsing goes through the same
		/// ParseProfileInfo used for the user's own profile.
		/// </summary>
		public CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> GetProfileByIdentifierRequest(string identifier)
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.GetProfileByIdentifierHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			dataRequest.Parameters.Add("identifier", identifier);
			JToken jtokenResult = dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_GETTING_PROFILE_BY_IDENTIFIER);
			}
			return new CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo>(true, false, this.cloudWorkSpacesParser.ParseProfileInfo(jtokenResult["data"]), CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Sends the workspace's Name as its Id, along with its title, description, last-updated
		/// date and access type. The source is always Source.TICKERCHARTLIVE. On success the passed
		/// workspace object is returned unchanged, since the reply is not read.
		/// </summary>
		public CloudWorkSpacesResponse<CloudWorkSpaceInfo> UpdateWorkSpaceInfoRequest(CloudWorkSpaceInfo workSpaceInfo)
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.UpdateWorkSpaceInfoHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			dataRequest.Parameters.Add("Id", workSpaceInfo.Name);
			dataRequest.Parameters.Add("Title", workSpaceInfo.Title);
			dataRequest.Parameters.Add("Description", workSpaceInfo.Description);
			dataRequest.Parameters.Add("DateTime", workSpaceInfo.LastUpdatedDate);
			dataRequest.Parameters.Add("Accessibility", workSpaceInfo.AccessType);
			dataRequest.Parameters.Add("source", Source.TICKERCHARTLIVE);
			dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<CloudWorkSpaceInfo>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_UPDATING_WORKSPACE_INFO);
			}
			return new CloudWorkSpacesResponse<CloudWorkSpaceInfo>(true, false, workSpaceInfo, CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Deletes by Name alone, sent as Id. On success the same workspace object is handed back
		/// so the caller still has the removed entry.
		/// </summary>
		public CloudWorkSpacesResponse<CloudWorkSpaceInfo> DeleteWorkSpaceRequest(CloudWorkSpaceInfo workSpaceInfo)
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.DeleteCloudWorkSpaceHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			dataRequest.Parameters.Add("Id", workSpaceInfo.Name);
			dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<CloudWorkSpaceInfo>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_DELETING_WORKSPACE);
			}
			return new CloudWorkSpacesResponse<CloudWorkSpaceInfo>(true, false, workSpaceInfo, CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Replaces a workspace's subscriber list and its access type together. lstSubscribers must
		/// not be null, because its Count is read before any request is sent. The data is a plain
		/// bool: true on success, false on failure.
		/// </summary>
		public CloudWorkSpacesResponse<bool> UpdateWorkSpaceSubscribersRequest(CloudWorkSpaceInfo workspaceInfo, List<WorkSpaceSubscriberInfo> lstSubscribers)
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.ChangeWorkSpaceAccessInfoHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			dataRequest.Parameters.Add("Id", workspaceInfo.Name);
			// Access is derived from the list size. With 3 subscribers it is PublicAcessType; with
			// an empty list it is PrivateAccessType, so clearing every subscriber also makes the
			// workspace private.
			dataRequest.Parameters.Add("Access", lstSubscribers.Count > 0 ? WorkSpace_AccessType.PublicAcessType : WorkSpace_AccessType.PrivateAccessType);
			dataRequest.Parameters.Add("Subscribers", lstSubscribers);
			dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<bool>(false, dataRequest.IsSessionExpired, false, CloudWorkSpacesErrorCode.ERROR_SAVING_WORKSPACE_SUBSCRIBERS);
			}
			return new CloudWorkSpacesResponse<bool>(true, false, true, CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Loads the subscribers of one workspace.
		/// </summary>
		public CloudWorkSpacesResponse<CloudWorkSpaceInfo> GetWorkSpaceSubscribersRequest(CloudWorkSpaceInfo workspaceInfo)
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.GetWorkSpaceAccessInfoHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			dataRequest.Parameters.Add("Id", workspaceInfo.Name);
			JToken jtokenResult = dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<CloudWorkSpaceInfo>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_GETTING_WORKSPACE_SUBSCRIBERS);
			}

			// The parser gets both the passed workspace and the data node, and whatever object it
			// returns becomes the response data.
			CloudWorkSpaceInfo retData = this.cloudWorkSpacesParser.ParseCloudWorkSpaceSubscribers(workspaceInfo, jtokenResult["data"]);

			return new CloudWorkSpacesResponse<CloudWorkSpaceInfo>(true, false, retData, CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Gathers the subscribers the user has shared with across all workspaces, parsed from the
		/// data node into a dictionary keyed by string.
		/// </summary>
		public CloudWorkSpacesResponse<Dictionary<string, WorkSpaceSubscriberInfo>> GetSubscribersAcrossWorkSpacesRequest()
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.GetSubscribersAcrossWorkSpacesHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			JToken jtokenResult = dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<Dictionary<string, WorkSpaceSubscriberInfo>>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_GETTING_SHARED_SUBSCRIBERS_LIST);
			}

			return new CloudWorkSpacesResponse<Dictionary<string, WorkSpaceSubscriberInfo>>(true, false, this.cloudWorkSpacesParser.ParseSharedSubscribersInfo(jtokenResult["data"]), CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Uploads new file and thumbnail content for an existing workspace identified by name. The
		/// files are passed as paths together with the thumbnail extension and the cancellation
		/// source. On success the data is the name that was passed in, not anything read from the
		/// reply.
		/// </summary>
		public CloudWorkSpacesResponse<string> ReUploadWorkSpaceRequest(string name, DateTime lastUpdateDate, string filePath, string thumbnailPath, string thumbnailExtension, CancellationTokenSource cancellationTokenSource)
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.ReUploadWorkSpaceHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			dataRequest.Parameters.Add("Id", name);
			dataRequest.Parameters.Add("UploadDateTime", lastUpdateDate);
			dataRequest.Parameters.Add("WorkSpaceFilePath", filePath);
			dataRequest.Parameters.Add("WorkSpaceImagePath", thumbnailPath);
			dataRequest.Parameters.Add("WorkSpaceImageExtention", thumbnailExtension);
			dataRequest.Parameters.Add("CancellationTokenSource", cancellationTokenSource);
			dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<string>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_REUPLOADING_WORKSPACE);
			}
			return new CloudWorkSpacesResponse<string>(true, false, name, CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Creates a new workspace from local file and thumbnail paths. nickName is sent as an
		/// empty string when the caller omits it.
		/// </summary>
		public CloudWorkSpacesResponse<string> UploadWorkSpaceRequest(string title, string description, string filePath, string thumbnailPath, string thumbnailExtension, CancellationTokenSource cancellationTokenSource, string nickName = "")
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.UploadWorkSpaceHttpRequest;
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			dataRequest.Parameters.Add("Title", title);
			dataRequest.Parameters.Add("NickName", nickName);
			dataRequest.Parameters.Add("Description", description);
			dataRequest.Parameters.Add("WorkSpaceFilePath", filePath);
			dataRequest.Parameters.Add("WorkSpaceImagePath", thumbnailPath);
			dataRequest.Parameters.Add("WorkSpaceImageExtention", thumbnailExtension);
			dataRequest.Parameters.Add("CancellationTokenSource", cancellationTokenSource);
			JToken jtokenResult = dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<string>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE);
			}
			// Unlike the other parsing calls, this one receives the whole reply rather than its
			// data member, and the string it returns is the response data.
			return new CloudWorkSpacesResponse<string>(true, false, cloudWorkSpacesParser.ParseUploadWorkSpaceRequest(jtokenResult), CloudWorkSpacesErrorCode.NONE);
		}

		/// <summary>
		/// Fetches a workspace file from downloadUrl and saves it to outputPath. The cancellation
		/// source and token travel as parameters with it.
		/// </summary>
		public CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo> DownloadWorkSpaceRequest(string downloadUrl, string workSpaceName, string outputPath, CancellationTokenSource cancellationTokenSource)
		{
			DataRequest dataRequest = new DataRequest();

			dataRequest.MethodName = this.cloudWorkSpaceHttpRequests.DownloadWorkSpaceHttpRequest;

			// The parameter dictionary is replaced with a new one before anything is added. This
			// is the only method that does this; all the others add to the dictionary the
			// DataRequest already holds.
			dataRequest.Parameters = new Dictionary<string, object>();
			dataRequest.Parameters.Add("URL", downloadUrl);
			dataRequest.Parameters.Add("FilePath", outputPath);
			dataRequest.Parameters.Add("CancellationTokenSource", cancellationTokenSource);
			dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
			JToken jtokenResult = dataRequest.Perform();
			if (!dataRequest.IsSuccess)
			{
				return new CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo>(false, dataRequest.IsSessionExpired, null, CloudWorkSpacesErrorCode.ERROR_DOWNLOADING_WORKSPACE);
			}
			// On success the whole reply is wrapped together with the workspace name and output
			// path. The reply is not parsed here.
			return new CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo>(true, false, new DownloadCloudWorkSpaceResponseInfo(workSpaceName, outputPath, jtokenResult), CloudWorkSpacesErrorCode.NONE);
		}
	}
}
