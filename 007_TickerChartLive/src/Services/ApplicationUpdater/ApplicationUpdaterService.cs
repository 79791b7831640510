/*
 * Runs the startup checks around the separate updater program and copies a bundled helper
 * executable. CopyUpdaterAndCheckNewUpdates first ends the process if the updater holds its named
 * mutex or if the start path lies in an updater working folder. It then takes the application
 * mutex named by MutexID, which must be set beforehand. The mutex is released when no updater file
 * exists, or the updater is started and the mutex released when a pending actions file is found; a
 * new-updaters folder without that file is deleted. Failures in the folder step are logged with
 * the OS version instead of thrown.
 */
using System;
namespace TickerChartLive.Services.ApplicationUpdater
{
	public class ApplicationUpdaterService
	{
		/// <summary>
		/// Name of the application mutex, read by CopyUpdaterAndCheckNewUpdates.
		/// </summary>
		public string MutexID;
		public byte[] Resources_TickerChartUpdater;
		public byte[] Resources_WinRos;
		private static ApplicationUpdaterService instance;
		public static ApplicationUpdaterService Instance
		{
			get
			{
				if (ApplicationUpdaterService.instance == null)
				{
					ApplicationUpdaterService.instance = new ApplicationUpdaterService();
				}
				return ApplicationUpdaterService.instance;
			}
		}
		private ApplicationUpdaterService()
		{
			bw.ajz.adtl();
		}
		public void CopyUpdaterAndCheckNewUpdates()
		{
			Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089715533));
			this.ExitIfUpdaterIsRunning();
			this.ExitIfRunningFromAnIntermediateUpdaterFolder();
			string updaterPath = Common.FilesPaths.PATH_TICKERCHART_UPDATER;
			bool createdNew = false;
			// initiallyOwned is true, so when createdNew is true this thread owns the mutex; false
			// means another process already holds the name.
			TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.ApplicationMutex = new System.Threading.Mutex(true, this.MutexID, out createdNew);
			if (!createdNew)
			{
				Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(bv.ajj.tE1kD1vbB(-1549677808 ^ -1547757314));
				if (!Common.GlobalFlags.inVisualStudio())
				{
					// Under Visual Studio a second instance keeps running instead of exiting.
					Environment.Exit(0);
				}
			}
			TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.TickerChartLoader_SName = global::My.Resources.Resources.TickerChartName;
			try
			{
				if (!System.IO.File.Exists(updaterPath))
				{
					// With no updater on disk, the mutex is released at once.
					TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.CloseApplicationMutex();
				}
			}
			catch (Exception)
			{
			}
			try
			{
				// The actions file that the upgrade dialog writes last, once every file is downloaded.
				string newUpdaterFilePath = Common.FilesPaths.PATH_ACTIONS_FILE;
				if (System.IO.Directory.Exists(Common.FilesPaths.PATH_NEW_UPDATERS_FOLDER))
				{
					// A pending actions file means an update is waiting. The updater is started
					// and the mutex released so the updater can take over. A folder without that
					// file is deleted.
					if (System.IO.File.Exists(newUpdaterFilePath))
					{
						this.StartUpdaterProcess();
						TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.CloseApplicationMutex();
					}
					else
					{
						// The delete is recursive and removes whatever the folder holds.
						System.IO.Directory.Delete(Common.FilesPaths.PATH_NEW_UPDATERS_FOLDER, true);
					}
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger logger = Common.ServerLogger.ServerLogger.Instance;
				string message = bv.ajj.tE1kD1vbB(955612057 ^ 954970087);
				OperatingSystem osVersion = Environment.OSVersion;
				string osVersionText;
				if (osVersion == null)
				{
					osVersionText = null;
				}
				else
				{
					osVersionText = osVersion.ToString();
				}
				logger.LogErrorMessage(message + osVersionText);
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
		private void StartUpdaterProcess()
		{
			Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(bv.ajj.tE1kD1vbB(0 - -169260964 ^ 168321896));
			string updaterPath = Common.FilesPaths.PATH_TICKERCHART_UPDATER;
			// A missing updater file is skipped without logging.
			if (!System.IO.File.Exists(updaterPath))
			{
				return;
			}
			System.Diagnostics.Process.Start(updaterPath);
		}
		private void ExitIfUpdaterIsRunning()
		{
			string mutexName = bv.ajj.tE1kD1vbB(2107136034 ^ 2105969872);
			// The mutex name depends on the product flag, and IsTrendPlus wins when both flags are
			// set.
			if (Common.GlobalFlags.IsTrendPlus)
			{
				mutexName = bv.ajj.tE1kD1vbB(592191197 ^ 592628619);
			}
			else if (Common.GlobalFlags.IsQuant)
			{
				mutexName = bv.ajj.tE1kD1vbB(1367462090 ^ 1369376014);
			}
			bool createdNew;
			System.Threading.Mutex mutex = new System.Threading.Mutex(true, mutexName, out createdNew);
			if (!createdNew)
			{
				Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -998063129));
				Environment.Exit(0);
				return;
			}
			// The mutex serves only as a probe. When this process created it, it is released and
			// closed at once so the name stays free for the updater.
			mutex.ReleaseMutex();
			mutex.Close();
		}
		private void ExitIfRunningFromAnIntermediateUpdaterFolder()
		{
			// Any one of the three path fragments is enough to exit.
			if (Common.FilesPaths.ApplicationStartUpPath.Contains(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 96551237)) || Common.FilesPaths.ApplicationStartUpPath.Contains(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084322922)) || Common.FilesPaths.ApplicationStartUpPath.Contains(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -763426668)))
			{
				Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138455705));
				Environment.Exit(0);
			}
		}
		public void CopyWinRosEXE()
		{
			try
			{
				if (this.Resources_WinRos == null)
				{
					return;
				}
				string winRosPath = Common.FilesPaths.PATH_TICKERCHART_WinRosEXE;
				// -1 never equals an array length, so a missing file is always written.
				long existingLength = -1L;
				if (System.IO.File.Exists(winRosPath))
				{
					existingLength = new System.IO.FileInfo(winRosPath).Length;
				}
				// Only the length is compared, so a file of the same length but different bytes is
				// left as it is.
				if (existingLength != this.Resources_WinRos.Length)
				{
					System.IO.File.WriteAllBytes(winRosPath, this.Resources_WinRos);
					Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.UpdatingWinrosVersion, "", "");
				}
			}
			catch (Exception ex)
			{
				// Write errors are logged and not rethrown.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
	}
}
