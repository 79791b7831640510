/*
 * Keeps the application's workspaces as tar archives, each unpacked into a folder named by the
 * archive's hash under the workspaces path, and runs the application against the folder named in
 * CurrentWorkingSpaceName. The opening paths (local tar, cloud zip, default, visitor) hash the
 * archive and extract it through the shared TAR_TMP_PATH staging folder only when no folder with
 * that hash exists. They then call SwitchToWorkSpace to record the name and InternalLoadWorkSpace
 * to close screens and re-initialise the feature services. The saving and export paths first flush
 * live state with SaveCurrentWorkSpace, copy or encrypt files into TAR_TMP_PATH, and archive that
 * folder. Secured exports prefix selected definition files with a validation line and encrypt
 * them, and UnSecureFiles strips the leading lines again when a cloud workspace is opened.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Forms;
using TickerChartLive.Loaders.WorkSpace;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.Page;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.CloudWorkSpaces;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartMDI;
using FenvoVo.Forms.MessageBox;
using ChartControl4;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Notes;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.UploadFilterEquation;

namespace TickerChartLive.Services.WorkSpace
{
    /// <summary>
    /// Single instance reached through Manager, since the constructor is private. Most methods show
    /// message boxes owned by the main form. Only the two upload helpers run on a thread-pool
    /// thread, and they hand their results back through MainForm.BeginInvoke.
    /// </summary>
    public class WorkSpaceService
    {
        #region Fields
        /// <summary>
        /// Shared staging folder. Extract_TAR_To_Folder, CreateWorkSpaceFolderImTmp,
        /// WriteSecureWorkSpaceDataToTempFolder, CreateEmptyTarWorkspace,
        /// PrepareCloudWorkSpaceForUpload and UploadWorkSpaceSilently each delete and recreate it
        /// before use, so its content is only valid until the next of those calls.
        /// </summary>
        public string TAR_TMP_PATH;
        /// <summary>
        /// Holds the single tar inside a cloud zip. OpenCloudWorkSpace unzips into it, and
        /// PrepareCloudWorkSpaceForUpload builds the tar there before zipping the folder. Both use
        /// DEFAULT_WORKSPACE_HASH plus WORKSPACE_EXTENSION as the tar name, so the two methods must
        /// keep that name in step.
        /// </summary>
        public string TAR_ZIP_PATH;
        /// <summary>
        /// Archive of the user's default workspace. Maintain_LastLoadedWorkSpaces pins it at the
        /// front of the recent list, and GetCurrentWorkSpaceName shows a translated label for it
        /// instead of its file name.
        /// </summary>
        public string MY_WORKSPACE_TAR_PATH;
        /// <summary>
        /// Archive used for visitor login. SwitchToVisitorWorkSpace opens it, and
        /// DeleteVisitorWorkSpaceDirectory removes the folder extracted from it.
        /// </summary>
        public string VISITOR_WORKSPACE_TAR_PATH;
        public bool NeedToNotifyUserAboutSharedWorkSpace = false;
        private static WorkSpaceService _Instance;
        private WorkSpaceLoader _WorkSpaceLoader;
        /// <summary>
        /// Expiry state read by ShowMessageIfWorkSpaceIsExpiredOrWillExpire. int.MaxValue shows
        /// nothing, 0 warns that this is the last valid day, and any negative value
        /// (IsValidFileAuthentication stores int.MinValue) reports a rejected workspace. Positive
        /// day counts also show nothing. InternalLoadWorkSpace resets it to int.MaxValue before
        /// loading.
        /// </summary>
        private int _CurrentWorkSpaceDaysToExpire = int.MaxValue;
        /// <summary>
        /// Raised for the whole of InternalLoadWorkSpace and cleared in its finally block. Other
        /// code can read it to tell a workspace switch apart from ordinary actions while screens
        /// close and services re-initialise.
        /// </summary>
        public static bool IsSwitchingBetweenWorkSpaces = false;
        /// <summary>
        /// Receives the loader's response for a secured workspace uploaded with SendEmail set.
        /// UploadSecuredWorkSpaceFileOnNewThread invokes it on the main form's thread.
        /// </summary>
        public delegate void UploadSecuredWorkSpaceFileCallBack(TickerChartLive.Loaders.Base.LoaderResponse<bool> response);
        /// <summary>
        /// Set by UpdateApplicationProperties when an extracted workspace carries a different
        /// theme. SwitchToWorkSpace consumes it once, showing a warning and clearing it, so
        /// extraction has to run before the switch for the warning to appear.
        /// </summary>
        private bool _ThemeWasChangedByWorkspace = false;
        /// <summary>
        /// CreateWorkSpaceFolderImTmp leaves out any file whose name yields at least one match and
        /// logs that file instead of copying it.
        /// </summary>
        private static Regex _Regex4PagesNameValidation = new Regex("PAGE_NAME_VALIDATION_PATTERN");
        #endregion
        #region Properties
        /// <summary>
        /// True when any of the seven listed services reports secured content. The || chain stops
        /// at the first true operand, so the services after it are not queried.
        /// </summary>
        public static bool IsSecuredWorkSpace
        {
            get
            {
                return ZenraNixFormulasOperation.Instance.IsSecured
                       || MarketWatchFilterService.Instance.IsSecured
                       || CustomColumnService.Instance.IsSecured
                       || TechnicalStrategyService.Instance.IsSecured
                       || FinancialColumnService.Instance.IsSecured
                       || FreeColumnsService.Instance.IsSecured
                       || ConditionalFormattingService.Instance.IsSecured;
            }
        }
        /// <summary>
        /// Creates the instance on first read and returns the same one afterwards.
        /// </summary>
        public static WorkSpaceService Manager
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new WorkSpaceService();
                }
                return _Instance;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates the workspaces folder and its backup folder when they are missing. Any exception
        /// is logged and swallowed, so the caller continues either way.
        /// </summary>
        public void Init()
        {
            try
            {
                if (!Directory.Exists(Common.WorkSpaceUtils.GetPathWorkSpaces()))
                {
                    Directory.CreateDirectory(Common.WorkSpaceUtils.GetPathWorkSpaces());
                }

                if (!Directory.Exists(Common.WorkSpaceUtils.GetPathWorkSpacesBackup()))
                {
                    Directory.CreateDirectory(Common.WorkSpaceUtils.GetPathWorkSpacesBackup());
                }
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }
        #endregion

        #region Constructors
        private WorkSpaceService()
        {
            // The path fields are copied from FilesPaths once, when Manager first creates the
            // instance.
            TAR_TMP_PATH = Common.FilesPaths.PATH_TMP;
            TAR_ZIP_PATH = Common.FilesPaths.PATH_ZIP_TMP;
            MY_WORKSPACE_TAR_PATH = Common.FilesPaths.PATH_MYWORKSPACE_TAR;
            VISITOR_WORKSPACE_TAR_PATH = Common.FilesPaths.PATH_VISITORWORKSPACE_TAR;
            _WorkSpaceLoader = new WorkSpaceLoader();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds an empty workspace archive at MY_WORKSPACE_TAR_PATH through
        /// CreateEmptyTarWorkspace, which reuses TAR_TMP_PATH.
        /// </summary>
        public void CreateDefaultWorkSpaceTAR()
        {
            CreateEmptyTarWorkspace(MY_WORKSPACE_TAR_PATH);
        }

        /// <summary>
        /// Same as the default archive, but the target is the visitor archive path.
        /// </summary>
        public void CreateVisitorWorkSpaceTAR()
        {
            CreateEmptyTarWorkspace(VISITOR_WORKSPACE_TAR_PATH);
        }

        /// <summary>
        /// Opens a workspace downloaded from the cloud as a zip. It returns false when unzipping
        /// fails, when the moved tar is missing or has the wrong extension, or when the user
        /// cancels the switch-or-reload dialog, and only that cancel sets cancelledByUser. It
        /// returns true after the workspace has been switched to and loaded. Exceptions from the
        /// file move or from extraction are not caught here.
        /// </summary>
        public bool OpenCloudWorkSpace(CloudWorkSpaceInfo workSpaceInfo, string downloadedFilePath, bool isCurrentWorkSpace, out bool cancelledByUser)
        {
            if (!Directory.Exists(Common.FilesPaths.PATH_CLOUD_WORKSPACE))
            {
                Directory.CreateDirectory(Common.FilesPaths.PATH_CLOUD_WORKSPACE);
            }

            // The out parameter is assigned before the first early return, so every exit leaves it
            // set.
            cancelledByUser = false;

            // The arguments are the archive first and the destination folder second. The zip is
            // expected to hold one tar named DEFAULT_WORKSPACE_HASH plus WORKSPACE_EXTENSION, the
            // same name PrepareCloudWorkSpaceForUpload packs.
            var unZippingSuccessed = Common.FileUtils.ExtractZipArchive(downloadedFilePath, TAR_ZIP_PATH);
            if (!unZippingSuccessed)
            {
                return false;
            }

            // The local name comes from the cloud title made into a valid file name. Two cloud
            // workspaces with the same title therefore map to the same local tar, and the later
            // download replaces the earlier one at the delete below.
            string early_loaded_workspace_name = Common.FileUtils.FormulateValidFileName(workSpaceInfo.Title);

            var downloadedWorkSpaceTarPath = TAR_ZIP_PATH + Path.DirectorySeparatorChar + Common.ApplicationConstants.DEFAULT_WORKSPACE_HASH + Common.FilesPaths.WORKSPACE_EXTENSION;

            // The final name is <title>.tar followed by WORKSPACE_EXTENSION in the cloud workspace
            // folder. FileInfo.Extension of that name is only the last extension, which is what
            // the extension check below compares.
            var tarFile4UploadPath = Common.FilesPaths.PATH_CLOUD_WORKSPACE + Path.DirectorySeparatorChar + early_loaded_workspace_name + @".tar" + Common.FilesPaths.WORKSPACE_EXTENSION;

            // File.Move does not overwrite an existing target, so an earlier download under the
            // same name is deleted first.
            if (File.Exists(tarFile4UploadPath))
            {
                File.Delete(tarFile4UploadPath);
            }

            var cloudWorkSpaceInfo = WorkSpaceOnCloudService.Instance.ReadCloudWorkSpaceInfoFile();
            // Reopening the active workspace, known either by the flag or by a name matching the
            // stored cloud info file, first removes the current original tar and the current
            // extracted folder. If the new download hashes to the same value, its folder is then
            // missing and gets extracted fresh below.
            if (isCurrentWorkSpace || (cloudWorkSpaceInfo != null && workSpaceInfo.Name == cloudWorkSpaceInfo.Name))
            {
                if (File.Exists(Common.WorkSpaceUtils.GetOriginalTarPath))
                {
                    File.Delete(Common.WorkSpaceUtils.GetOriginalTarPath);
                }

                if (Directory.Exists(Common.WorkSpaceUtils.GetCurrentWorkSpaceFolderPath()))
                {
                    Common.FileUtils.DeleteDirectoryRecursive(Common.WorkSpaceUtils.GetCurrentWorkSpaceFolderPath());
                }
            }
            File.Move(downloadedWorkSpaceTarPath, tarFile4UploadPath);

            // Re-reads the moved file to confirm it exists before it is checked and hashed.
            FileInfo info4VerifyFile = new FileInfo(tarFile4UploadPath);
            if (!info4VerifyFile.Exists)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Open SetupWorkSpace"), "", TcTextTranslation.ArabizingFormText(@"WorkSpaceNotFound")), TcAppSharedMethods.MainForm);
                return false;
            }

            // The archive extension (the last one, which FileInfo.Extension holds) must be
            // WORKSPACE_EXTENSION, compared without regard to case. Any other file is rejected
            // before hashing.
            if (!info4VerifyFile.Extension.Equals(Common.FilesPaths.WORKSPACE_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Open SetupWorkSpace"), "", TcTextTranslation.ArabizingFormText(@"WrongWorkSpaceOpened")), TcAppSharedMethods.MainForm);
                return false;
            }

            // The hash names the extracted folder. An existing folder with that name is taken to
            // mean that this archive was already unpacked.
            var workspaceHash = Common.WorkSpaceUtils.GetWorkspaceTarHash(tarFile4UploadPath);

            var extracted_WorkSpace_FullPath = string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(), Path.DirectorySeparatorChar,
                                                             workspaceHash);

            // Stays true unless the user chooses to switch to the existing local copy. When it is
            // false, the cloud info file is not added again below.
            bool needToLoadFromCloud = true;
            if (Directory.Exists(extracted_WorkSpace_FullPath))
            {
                // For the active workspace the local folder is always discarded, so the fresh
                // download is what gets loaded.
                if (isCurrentWorkSpace)
                {
                    if (Directory.Exists(extracted_WorkSpace_FullPath))
                    {
                        Common.FileUtils.DeleteDirectoryRecursive(extracted_WorkSpace_FullPath);
                    }
                }
                else
                {
                    // For a non-active workspace that was unpacked before, the user decides.
                    // Cancel aborts, reload discards the local copy, and any other choice switches
                    // to the local folder as it stands.
                    var reloadFromCloudDialog = new OpenCloudWorkSpaceSwitchOrReloadDialog(workSpaceInfo);
                    if (reloadFromCloudDialog.ShowDialog(TcAppSharedMethods.MainForm) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        cancelledByUser = true;
                        return false;
                    }
                    if (reloadFromCloudDialog.ReloadFromCloud)
                    {
                        //Backup
                        Common.WorkSpaceUtils.BackupWorkspace(tarFile4UploadPath);
                        // The extracted folder's info file records the tar path it was unpacked
                        // from. That older tar is deleted when it differs from the new download
                        // and still exists, and then the folder itself is removed so that
                        // extraction runs.
                        var originalPathTxt = extracted_WorkSpace_FullPath + Common.FilesPaths.PATH_WORKSPACE_INFO;
                        if (File.Exists(originalPathTxt))
                        {
                            var originalPath = File.ReadAllText(originalPathTxt).Trim();
                            if (tarFile4UploadPath != originalPath && File.Exists(originalPath))
                            {
                                File.Delete(originalPath);
                            }
                        }
                        if (Directory.Exists(extracted_WorkSpace_FullPath))
                        {
                            Common.FileUtils.DeleteDirectoryRecursive(extracted_WorkSpace_FullPath);
                        }
                    }
                    else
                    {
                        needToLoadFromCloud = false;
                    }
                }
            }
            // Extraction runs only when no folder for this hash remains: on first open, after the
            // deletions above, or when reload was chosen.
            if (!Directory.Exists(extracted_WorkSpace_FullPath))
            {
                Extract_TAR_To_Folder(tarFile4UploadPath);
                // Files of workspaces shared with the user stay encrypted. The user's own
                // workspaces are decrypted, and the older Mac decryption is used when the cloud
                // info reports the Mac platform.
                if (!workSpaceInfo.IsSharedToMe)
                {
                    // This runs before SwitchToWorkSpace, which is why UnSecureFiles receives the
                    // folder path explicitly instead of using the current workspace.
                    UnSecureFiles(extracted_WorkSpace_FullPath, workSpaceInfo.WorkSpacePlatform == WorkSpaceSupportedPlatforms.Mac);
                }
            }

            // The name is switched and the recent list updated before InternalLoadWorkSpace, so
            // the reloaded services start after the new folder has been recorded as current.
            SwitchToWorkSpace(workspaceHash);
            Maintain_LastLoadedWorkSpaces(tarFile4UploadPath);
            if (needToLoadFromCloud)
            {
                WorkSpaceOnCloudService.Instance.AddCloudWorkSpaceInfoFileToWorkSpace(workSpaceInfo.Name);
            }
            InternalLoadWorkSpace();
            return true;
        }

        /// <summary>
        /// Turns the current workspace folder into the extracted copy of MY_WORKSPACE_TAR_PATH. It
        /// saves live state, copies the folder named by CurrentWorkSpaceName into the folder named
        /// by the tar's hash, records the tar path in the info file and switches to it. Services
        /// are not reloaded here; SwitchToLastLoadedWorkSpace calls InternalLoadWorkSpace right
        /// after.
        /// </summary>
        public void UpgradeFreemiumWorkSpace()
        {
            SaveCurrentWorkSpace();

            var tarFilePath = MY_WORKSPACE_TAR_PATH;

            var workspaceHash = Common.WorkSpaceUtils.GetWorkspaceTarHash(tarFilePath);

            var extracted_WorkSpace_FullPath = string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(), Path.DirectorySeparatorChar,
                                                             workspaceHash);
            // CreateDirectory does nothing when the folder already exists, so the copy below goes
            // into whatever the hashed folder already holds.
            Directory.CreateDirectory(extracted_WorkSpace_FullPath);

            Common.WorkSpaceUtils.CopyFilesFromTmpFolderToDestinationFolder(string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(), Path.DirectorySeparatorChar,
                                                     ApplicationStateService.Instance.ApplicationProperties.CurrentWorkSpaceName), extracted_WorkSpace_FullPath);
            // The info file path is the folder path with PATH_WORKSPACE_INFO appended directly,
            // with no separator added here. Extract_TAR_To_Folder and OpenCloudWorkSpace build the
            // same path the same way.
            Common.FileUtils.WriteAllTextAndBlockTillFinished(extracted_WorkSpace_FullPath + Common.FilesPaths.PATH_WORKSPACE_INFO, tarFilePath);

            SwitchToWorkSpace(workspaceHash);
            Maintain_LastLoadedWorkSpaces(tarFilePath);
        }

        /// <summary>
        /// Open tar workSpace including renaming it to tar.ws and unTaring it
        /// </summary>
        /// <param name="tarFilePath"></param>
        /// <param name="needLoadingWorkspace"></param>
        public void OpenTarWorkSpace(string tarFilePath, bool needLoadingWorkspace)
        {
            // Existence and extension are checked first. Either failure shows a message and
            // returns without changing the current workspace.
            var info4VerifyFile = new FileInfo(tarFilePath);

            if (!info4VerifyFile.Exists)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Open SetupWorkSpace"), "", TcTextTranslation.ArabizingFormText(@"WorkSpaceNotFound")), TcAppSharedMethods.MainForm);
                return;
            }

            if (!info4VerifyFile.Extension.Equals(Common.FilesPaths.WORKSPACE_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Open SetupWorkSpace"), "", TcTextTranslation.ArabizingFormText(@"WrongWorkSpaceOpened")), TcAppSharedMethods.MainForm);
                return;
            }

            var workspaceHash = Common.WorkSpaceUtils.GetWorkspaceTarHash(tarFilePath);

            var path = string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(), Path.DirectorySeparatorChar, workspaceHash);
            // An existing extracted folder is reused as it is, so local changes made since the
            // last open are kept. ReloadWorkSpace deletes the folder first to force a fresh
            // extraction. On a corrupt archive Extract_TAR_To_Folder throws, and the exception
            // leaves this method before the switch.
            if (!Directory.Exists(path))
            {
                Extract_TAR_To_Folder(tarFilePath);
            }

            SwitchToWorkSpace(workspaceHash);
            Maintain_LastLoadedWorkSpaces(tarFilePath);
            // SaveWorkSpaceAs passes false here, because the screens already show what it has just
            // archived.
            if (needLoadingWorkspace)
            {
                InternalLoadWorkSpace();
            }

            // The cloud update check runs whether or not services were reloaded, and only with
            // cloud workspace authorisation.
            if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.CloudWorkSpaces))
            {
                WorkSpaceOnCloudService.Instance.CheckForUpdateForCurrentWorkspace();
            }
        }

        /// <summary>
        /// Discards the extracted folder of the current workspace and reopens its original archive
        /// after backing that archive up. Nothing happens when no original archive exists on disk.
        /// The folder deleted is the one named by CurrentWorkingSpaceName, while OpenTarWorkSpace
        /// extracts into the folder named by the archive's hash. The two are the same folder when
        /// the current workspace was opened from that archive.
        /// </summary>
        public void ReloadWorkSpace()
        {
            var path = Common.WorkSpaceUtils.GetOriginalTarPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }
            //Backup
            Common.WorkSpaceUtils.BackupWorkspace(path);

            string tarWorkspaceHash = Common.WorkSpaceUtils.CurrentWorkingSpaceName;
            var extracted_WorkSpace_FullPath = string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(),
                Path.DirectorySeparatorChar, tarWorkspaceHash);
            if (Directory.Exists(extracted_WorkSpace_FullPath))
            {
                Common.FileUtils.DeleteDirectoryRecursive(extracted_WorkSpace_FullPath);
            }

            OpenTarWorkSpace(path, true);
        }

        /// <summary>
        /// Resets to an empty workspace in the folder named DEFAULT_WORKSPACE_HASH. Any earlier
        /// content of that folder is deleted, then the name is switched and the services reload
        /// against the empty folder.
        /// </summary>
        public void CreateNewWorkSpace()
        {
            var newWorkspace4Reset = string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(), Path.DirectorySeparatorChar, Common.ApplicationConstants.DEFAULT_WORKSPACE_HASH);
            if (Directory.Exists(newWorkspace4Reset))
            {
                Common.FileUtils.DeleteDirectoryRecursive(newWorkspace4Reset);
            }

            SwitchToWorkSpace(Common.ApplicationConstants.DEFAULT_WORKSPACE_HASH);
            InternalLoadWorkSpace();
        }

        /// <summary>
        /// The yes/no question is asked before anything else, and its answer is passed on as the
        /// drawings flag, so Yes keeps the saved-drawings folder in the archive. With no original
        /// archive on disk, the call becomes Save As with a switch to the new file. Otherwise the
        /// archive is written again at its original path.
        /// </summary>
        public void SaveWorkSpace()
        {
            var switchToThisWorkspaceMessage = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Save SetupWorkSpace"), "", TcTextTranslation.ArabizingFormText(@"LoadNewSaveWorkSpace"))
            , TcAppSharedMethods.MainForm)
                    == DialogResult.Yes;
            var path = Common.WorkSpaceUtils.GetOriginalTarPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                SaveWorkSpaceAs(switchToThisWorkspaceMessage, true);
                return;
            }
            // Live pages and chart center settings are flushed first, so the copied folder matches
            // what is on screen.
            SaveCurrentWorkSpace();

            CreateWorkSpaceFolderImTmp(Common.WorkSpaceUtils.GetCurrentWorkSpaceFolderPath(), switchToThisWorkspaceMessage);
            InternalSaveWorkSpace_To_TAR(TAR_TMP_PATH, path);
        }

        public void SaveWorkSpaceAs()
        {
            var switchToThisWorkspaceMessage = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Save SetupWorkSpace"), "", TcTextTranslation.ArabizingFormText(@"LoadNewSaveWorkSpace"))
            , TcAppSharedMethods.MainForm)
                    == DialogResult.Yes;
            SaveWorkSpaceAs(switchToThisWorkspaceMessage, false);
        }

        /// <summary>
        /// Returns without saving when the save dialog is cancelled. The dialog starts in the
        /// configured MDI workspace folder, or on the desktop when none is set. After archiving,
        /// needToSwitchToThisWorkspace opens the new file without reloading services, which makes
        /// it the current workspace and puts it in the recent list.
        /// </summary>
        public void SaveWorkSpaceAs(bool includeDrawings, bool needToSwitchToThisWorkspace)
        {
            string destPath;
            // For an extension e, the filter reads File(*e)|*e, a single file-type entry.
            var filter = string.Format(@"File(*{0})|*{0}", Common.FilesPaths.WORKSPACE_EXTENSION);
            var title = @"tickerchart";
            var defaultDirectory = !string.IsNullOrEmpty(AppConfiguration.GetInstance.MdiWorkSpaceDir) ? AppConfiguration.GetInstance.MdiWorkSpaceDir : Common.FilesPaths.UserDeskTopPath;
            if (!Common.FileUtils.TrySaveFileUsingSaveFileDialog(TcAppSharedMethods.MainForm, title, defaultDirectory, filter, out destPath))
            {
                return;
            }

            SaveCurrentWorkSpace();
            CreateWorkSpaceFolderImTmp(Common.WorkSpaceUtils.GetCurrentWorkSpaceFolderPath(), includeDrawings);
            InternalSaveWorkSpace_To_TAR(TAR_TMP_PATH, destPath);
            if (needToSwitchToThisWorkspace)
            {
                OpenTarWorkSpace(destPath, false);
            }
        }

        /// <summary>
        /// Flushes live UI state to the current workspace folder: the page manager's page goes to
        /// the default page path, and the chart center properties are written when that screen
        /// exists and allows saving. The save, export and upload paths call this first.
        /// </summary>
        public void SaveCurrentWorkSpace()
        {
            MDI.Instance.PageManager.SavePage(clsPage.DEFAULT_PAGE_PATH);
            if (ChartCenterScreen.IsInitialized && ChartCenterScreen.CanDoSave)
            {
                TickerChartLive_Properties.clsProperties properties = ChartCenterScreen.Instance.ChartCenterPageProperties;
                clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            }
        }

        /// <summary>
        /// Only records the new current workspace; nothing is loaded. The name goes to
        /// WorkSpaceUtils, to the application properties, to the last-subscribed name when that
        /// feature is authorised, and to the current-workspace file. Callers follow it with
        /// InternalLoadWorkSpace when the screens must change.
        /// </summary>
        public void SwitchToWorkSpace(string workSpaceFolderName)
        {
            Common.WorkSpaceUtils.CurrentWorkingSpaceName = workSpaceFolderName;
            ApplicationStateService.Instance.ApplicationProperties.CurrentWorkSpaceName = workSpaceFolderName;

            if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.LastSubscribedWorkSpace))
            {
                ApplicationStateService.Instance.ApplicationProperties.LastSubcribedWorkSpaceName = workSpaceFolderName;
            }

            // Overwrites the file with only the folder name, so the choice is stored on disk.
            File.WriteAllText(Common.FilesPaths.PATH_CURRENT_WORKSPACE_FILE, workSpaceFolderName);
            if (_ThemeWasChangedByWorkspace)
            {
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Theme Change"), "", TcTextTranslation.ArabizingFormText("ChangingThemeMessageInOpenedWorkspace")), TcAppSharedMethods.MainForm);
                _ThemeWasChangedByWorkspace = false;
            }
            if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Tabs))
            {
                MDI.Instance.pnlStatusBar.UpdateWorkSpaceName();
            }
        }

        /// <summary>
        /// Saves the current workspace, marks the login as visitor in both the flags and the stored
        /// settings, refreshes the status strip, then opens and loads the visitor archive. If that
        /// archive is missing, OpenTarWorkSpace shows a message and returns, and the login type
        /// remains changed.
        /// </summary>
        public void SwitchToVisitorWorkSpace()
        {
            SaveCurrentWorkSpace();

            GlobalFlags.LoginType = Common.AppLoginType.Visitor;
            ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.LastLoginType = Common.AppLoginType.Visitor;
            TcAppSharedMethods.StreamHubUpdate.RefreshStatusStrip();

            OpenTarWorkSpace(Common.FilesPaths.PATH_VISITORWORKSPACE_TAR, true);

            MDI.Instance.pnlStatusBar.UpdateWorkSpaceName();
        }

        /// <summary>
        /// Restores the workspace last recorded as subscribed. If it is already active, or both
        /// names are empty, only the status bar name is refreshed, and only with Tabs. If its name
        /// is empty or its folder is gone, the default archive is used: it is opened if its hashed
        /// folder exists, otherwise built from the current folder by UpgradeFreemiumWorkSpace and
        /// then loaded. Otherwise the current state is saved and the recorded folder is switched to
        /// and loaded directly, with no archive involved.
        /// </summary>
        public void SwitchToLastLoadedWorkSpace()
        {
            var lastLoadedWorkspace = ApplicationStateService.Instance.ApplicationProperties.LastSubcribedWorkSpaceName;
            var activeWorkSpace = ApplicationStateService.Instance.ApplicationProperties.CurrentWorkSpaceName;
            if (lastLoadedWorkspace != activeWorkSpace)
            {
                var lastSessionWorkSpace = Common.WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar + lastLoadedWorkspace;
                if (string.IsNullOrEmpty(lastLoadedWorkspace) || !Directory.Exists(lastSessionWorkSpace))
                {
                    var defaultWorkSpacePath = MY_WORKSPACE_TAR_PATH;
                    var workSpaceMd5Name = Common.WorkSpaceUtils.GetWorkspaceTarHash(defaultWorkSpacePath);
                    if (Directory.Exists(string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(), Path.DirectorySeparatorChar, workSpaceMd5Name)))
                    {
                        OpenTarWorkSpace(defaultWorkSpacePath, true);
                    }
                    else
                    {
                        UpgradeFreemiumWorkSpace();
                        InternalLoadWorkSpace();
                    }
                }
                else
                {
                    SaveCurrentWorkSpace();
                    SwitchToWorkSpace(lastLoadedWorkspace);
                    InternalLoadWorkSpace();
                }
            }
            else
            {
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Tabs))
                {
                    MDI.Instance.pnlStatusBar.UpdateWorkSpaceName();
                }
            }
        }

        /// <summary>
        /// Builds the zip to upload. TAR_TMP_PATH, TAR_ZIP_PATH and the ready folder are all
        /// emptied, and the secured data is written into TAR_TMP_PATH. That folder is archived as
        /// DEFAULT_WORKSPACE_HASH plus WORKSPACE_EXTENSION inside TAR_ZIP_PATH, and TAR_ZIP_PATH is
        /// then zipped. readyWorkSpacePath is assigned before any of this, so on false it names a
        /// file that may not exist.
        /// </summary>
        public bool PrepareCloudWorkSpaceForUpload(out string readyWorkSpacePath, string validationString)
        {
            if (Directory.Exists(TAR_TMP_PATH))
            {
                Common.FileUtils.DeleteDirectoryRecursive(TAR_TMP_PATH);
            }
            Directory.CreateDirectory(TAR_TMP_PATH);

            // For a current folder name h, the zip is h.tar followed by ZIPPED_WORKSPACE_EXTENSION
            // in the ready folder.
            readyWorkSpacePath = Common.FilesPaths.PATH_CLOUD_READY_WORSPACE_TMP + Path.DirectorySeparatorChar + Common.WorkSpaceUtils.CurrentWorkingSpaceName + @".tar" + Common.FilesPaths.ZIPPED_WORKSPACE_EXTENSION;
            if (Directory.Exists(TAR_ZIP_PATH))
            {
                Common.FileUtils.DeleteDirectoryRecursive(TAR_ZIP_PATH);
            }
            Directory.CreateDirectory(TAR_ZIP_PATH);

            if (Directory.Exists(Common.FilesPaths.PATH_CLOUD_READY_WORSPACE_TMP))
            {
                Common.FileUtils.DeleteDirectoryRecursive(Common.FilesPaths.PATH_CLOUD_READY_WORSPACE_TMP);
            }
            Directory.CreateDirectory(Common.FilesPaths.PATH_CLOUD_READY_WORSPACE_TMP);

            // Live state is flushed before WriteSecureWorkSpaceDataToTempFolder reads the
            // workspace files.
            SaveCurrentWorkSpace();
            WriteSecureWorkSpaceDataToTempFolder(validationString);

            var destinationTarPath = TAR_ZIP_PATH + Path.DirectorySeparatorChar + Common.ApplicationConstants.DEFAULT_WORKSPACE_HASH + Common.FilesPaths.WORKSPACE_EXTENSION;
            if (!Common.FileUtils.CreateTARArchive(TAR_TMP_PATH, destinationTarPath))
            {
                return false;
            }
            // CreateZipArchive takes the zip path first and the folder to pack second, the reverse
            // order of ExtractZipArchive.
            if (!Common.FileUtils.CreateZipArchive(readyWorkSpacePath, TAR_ZIP_PATH))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exports the current workspace as a secured archive. The validation line is UserName and
        /// ValidTill joined by a colon, so user u with ValidTill -1 gives u:-1. With SendEmail, the
        /// archive is built inside TAR_TMP_PATH and uploaded on a thread-pool thread, and true only
        /// means the upload was started; the result arrives through callBack. Otherwise the archive
        /// goes to OutputPath under WorkSpaceName plus WORKSPACE_EXTENSION, and the staging folder
        /// is deleted afterwards.
        /// </summary>
        public bool SecureWorkSpace(SecuredWorkSpaceInfo securedWorkSpaceInfo, UploadSecuredWorkSpaceFileCallBack callBack)
        {
            SaveCurrentWorkSpace();

            var validationString = string.Format("{0}:{1}", securedWorkSpaceInfo.UserName, securedWorkSpaceInfo.ValidTill);

            WriteSecureWorkSpaceDataToTempFolder(validationString);

            if (securedWorkSpaceInfo.SendEmail)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.WorkSpace_SecureWorkSpace_PersonalFile);

                var destinationTarPath = string.Format(@"{0}{1}{2}{3}", TAR_TMP_PATH, Path.DirectorySeparatorChar, @"workspace", Common.FilesPaths.WORKSPACE_EXTENSION);

                if (!Common.FileUtils.CreateTARArchive(TAR_TMP_PATH, destinationTarPath))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Creating File"), "", TcTextTranslation.ArabizingFormText("SomethingWentWrong")), TcAppSharedMethods.MainForm);
                    return false;
                }

                // BeginInvoke on the delegate returns at once. The upload method reads the file
                // from TAR_TMP_PATH later, on the other thread.
                new UploadSecuredWorkSpaceFileOnNewThreadDelegate(UploadSecuredWorkSpaceFileOnNewThread).BeginInvoke(destinationTarPath, securedWorkSpaceInfo.WorkSpaceName, securedWorkSpaceInfo.EmailAddress, callBack, null, null);
                return true;
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.WorkSpace_SecureWorkSpace_SecuredFile);

                var destinationTarPath = string.Format(@"{0}{1}{2}{3}", securedWorkSpaceInfo.OutputPath, Path.DirectorySeparatorChar,
                    securedWorkSpaceInfo.WorkSpaceName, Common.FilesPaths.WORKSPACE_EXTENSION);
                if (!Common.FileUtils.CreateTARArchive(TAR_TMP_PATH, destinationTarPath))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("SaveSecureWorkspace"), "", TcTextTranslation.ArabizingFormText("RequestCouldNotBeProccessed")), TcAppSharedMethods.MainForm);
                    return false;
                }

                if (Directory.Exists(TAR_TMP_PATH))
                {
                    Common.FileUtils.DeleteDirectoryRecursive(TAR_TMP_PATH);
                }
                return true;
            }
        }

        delegate void UploadSecuredWorkSpaceFileOnNewThreadDelegate(string fileLocation, string workspaceName, string email, UploadSecuredWorkSpaceFileCallBack callBack);
        /// <summary>
        /// Runs off the UI thread. It reads the archive bytes, uploads them with the file path,
        /// name and e-mail, and posts callBack with the loader's response to the main form's
        /// message loop.
        /// </summary>
        private void UploadSecuredWorkSpaceFileOnNewThread(string fileLocation, string workspaceName, string email, UploadSecuredWorkSpaceFileCallBack callBack)
        {
            var bytes = File.ReadAllBytes(fileLocation);
            var response = _WorkSpaceLoader.UploadSecuredWorkSpaceFile(fileLocation, workspaceName, bytes, email);
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        /// <summary>
        /// True exactly when the silent-upload link is configured as a non-empty string.
        /// </summary>
        public bool DoWeNeedToUploadWorkSpaceSilently()
        {
            if (!string.IsNullOrEmpty(Common.AppConfiguration.GetInstance.Links.Link_UploadWorkSpaceSilently))
            {
                return true;
            }
            return false;
        }

        delegate void UploadWorkSpaceSilentlyOnNewThreadDelegate(string fileLocation);
        /// <summary>
        /// Archives the current workspace folder as DEFAULT_WORKSPACE_HASH plus WORKSPACE_EXTENSION
        /// inside the emptied TAR_TMP_PATH. It then zips TAR_TMP_PATH, which holds only that tar,
        /// as workspace plus ZIPPED_WORKSPACE_EXTENSION in the ready folder, and uploads the zip on
        /// a thread-pool thread. A failed archive step returns quietly. Exceptions raised before
        /// the upload starts are logged, and the outcome is only logged by
        /// UploadWorkSpaceSilentlyCallBack.
        /// </summary>
        public void UploadWorkSpaceSilently()
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.WorkSpace_UpLoadWorkSpaceSilently);

                SaveCurrentWorkSpace();

                if (Directory.Exists(TAR_TMP_PATH))
                {
                    Common.FileUtils.DeleteDirectoryRecursive(TAR_TMP_PATH);
                }
                Directory.CreateDirectory(TAR_TMP_PATH);

                if (Directory.Exists(Common.FilesPaths.PATH_ZIP_TMP_READY))
                {
                    Common.FileUtils.DeleteDirectoryRecursive(Common.FilesPaths.PATH_ZIP_TMP_READY);
                }
                Directory.CreateDirectory(Common.FilesPaths.PATH_ZIP_TMP_READY);



                // Unlike the secured export, this packs the workspace folder as it is, with no
                // encryption and no files left out.
                var tarPath = Common.WorkSpaceUtils.GetCurrentWorkSpaceFolderPath();

                var resultTarPath = TAR_TMP_PATH + Path.DirectorySeparatorChar + Common.ApplicationConstants.DEFAULT_WORKSPACE_HASH + Common.FilesPaths.WORKSPACE_EXTENSION;
                if (!Common.FileUtils.CreateTARArchive(tarPath, resultTarPath))
                {
                    return;
                }

                var path = string.Format(@"{0}{1}{2}{3}", Common.FilesPaths.PATH_ZIP_TMP_READY, Path.DirectorySeparatorChar, @"workspace", Common.FilesPaths.ZIPPED_WORKSPACE_EXTENSION);
                if (!Common.FileUtils.CreateZipArchive(path, TAR_TMP_PATH))
                {
                    return;
                }

                new UploadWorkSpaceSilentlyOnNewThreadDelegate(UploadWorkSpaceSilentlyOnNewThread).BeginInvoke(path, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Only the success flag of the response is passed on,
        /// through a lambda posted to the main form.
        /// </summary>
        private void UploadWorkSpaceSilentlyOnNewThread(string fileLocation)
        {
            var bytes = File.ReadAllBytes(fileLocation);
            var response = _WorkSpaceLoader.UploadWorkSpaceSilently(fileLocation, bytes);
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)(() => UploadWorkSpaceSilentlyCallBack(response.IsSuccess)));
        }

        /// <summary>
        /// Keeps the list of recently loaded archives, most recent first, capped at 14 entries,
        /// with MY_WORKSPACE_TAR_PATH always at index 0. A given path moves to the front only if
        /// its file exists. For example, stored [A, B] with B loaded becomes [B, A], and pinning
        /// the default archive then gives [MY, B, A]. Called with no argument, it only re-pins the
        /// default archive and trims the list.
        /// </summary>
        public void Maintain_LastLoadedWorkSpaces(string lastLoadedPath = "")
        {
            var beingLoadedWorkspacesPaths = new List<string>(((string[])ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces.ToArray(typeof(string))));
            if (!string.IsNullOrEmpty(lastLoadedPath))
            {
                if (File.Exists(lastLoadedPath))
                {
                    if (beingLoadedWorkspacesPaths.Contains(lastLoadedPath))
                    {
                        beingLoadedWorkspacesPaths.Remove(lastLoadedPath);
                    }

                    beingLoadedWorkspacesPaths.Insert(0, lastLoadedPath);
                }
            }
            if (beingLoadedWorkspacesPaths.Contains(MY_WORKSPACE_TAR_PATH))
            {
                beingLoadedWorkspacesPaths.Remove(MY_WORKSPACE_TAR_PATH);
            }
            beingLoadedWorkspacesPaths.Insert(0, MY_WORKSPACE_TAR_PATH);
            // RemoveRange(14, Count - 14) drops everything past the 14th item, so a list of 16
            // entries loses its last 2.
            if (beingLoadedWorkspacesPaths.Count > 14)
            {
                beingLoadedWorkspacesPaths.RemoveRange(14,
                    beingLoadedWorkspacesPaths.Count - 14);
            }
            ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces =
                new ArrayList(beingLoadedWorkspacesPaths);
        }

        /// <summary>
        /// int.MaxValue means the message step shows nothing until a validity check records
        /// something else.
        /// </summary>
        public void ResetCurrentWorkspaceValidityChecking()
        {
            _CurrentWorkSpaceDaysToExpire = int.MaxValue;
        }

        /// <summary>
        /// Checks the validation data of a secured file and records the outcome in
        /// _CurrentWorkSpaceDaysToExpire. When SecureMW() is false, every file passes and the field
        /// is left as it was.
        /// </summary>
        public bool IsValidFileAuthentication(string authUsername, string expireDate)
        {
            if (!Common.GlobalFlags.SecureMW())
            {
                return true;
            }

            // "*" accepts any user. Otherwise the logged-in user name, trimmed and lower-cased,
            // must equal authUsername exactly, so an authUsername containing upper-case letters
            // never matches.
            if ((authUsername == @"*" ? true : ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName.Trim().ToLower() == authUsername) == false)
            {
                _CurrentWorkSpaceDaysToExpire = int.MinValue;
                return false;
            }

            // A non-numeric expiry value rejects the file, just as a user mismatch does.
            if (!ConversionUtils.IsNumeric(expireDate))
            {
                _CurrentWorkSpaceDaysToExpire = int.MinValue;
                return false;
            }

            int expireDateValue = ConversionUtils.ToInt(expireDate);
            if (expireDateValue == -1)//unlimited
            {
                _CurrentWorkSpaceDaysToExpire = int.MaxValue;
                return true;
            }

            // The value is read as an OLE Automation day number and compared with the server's
            // date, not the local clock. For whole day numbers both sides fall at midnight, so a
            // value 3 days after the server date gives 3, the same day gives 0 (still valid, and
            // later warned about), and the day before gives -1.
            var timeSpan = ConversionUtils.ParseOADate(expireDateValue) - AuthorizationSessionService.Instance.CurrentServerDate.Date;
            var daysToExpire = (int)Math.Ceiling(timeSpan.TotalDays);
            if (daysToExpire >= 0)
            {
                _CurrentWorkSpaceDaysToExpire = daysToExpire;
                return true;
            }

            // An expired file is still accepted when a cloud info file exists and either there is
            // no internet connection or the workspace is still present on the cloud. Its expiry
            // then counts as unlimited.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.CloudWorkSpaces))
            {
                var cloudWorkSpaceInfo = WorkSpaceOnCloudService.Instance.ReadCloudWorkSpaceInfoFile();
                if (cloudWorkSpaceInfo != null)
                {
                    if (!ApplicationStateService.Instance.IsConnectedToInternet || WorkSpaceOnCloudService.Instance.IsWorkSpaceExistOnCloud(cloudWorkSpaceInfo))
                    {
                        _CurrentWorkSpaceDaysToExpire = int.MaxValue;
                        return true;
                    }
                }
            }

            _CurrentWorkSpaceDaysToExpire = int.MinValue;
            return false;
        }

        /// <summary>
        /// Shown after every load. It first handles a cloud-linked workspace that has disappeared,
        /// then the expiry state recorded during loading.
        /// </summary>
        public void ShowMessageIfWorkSpaceIsExpiredOrWillExpire()
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet && AuthorizationService.Instance.IsAuthorized(Common.FeatureType.CloudWorkSpaces))
            {
                var cloudWorkSpaceInfo = WorkSpaceOnCloudService.Instance.ReadCloudWorkSpaceInfoFile();
                // A cloud-linked workspace that is no longer on the cloud is unlinked, by deleting
                // the info file, and reloaded. This is checked only after the shared-with-me list
                // has loaded successfully. InternalLoadWorkSpace ends by calling this method
                // again, so the repeat relies on the info file no longer being found.
                if (cloudWorkSpaceInfo != null && !WorkSpaceOnCloudService.Instance.IsWorkSpaceExistOnCloud(cloudWorkSpaceInfo) && WorkSpaceOnCloudService.Instance.IsSharedWithMeWorkSpacesLoadedSuccessfully)
                {
                    WorkSpaceOnCloudService.Instance.DeleteCloudWorkSpaceInfoFile();
                    InternalLoadWorkSpace();
                    return;
                }
            }

            // A day count of 0 marks the last valid day. The message fills the {0} slot of the
            // translated text with the next day's server date in dd MMM yyyy form.
            if (_CurrentWorkSpaceDaysToExpire == 0)
            {
                var messageBody = TcTextTranslation.ArabizingFormText("WorkSpaceWillExpireMessage");
                messageBody = string.Format(messageBody, ConversionUtils.ToString(AuthorizationSessionService.Instance.CurrentServerDate.Date.AddDays(1), @"dd MMM yyyy"));

                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Caution"), "", messageBody), TcAppSharedMethods.MainForm);
                return;
            }

            // Any negative count, in practice int.MinValue from a rejected file, shows the
            // not-on-cloud warning.
            if (_CurrentWorkSpaceDaysToExpire < 0)
            {
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Caution"), "", TcTextTranslation.ArabizingFormText(@"WorkSpaceNotExistInCloud")), TcAppSharedMethods.MainForm);
                return;
            }
        }

        /// <summary>
        /// Display name of the current archive. None set, the default archive and the visitor
        /// archive each get a translated label. Any other archive shows its file name without the
        /// last extension, so a cloud tar named &lt;title&gt;.tar plus WORKSPACE_EXTENSION shows as
        /// &lt;title&gt;.tar.
        /// </summary>
        public string GetCurrentWorkSpaceName()
        {
            var originalTarPath = Common.WorkSpaceUtils.GetOriginalTarPath;
            if (string.IsNullOrEmpty(originalTarPath))
            {
                return TcTextTranslation.ArabizingFormText("NotSet");
            }
            if (originalTarPath == Manager.MY_WORKSPACE_TAR_PATH)
            {
                return TcTextTranslation.ArabizingFormText("MyWorkspace");
            }
            if (originalTarPath == Manager.VISITOR_WORKSPACE_TAR_PATH)
            {
                return TcTextTranslation.ArabizingFormText("VisitorWorkspace");
            }
            return Path.GetFileNameWithoutExtension(originalTarPath);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds a minimal workspace inside a freshly emptied TAR_TMP_PATH. It creates a folder
        /// named after the target file without its last extension, then a chart center default
        /// subfolder holding one empty file with a random name, so the subfolder is not empty. That
        /// named folder, not TAR_TMP_PATH itself, is then archived to tarFullPath.
        /// </summary>
        private void CreateEmptyTarWorkspace(string tarFullPath)
        {
            if (Directory.Exists(TAR_TMP_PATH))
            {
                Common.FileUtils.DeleteDirectoryRecursive(TAR_TMP_PATH);
            }

            var tarFileName = Path.GetFileNameWithoutExtension(tarFullPath);
            Directory.CreateDirectory(TAR_TMP_PATH);
            Directory.CreateDirectory(string.Format(@"{0}{1}{2}", TAR_TMP_PATH, Path.DirectorySeparatorChar, tarFileName));
            Directory.CreateDirectory(string.Format(@"{0}{1}{2}{3}{4}", TAR_TMP_PATH, Path.DirectorySeparatorChar, tarFileName, Path.DirectorySeparatorChar, Common.FilesPaths.PATH_CHARTCENTER_DEFAULT_FOLDER));
            File.AppendAllText(string.Format(@"{0}{1}{2}{3}{4}{5}{6}", TAR_TMP_PATH, Path.DirectorySeparatorChar, tarFileName, Path.DirectorySeparatorChar, Common.FilesPaths.PATH_CHARTCENTER_DEFAULT_FOLDER, Path.DirectorySeparatorChar, Path.GetRandomFileName()), "");
            InternalSaveWorkSpace_To_TAR(string.Format(@"{0}{1}{2}", TAR_TMP_PATH, Path.DirectorySeparatorChar, tarFileName), tarFullPath);
        }
        /// <summary>
        /// Failure only shows a generic error. Nothing is returned, so callers carry on as if the
        /// archive had been written.
        /// </summary>
        private void InternalSaveWorkSpace_To_TAR(string srcWorkSpaceFolderPath, string destWorkspaceTarPath)
        {
            if (!Common.FileUtils.CreateTARArchive(srcWorkSpaceFolderPath, destWorkspaceTarPath))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Error"), "", TcTextTranslation.ArabizingFormText(@"SomethingWentWrong")), TcAppSharedMethods.MainForm);
            }
        }

        /// <summary>
        /// Lets UnSecureFiles pick one of the two decryption functions once and use it for every
        /// file.
        /// </summary>
        delegate string Decrypt(string encryptedText);
        /// <summary>
        /// Decrypts the secured definition files of a freshly extracted workspace in place. For
        /// each kind it looks first for the JSON secured file and otherwise for the older format.
        /// The decrypted text loses its first two lines and is written to the matching JSON or
        /// older default path relative to currentFilesPath, and the encrypted file is then deleted.
        /// Kinds whose secured file is absent are skipped.
        /// </summary>
        private void UnSecureFiles(string currentFilesPath, bool isOldMacVersion)
        {
            Decrypt method = Common.CryptographyUtils.Decrypt;
            if (isOldMacVersion)
            {
                method = Common.CryptographyUtils.OldMacVersionDecrypt;
            }
            //CONDITION
            var encryptedFilePath = currentFilesPath + Path.DirectorySeparatorChar + Common.FilesPaths.PATH_CONDITIONS_DEFAULT_FOLDER +
                                    Path.DirectorySeparatorChar + @"default" + Common.FilesPaths.LIVE_JSON_SECURED_CONDITION_EXTENSION;
            // The older-format path is derived from the JSON path, so both candidates sit in the
            // same folder under the name default.
            var atlasPath = encryptedFilePath.Replace(Common.FilesPaths.LIVE_JSON_SECURED_CONDITION_EXTENSION, Common.FilesPaths.LIVE_SECURED_CONDITION_EXTENSION);
            string encryptedFilePath2Use;
            string newFilePath;
            if (File.Exists(encryptedFilePath))
            {
                encryptedFilePath2Use = encryptedFilePath;
                newFilePath = Common.FilesPaths.PATH_JSON_CONDITIONS_DEFAULT;
            }
            else
            {
                encryptedFilePath2Use = atlasPath;
                newFilePath = Common.FilesPaths.PATH_CONDITIONS_DEFAULT;
            }
            if (File.Exists(encryptedFilePath2Use))
            {
                // The decrypted text must have at least two lines. For lines [k, d, x, y], the
                // copy starts at index 2 and keeps [x, y], which are joined back with
                // Environment.NewLine.
                var conditionFileLines = method(File.ReadAllText(encryptedFilePath2Use)).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                //detach first 2 lines : Validation key, and Validation Expire date
                var destinationString = new string[conditionFileLines.Length - 2];
                Array.Copy(conditionFileLines, 2, destinationString, 0, conditionFileLines.Length - 2);
                var filterData = string.Join(Environment.NewLine, destinationString);
                // The output path is built from currentFilesPath, because the workspace has not
                // been switched to yet when OpenCloudWorkSpace calls this.
                Common.FileUtils.WriteAllTextAndBlockTillFinished(currentFilesPath + Path.DirectorySeparatorChar + newFilePath, filterData);
                // Deleting the encrypted copy leaves only the plain file of this kind in the
                // folder.
                File.Delete(encryptedFilePath2Use);
            }

            //SPECIAL COLUMN
            encryptedFilePath = currentFilesPath + Path.DirectorySeparatorChar + Common.FilesPaths.PATH_SPECIAL_COLUMN_FOLDER +
                                Path.DirectorySeparatorChar + @"default" + Common.FilesPaths.LIVE_JSON_SECURED_CUSTOMCOLUMN_EXTENSION;
            atlasPath = encryptedFilePath.Replace(Common.FilesPaths.LIVE_JSON_SECURED_CUSTOMCOLUMN_EXTENSION, Common.FilesPaths.LIVE_SECURED_CUSTOMCOLUMN_EXTENSION);
            if (File.Exists(encryptedFilePath))
            {
                encryptedFilePath2Use = encryptedFilePath;
                newFilePath = Common.FilesPaths.PATH_JSON_SPECIAL_COLUMN_DEFAULT;
            }
            else
            {
                encryptedFilePath2Use = atlasPath;
                newFilePath = Common.FilesPaths.PATH_SPECIAL_COLUMN_DEFAULT;
            }
            if (File.Exists(encryptedFilePath2Use))
            {
                var specialColumnFileLines = method(File.ReadAllText(encryptedFilePath2Use)).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                //detach first 2 lines : Validation key, and Validation Expire date
                var destinationString = new string[specialColumnFileLines.Length - 2];
                Array.Copy(specialColumnFileLines, 2, destinationString, 0, specialColumnFileLines.Length - 2);
                var filterData = string.Join(Environment.NewLine, destinationString);
                Common.FileUtils.WriteAllTextAndBlockTillFinished(currentFilesPath + Path.DirectorySeparatorChar + newFilePath, filterData);
                File.Delete(encryptedFilePath2Use);
            }

            //TECHNICAL STRATEGY
            encryptedFilePath = currentFilesPath + Path.DirectorySeparatorChar + Common.FilesPaths.PATH_TECHNICAL_STRATEGY_DEFAULT_FOLDER +
                                Path.DirectorySeparatorChar + @"default" + Common.FilesPaths.LIVE_JSON_SECURED_TECHNICALSTRATEGY_EXTENSION;
            atlasPath = encryptedFilePath.Replace(Common.FilesPaths.LIVE_JSON_SECURED_TECHNICALSTRATEGY_EXTENSION, Common.FilesPaths.LIVE_SECURED_TECHNICALSTRATEGY_EXTENSION);
            if (File.Exists(encryptedFilePath))
            {
                encryptedFilePath2Use = encryptedFilePath;
                newFilePath = Common.FilesPaths.PATH_JSON_TECHNICAL_STRATEGY_DEFAULT;
            }
            else
            {
                encryptedFilePath2Use = atlasPath;
                newFilePath = Common.FilesPaths.PATH_TECHNICAL_STRATEGY_DEFAULT;
            }
            if (File.Exists(encryptedFilePath2Use))
            {
                var technicalStrategyFileLines = method(File.ReadAllText(encryptedFilePath2Use)).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                //detach first 2 lines : Validation key, and Validation Expire date
                var destinationString = new string[technicalStrategyFileLines.Length - 2];
                Array.Copy(technicalStrategyFileLines, 2, destinationString, 0, technicalStrategyFileLines.Length - 2);
                var data = string.Join(Environment.NewLine, destinationString);
                Common.FileUtils.WriteAllTextAndBlockTillFinished(currentFilesPath + Path.DirectorySeparatorChar + newFilePath, data);
                File.Delete(encryptedFilePath2Use);
            }

            // FINANCIAL COLUMN
            encryptedFilePath = currentFilesPath + Path.DirectorySeparatorChar + Common.FilesPaths.PATH_FINANCIAL_COLUMNS_DEFAULT_FOLDER +
                                Path.DirectorySeparatorChar + @"default" + Common.FilesPaths.LIVE_JSON_SECURED_FINANCIALCOLUMNS_EXTENSION;
            atlasPath = encryptedFilePath.Replace(Common.FilesPaths.LIVE_JSON_SECURED_FINANCIALCOLUMNS_EXTENSION, Common.FilesPaths.LIVE_SECURED_FINANCIALCOLUMNS_EXTENSION);
            if (File.Exists(encryptedFilePath))
            {
                encryptedFilePath2Use = encryptedFilePath;
                newFilePath = Common.FilesPaths.PATH_JSON_FINANCIAL_COLUMNS_DEFAULT;
            }
            else
            {
                encryptedFilePath2Use = atlasPath;
                newFilePath = Common.FilesPaths.PATH_FINANCIAL_COLUMNS_DEFAULT;
            }
            if (File.Exists(encryptedFilePath2Use))
            {
                var technicalStrategyFileLines = method(File.ReadAllText(encryptedFilePath2Use)).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                //detach first 2 lines : Validation key, and Validation Expire date
                var destinationString = new string[technicalStrategyFileLines.Length - 2];
                Array.Copy(technicalStrategyFileLines, 2, destinationString, 0, technicalStrategyFileLines.Length - 2);
                var data = string.Join(Environment.NewLine, destinationString);
                Common.FileUtils.WriteAllTextAndBlockTillFinished(currentFilesPath + Path.DirectorySeparatorChar + newFilePath, data);
                File.Delete(encryptedFilePath2Use);
            }

            // Conditional Formatting Menu
            encryptedFilePath = currentFilesPath + Path.DirectorySeparatorChar + Common.FilesPaths.PATH_CONDITIONAL_FORMATTING_DEFAULT_FOLDER +
                                Path.DirectorySeparatorChar + @"default" + Common.FilesPaths.LIVE_JSON_SECURED_CONDITIONALFORMATTING_EXTENSION;
            atlasPath = encryptedFilePath.Replace(Common.FilesPaths.LIVE_JSON_SECURED_CONDITIONALFORMATTING_EXTENSION, Common.FilesPaths.LIVE_SECURED_CONDITIONALFORMATTING_EXTENSION);
            if (File.Exists(encryptedFilePath))
            {
                encryptedFilePath2Use = encryptedFilePath;
                newFilePath = Common.FilesPaths.PATH_JSON_CONDITIONAL_FORMATTING_DEFAULT;
            }
            else
            {
                encryptedFilePath2Use = atlasPath;
                newFilePath = Common.FilesPaths.PATH_CONDITIONAL_FORMATTING_DEFAULT;
            }
            if (File.Exists(encryptedFilePath2Use))
            {
                var encryptedFile = File.ReadAllText(encryptedFilePath2Use);
                var plainText = method(encryptedFile);
                var fileLines = plainText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                //detach first 2 lines : Validation key, and Validation Expire date
                var destinationString = new string[fileLines.Length - 2];
                Array.Copy(fileLines, 2, destinationString, 0, fileLines.Length - 2);
                var data = string.Join(Environment.NewLine, destinationString);
                Common.FileUtils.WriteAllTextAndBlockTillFinished(currentFilesPath + Path.DirectorySeparatorChar + newFilePath, data);
                File.Delete(encryptedFilePath2Use);
            }

            //CUSTOM INDICATORS
            encryptedFilePath = currentFilesPath + Path.DirectorySeparatorChar + Common.FilesPaths.PATH_DEFAULT_CUSTOMINDICATORS_FOLDER +
                                Path.DirectorySeparatorChar + "default" + Common.FilesPaths.LIVE_SECURED_CUSTOMINDICATORS_EXTENSION;
            // Custom indicators have a single secured format, so there is no older-format fallback
            // and the output always goes to PATH_DEFAULT_CUSTOMINDICATORS.
            if (File.Exists(encryptedFilePath))
            {
                var encryptedFile = File.ReadAllText(encryptedFilePath);
                var plainText = method(encryptedFile);
                var fileLines = plainText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                //detach first 2 lines : Validation key, and Validation Expire date
                var destinationString = new string[fileLines.Length - 2];
                Array.Copy(fileLines, 2, destinationString, 0, fileLines.Length - 2);
                var data = string.Join(Environment.NewLine, destinationString);
                Common.FileUtils.WriteAllTextAndBlockTillFinished(currentFilesPath + Path.DirectorySeparatorChar + Common.FilesPaths.PATH_DEFAULT_CUSTOMINDICATORS, data);
                File.Delete(encryptedFilePath);
            }

            // FREE COLUMNS
            encryptedFilePath = currentFilesPath + Path.DirectorySeparatorChar + Common.FilesPaths.PATH_FREE_COLUMNS_DEFAULT_FOLDER +
                                Path.DirectorySeparatorChar + @"default" + Common.FilesPaths.LIVE_JSON_SECURED_FREECOLUMNS_EXTENSION;
            atlasPath = encryptedFilePath.Replace(Common.FilesPaths.LIVE_JSON_SECURED_FREECOLUMNS_EXTENSION, Common.FilesPaths.LIVE_SECURED_FREECOLUMNS_EXTENSION);
            if (File.Exists(encryptedFilePath))
            {
                encryptedFilePath2Use = encryptedFilePath;
                newFilePath = Common.FilesPaths.PATH_JSON_FREE_COLUMNS_DEFAULT;
            }
            else
            {
                encryptedFilePath2Use = atlasPath;
                newFilePath = Common.FilesPaths.PATH_FREE_COLUMNS_DEFAULT;
            }
            if (File.Exists(encryptedFilePath2Use))
            {
                var encryptedFile = File.ReadAllText(encryptedFilePath2Use);
                var plainText = method(encryptedFile);
                var fileLines = plainText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                //detach first 2 lines : Validation key, and Validation Expire date
                var destinationString = new string[fileLines.Length - 2];
                Array.Copy(fileLines, 2, destinationString, 0, fileLines.Length - 2);
                var data = string.Join(Environment.NewLine, destinationString);
                Common.FileUtils.WriteAllTextAndBlockTillFinished(currentFilesPath + Path.DirectorySeparatorChar + newFilePath, data);
                File.Delete(encryptedFilePath2Use);
            }
        }

        /// <summary>
        /// Reloads the application against the current workspace folder. The validity state is
        /// reset, the switching flag raised and open screens closed. Feature services then
        /// re-initialise, some only when authorised. Trading and alert hooks run, the draft page
        /// opens, drawing defaults load and the chart center is rebuilt. The expiry message comes
        /// last, so it sees the state recorded during loading. An exception is logged and shown as
        /// a single load error, and the remaining steps are skipped.
        /// </summary>
        private void InternalLoadWorkSpace()
        {
            try
            {
                ResetCurrentWorkspaceValidityChecking();
                IsSwitchingBetweenWorkSpaces = true;
                // Screens close before the services below reload, so none of the previous
                // workspace's screens is still open while the services re-initialise.
                TcAppSharedMethods.CloseAll_OpenedScreens();
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ZenraNixFormula))
                {
                    ZenraNixFormulasOperation.Instance.Load();
                    ZenraNixFormulasOperation.Instance.RefreshAssemblies();
                }
                ChartIndicatorsService.Instance.Init();
                ChartIntervalsService.Instance.Init();

                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.FreeColumns))
                {
                    FreeColumnsService.Instance.Init();
                    // Free columns are initialised from the workspace before the server load is
                    // requested.
                    FreeColumnsService.Instance.LoadFreeColumnsFromServer();
                }
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TechnicalStrategy))
                {
                    TechnicalStrategyService.Instance.Init();
                }
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.SpecialColumn))
                {
                    CustomColumnService.Instance.Init();
                }
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.FinancialColumns))
                {
                    FinancialColumnService.Instance.Init();
                }
                FinancialIndicatorsService.Instance.Init();

                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TickerFilter))
                {
                    MarketWatchFilterService.Instance.Init();
                }
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ConditionalFormatting))
                {
                    ConditionalFormattingService.Instance.Init();
                }
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Notes))
                {
                    NotesService.Manager.Init();
                }
                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.UploadedFilterEquation))
                {
                    UploadFiltersService.Instance.Init();
                }
                WatchlistsService.Instance.Init();

                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Trading))
                {
                    BrokersController.HandleOpenWorkSpace();
                }

                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Alert))
                {
                    AlertsService.Instance.HandleOpenWorkSpace();
                }

                if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Templates))
                {
                    TcAppSharedMethods.OpenDraftPage();
                }

                TechnicalDrawingDefaultsManager.Instance.Init();

                // A running chart center is closed and its static instance cleared. It is
                // recreated, behind other windows, only with ScanAnalytics authorisation.
                if (ChartCenterScreen.IsInitialized)
                {
                    ChartCenterScreen.Instance.CloseScreen();
                    ChartCenterScreen.Instance = null;
                    ChartCenterScreen.IsInitialized = false;
                    if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ScanAnalytics))
                    {
                        ChartCenterScreen.Instance = ChartCenterScreen.GetInstance(true);
                        ChartCenterScreen.Instance.SendToBack();
                    }
                }
                ShowMessageIfWorkSpaceIsExpiredOrWillExpire();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("LoadWorkSpace"), "", String.Format(TcTextTranslation.ArabizingFormText("0x05003ErrorLoadingWorkSpace"))), TcAppSharedMethods.MainForm);
            }
            finally
            {
                // Cleared on both success and failure, so the flag never stays raised after a
                // load.
                IsSwitchingBetweenWorkSpaces = false;
            }
        }

        /// <summary>
        /// Unpacks an archive into the folder named by its hash. TAR_TMP_PATH is emptied and the
        /// archive extracted there, the files are copied into the hashed folder, packaged
        /// application properties are applied, and the source path is written to the folder's info
        /// file. A corrupt archive shows a message and throws, so nothing is copied and the caller
        /// stops.
        /// </summary>
        private void Extract_TAR_To_Folder(string tarFilePath)
        {
            if (Directory.Exists(TAR_TMP_PATH))
            {
                Common.FileUtils.DeleteDirectoryRecursive(TAR_TMP_PATH);
            }
            Directory.CreateDirectory(TAR_TMP_PATH);

            if (!Common.FileUtils.ExtractTARArchive(tarFilePath, TAR_TMP_PATH))
            {
                var errorMessage = TcTextTranslation.ArabizingFormText("CorruptFile");
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Open SetupWorkSpace"), "", errorMessage), TcAppSharedMethods.MainForm);
                throw new Exception(errorMessage);
            }

            var workspaceHash = Common.WorkSpaceUtils.GetWorkspaceTarHash(tarFilePath);

            var extracted_WorkSpace_FullPath = string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(), Path.DirectorySeparatorChar, workspaceHash);
            if (!Directory.Exists(extracted_WorkSpace_FullPath))
            {
                Directory.CreateDirectory(extracted_WorkSpace_FullPath);
            }
            Common.WorkSpaceUtils.CopyFilesFromTmpFolderToDestinationFolder(TAR_TMP_PATH, extracted_WorkSpace_FullPath);
            // Reads TMP_APPLICATION_PROPERTIES_OUTPUT_FILE, the same path
            // WriteSecureWorkSpaceDataToTempFolder writes before packing. This also sets the theme
            // flag that SwitchToWorkSpace reads next.
            UpdateApplicationProperties();

            Common.FileUtils.WriteAllTextAndBlockTillFinished(extracted_WorkSpace_FullPath + Common.FilesPaths.PATH_WORKSPACE_INFO, tarFilePath);
        }
        /// <summary>
        /// Applies the general format, grid colours and toolbar auto-hide visibility from the
        /// packaged properties file, if that file is present, then writes the application
        /// properties back. Other packaged settings are not applied.
        /// </summary>
        private void UpdateApplicationProperties()
        {
            var path = Common.FilesPaths.TMP_APPLICATION_PROPERTIES_OUTPUT_FILE;
            if (File.Exists(path))
            {
                // Read before GeneralFormat is replaced below, because the current theme lives in
                // GeneralFormat.
                ApplicationTheme fakechange = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme;
                clsProperties properties;
                clsPropertiesReadWrite.ReadProperties(typeof(clsApplicationProperties), path, out properties);
                clsApplicationProperties appProperties = (clsApplicationProperties)properties;
                _ThemeWasChangedByWorkspace = fakechange != appProperties.GeneralFormat.CurrentTheme;
                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat = appProperties.GeneralFormat;
                ApplicationStateService.Instance.ApplicationProperties.GridColors = appProperties.GridColors;
                ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility = appProperties.MainFormSettings.AutoHideToolbar_Visibility;
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
            }
        }

        /// <summary>
        /// Copies the workspace folder into an emptied TAR_TMP_PATH for archiving, keeping relative
        /// paths. It leaves out the saved-drawings folder unless includeMyDrawings is set, files
        /// with the chart page, chart template, live page or JSON setting extensions, the file
        /// currentworkspace.txt, and names matching the page-name pattern, which are logged. A
        /// missing source folder leaves the staging folder empty.
        /// </summary>
        private void CreateWorkSpaceFolderImTmp(string srcWorkSpacePath, bool includeMyDrawings)
        {
            if (Directory.Exists(TAR_TMP_PATH))
            {
                Common.FileUtils.DeleteDirectoryRecursive(TAR_TMP_PATH);
            }
            Directory.CreateDirectory(TAR_TMP_PATH);

            string[] all_workSpace_Files_Paths = new string[0];
            if (Directory.Exists(srcWorkSpacePath))
            {
                all_workSpace_Files_Paths = Common.FileUtils.GetAllFiles(srcWorkSpacePath);
            }

            var mydrawingPath = string.Format(@"{0}{1}{2}", srcWorkSpacePath, Path.DirectorySeparatorChar,
                Common.FilesPaths.PATH_DEFAULT_SAVE_DRAWING_FOLDER);

            foreach (var filePath in all_workSpace_Files_Paths)
            {
                // The drawings check is a plain prefix match on the full file path.
                if (filePath.StartsWith(mydrawingPath) && !includeMyDrawings)
                {
                    continue;
                }
                var sourceFilePath = filePath;
                var destinationFilePath = filePath.Replace(srcWorkSpacePath, TAR_TMP_PATH);
                var destinationFileInfo = new FileInfo(destinationFilePath);
                if (string.Equals(destinationFileInfo.Extension, string.Format(@"{0}", Common.FilesPaths.CHART_PAGE_EXTENSION), StringComparison.OrdinalIgnoreCase)
                  || string.Equals(destinationFileInfo.Extension, string.Format(@"{0}", Common.FilesPaths.CHART_TEMPLATE_EXTENSION), StringComparison.OrdinalIgnoreCase)
                  || string.Equals(destinationFileInfo.Extension, string.Format(@"{0}", Common.FilesPaths.LIVE_PAGE_EXTENSION), StringComparison.OrdinalIgnoreCase)
                  || string.Equals(destinationFileInfo.Extension, string.Format(@"{0}", Common.FilesPaths.LIVE_JSON_SETTING_EXTENSION), StringComparison.OrdinalIgnoreCase)
                || string.Equals(destinationFileInfo.Name, @"currentworkspace.txt", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (_Regex4PagesNameValidation.Matches(destinationFileInfo.Name).Count != 0)
                {
                    ServerLogger.Instance.LogErrorMessage("Error: Invalid Character in page name");
                    ServerLogger.Instance.LogInfoLocally(@"Invalid Character : " + filePath);
                    continue;
                }

                //attention, Zip cannot detect empty folders.
                if (!Directory.Exists(destinationFileInfo.Directory.FullName))
                {
                    Directory.CreateDirectory(destinationFileInfo.Directory.FullName);
                }
                // File.Copy without overwrite works here because the staging folder was emptied
                // above, so every target is new.
                File.Copy(sourceFilePath, destinationFilePath);
            }

        }

        /// <summary>
        /// Runs on the UI thread and only logs success or failure. Any exception is logged rather
        /// than thrown into the message loop.
        /// </summary>
        private void UploadWorkSpaceSilentlyCallBack(bool isSuccess)
        {
            try
            {
                if (!isSuccess)
                {                    
                    ServerLogger.Instance.LogAction(ServerLogMessageType.WorkSpace_UpLoadWorkSpaceSilently_Failed);
                    return;
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.WorkSpace_UpLoadWorkSpaceSilently_Succeed);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Fills an emptied TAR_TMP_PATH with the content of a secured export. It writes a reduced
        /// application properties file, the chart center properties and the page. Each definition
        /// kind's JSON file is prefixed with the validation line and encrypted, while notes and
        /// watchlists are copied as plain text. Kinds with no file in the current workspace are
        /// skipped. Callers archive TAR_TMP_PATH afterwards, so these FilesPaths outputs reach the
        /// archive only if they lie inside it.
        /// </summary>
        private void WriteSecureWorkSpaceDataToTempFolder(string validation)
        {
            if (Directory.Exists(TAR_TMP_PATH))
            {
                Common.FileUtils.DeleteDirectoryRecursive(TAR_TMP_PATH);
            }
            Directory.CreateDirectory(TAR_TMP_PATH);


            //Preparing tar content

            //----Application_Property
            var application_Property_OutputPath = Common.FilesPaths.TMP_APPLICATION_PROPERTIES_OUTPUT_FILE;

            // Only the general format, the grid colours and two toolbar settings go into the new
            // properties object. MainFormSettings = { ... } sets members on that object's existing
            // MainFormSettings rather than assigning a new one.
            clsProperties secureProperties = new clsApplicationProperties()
            {
                GeneralFormat = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat,
                GridColors = ApplicationStateService.Instance.ApplicationProperties.GridColors,
                MainFormSettings =
                {
                    NewToolbarsLayout = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.NewToolbarsLayout,
                    AutoHideToolbar_Visibility = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility,
                }
            };


            clsPropertiesReadWrite.WritePropertiesForSecuredWorkSpace(ref secureProperties, application_Property_OutputPath);


            //-------ChartCenter_Property
            var chartCenter_Property_OutputPath = Common.FilesPaths.TMP_PATH_CHARTCENTER_OUTPUT;
            clsProperties chart_Center_Properties = null;

            // The live chart center properties are used when the screen exists; otherwise the
            // stored defaults are read.
            if (ChartCenterScreen.IsInitialized)
            {
                chart_Center_Properties = ChartCenterScreen.Instance.ChartCenterPageProperties;
            }
            else
            {
                chart_Center_Properties = clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsChartCenterProperties));
            }
            clsPropertiesReadWrite.WritePropertiesForSecuredWorkSpace(ref chart_Center_Properties, chartCenter_Property_OutputPath);




            //------Page(MyPage Files)
            TcAppSharedMethods.SavePageForSecuredWorkSpace(Common.FilesPaths.TMP_PATH_PAGE_OUTPUT_FILE);





            //-------Conditions
            string conditionFileJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_CONDITIONS_DEFAULT);
            if (File.Exists(conditionFileJsonDefault))
            {
                // The plain text is the validation line, then \r\n, then the file content.
                // Validation u:-1 with content {...} gives u:-1\r\n{...} before encryption.
                var temp = string.Format("{0}\r\n{1}", validation, File.ReadAllText(conditionFileJsonDefault));
                var encryptedFilterData = Common.CryptographyUtils.Encrypt(temp);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_JSON_SECURED_CONDITION_EXTENSION);

                var tmpFolder = Common.FilesPaths.TMP_PATH_CONDITIONS;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), encryptedFilterData);

            }

            //-------SpecialColumns
            string specialColumnJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_SPECIAL_COLUMN_DEFAULT);
            if (File.Exists(specialColumnJsonDefault))
            {
                var temp = string.Format("{0}\r\n{1}", validation, File.ReadAllText(specialColumnJsonDefault));
                var encryptedFilterData = Common.CryptographyUtils.Encrypt(temp);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_JSON_SECURED_CUSTOMCOLUMN_EXTENSION);

                var tmpFolder = Common.FilesPaths.TMP_PATH_CUSTOMCOLUMNS;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), encryptedFilterData);

            }

            //--------TechnicalStrategy
            string technicalStrategyJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_TECHNICAL_STRATEGY_DEFAULT);
            if (File.Exists(technicalStrategyJsonDefault))
            {
                var temp = string.Format("{0}\r\n{1}", validation, File.ReadAllText(technicalStrategyJsonDefault));
                var encryptedFilterData = Common.CryptographyUtils.Encrypt(temp);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_JSON_SECURED_TECHNICALSTRATEGY_EXTENSION);
                var tmpFolder = Common.FilesPaths.TMP_PATH_TECHNICAL_STRATEGY;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), encryptedFilterData);
            }

            // FINANCIAL COLUMN
            var financialColumnsJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_FINANCIAL_COLUMNS_DEFAULT);
            if (File.Exists(financialColumnsJsonDefault))
            {
                var temp = string.Format("{0}\r\n{1}", validation, File.ReadAllText(financialColumnsJsonDefault));
                var encryptedFilterData = Common.CryptographyUtils.Encrypt(temp);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_JSON_SECURED_FINANCIALCOLUMNS_EXTENSION);
                var tmpFolder = Common.FilesPaths.TMP_PATH_FINANCIAL_COLUMN;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), encryptedFilterData);
            }

            // Conditional Formatting Menu
            var conditionalFormattingJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_CONDITIONAL_FORMATTING_DEFAULT);
            if (File.Exists(conditionalFormattingJsonDefault))
            {
                var temp = string.Format("{0}\r\n{1}", validation, File.ReadAllText(conditionalFormattingJsonDefault));
                var encryptedFilterData = Common.CryptographyUtils.Encrypt(temp);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_JSON_SECURED_CONDITIONALFORMATTING_EXTENSION);
                var tmpFolder = Common.FilesPaths.TMP_PATH_CONDITIONAL_FORMATTING;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), encryptedFilterData);
            }

            //----------Notes
            var notesJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_NOTES_DEFAULT);
            // Notes are copied without the validation line and without encryption. They are not
            // among the kinds UnSecureFiles decrypts.
            if (File.Exists(notesJsonDefault))
            {
                var data = File.ReadAllText(notesJsonDefault);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_NOTES_EXTENSION);
                var tmpFolder = Common.FilesPaths.TMP_PATH_NOTES;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), data);
            }

            //----------Watchlist
            var watchlistJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_WATCHLISTS);
            // Watchlists follow the notes handling: plain copy, no validation line.
            if (File.Exists(watchlistJsonDefault))
            {
                var data = File.ReadAllText(watchlistJsonDefault);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_WATCHLISTS_EXTENSION);
                var tmpFolder = Common.FilesPaths.TMP_PATH_WATCH_LIST;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), data);
            }

            //----------CustomIndicator
            string meteStockFormulaJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_DEFAULT_CUSTOMINDICATORS);
            // Custom indicators take the single secured extension that UnSecureFiles also expects
            // for them.
            if (File.Exists(meteStockFormulaJsonDefault))
            {
                var temp = string.Format("{0}\r\n{1}", validation, File.ReadAllText(meteStockFormulaJsonDefault));
                var encryptedFilterData = Common.CryptographyUtils.Encrypt(temp);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_SECURED_CUSTOMINDICATORS_EXTENSION);
                var tmpFolder = Common.FilesPaths.TMP_PATH_CUSTOMINDICATORS;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), encryptedFilterData);
            }

            //----------FreeColumns
            var freeColumnJsonDefault = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_FREE_COLUMNS_DEFAULT);
            if (File.Exists(freeColumnJsonDefault))
            {
                var temp = string.Format("{0}\r\n{1}", validation, File.ReadAllText(freeColumnJsonDefault));
                var encryptedFilterData = Common.CryptographyUtils.Encrypt(temp);
                var fileName = string.Format(@"{0}{1}", @"default", Common.FilesPaths.LIVE_JSON_SECURED_FREECOLUMNS_EXTENSION);
                var tmpFolder = Common.FilesPaths.TMP_PATH_FREE_COLUMNLS;
                if (!Directory.Exists(tmpFolder))
                {
                    Directory.CreateDirectory(tmpFolder);
                }

                Common.FileUtils.WriteAllTextAndBlockTillFinished(string.Format(@"{0}{1}{2}", tmpFolder, Path.DirectorySeparatorChar, fileName), encryptedFilterData);
            }
        }
        #endregion

        /// <summary>
        /// Offers to save before the workspace is replaced, but only for an unsaved workspace (no
        /// original archive on disk) with at least one docked window. Cancel sets openingCanceled
        /// so the caller can abort. Yes calls SaveWorkSpace, which for an unsaved workspace goes
        /// through Save As, and No continues without saving. If the Save As dialog is then
        /// cancelled, openingCanceled still stays false.
        /// </summary>
        public void HandleSavingWorkSpaceTarIfNeeded(out bool openingCanceled)
        {
            openingCanceled = false;
            var path = Common.WorkSpaceUtils.GetOriginalTarPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                if (TcAppSharedMethods.MainForm_DockPanel.Contents.Count > 0)
                {
                    var result = MessageBoxService.ShowMessageBox(new QuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Exit"), "", TcTextTranslation.ArabizingFormText("DoYouWantToSaveCurrentWorkSpace")), TcAppSharedMethods.MainForm);
                    if (result == System.Windows.Forms.DialogResult.Cancel)
                    {
                        openingCanceled = true;
                        return;
                    }
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        SaveWorkSpace();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the folder extracted from the visitor archive, found by hashing that archive.
        /// The archive itself is kept.
        /// </summary>
        public void DeleteVisitorWorkSpaceDirectory()
        {
            var workspaceHash = Common.WorkSpaceUtils.GetWorkspaceTarHash(Manager.VISITOR_WORKSPACE_TAR_PATH);
            var path = string.Format(@"{0}{1}{2}", Common.WorkSpaceUtils.GetPathWorkSpaces(), Path.DirectorySeparatorChar, workspaceHash);
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
    }
}
