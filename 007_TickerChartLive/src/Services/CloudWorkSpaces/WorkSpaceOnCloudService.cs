/*
 * Keeps one shared, in-memory cache of the signed-in user's cloud workspaces and author profile,
 * and wraps every request to CloudWorkSpacesLoader around that cache. Most public methods return
 * at once and run the loader call on a thread-pool thread through MethodInvoker.BeginInvoke. The
 * worker then hands the result back to the main form's UI thread through Invoke or BeginInvoke of
 * the caller's delegate. Requests that change workspaces or subscribers re-read the whole list
 * after they succeed, so the cache matches the server before the callback runs. An encrypted
 * ws.enc file in the current workspace folder records which cloud workspace is open and its
 * last-updated date. Comparing that file with the cache drives the update prompt, the overwrite
 * warning on save and the download checks.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Screens.TickerChartMDI;

namespace TickerChartLive.Services.CloudWorkSpaces
{
    public class WorkSpaceOnCloudService
    {
        /// <summary>
        /// Every response callback below runs on the main form's UI thread, because the service
        /// always calls it through MainForm.Invoke or BeginInvoke, or from inside a lambda already
        /// marshalled there, so handlers may touch controls directly.
        /// </summary>
        public delegate void DelegateRefreshWorkSpacesListCallBack(CloudWorkSpacesResponse<Dictionary<string, CloudWorkSpaceInfo>> response);
        public delegate void DelegateGetMyProfileInfoCallBack(CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response);
        public delegate void DelegateAddEditProfileCallBack(CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response);
        public delegate void DelegateGetProfileByIdentifierCallBack(CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response);
        public delegate void DelegateUpdateWorkSpaceInfoCallBack(CloudWorkSpacesResponse<CloudWorkSpaceInfo> response);
        public delegate void DeleteCloudWorkSpaceCallBack(CloudWorkSpacesResponse<CloudWorkSpaceInfo> response);
        public delegate void DelegateUpdateWorkSpaceSubscribersCallBack(CloudWorkSpacesResponse<bool> response);
        public delegate void DelegateGetWorkSpaceSubscribersCallBack(CloudWorkSpacesResponse<CloudWorkSpaceInfo> response);
        public delegate void DelegateGetSubscribersAcrossWorkSpacesCallBack(CloudWorkSpacesResponse<Dictionary<string, WorkSpaceSubscriberInfo>> response);
        //------------------- Upload Downlaod --------------
        public delegate void DelegateSaveWorkSpaceCallBack(CloudWorkSpacesResponse<String> response);
        /// <summary>
        /// Reports upload progress on the UI thread. SaveWorkSpace sends CheckingLastUpdateDate,
        /// Preparing and Uploading in that order, while SaveAsWorkSpace skips the date check and
        /// sends only Preparing and Uploading.
        /// </summary>
        public delegate void DelegateSaveWorkSpace_UpdateStatus(EnumUploadWorkSpaceStatus savingStatus);

        /// <summary>
        /// Shared by both download paths. Its Data carries the result of DownloadWorkSpaceRequest,
        /// while failures detected here arrive with null Data and one of the ERROR_DOWNLOAD_* or
        /// ERROR_OPENING_WORKSPACE codes.
        /// </summary>
        public delegate void DelegateDownloadLatestWorkSpaceUpdateCallBack(CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo> response);
        /// <summary>
        /// Reports download progress: Preparing and CheckingLastUpdateDate only on the
        /// latest-update path, Downloading on both, and OpeningWorkSpace from
        /// OpenDownloadedCloudWorkSpace, which calls it on the caller's own thread instead of
        /// marshalling it.
        /// </summary>
        public delegate void DelegateDownloadSpace_UpdateStatus(EnumDownloadWorkSpaceStatus downloadingStatus);
        //------------------- End of Upload Downlaod --------------
        public bool IsSharedWithMeWorkSpacesLoadedSuccessfully { get; private set; }
        // -- Cache:
        CloudWorkSpaceAuthorProfileInfo mMyProfileInfo;
        /// <summary>
        /// Holds both own and shared-with-me workspaces, and every lookup in this class uses the
        /// workspace Name as the key. Refreshing and signing out publish a new dictionary through
        /// one reference assignment instead of editing the old one, so a reader on another thread
        /// sees either the previous list or the new one.
        /// </summary>
        Dictionary<String, CloudWorkSpaceInfo> mWorkSpacesList;
        // -- End of Cache --
        // -- WorkSpaceOnCloudService instance --
        static WorkSpaceOnCloudService mWorkSpaceOnCloudService;
        /// <summary>
        /// Created once in the constructor. Every network request in this class goes through this
        /// one loader.
        /// </summary>
        CloudWorkSpacesLoader mCloudWorkSpacesLoader;
        /// <summary>
        /// Creates the single instance the first time it is read and hands back that same object
        /// afterwards. The private constructor keeps other code from making a second one.
        /// </summary>
        public static WorkSpaceOnCloudService Instance
        {
            get
            {
                if (mWorkSpaceOnCloudService ==  null)
                {
                    mWorkSpaceOnCloudService = new WorkSpaceOnCloudService();
                }
                return mWorkSpaceOnCloudService;
            }
        }
        /// <summary>
        /// Starts with an empty dictionary, so the lookups and checks below return false or null
        /// before the first refresh instead of failing on a null field.
        /// </summary>
        private WorkSpaceOnCloudService()
        {
            mWorkSpacesList = new Dictionary<String, CloudWorkSpaceInfo>();
            mCloudWorkSpacesLoader = new CloudWorkSpacesLoader();
        }

        /// <summary>
        /// Drops the cached profile, so DoUserHaveAProfile turns false, and swaps in an empty list.
        /// The local ws.enc file and IsSharedWithMeWorkSpacesLoadedSuccessfully are left as they
        /// are.
        /// </summary>
        public void SignOut()
        {
            mMyProfileInfo = null;
            mWorkSpacesList = new Dictionary<String, CloudWorkSpaceInfo>();
        }

        /// <summary>
        /// Runs the list refresh and then the profile request one after the other on the calling
        /// thread, with no callback, so the caller is blocked until both loader calls return.
        /// </summary>
        public void LoginInternally()
        {
            RefreshWorkSpacesListOnThisThread(null);
            RefresProfileOnThisThread();
        }
        /// <summary>
        /// A failed request leaves the previously cached profile in place instead of clearing it.
        /// </summary>
        void RefresProfileOnThisThread()
        {
            CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response = mCloudWorkSpacesLoader.GetMyProfileInfoRequest();
            if (response.IsSuccess)
            {
                mMyProfileInfo = response.Data;
            }
        }

        /// <summary>
        /// Copies the cached values into a new list, so sorting never reorders or exposes the cache
        /// itself. The comparer swaps its parameters (y, x) and then compares x with y, which gives
        /// a descending order. For example, a workspace updated on 1 March comes before one updated
        /// on 1 January.
        /// </summary>
        public List<CloudWorkSpaceInfo> GetCloudWorkSpaces()
        {
            List<CloudWorkSpaceInfo> info = new List<CloudWorkSpaceInfo>(mWorkSpacesList.Values);
            info.Sort(delegate (CloudWorkSpaceInfo y, CloudWorkSpaceInfo x)
            {
                return x.LastUpdatedDate.CompareTo(y.LastUpdatedDate);
            });
            return info;
        }

        /// <summary>
        /// The callback gets the response of the last request this method made. That is the
        /// own-list response if the first request hit a session expiry, and otherwise the
        /// shared-with-me response, whose Data holds only shared workspaces and not the merged
        /// cache. Callers should read the merged list through GetCloudWorkSpaces.
        /// </summary>
        void RefreshWorkSpacesListOnThisThread(DelegateRefreshWorkSpacesListCallBack callBack)
        {
            // The cache is replaced as a whole once the requests end. A session expiry therefore
            // leaves it empty, or holding only own layouts, and
            // IsSharedWithMeWorkSpacesLoadedSuccessfully stays false.
            IsSharedWithMeWorkSpacesLoadedSuccessfully = false;
            // Built off to the side and published only at the exit points, so no reader ever sees
            // a half-filled list.
            Dictionary<String, CloudWorkSpaceInfo> workSpacesList = new Dictionary<String, CloudWorkSpaceInfo>();
            CloudWorkSpacesResponse<Dictionary<String, CloudWorkSpaceInfo>> response = mCloudWorkSpacesLoader.RefreshWorkSpacesListRequest();
            if (response.IsSessionExpired)
            {
                mWorkSpacesList = workSpacesList;
                if (callBack != null)
                {
                    // Invoke waits until the callback has finished on the UI thread before the
                    // worker returns.
                    TcAppSharedMethods.MainForm.Invoke(callBack, response);
                }
                return;
            }
            if (response.IsSuccess)
            {
                // If the own-list request fails for a reason other than session expiry, the list
                // stays empty and the shared-with-me request is still tried.
                workSpacesList = response.Data;
            }
            response = mCloudWorkSpacesLoader.RefreshSharedWithMeWorkSpacesListRequest();
            if (response.IsSessionExpired)
            {
                mWorkSpacesList = workSpacesList;
                if (callBack != null)
                {
                    TcAppSharedMethods.MainForm.Invoke(callBack, response);
                }
                return;
            }
            // Set only after the second request completes without a session expiry, so a true
            // value means the shared part of the cache is current.
            IsSharedWithMeWorkSpacesLoadedSuccessfully = response.IsSuccess;
            if (response.IsSuccess)
            {
                foreach (KeyValuePair<string, CloudWorkSpaceInfo> pair in response.Data)
                {
                    // Dictionary.Add throws ArgumentException if a shared workspace has the same
                    // Name key as one of the user's own, and the exception leaves this method
                    // before the cache is replaced.
                    workSpacesList.Add(pair.Key, pair.Value);
                }
            }
            mWorkSpacesList = workSpacesList;
            if (callBack != null)
            {
                TcAppSharedMethods.MainForm.Invoke(callBack, response);
            }
        }

        /// <summary>
        /// Returns at once, and the refresh runs on a thread-pool thread through the delegate's
        /// BeginInvoke. The callback, if one is given, later runs on the UI thread.
        /// </summary>
        public void RefreshWorkSpacesList(DelegateRefreshWorkSpacesListCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                RefreshWorkSpacesListOnThisThread(callBack);
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Fetches the profile in the background, and the callback runs on the UI thread.
        /// </summary>
        public void GetMyProfileInfo(DelegateGetMyProfileInfoCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                GetMyProfileInfoOnNewThread(callBack);
            }).BeginInvoke(null, null);
        }
        /// <summary>
        /// The cache is updated before the callback is posted, so DoUserHaveAProfile already
        /// reflects the result when the callback runs. BeginInvoke posts the callback without
        /// waiting for it.
        /// </summary>
        void GetMyProfileInfoOnNewThread(DelegateGetMyProfileInfoCallBack callBack)
        {
            CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response = mCloudWorkSpacesLoader.GetMyProfileInfoRequest();
            if (response.IsSuccess)
            {
                mMyProfileInfo = response.Data;
            }
            // Call The CallBack
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        /// <summary>
        /// The CancellationTokenSource goes straight to the loader, so the caller can cancel the
        /// save while the request is in flight.
        /// </summary>
        public void AddEditProfile(CloudWorkSpaceAuthorProfileInfo profileInfo, CancellationTokenSource cancellationTokenSource, DelegateAddEditProfileCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                AddEditProfileOnNewThread(profileInfo, cancellationTokenSource, callBack);
            }).BeginInvoke(null, null);
        }
        /// <summary>
        /// A successful save replaces the cached profile, and SaveAsWorkSpace later uses its
        /// NickName as the author name.
        /// </summary>
        void AddEditProfileOnNewThread(CloudWorkSpaceAuthorProfileInfo profileInfo, CancellationTokenSource cancellationTokenSource, DelegateAddEditProfileCallBack callBack)
        {
            CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response = mCloudWorkSpacesLoader.AddEditProfileRequest(profileInfo, cancellationTokenSource);
            if (response.IsSuccess)
            {
                mMyProfileInfo = response.Data;
            }
            // Call The CallBack
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        /// <summary>
        /// Looks up another author's profile. The result goes only to the callback and is never
        /// cached.
        /// </summary>
        public void GetProfileByIdentifier(String identifier, DelegateGetProfileByIdentifierCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                GetProfileByIdentifierOnNewThread(identifier, callBack);
            }).BeginInvoke(null, null);
        }
        void GetProfileByIdentifierOnNewThread(String identifier, DelegateGetProfileByIdentifierCallBack callBack)
        {
            CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response = mCloudWorkSpacesLoader.GetProfileByIdentifierRequest(identifier);
            // Call The CallBack
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }
        /// <summary>
        /// Starts the update in the background and reports the result on the UI thread.
        /// </summary>
        public void UpdateWorkSpaceInfo(CloudWorkSpaceInfo workSpaceInfo, DelegateUpdateWorkSpaceInfoCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                UpdateWorkSpaceInfoOnNewThread(workSpaceInfo, callBack);
            }).BeginInvoke(null, null);
        }
        /// <summary>
        /// On success the whole list is re-read on this same worker before the callback, so the
        /// callback can read the new values through GetCloudWorkSpaces. On failure the cache is
        /// left untouched.
        /// </summary>
        void UpdateWorkSpaceInfoOnNewThread(CloudWorkSpaceInfo workSpaceInfo, DelegateUpdateWorkSpaceInfoCallBack callBack)
        {
            CloudWorkSpacesResponse<CloudWorkSpaceInfo> response = mCloudWorkSpacesLoader.UpdateWorkSpaceInfoRequest(workSpaceInfo);
            if (response.IsSuccess)
            {
                RefreshWorkSpacesListOnThisThread(null);
            }
            TcAppSharedMethods.MainForm.Invoke(callBack, response);
        }

        /// <summary>
        /// Starts the delete in the background and reports the result on the UI thread.
        /// </summary>
        public void DeleteCloudWorkSpace(CloudWorkSpaceInfo workSpaceInfo, DeleteCloudWorkSpaceCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                DeleteWorkSpaceOnNewThread(workSpaceInfo, callBack);
            }).BeginInvoke(null, null);
        }
        /// <summary>
        /// Works like the update path: after a successful delete the list is refreshed
        /// synchronously, so the removed workspace is already gone from the cache when the callback
        /// runs.
        /// </summary>
        void DeleteWorkSpaceOnNewThread(CloudWorkSpaceInfo workSpaceInfo, DeleteCloudWorkSpaceCallBack callBack)
        {
            CloudWorkSpacesResponse<CloudWorkSpaceInfo> response = mCloudWorkSpacesLoader.DeleteWorkSpaceRequest(workSpaceInfo);
            if (response.IsSuccess)
            {
                RefreshWorkSpacesListOnThisThread(null);
            }
            TcAppSharedMethods.MainForm.Invoke(callBack, response);
        }

        /// <summary>
        /// Sends the given subscriber list for one workspace in the background.
        /// </summary>
        public void UpdateWorkSpaceSubscribers(CloudWorkSpaceInfo workspaceInfo, List<WorkSpaceSubscriberInfo> lstSubscribers, DelegateUpdateWorkSpaceSubscribersCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                UpdateWorkSpaceSubscribersOnNewThread(workspaceInfo, lstSubscribers, callBack);
            }).BeginInvoke(null, null);
        }
        /// <summary>
        /// Refreshes the list after success, so changes in access type show up in
        /// UserHasSharedWorkSpace. BeginInvoke posts the callback without blocking the worker.
        /// </summary>
        void UpdateWorkSpaceSubscribersOnNewThread(CloudWorkSpaceInfo workspaceInfo, List<WorkSpaceSubscriberInfo> lstSubscribers, DelegateUpdateWorkSpaceSubscribersCallBack callBack)
        {
            CloudWorkSpacesResponse<Boolean> response = mCloudWorkSpacesLoader.UpdateWorkSpaceSubscribersRequest(workspaceInfo, lstSubscribers);
            if (response.IsSuccess)
            {
                RefreshWorkSpacesListOnThisThread(null);
            }
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        /// <summary>
        /// Fetches the subscribers of one workspace. The returned CloudWorkSpaceInfo goes only to
        /// the callback and never replaces the cached entry.
        /// </summary>
        public void GetWorkSpaceSubscribers(CloudWorkSpaceInfo workspaceInfo, DelegateGetWorkSpaceSubscribersCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                GetWorkSpaceSubscribersOnNewThread(workspaceInfo, callBack);
            }).BeginInvoke(null, null);
        }
        void GetWorkSpaceSubscribersOnNewThread(CloudWorkSpaceInfo workspaceInfo, DelegateGetWorkSpaceSubscribersCallBack callBack)
        {
            CloudWorkSpacesResponse<CloudWorkSpaceInfo> response = mCloudWorkSpacesLoader.GetWorkSpaceSubscribersRequest(workspaceInfo);
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        /// <summary>
        /// Fetches subscribers across all workspaces in one request. The result is handed straight
        /// to the callback and not cached.
        /// </summary>
        public void GetSubscribersAcrossWorkSpaces(DelegateGetSubscribersAcrossWorkSpacesCallBack callBack)
        {
            new MethodInvoker(() =>
            {
                GetSubscribersAcrossWorkSpacesOnNewThread(callBack);
            }).BeginInvoke(null, null);
        }
        void GetSubscribersAcrossWorkSpacesOnNewThread(DelegateGetSubscribersAcrossWorkSpacesCallBack callBack)
        {
            CloudWorkSpacesResponse<Dictionary<String, WorkSpaceSubscriberInfo>> response = mCloudWorkSpacesLoader.GetSubscribersAcrossWorkSpacesRequest();
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        // -- Snippet Methods --
        public CloudWorkSpaceInfo GetCloudWorkSpaceByName(String workSpaceName)
        {
            // Returns null for a name that isn't cached, instead of the KeyNotFoundException the
            // indexer would throw. A null name still makes Dictionary throw ArgumentNullException.
            if (mWorkSpacesList.ContainsKey(workSpaceName))
            {
                return mWorkSpacesList[workSpaceName];
            }
            return null;
        }

        /// <summary>
        /// Reads and decrypts ws.enc on every call, and returns null when the current workspace
        /// folder has no such file.
        /// </summary>
        public string GetCurrentWorkSpaceTitle()
        {
            LocalCloudWorkSpaceFileInfo localCloudWorkSpaceFileInfo = ReadCloudWorkSpaceInfoFile();
            if (localCloudWorkSpaceFileInfo != null)
            {
                return localCloudWorkSpaceFileInfo.Title;
            }
            return null;
        }

        /// <summary>
        /// Answers only from the cache, so it returns false after SignOut or before the first
        /// successful refresh, even if the workspace exists on the server.
        /// </summary>
        public bool IsWorkSpaceExistOnCloud(LocalCloudWorkSpaceFileInfo localCloudWorkSpaceFileInfo)
        {
            return mWorkSpacesList.ContainsKey(localCloudWorkSpaceFileInfo.Name);
        }

        /// <summary>
        /// Counts only the user's own workspaces (IsSharedToMe false) whose access type is Shared.
        /// Public workspaces and workspaces shared to the user do not make it return true.
        /// </summary>
        public bool UserHasSharedWorkSpace()
        {
            foreach (CloudWorkSpaceInfo workSpaceInfo in mWorkSpacesList.Values)
            {
                if (!workSpaceInfo.IsSharedToMe && workSpaceInfo.AccessType == WorkSpace_AccessType.Shared)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reflects the last successful profile request. It stays false when no request has
        /// succeeded and becomes false again after SignOut.
        /// </summary>
        public bool DoUserHaveAProfile()
        {
            return mMyProfileInfo != null;
        }

        /// <summary>
        /// Stops quietly in three cases: there is no ws.enc, the workspace is not in the cache, or
        /// the cloud copy is not newer. With a local date of 10:00 and a cloud date of 10:05 the
        /// prompt appears, and with equal dates nothing happens. The prompt opens on the calling
        /// thread with the main form as owner.
        /// </summary>
        public void CheckForUpdateForCurrentWorkspace()
        {
            LocalCloudWorkSpaceFileInfo localCloudWorkSpaceFileInfo = ReadCloudWorkSpaceInfoFile();
            if (localCloudWorkSpaceFileInfo == null)
            {
                return;
            }
            if (!mWorkSpacesList.ContainsKey(localCloudWorkSpaceFileInfo.Name))
            {
                return;
            }
            if (mWorkSpacesList[localCloudWorkSpaceFileInfo.Name].LastUpdatedDate <= localCloudWorkSpaceFileInfo.LastUpdatedDate)
            {
                return;
            }
            DialogResult result = MessageBoxService.ShowMessageBox(
                                            new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_HEADER_DOWNLOAD_LATEST_WORSPACE_VERSION), "", TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_NEW_WORKSPACE_AVAILABLE)),
                                            TcAppSharedMethods.MainForm,
                                            false
                                        );
            if (result != DialogResult.Yes)
            {
                return;
            }
            ServerLogger.Instance.LogAction(ServerLogMessageType.WORKSPACE_UPDATE_CLICKED_CHANGED, "", "");
            // A Yes answer is logged and then hands off to the shared update handler with null
            // sender and event arguments.
            TcAppSharedMethods.UpdateCloudWorkSpace_ItemClick(null, null);
        }

        /// <summary>
        /// Only Public gets its own text. Every other access type, Shared included, maps to the
        /// shared-with-me header.
        /// </summary>
        public static String TranslateAccessType(WorkSpace_AccessType accessType)
        {
            if(accessType == WorkSpace_AccessType.Public)
            {
                return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_HEADER_PUBLIC);
            }
            return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_HEADER_SHARED_WITH_ME);
        }

        /// <summary>
        /// SUCCESS returns without showing anything. Any other code shows an error box owned by the
        /// given form, with its text from GetErrorMessageAccordingToErrorCode.
        /// </summary>
        public void ShowErrorMessage(Form form, CloudWorkSpacesErrorCode errorCode)
        {
            if (errorCode == CloudWorkSpacesErrorCode.SUCCESS)
            {
                return;
            }
            String errorMessage = GetErrorMessageAccordingToErrorCode(errorCode);
            MessageBoxService.ShowMessageBox(
                                           new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_HEADER_ERROR), "", errorMessage),
                                           form,
                                           false
                                         );
        }
        /// <summary>
        /// The connectivity check runs before the switch, so while offline every code, even a user
        /// cancellation, yields the no-internet text.
        /// </summary>
        public static String GetErrorMessageAccordingToErrorCode(CloudWorkSpacesErrorCode errorCode)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_NO_INTERNET_CONNECTION); 
            }
            switch((int) errorCode)
            {
                // These four transport or missing-file codes all map to the same general error
                // text.
                case (int)CloudWorkSpacesErrorCode.ERROR_GENERAL:
                case (int)CloudWorkSpacesErrorCode.ERROR_SERVER_NOT_REACHABLE:
                case (int)CloudWorkSpacesErrorCode.ERROR_NETWORK:
                case (int)CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE_FILE_NOT_FOUND:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_GENERAL_ERROR);

                case (int)CloudWorkSpacesErrorCode.ERROR_USER_SESSION_EXPIRED:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_SESSION_EXPIRED);

                case (int)CloudWorkSpacesErrorCode.ERROR_CANNOT_REGISTER_INVALID_EMAIL:
                case (int)CloudWorkSpacesErrorCode.ERROR_CANNOT_REGISTER_INVALID_PASSWORD:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_INVALID_INPUT);

                case (int)CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE_VALIDATFION_TITLE_ALREADY_EXISTS_FOR_THIS_USER:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_WORKSPACE_TITLE_ALREADY_EXISTS);

                // The cancel codes yield null, meaning there is no text to show.
                case (int)CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE_USER_CANCELED:
                    return null;

                case (int)CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE_TOO_BIG:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_TOO_BIG_WORKSPACE);

                case (int)CloudWorkSpacesErrorCode.ERROR_UPDATING_WORKSPACE_USER_CANCELED:
                    return null;

                case (int)CloudWorkSpacesErrorCode.ERROR_MODIFY_WORKSPACE_LAST_MODIFIED_DATE_IS_NOT_THE_SAME:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_YOUR_WORKSPACE_OUT_OF_DATE);

                case (int)CloudWorkSpacesErrorCode.ERROR_VERIFIFY_USER_USERNAME_ALREADY_EXIST:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_PROFILE_USERNAME_ALREADY_EXISTS);

                case (int)CloudWorkSpacesErrorCode.ERROR_RESET_PASSWORD_INVALID_EMAIL:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_RESET_PASSWORD_INVALID_EMAIL);

                case (int)CloudWorkSpacesErrorCode.ERROR_RESET_PASSWORD_NO_EMAIL:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_RESET_PASSWORD_NO_EMAIL);

                case (int)CloudWorkSpacesErrorCode.ERROR_SIGN_IN_WRONG_CREDINTIALS:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_INVALID_CREDINTIALS);

                case (int)CloudWorkSpacesErrorCode.ERROR_RESET_PASSWORD_FAILED:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_RESET_PASSWORD_FAILED);

                case (int)CloudWorkSpacesErrorCode.ERROR_DELETE_WORKSPACE_LAST_MODIFIED_DATE_IS_NOT_THE_SAME:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_DELETE_WORKSPACE_LAST_MODIFIED_DATE_IS_NOT_THE_SAME);

                case (int)CloudWorkSpacesErrorCode.ERROR_DELETE_WORKSPACE_CANCELLED:
                    return TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_DELETE_WORKSPACE_CANCELLED);

                // SUCCESS and any code not listed yield null. That includes codes this class
                // itself produces, such as ERROR_UPLOADING_WORKSPACE, ERROR_OPENING_WORKSPACE and
                // the ERROR_DOWNLOAD_THIS_WORKSPACE_LAST_UPDATE codes.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Recomputed on each call from the current workspace folder, so once the open workspace
        /// folder changes, the read, write and delete methods act on that folder's ws.enc.
        /// </summary>
        String PATH_CLOUD_WORKSPACE_INFO()
        {
            String strOuterResult = Common.WorkSpaceUtils.GetCurrentWorkSpaceFolderPath();
            Char ch = Path.DirectorySeparatorChar;
            return strOuterResult + ch + "ws.enc";
        }
        /// <summary>
        /// Points into the temporary cloud folder, which both UpdateThumbnailSnapShot and
        /// DownloadWorkSpaceOnThisThread wipe. A download therefore deletes any snapshot, and the
        /// snapshot has to be retaken before the next upload sends this path.
        /// </summary>
        public String ThumbnailPath
        {
            get
            {
                String strOuterResult = Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP;
                Char ch = Path.DirectorySeparatorChar;
                return strOuterResult + ch + "preview.png";
            }
        }

        // --- Upload WorkSpace ---
        public void UpdateThumbnailSnapShot()
        {
            // Deletes and recreates the temporary folder, so leftovers from an earlier download or
            // upload are gone before the new snapshot is written.
            if (Directory.Exists(Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP))
            {
                Common.FileUtils.DeleteDirectoryRecursive(Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP);
            }
            Directory.CreateDirectory(Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP);
            if (File.Exists(ThumbnailPath))
            {
                File.Delete(ThumbnailPath);
            }
            // Renders the dock panel into a 317 by 160 image. When the helper returns null, no
            // file is written at ThumbnailPath.
            using (Image thumbnail = Common.DrawingUtils.CreateThumbnialOfControl(TcAppSharedMethods.MainForm_DockPanel, new Size(317, 160)))
            {
                if(thumbnail != null)
                {
                    thumbnail.Save(ThumbnailPath, ImageFormat.Png);
                }
            }
        }
        /// <summary>
        /// Shows message boxes owned by the main form, so both save paths call it inside
        /// MainForm.Invoke. It returns false either when the workspace manager fails to package the
        /// workspace or when the file it reports does not exist. In both cases the save methods
        /// return without calling delCallBack.
        /// </summary>
        bool PrepareWorkSpaceForUpload(out String readyWorkSpacePath)
        {
            readyWorkSpacePath = null;
            if (!WorkSpaceService.Manager.PrepareCloudWorkSpaceForUpload(out readyWorkSpacePath, AssemblyInfo.TC_VERSION))
            {
                MessageBoxService.ShowMessageBox(
                                            new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_HEADER_ERROR), "", TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_GENERAL_ERROR)),
                                            TcAppSharedMethods.MainForm,
                                            false
                                            );
                return false;
            }
            if (!File.Exists(readyWorkSpacePath))
            {
                MessageBoxService.ShowMessageBox(
                                            new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_HEADER_ERROR), "", TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_GENERAL_ERROR)),
                                            TcAppSharedMethods.MainForm,
                                            false
                                            );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Re-uploads the cloud workspace named in the given local info. It returns at once and
        /// reports progress and the result on the UI thread.
        /// </summary>
        public void SaveWorkSpace(LocalCloudWorkSpaceFileInfo localCloudWorkSpaceFileInfo, CancellationTokenSource cancellationTokenSource, DelegateSaveWorkSpace_UpdateStatus delUpdateStatus, DelegateSaveWorkSpaceCallBack delCallBack)
        {
            new MethodInvoker(() =>
            {
                SaveWorkSpaceOnNewThread(localCloudWorkSpaceFileInfo, cancellationTokenSource, delUpdateStatus, delCallBack);
            }).BeginInvoke(null, null);
        }
        void SaveWorkSpaceOnNewThread(LocalCloudWorkSpaceFileInfo localCloudWorkSpaceFileInfo, CancellationTokenSource cancellationTokenSource, DelegateSaveWorkSpace_UpdateStatus delUpdateStatus, DelegateSaveWorkSpaceCallBack delCallBack)
        {
            try
            {
                // The indexer throws KeyNotFoundException when the workspace is no longer cached.
                // The catch below turns that into an ERROR_UPLOADING_WORKSPACE callback.
                CloudWorkSpaceInfo workSpaceCloudInfo = mWorkSpacesList[localCloudWorkSpaceFileInfo.Name];
                TcAppSharedMethods.MainForm.Invoke(delUpdateStatus, EnumUploadWorkSpaceStatus.CheckingLastUpdateDate);
                // Asks before overwriting only when the local copy is older than the cloud one.
                // For example, a local date of 09:00 against a cloud date of 09:30 shows the
                // prompt, while equal dates go straight to preparing.
                if (localCloudWorkSpaceFileInfo.LastUpdatedDate < workSpaceCloudInfo.LastUpdatedDate)
                {
                    Boolean confirm = true;
                    // Invoke is synchronous, so the dialog's answer written to confirm on the UI
                    // thread is visible here as soon as the call returns.
                    TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                    {
                        if (MessageBoxService.ShowMessageBox(
                                               new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_HEADER_OVERWRITING), "", TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_OVERWRITE_WORKSPACE_LAST_UPDATE)),
                                               TcAppSharedMethods.MainForm,
                                               false
                                             ) != DialogResult.Yes)
                        {
                            // The cancel result is reported from inside the UI-thread lambda, and
                            // the worker then just returns.
                            delCallBack.Invoke(new CloudWorkSpacesResponse<String>(false, false, null, CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE_USER_CANCELED));
                            confirm = false;
                        }
                    }));
                    if(!confirm)
                    {
                        return;
                    }
                }
                String readyWorkSpacePath = String.Empty;
                Boolean isWorkSpacePrepared = false;
                TcAppSharedMethods.MainForm.Invoke(delUpdateStatus, EnumUploadWorkSpaceStatus.Preparing);
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(()=>
                {
                    isWorkSpacePrepared = PrepareWorkSpaceForUpload(out readyWorkSpacePath);
                }));
                if (!isWorkSpacePrepared)
                {
                    return;
                }

                TcAppSharedMethods.MainForm.Invoke(delUpdateStatus, EnumUploadWorkSpaceStatus.Uploading);
                // Sends the cached cloud last-updated date, not the local one, together with the
                // packaged file, the thumbnail and the application version.
                CloudWorkSpacesResponse<String> response = mCloudWorkSpacesLoader.ReUploadWorkSpaceRequest(
                                                            workSpaceCloudInfo.Name, 
                                                            workSpaceCloudInfo.LastUpdatedDate, 
                                                            readyWorkSpacePath, 
                                                            ThumbnailPath,
                                                            AssemblyInfo.TC_VERSION,
                                                            cancellationTokenSource
                                                            );
                // The list is re-read after every attempt except a session expiry, failures
                // included, so the cache picks up the server's new last-updated date before ws.enc
                // is written from it.
                if (!response.IsSessionExpired)
                {
                    RefreshWorkSpacesListOnThisThread(null);
                }
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                {
                    if (response.IsSuccess)
                    {
                        // The refreshed cache entry, not the local info passed in, supplies the
                        // date written to ws.enc, so the local file ends up matching the cloud
                        // copy just uploaded.
                        UpdateCloudWorkSpaceInfoFile(mWorkSpacesList[localCloudWorkSpaceFileInfo.Name]);
                    }
                    // Call Callback:
                    delCallBack.Invoke(response);
                }));
            }
            catch (Exception ex)
            {
                // Logging and the failure callback both run on the UI thread. Every exception in
                // this path, including one from a missing cache key, reaches the caller as
                // ERROR_UPLOADING_WORKSPACE.
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                {
                    ServerLogger.Instance.LogError(ex);
                    CloudWorkSpacesResponse<String> response = new CloudWorkSpacesResponse<String>(false, false, null, CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE);
                    delCallBack.Invoke(response);
                }));
            }
        }

        /// <summary>
        /// Uploads the current workspace as a new cloud workspace with the given title and
        /// description. Unlike SaveWorkSpace, it makes no date check and asks nothing.
        /// </summary>
        public void SaveAsWorkSpace(String title, String description, CancellationTokenSource cancellationTokenSource, DelegateSaveWorkSpace_UpdateStatus delUpdateStatus, DelegateSaveWorkSpaceCallBack delCallBack)
        {
            new MethodInvoker(() =>
            {
                SaveAsWorkSpaceOnNewThread(title, description, cancellationTokenSource, delUpdateStatus, delCallBack);
            }).BeginInvoke(null, null);
        }
        void SaveAsWorkSpaceOnNewThread(String title, String description, CancellationTokenSource cancellationTokenSource, DelegateSaveWorkSpace_UpdateStatus delUpdateStatus, DelegateSaveWorkSpaceCallBack delCallBack)
        {
            try
            {
                String readyWorkSpacePath = String.Empty;
                Boolean isWorkSpacePrepared = false;
                TcAppSharedMethods.MainForm.Invoke(delUpdateStatus, EnumUploadWorkSpaceStatus.Preparing);
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                {
                    isWorkSpacePrepared = PrepareWorkSpaceForUpload(out readyWorkSpacePath);
                }));
                if (!isWorkSpacePrepared)
                {
                    return;
                }
                TcAppSharedMethods.MainForm.Invoke(delUpdateStatus, EnumUploadWorkSpaceStatus.Uploading);
                // The author name comes from the cached profile, or is an empty string when there
                // is no profile.
                CloudWorkSpacesResponse<String> response = mCloudWorkSpacesLoader.UploadWorkSpaceRequest(
                                                                                            title,
                                                                                            description,
                                                                                            readyWorkSpacePath, 
                                                                                            ThumbnailPath,
                                                                                            AssemblyInfo.TC_VERSION,
                                                                                            cancellationTokenSource,
                                                                                            mMyProfileInfo?.NickName ?? ""
                                                                                          );
                if (!response.IsSessionExpired)
                {
                    RefreshWorkSpacesListOnThisThread(null);
                }
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(()=>
                {
                    if (response.IsSuccess)
                    {
                        // A successful upload's Data is the new workspace's Name. It is used as
                        // the key into the list just refreshed, so that ws.enc now points at the
                        // new cloud copy.
                        String name = response.Data;
                        UpdateCloudWorkSpaceInfoFile(mWorkSpacesList[name]);
                    }
                    // Call Callback:
                    delCallBack.Invoke(response);
                }));
            }
            catch(Exception ex)
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                {
                    ServerLogger.Instance.LogError(ex);
                    CloudWorkSpacesResponse<String> response = new CloudWorkSpacesResponse<String>(false, false, null, CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE);
                    delCallBack.Invoke(response);
                }));
            }
        }

        // --- Download WorkSpace ---
        public void DownloadLatestWorkSpaceUpdate(CancellationTokenSource cancellationTokenSource, DelegateDownloadSpace_UpdateStatus delUpdateStatus, DelegateDownloadLatestWorkSpaceUpdateCallBack delCallBack)
        {
            // ws.enc is read on the calling thread before the worker starts. If it is missing, the
            // null info makes the first Name access throw inside the UI lambda, and the exception
            // ends in the ERROR_DOWNLOAD_THIS_WORKSPACE_LAST_UPDATE callback.
            LocalCloudWorkSpaceFileInfo localCloudWorkSpaceInfoFile = ReadCloudWorkSpaceInfoFile();
            new MethodInvoker(() =>
            {
                DownloadLatestWorkSpaceUpdateOnNewThread(localCloudWorkSpaceInfoFile, cancellationTokenSource, delUpdateStatus, delCallBack);
            }).BeginInvoke(null, null);
        }
        void DownloadLatestWorkSpaceUpdateOnNewThread(LocalCloudWorkSpaceFileInfo localCloudWorkSpaceInfoFile, CancellationTokenSource cancellationTokenSource, DelegateDownloadSpace_UpdateStatus delUpdateStatus, DelegateDownloadLatestWorkSpaceUpdateCallBack delCallBack)
        {
            try
            {
                Boolean proceed = true;
                // All checks and the prompt run in one UI-thread call. Each early exit reports its
                // own code through delCallBack and clears proceed, so the worker stops once Invoke
                // returns.
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                {
                    delUpdateStatus.Invoke(EnumDownloadWorkSpaceStatus.Preparing);
                    if (!mWorkSpacesList.ContainsKey(localCloudWorkSpaceInfoFile.Name))
                    {
                        delCallBack.Invoke(new CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo>(false, false, null, CloudWorkSpacesErrorCode.ERROR_DOWNLOAD_THIS_WORKSPACE_LAST_UPDATE_NO_CLOUD_VERSION));
                        proceed = false;
                        return;
                    }
                    delUpdateStatus.Invoke(EnumDownloadWorkSpaceStatus.CheckingLastUpdateDate);
                    DateTime lastModifiedCloudDate = mWorkSpacesList[localCloudWorkSpaceInfoFile.Name].LastUpdatedDate;
                    // Only an exact match counts as no new version. Any other difference,
                    // including a local date later than the cloud one, goes on to the overwrite
                    // prompt.
                    if (lastModifiedCloudDate.Equals(localCloudWorkSpaceInfoFile.LastUpdatedDate))
                    {
                        delCallBack.Invoke(new CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo>(false, false, null, CloudWorkSpacesErrorCode.ERROR_DOWNLOAD_THIS_WORKSPACE_LAST_UPDATE_NO_NEW_VERSION));
                        proceed = false;
                        return;
                    }
                    if (MessageBoxService.ShowMessageBox(
                                           new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_HEADER_WARNING), "", TcTextTranslation.ArabizingFormText(MessageBoxTextConstants.MESSAGEBOX_TEXT_OVERWRITE_WORKSPACE_CHANGES)),
                                           TcAppSharedMethods.MainForm,
                                           false
                                         ) != DialogResult.Yes)
                    {
                        delCallBack.Invoke(new CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo>(false, false, null, CloudWorkSpacesErrorCode.ERROR_DOWNLOAD_THIS_WORKSPACE_LAST_UPDATE_USER_CANCELED));
                        proceed = false;
                    }
                }));
                if (!proceed)
                {
                    return;
                }
                // The download target is the temporary cloud folder plus the workspace Name.
                // DownloadWorkSpaceOnThisThread empties that folder before the download starts.
                String PATH_TEMPORARY_WORKSPACE = Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP + Path.DirectorySeparatorChar + localCloudWorkSpaceInfoFile.Name;
                DownloadWorkSpaceOnThisThread(localCloudWorkSpaceInfoFile.Name, PATH_TEMPORARY_WORKSPACE, cancellationTokenSource, delUpdateStatus, delCallBack);
            }
            catch (Exception ex)
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                {
                    ServerLogger.Instance.LogError(ex);
                    CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo> response = new CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo>(false, false, null, CloudWorkSpacesErrorCode.ERROR_DOWNLOAD_THIS_WORKSPACE_LAST_UPDATE);
                    delCallBack.Invoke(response);
                }));
            }
        }

        /// <summary>
        /// Downloads the given workspace with no date check or prompt. Any exception is logged and
        /// reported as ERROR_OPENING_WORKSPACE.
        /// </summary>
        public void DownloadWorkSpace(CloudWorkSpaceInfo cloudWorkSpaceInfo, CancellationTokenSource cancellationTokenSource, DelegateDownloadSpace_UpdateStatus delUpdateStatus, DelegateDownloadLatestWorkSpaceUpdateCallBack delCallBack)
        {
            String PATH_TEMPORARY_WORKSPACE = Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP + Path.DirectorySeparatorChar + cloudWorkSpaceInfo.Name;
            new MethodInvoker(() =>
            {
                try
                {
                    DownloadWorkSpaceOnThisThread(cloudWorkSpaceInfo.Name, PATH_TEMPORARY_WORKSPACE, cancellationTokenSource, delUpdateStatus, delCallBack);
                }
                catch (Exception ex)
                {
                    TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
                    {
                        ServerLogger.Instance.LogError(ex);
                        CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo> response = new CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo>(false, false, null, CloudWorkSpacesErrorCode.ERROR_OPENING_WORKSPACE);
                        delCallBack.Invoke(response);
                    }));
                }
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Empties the temporary folder on the UI thread, which also removes any thumbnail, and
        /// then downloads from the URL in the cached entry. A name that is not cached throws
        /// KeyNotFoundException here, which the calling method's catch handles. The callback gets
        /// the loader's response whether or not it succeeded.
        /// </summary>
        void DownloadWorkSpaceOnThisThread(string workSpaceName, string outputPath, CancellationTokenSource cancellationTokenSource, DelegateDownloadSpace_UpdateStatus delUpdateStatus, DelegateDownloadLatestWorkSpaceUpdateCallBack delCallBack)
        {
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
            {
                if (Directory.Exists(Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP))
                {
                    Common.FileUtils.DeleteDirectoryRecursive(Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP);
                }
                Directory.CreateDirectory(Common.FilesPaths.PATH_CLOUD_WORSPACES_TMP);
            }));
            TcAppSharedMethods.MainForm.Invoke(delUpdateStatus, EnumDownloadWorkSpaceStatus.Downloading);
            CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo> response = mCloudWorkSpacesLoader.DownloadWorkSpaceRequest(mWorkSpacesList[workSpaceName].URL, workSpaceName, outputPath, cancellationTokenSource);
            TcAppSharedMethods.MainForm.Invoke(delCallBack, response);
        }

        /// <summary>
        /// Runs on the caller's thread and calls delUpdateStatus directly. It needs the workspace
        /// in the cache. Any exception is logged and gives false with isCancelledByUser set to
        /// false, which has to be assigned after the catch because a throw in the try skips the out
        /// assignment.
        /// </summary>
        public Boolean OpenDownloadedCloudWorkSpace(String workSpaceName, string downloadedWorkSpacePath, Boolean isCurrentWorkSpace, DelegateDownloadSpace_UpdateStatus delUpdateStatus, out Boolean isCancelledByUser)
        {
            try
            {
                delUpdateStatus.Invoke(EnumDownloadWorkSpaceStatus.OpeningWorkSpace);
                return WorkSpaceService.Manager.OpenCloudWorkSpace(mWorkSpacesList[workSpaceName], downloadedWorkSpacePath, isCurrentWorkSpace, out isCancelledByUser);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            isCancelledByUser = false;
            return false;
        }

        // --- WorkSpace Info File ---
        public void AddCloudWorkSpaceInfoFileToWorkSpace(String workSpaceName)
        {
            UpdateCloudWorkSpaceInfoFile(mWorkSpacesList[workSpaceName]);
        }

        /// <summary>
        /// Copies only the date, Name and Title into the local file, and refreshes the status-bar
        /// workspace name only when the user is authorized for the cloud workspace feature.
        /// </summary>
        void UpdateCloudWorkSpaceInfoFile(CloudWorkSpaceInfo cloudWorkSpaceInfo)
        {
            LocalCloudWorkSpaceFileInfo localCloudWorkSpaceInfoFile = new LocalCloudWorkSpaceFileInfo();
            localCloudWorkSpaceInfoFile.LastUpdatedDate = cloudWorkSpaceInfo.LastUpdatedDate;
            localCloudWorkSpaceInfoFile.Name = cloudWorkSpaceInfo.Name;
            localCloudWorkSpaceInfoFile.Title = cloudWorkSpaceInfo.Title;
            WriteCloudWorkSpaceInfoFile(localCloudWorkSpaceInfoFile);
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.CloudWorkSpace))
            {
                MDI.Instance.pnlStatusBar.UpdateWorkSpaceName();
            }
        }

        void WriteCloudWorkSpaceInfoFile(LocalCloudWorkSpaceFileInfo localCloudWorkSpaceInfoFile)
        {
            // The info's XML form is encrypted and then written through a helper that blocks until
            // the write has finished.
            String encryptedString = Common.CryptographyUtils.Encrypt(localCloudWorkSpaceInfoFile.XmlString);
            Common.FileUtils.WriteAllTextAndBlockTillFinished(PATH_CLOUD_WORKSPACE_INFO(), encryptedString);
        }

        /// <summary>
        /// Returns null when the current folder has no ws.enc. Otherwise the text is decrypted and
        /// set as XmlString on a new info object, which fills its fields.
        /// </summary>
        public LocalCloudWorkSpaceFileInfo ReadCloudWorkSpaceInfoFile()
        {
            if (!File.Exists(PATH_CLOUD_WORKSPACE_INFO()))
            {
                return null;
            }
            String encryptedString = File.ReadAllText(PATH_CLOUD_WORKSPACE_INFO());
            // From here on, encryptedString holds the decrypted XML.
            encryptedString = Common.CryptographyUtils.Decrypt(encryptedString);
            LocalCloudWorkSpaceFileInfo localCloudWorkSpaceInfoFile = new LocalCloudWorkSpaceFileInfo();
            localCloudWorkSpaceInfoFile.XmlString = encryptedString;
            return localCloudWorkSpaceInfoFile;
        }

        /// <summary>
        /// Does nothing when the file does not exist, so calling it twice is harmless.
        /// </summary>
        public void DeleteCloudWorkSpaceInfoFile()
        {
            if (!File.Exists(PATH_CLOUD_WORKSPACE_INFO()))
            {
                return;
            }
            File.Delete(PATH_CLOUD_WORKSPACE_INFO());
        }
    }
}
