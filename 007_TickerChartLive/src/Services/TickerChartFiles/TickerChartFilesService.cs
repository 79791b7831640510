/*
 * Turns a program launch into app actions: it registers shell icons for the app's file types, and
 * it routes a launch argument to the matching handler, whether the argument is empty, a
 * custom-scheme link or a file path. ProcessApplicationParameters is the entry point; it tests the
 * first argument, may open the default workspace, then picks a handler by file extension. Each
 * file handler acts at once when the app is already running and free: it brings the main form
 * forward, checks the feature through AuthorizationService and shows an import dialog. Otherwise
 * it queues a PendingTask keyed by the file's full path. Shared state lives in outside singletons
 * such as GlobalFlags.LoginType, ApplicationStateService and TcAppSharedMethods.MainForm, so
 * results depend on what those hold when a method runs.
 */
using System;
using System.Xml.Serialization;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ExtensionIcon;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.PendingTasks;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;
using TickerChartLive.Views.Dialogs.CustomColumn;
using TickerChartLive.Views.Dialogs.Filter;
using TickerChartLive.Views.Dialogs.FinancialColumn;
using TickerChartLive.Views.Dialogs.FreeColumns;
using TickerChartLive.Views.Dialogs.IndicatorBuilder;
using TickerChartLive.Views.Dialogs.TechnicalStrategy;
using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive_Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Web;
using System.IO;

namespace TickerChartLive.Services.TickerChartFiles
{
	#region TickerChartFilesService
	/// <summary>
	/// Static class with no fields of its own; every member reads or writes shared application
	/// singletons, so its behaviour depends on the order in which the app has set those up.
	/// </summary>
	public static class TickerChartFilesService
	{
		/// <summary>
		/// Writes each file type's embedded icon to its fixed path, then registers one or more
		/// extensions against that icon file. FileMode.Create overwrites an icon left by an earlier
		/// run, and each using block closes the file before RegisterExtensionIcon points at it.
		/// Nothing is caught here, so an I/O failure on one icon ends the method and leaves the
		/// later types unregistered.
		/// </summary>
		public static void RegisterTickerChartFilesIcons()
		{
			// Only an administrator account writes the icons and registrations; for any other user
			// the method does nothing.
			if (OsUtils.IsAdminstratorUser())
			{
				//ichr File
				using (FileStream iconIchrFileStream = new FileStream(FilesPaths.PATH_ICHR_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_ichr.Save(iconIchrFileStream);	
				}
				// The first argument is the name the extension is registered under; where two
				// extensions are registered in a row below, they share both that name and the one
				// icon file written just before them.
				ExtensionsIcons.RegisterExtensionIcon("CH_Live", FilesPaths.ICHR_EXTENSION, FilesPaths.PATH_ICHR_FILE_ICON);

				//Workspace File
				using (FileStream iconWorkSpaceFileStream = new FileStream(FilesPaths.PATH_WORKSPACE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_workspace.Save(iconWorkSpaceFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("WS_Live", FilesPaths.WORKSPACE_EXTENSION, FilesPaths.PATH_WORKSPACE_ICON);

				//Watchlist File
				using (FileStream iconWatchlistFileStream = new FileStream(FilesPaths.PATH_WATCHLIST_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_watchlist.Save(iconWatchlistFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("WL_Live", FilesPaths.SINGLE_LIVE_WATCHLIST_EXTENSION, FilesPaths.PATH_WATCHLIST_ICON);

				//TradingStrategy File
				using (FileStream iconTrdingStrategyFileStream = new FileStream(FilesPaths.PATH_TRADING_STRATEGY_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_trading_strategy_file.Save(iconTrdingStrategyFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("TS_Live", FilesPaths.TRADING_STRATEGY_FILE_EXTENSION, FilesPaths.PATH_TRADING_STRATEGY_FILE_ICON);

				//TechnicalStrategy File
				using (FileStream iconTechnicalStrategyFileStream = new FileStream(FilesPaths.PATH_TECHNICAL_STRATEGY_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_technical_strategy.Save(iconTechnicalStrategyFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("TS_Live", FilesPaths.LIVE_SINGLE_TECHNICAL_STRATEGY_EXTENSION, FilesPaths.PATH_TECHNICAL_STRATEGY_FILE_ICON);
				// Both technical strategy extensions point at the one icon file written just
				// above, the same way the paired column, filter and formatting extensions below
				// share theirs.
				ExtensionsIcons.RegisterExtensionIcon("TS_Live", FilesPaths.LIVE_JSON_SINGLE_TECHNICAL_STRATEGY_EXTENSION, FilesPaths.PATH_TECHNICAL_STRATEGY_FILE_ICON);

				//FreeColumn File
				using (FileStream freeColumnFileStream = new FileStream(FilesPaths.PATH_FREE_COLUMN_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_free_column.Save(freeColumnFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("FC_Live", FilesPaths.LIVE_MULTI_JSON_FREE_COLUMNS_EXTENSION, FilesPaths.PATH_FREE_COLUMN_FILE_ICON);

				//FinancialColumn File
				using (FileStream financialColumnFileStream = new FileStream(FilesPaths.PATH_FINANCIAL_COLUMN_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_financial_column.Save(financialColumnFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("CL_Live", FilesPaths.LIVE_SINGLE_FINANCIAL_COLUMNS_EXTENSION, FilesPaths.PATH_FINANCIAL_COLUMN_FILE_ICON);
				ExtensionsIcons.RegisterExtensionIcon("CL_Live", FilesPaths.LIVE_JSON_SINGLE_FINANCIAL_COLUMNS_EXTENSION, FilesPaths.PATH_FINANCIAL_COLUMN_FILE_ICON);

				//CustomColumn File
				using (FileStream iconCustomColumnUserFileStream = new FileStream(FilesPaths.PATH_CUSTOM_COLUMN_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_custom_column.Save(iconCustomColumnUserFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("CC_Live", FilesPaths.LIVE_SINGLE_CUSTOM_COLUMN_EXTENSION, FilesPaths.PATH_CUSTOM_COLUMN_FILE_ICON);
				ExtensionsIcons.RegisterExtensionIcon("CC_Live", FilesPaths.LIVE_JSON_SINGLE_CUSTOM_COLUMN_EXTENSION, FilesPaths.PATH_CUSTOM_COLUMN_FILE_ICON);

				//Filter File
				using (FileStream iconFilterFileStream = new FileStream(FilesPaths.PATH_FILTER_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_filter.Save(iconFilterFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("FT_Live", FilesPaths.LIVE_SINGLE_FILTER_EXTENSION, FilesPaths.PATH_FILTER_FILE_ICON);
				ExtensionsIcons.RegisterExtensionIcon("FT_Live", FilesPaths.LIVE_JSON_SINGLE_FILTER_EXTENSION, FilesPaths.PATH_FILTER_FILE_ICON);

				//CustomIndicator File
				using (FileStream iconCustomIndicatorFileStream = new FileStream(FilesPaths.PATH_CUSTOM_INDICATOR_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_custom_indicator.Save(iconCustomIndicatorFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("CI_Live", FilesPaths.LIVE_SINGLE_CUSTOM_INDICATOR_EXTENSION, FilesPaths.PATH_CUSTOM_INDICATOR_FILE_ICON);

				//ConditionalFormatting File
				using (FileStream conditionalFormatFileStream = new FileStream(FilesPaths.PATH_CONDITION_FORMATS_FILE_ICON, FileMode.Create))
				{
					My.Resources.Resources.icon_condition_formats.Save(conditionalFormatFileStream);
				}
				ExtensionsIcons.RegisterExtensionIcon("CF_Live", FilesPaths.LIVE_SINGLE_CONDITIONAL_FORMATTING_EXTENSION, FilesPaths.PATH_CONDITION_FORMATS_FILE_ICON);
				ExtensionsIcons.RegisterExtensionIcon("CF_Live", FilesPaths.LIVE_JSON_SINGLE_CONDITIONAL_FORMATTING_EXTENSION, FilesPaths.PATH_CONDITION_FORMATS_FILE_ICON);
			} 
		}

		/// <summary>
		/// Entry point for launch arguments. Only args[0] is tested here, as a custom-scheme link
		/// or a file path; the whole array goes to the link handler only. The two flags are passed
		/// unchanged to every handler. Most handlers act at once only when the app is running and
		/// has no modal open, and otherwise queue the file.
		/// </summary>
		public static void ProcessApplicationParameters(string[] args, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			// With no arguments, only the default workspace can open, and only on a fresh start
			// with the DefaultWorkSpace feature authorized; a running instance keeps its current
			// layout.
			if (args == null || args.Length == 0)
			{
				if (!isApplicationIsRunning && AuthorizationService.Instance.IsAuthorized(FeatureType.DefaultWorkSpace))
				{
					HandleOpeningDefaultWorkSpace();
				}
				return;
			}

			//Note, the first argument will be always the file path
			if (args[0].StartsWith("tickerchartlive:", StringComparison.InvariantCultureIgnoreCase))
			{
				// The scheme test comes before any file test because a link is not a path that
				// FileInfo could check; the prefix match ignores case, so an upper-case scheme is
				// handled the same way.
				HandleTickerChartLiveProtocol(args, isApplicationIsRunning, hasAnOpenModal);
				return;
			}

			// A path that does not exist is dropped without a trace: no default workspace, no
			// pending task and no message.
			var tmpFileInfo = new FileInfo(args[0]);
			if(!tmpFileInfo.Exists) return;
			// A workspace file returns before the default workspace step, because opening it takes
			// the place of the default one; every other file type gets the default workspace first
			// on a fresh start.
			if (tmpFileInfo.Extension.Equals(FilesPaths.WORKSPACE_EXTENSION,StringComparison.InvariantCultureIgnoreCase))
			{
				HandleWorkSpaceFileOpening(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
				return;
			}

			// This runs even when the extension matches none of the branches below, so on a fresh
			// start an unknown file type still opens the default workspace and nothing else.
			if (!isApplicationIsRunning && AuthorizationService.Instance.IsAuthorized(FeatureType.DefaultWorkSpace))
			{
				HandleOpeningDefaultWorkSpace();
			}

			// Extensions are compared ignoring case, so an extension that differs from a constant
			// only in letter case takes the same branch; one that matches no branch falls through
			// with no effect.
			if (tmpFileInfo.Extension.Equals(FilesPaths.ICHR_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningICHRFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}
			else if (tmpFileInfo.Extension.Equals(FilesPaths.SINGLE_LIVE_WATCHLIST_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningSingleWatchlistFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}
			else if (tmpFileInfo.Extension.Equals(FilesPaths.LIVE_SINGLE_TECHNICAL_STRATEGY_EXTENSION, StringComparison.InvariantCultureIgnoreCase) ||
					 tmpFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SINGLE_TECHNICAL_STRATEGY_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningTechnicalStrategyFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}
			else if (tmpFileInfo.Extension.Equals(FilesPaths.LIVE_SINGLE_FINANCIAL_COLUMNS_EXTENSION, StringComparison.InvariantCultureIgnoreCase) ||
					 tmpFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SINGLE_FINANCIAL_COLUMNS_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningFinancialColumnFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}
			else if (tmpFileInfo.Extension.Equals(FilesPaths.LIVE_SINGLE_CUSTOM_COLUMN_EXTENSION, StringComparison.InvariantCultureIgnoreCase) ||
					 tmpFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SINGLE_CUSTOM_COLUMN_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningCustomColumnFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}
			else if (tmpFileInfo.Extension.Equals(FilesPaths.LIVE_SINGLE_FILTER_EXTENSION, StringComparison.InvariantCultureIgnoreCase) ||
					 tmpFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SINGLE_FILTER_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningFilterFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}
			else if (tmpFileInfo.Extension.Equals(FilesPaths.LIVE_SINGLE_CUSTOM_INDICATOR_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningCustomIndicatorFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}
			else if (tmpFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_FREE_COLUMNS_EXTENSION, StringComparison.InvariantCultureIgnoreCase) ||
					 tmpFileInfo.Extension.Equals(FilesPaths.LIVE_MULTI_JSON_FREE_COLUMNS_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningFreeColumnFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}
			else if (tmpFileInfo.Extension.Equals(FilesPaths.LIVE_SINGLE_CONDITIONAL_FORMATTING_EXTENSION, StringComparison.InvariantCultureIgnoreCase) ||
					 tmpFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SINGLE_CONDITIONAL_FORMATTING_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
			{
				HandleOpeningConditionalFormatFile(tmpFileInfo, isApplicationIsRunning, hasAnOpenModal);
			}	
		}

		#region IsValidEncryptedFile
		/// <summary>
		/// Decrypts the file text and expects at least two lines, a user name line and then a file
		/// content line. It then asks WorkSpaceService.Manager.IsValidFileAuthentication to accept
		/// that pair. On success it returns true and hands back, through decryptedFileContent, the
		/// whole decrypted text with both lines and any further ones. On any rejection it returns
		/// false and leaves the out value null.
		/// </summary>
		public static bool IsValidEncryptedFile(string encryptedFileContent, out string decryptedFileContent)
		{
			// The out value is set to null first, so every false return below leaves it null.
			decryptedFileContent = null;
			// Null or empty input is rejected before decryption, so Decrypt is never called with
			// it.
			if (string.IsNullOrEmpty(encryptedFileContent)) return false;

			var finalContent = encryptedFileContent;
			finalContent = CryptographyUtils.Decrypt(finalContent);
			// Splitting uses Environment.NewLine, which is "\r\n" on Windows; decrypted text whose
			// lines end in a bare line feed stays a single token and fails the count check below.
			var finalContentTokens = finalContent.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			if (finalContentTokens.Length < 2) return false;
			// Each token is trimmed and lower-cased before its marker is removed, so the markers
			// match in any letter case; for example "#UserName:User1" gives "user1", and
			// "#FileContent: AbC " gives " abc", trimmed again to "abc".
			var userName = finalContentTokens[0].Trim().ToLower().Replace("#username:", "");
			var fileContent = finalContentTokens[1].Trim().ToLower().Replace("#filecontent:", "").Trim().ToLower();

			// The authentication check therefore only ever sees lower-case, trimmed values for
			// both the user name and the content.
			var isVaildFileAuthentication = WorkSpaceService.Manager.IsValidFileAuthentication(userName, fileContent);
			if (!isVaildFileAuthentication) return false;

			// The full decrypted text is returned, not just the content line, so callers receive
			// the marker lines as well.
			decryptedFileContent = finalContent;
			return true;
		}
		#endregion
		
		
		#region HandleTickerChartLiveProtocol
		/// <summary>
		/// Handles a launch link by reading its token query parameter and switching the login type
		/// to the URL-protocol kind. Any exception, for example a malformed link rejected by new
		/// Uri, is logged and swallowed. Changes made before the failure stay in place.
		/// </summary>
		private static void HandleTickerChartLiveProtocol(string[] args, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			try
			{
				// With a modal open, the link is ignored outright rather than queued, unlike most
				// file types.
				if (hasAnOpenModal) return;
				var uri = new Uri(args[0]);
				var protocolParamsCollection = HttpUtility.ParseQueryString(uri.Query);
				// The dictionary uses the default case-sensitive comparer, so only a parameter
				// spelled exactly "token" is found; a key repeated in the query reaches it as one
				// comma-joined value from the collection.
				var protocolParamsList = protocolParamsCollection.AllKeys.ToDictionary(key=>key,key=>protocolParamsCollection[key]);
				if (!protocolParamsList.ContainsKey("token")) return;
				var isApplicationVisitor = GlobalFlags.LoginType == AppLoginType.Visitor;
				var isConnectedToInternet = ApplicationStateService.Instance.IsConnectedToInternet;
				// A running instance that is online and signed in as a non-visitor ignores the
				// link and keeps its current session; a visitor, an offline instance or a fresh
				// start takes the token.
				if (isApplicationIsRunning && isConnectedToInternet && !isApplicationVisitor) return;
				TcAppSharedMethods.TokenTakenFromTickerChartURLPortocol = protocolParamsList["token"];
				// The previous login type is stored in the login settings before
				// GlobalFlags.LoginType is overwritten, so it remains known after the switch.
				ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.LastLoginType = GlobalFlags.LoginType;
				GlobalFlags.LoginType = AppLoginType.TickerChartURLPortocol;
				// Only a running instance opens the login dialog here; on a fresh start this
				// method stops after storing the token and the new login type.
				if (isApplicationIsRunning)
				{
					LoginService.Instance.ShowLoginDialog(LoginProcess.Auto);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region HandleOpeningDefaultWorkSpace
		/// <summary>
		/// Chooses what to open when no workspace file was given; any login type not listed in the
		/// switch opens nothing.
		/// </summary>
		private static void HandleOpeningDefaultWorkSpace()
		{
			// A visitor opens the visitor workspace, a user (by user name, by a browser token, or
			// subscribed, as the last login stored it) the last workspace or "my workspace".
			switch (GlobalFlags.LoginType)
			{
				case AppLoginType.Visitor:
					WorkSpaceService.Manager.OpenTarWorkSpace(WorkSpaceService.Manager.VISITOR_WORKSPACE_TAR_PATH,false);
					break;
				case AppLoginType.UserName:
				case AppLoginType.TickerChartURLPortocol:
				case AppLoginType.Subscribed:
					// A null or empty name from GetUserDefaultWorkSpaceName means no usable saved
					// folder, and the tar at MY_WORKSPACE_TAR_PATH is opened instead.
					var lastUsedWorkSpaceName = GetUserDefaultWorkSpaceName();
					if (!string.IsNullOrEmpty(lastUsedWorkSpaceName))
					{
						WorkSpaceService.Manager.SwitchToWorkSpace(lastUsedWorkSpaceName);
					}
					else
					{
						WorkSpaceService.Manager.OpenTarWorkSpace(WorkSpaceService.Manager.MY_WORKSPACE_TAR_PATH,false);
					}
					break;
			}
		}
		#endregion

		#region GetUserDefaultWorkSpaceName
		/// <summary>
		/// Returns the name of a saved workspace folder that still exists under
		/// WorkSpaceUtils.GetPathWorkSpaces(), or null. The current workspace name is compared with
		/// the hash of the visitor tar. When they match, the current name is not used and
		/// LastSubcribedWorkSpaceName is tried in its place.
		/// </summary>
		private static string GetUserDefaultWorkSpaceName()
		{
			var lastUsedWorkSpaceName = ApplicationStateService.Instance.ApplicationProperties.CurrentWorkSpaceName;
			// The path is built even when the name is null or empty; the IsNullOrEmpty test below
			// keeps such a path from counting as valid.
			var lastUsedWorkSpaceDirectory = WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar + lastUsedWorkSpaceName;
			var isVisitorWorkSpace = WorkSpaceUtils.GetWorkspaceTarHash(WorkSpaceService.Manager.VISITOR_WORKSPACE_TAR_PATH) == lastUsedWorkSpaceName;
			var isLastUsedWorkSpaceDirectoryIsValid = !String.IsNullOrEmpty(lastUsedWorkSpaceName) && Directory.Exists(lastUsedWorkSpaceDirectory);
			// Example: the current name equals the visitor hash and the subscribed name is empty,
			// so null is returned and the caller opens the my-workspace tar, even when the visitor
			// folder exists on disk.
			if (isVisitorWorkSpace)
			{
				var lastUsedTigerShareWorkSpaceName=
					ApplicationStateService.Instance.ApplicationProperties.LastSubcribedWorkSpaceName;
				var lastUsedSubscribedWorkSpaceDirectory = WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar + lastUsedTigerShareWorkSpaceName;
				var isLastUsedSubscribedWorkSpaceDirectoryIsValid = !String.IsNullOrEmpty(lastUsedTigerShareWorkSpaceName) && Directory.Exists(lastUsedSubscribedWorkSpaceDirectory);
				if (isLastUsedSubscribedWorkSpaceDirectoryIsValid) return lastUsedTigerShareWorkSpaceName;
				return null;
			}
			
			// For any name other than the visitor hash, the current name is kept only while its
			// folder exists; a deleted folder yields null.
			if (isLastUsedWorkSpaceDirectoryIsValid)
			{
				return lastUsedWorkSpaceName;
			}
			return null;
		}
		#endregion

		#region OPEN WorkSpaceFile
		/// <summary>
		/// Opens a workspace tar given at launch. A running instance with a modal open ignores the
		/// file. One without a modal comes to the front, checks WorkSpaceFiles, saves the current
		/// workspace and then opens the new one. A fresh start opens the file directly when
		/// authorized, or else queues it as an UnAuthorizedWorkSpace pending task.
		/// </summary>
		private static void HandleWorkSpaceFileOpening(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (hasAnOpenModal) return;
			if (isApplicationIsRunning)
			{
				#region Make sure the app is in front
				// A minimized main form is restored before Focus and Activate, so it is shown in
				// its normal state when activated.
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				// IsAuthorized fills reason, and the message receives it so it can state why the
				// feature is blocked.
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaceFiles, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.WorkSpaceFiles, TcAppSharedMethods.MainForm, reason);
					return;
				}
				// The current workspace is saved, then HandleSavingWorkSpaceTarIfNeeded runs, and
				// only then is the new tar opened; this order writes the current state before the
				// layout is replaced.
				WorkSpaceService.Manager.SaveCurrentWorkSpace();
				bool shouldExit;
				WorkSpaceService.Manager.HandleSavingWorkSpaceTarIfNeeded(out shouldExit);
				// When the saving step sets shouldExit, the new file is not opened and the current
				// workspace stays as it is.
				if (shouldExit) return;
				// The second argument is true only on this path, the running-instance case; the
				// fresh-start calls in this class pass false.
				WorkSpaceService.Manager.OpenTarWorkSpace(ConversionUtils.ToString(tmpFileInfo.FullName),true);
			}
			else
			{
				if (AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaceFiles))
				{
					WorkSpaceService.Manager.OpenTarWorkSpace(tmpFileInfo.FullName,false);
				}
				else
				{
					#region Queue Workspace File As A Pending Task
					// Identifier and Data both hold the full path, as in every pending task this
					// class queues.
					var pendingTask = new PendingTask();
					pendingTask.Type = PendingTaskType.UnAuthorizedWorkSpace;
					pendingTask.Identifier = tmpFileInfo.FullName;
					pendingTask.Data = tmpFileInfo.FullName;
					PendingTasksService.Instance.AddNewTask(pendingTask);
					#endregion
				}
			}
		}
		#endregion

		#region HandleOpeningICHRFile
		/// <summary>
		/// Opens a chart file. Unlike the import handlers below, it does not depend on internet
		/// state. A running instance with no modal opens the file now, and any other case queues a
		/// Chart pending task. Each branch logs its own server action.
		/// </summary>
		private static void HandleOpeningICHRFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && !hasAnOpenModal)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.OpenedFileFromIchrShortCut);
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				// The public overload repeats this check unless GlobalFlags.IsTrendPlus is set, in
				// which case only this first check applies on this path.
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OpeningIchrFile, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OpeningIchrFile, TcAppSharedMethods.MainForm, reason);
					return;
				}

				HandleOpeningICHRFile(ConversionUtils.ToString(tmpFileInfo.FullName));
			}
			else
			{
				// Reached on a fresh start and also when a running instance has a modal open, so
				// in both cases the chart is queued rather than dropped.
				ServerLogger.Instance.LogAction(ServerLogMessageType.AddedPendingTaskFromIchrShortCut);

				#region Queue ICHR File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.Chart;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}
		}
		#endregion

		#region HandleOpeningSingleWatchlistFile
		/// <summary>
		/// Imports a single watchlist file through UserWatchlistsDialog. It acts now only when the
		/// app is running, online and free of modals. Otherwise the file is queued as a Watchlist
		/// pending task, and that includes a running instance that is offline.
		/// </summary>
		private static void HandleOpeningSingleWatchlistFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && ApplicationStateService.Instance.IsConnectedToInternet && !hasAnOpenModal)
			{
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				#region Handle Limitation
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateNewWatchlistFromFile, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateNewWatchlistFromFile, TcAppSharedMethods.MainForm, reason);
					return;	
				}

				// Limit check: when the user already has at least MaxAllowedUserWatchlists
				// watchlists, the import also needs UserWatchlistsCount03. For example, with a
				// maximum of 3 and 3 existing, an unauthorized user gets the message; with 2
				// existing, that feature is not consulted.
				if (WatchlistsService.Instance.UserWatchlistsCount() >= WatchlistsService.Instance.MaxAllowedUserWatchlists && !AuthorizationService.Instance.IsAuthorized(FeatureType.UserWatchlistsCount03, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.UserWatchlistsCount03, TcAppSharedMethods.MainForm, reason);
					return;
				}
				#endregion

				// The dialog receives the path and does the import itself; ShowDialog blocks until
				// it closes, with the main form as its owner.
				var userWatchlistsDialog = new UserWatchlistsDialog();
				userWatchlistsDialog.WatchlistFileToImport = ConversionUtils.ToString(tmpFileInfo.FullName);
				userWatchlistsDialog.ShowDialog(TcAppSharedMethods.MainForm);
			}
			else
			{
				#region Queue SingleWatchlist File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.Watchlist;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}
		}
		#endregion

		#region HandleOpeningTechnicalStrategyFile
		/// <summary>
		/// Same pattern as the watchlist handler, gated on ImportTechnicalStrategy; both technical
		/// strategy extensions arrive here and reach the dialog through the same property.
		/// </summary>
		private static void HandleOpeningTechnicalStrategyFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && ApplicationStateService.Instance.IsConnectedToInternet && !hasAnOpenModal)
			{
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				#region Handle Limitation
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ImportTechnicalStrategy, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ImportTechnicalStrategy, TcAppSharedMethods.MainForm, reason);
					return;
				}
				#endregion

				var technicalStrategyDialog = new TechnicalStrategyDialog();
				technicalStrategyDialog.TechnicalStrategyFileToImport = ConversionUtils.ToString(tmpFileInfo.FullName);
				technicalStrategyDialog.ShowDialog(TcAppSharedMethods.MainForm);
			}
			else
			{
				#region Queue TechnicalStrategy File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.TechnicalStrategy;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}
		}
		#endregion

		#region HandleOpeningFinancialColumnFile
		/// <summary>
		/// Financial column import, gated on ImportFinancialColumn; the offline, busy-with-a-modal
		/// and fresh-start cases queue a FinancialColumn pending task.
		/// </summary>
		private static void HandleOpeningFinancialColumnFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && ApplicationStateService.Instance.IsConnectedToInternet && !hasAnOpenModal)
			{
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				#region Handle Limitation
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ImportFinancialColumn, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ImportFinancialColumn, TcAppSharedMethods.MainForm, reason);
					return;
				}
				#endregion

				var financialColumnDialog = new FinancialColumnDialog();
				financialColumnDialog.FinancialColumnFileToImport = ConversionUtils.ToString(tmpFileInfo.FullName);
				financialColumnDialog.ShowDialog(TcAppSharedMethods.MainForm);
			}
			else
			{
				#region Queue FinancialColumn File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.FinancialColumn;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}
		}
		#endregion


		#region HandleOpeningCustomColumnFile
		/// <summary>
		/// Custom column import, gated on ImportCustomColumn; both custom column extensions share
		/// this dialog and the CustomColumn pending task type.
		/// </summary>
		private static void HandleOpeningCustomColumnFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && ApplicationStateService.Instance.IsConnectedToInternet && !hasAnOpenModal)
			{
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				#region Handle Limitation
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ImportCustomColumn, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ImportCustomColumn, TcAppSharedMethods.MainForm, reason);
					return;
				}
				#endregion

				var customColumnDialog = new CustomColumnDialog();
				customColumnDialog.CustomColumnFileToImport = ConversionUtils.ToString(tmpFileInfo.FullName);
				customColumnDialog.ShowDialog(TcAppSharedMethods.MainForm);
			}
			else
			{
				#region Queue CustomColumn File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.CustomColumn;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}
		}
		#endregion

		#region HandleOpeningFilterFile
		/// <summary>
		/// Filter import, gated on ImportFilter; a file that cannot be handled now is queued as a
		/// Filter pending task.
		/// </summary>
		private static void HandleOpeningFilterFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && ApplicationStateService.Instance.IsConnectedToInternet && !hasAnOpenModal)
			{
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				#region Handle Limitation
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ImportFilter, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ImportFilter, TcAppSharedMethods.MainForm, reason);
					return;
				}
				#endregion

				// The filter file goes to NewConditionDialog, built with a null argument, through
				// its ConditionFileToImport property.
				var conditionDialog = new NewConditionDialog(null);
				conditionDialog.ConditionFileToImport = ConversionUtils.ToString(tmpFileInfo.FullName);
				conditionDialog.ShowDialog(TcAppSharedMethods.MainForm);
			}
			else
			{
				#region Queue Filter File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.Filter;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}
			
		}
		#endregion

		#region HandleOpeningCustomIndicatorFile
		/// <summary>
		/// Custom indicator import, gated on ImportCustomIndicator; the path travels inside an
		/// IndicatorBuilderDetails instead of being set on a dialog directly.
		/// </summary>
		private static void HandleOpeningCustomIndicatorFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && ApplicationStateService.Instance.IsConnectedToInternet && !hasAnOpenModal)
			{
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				#region Handle Limitation
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ImportCustomIndicator, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ImportCustomIndicator, TcAppSharedMethods.MainForm, reason);
					return;
				}
				#endregion

				var indicatorBuilderDetails = new IndicatorBuilderDetails();
				indicatorBuilderDetails.CustomIndicatorFileToImport = ConversionUtils.ToString(tmpFileInfo.FullName);
				// The indicator builder is opened through ZenraNixFormulasOperation with the main
				// form as owner, not by showing a dialog from this class.
				ZenraNixFormulasOperation.Instance.OpenIndicatorBuilder(TcAppSharedMethods.MainForm, indicatorBuilderDetails);
			}
			else
			{
				#region Queue CustomIndicator File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.CustomIndicator;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}

		}
		#endregion

		#region HandleOpeningFreeColumnFile
		/// <summary>
		/// Free column import, gated on ImportFreeColumn; both the single and multi JSON free
		/// column extensions reach this one dialog.
		/// </summary>
		private static void HandleOpeningFreeColumnFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && ApplicationStateService.Instance.IsConnectedToInternet && !hasAnOpenModal)
			{
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				#region Handle Limitation
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ImportFreeColumn, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ImportFreeColumn, TcAppSharedMethods.MainForm, reason);
					return;
				}
				#endregion

				var freeColumnDialog = new FreeColumnDialog();
				freeColumnDialog.FreeColumnFileToImport = ConversionUtils.ToString(tmpFileInfo.FullName);
				freeColumnDialog.ShowDialog(TcAppSharedMethods.MainForm);
			}
			else
			{
				#region Queue FreeColumn File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.FreeColumn;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}
		}
		#endregion

		#region HandleOpeningConditionalFormatFile
		/// <summary>
		/// Conditional formatting import, gated on ImportConditionalFormatting; unhandled cases
		/// queue a ConditionalFormat pending task.
		/// </summary>
		private static void HandleOpeningConditionalFormatFile(FileInfo tmpFileInfo, bool isApplicationIsRunning, bool hasAnOpenModal)
		{
			if (isApplicationIsRunning && ApplicationStateService.Instance.IsConnectedToInternet && !hasAnOpenModal)
			{
				#region Make sure the app is in front
				if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
				{
					Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
				}
				TcAppSharedMethods.MainForm.Focus();
				TcAppSharedMethods.MainForm.Activate();
				#endregion

				#region Handle Limitation
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ImportConditionalFormatting, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ImportConditionalFormatting, TcAppSharedMethods.MainForm, reason);
					return;
				}
				#endregion

				var conditionalFormattingDialog = new ConditionalFormattingDialog();
				conditionalFormattingDialog.ConditionalFormattingFileToImport = ConversionUtils.ToString(tmpFileInfo.FullName);
				conditionalFormattingDialog.ShowDialog(TcAppSharedMethods.MainForm);
			}
			else
			{
				#region Queue ConditionalFormat File As A Pending Task
				var pendingTask = new PendingTask();
				pendingTask.Type = PendingTaskType.ConditionalFormat;
				pendingTask.Identifier = tmpFileInfo.FullName;
				pendingTask.Data = tmpFileInfo.FullName;
				PendingTasksService.Instance.AddNewTask(pendingTask);
				#endregion
			}
		}
		#endregion

		#region PUBLIC METHODS
		#region HandleOpeningICHRFile
		/// <summary>
		/// Opens a chart file in a new chart window docked as a document. When
		/// GlobalFlags.IsTrendPlus is set, the path goes to ChartCenterScreen with no feature
		/// check; otherwise OpeningIchrFile must be authorized. The file is read as XML into
		/// ICHRFile, and its fields are copied into ChartScreenParams. Any exception, such as a
		/// missing file or XML that does not match ICHRFile, is logged, and no window opens.
		/// </summary>
		public static void HandleOpeningICHRFile(string filePath)
		{
			try
			{
				#region Handle Limitation In Case I Not Opened From Command Line
				UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
				#region Handle TrendPlus
				if (GlobalFlags.IsTrendPlus)
				{
					ChartCenterScreen.Instance.OpenICHRFile(filePath);
					return;
				}
				#endregion

				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OpeningIchrFile, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OpeningIchrFile, TcAppSharedMethods.MainForm, reason);
					return;
				} 
				#endregion

				ChartScreenParams chartScreenParams = null;
				// The file is opened read-only with FileShare.Read, so other readers can keep it
				// open at the same time.
				using (Stream iChartFileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.None))
				{
					using (var reader = new StreamReader(iChartFileStream))
					{
						var iChartFileXmlSerializer = new XmlSerializer(typeof(ICHRFile));// Create XmlSerializer object
						var iChartFile = (ICHRFile)iChartFileXmlSerializer.Deserialize(reader); // Deserialize the iChartFile file
						// Symbol, chart persistor, interval, repeat and extend ratio are copied as
						// they are; only Period is converted.
						chartScreenParams = new ChartScreenParams();
						chartScreenParams.CompanySymbol = iChartFile.Symbol;
						chartScreenParams.DockState = TickerChartDocking.Docking.DockState.Document;
						chartScreenParams.ChartPersistor = iChartFile.ChartPersistor;
						chartScreenParams.Interval = iChartFile.Interval;
						chartScreenParams.IntervalRepeat = iChartFile.IntervalRepeat;
						// iChartFile.Period goes through the PeriodInfo constructor rather than
						// being assigned directly.
						chartScreenParams.Period = new Services.ChartPeriods.PeriodInfo(iChartFile.Period);
						chartScreenParams.ExtendRatio = iChartFile.ExtendRatio;
					}
				}
				// Called after both using blocks end, so the file handle is released before the
				// window opens; an exception above skips this line, so chartScreenParams is set
				// whenever it runs.
				DockableScreensService.Instance.OpenDockableWindow(chartScreenParams);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion
		#endregion

	}
	#endregion
}
