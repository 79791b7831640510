using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace TickerChartUpdater
{
    public partial class frmUpdater
    {
        public frmUpdater()
        {
            try
            {
                bool firstInstance;

                // Ensure the process runs once and only once.
                applicationMutex = new System.Threading.Mutex(true, "TICKERCHART_LiveUpdater_4_0_0_IS_UNIQUE_SOFTWARE", out firstInstance);
                // A second copy exits at once, so two updaters never move the same folders at the
                // same time.
                if (!firstInstance)
                {
                    Environment.Exit(0);
                }

                // This call is required by the designer.
                InitializeComponent();

                // insure TickerChartLive not running
                while (clsUtilities.Instance.IsTickerChartLiveRunning())
                    System.Threading.Thread.Sleep(Convert.ToInt32(100));

                // insure that new updates folder is exist 
                if (!System.IO.Directory.Exists(m_NewUpdatesFolderPath))
                    throw new Exception("NewUpdates Folder is not exist");
                // open actionsFile and validate it
                string _ActionsFileStr = clsUtilities.Instance.ValidateActionsFile(System.IO.File.ReadAllText(m_ActionsFilePath));
                // The actions file is removed once it has been read, so a later run on the same
                // folder throws when reading it and goes straight to restore and cleanup.
                System.IO.File.Delete(m_ActionsFilePath);
                OrderedDictionary _CommandsList = clsUtilities.Instance.ConvertActionsFileToCommands(_ActionsFileStr);
                // insure all new update files completed and correct
                clsUtilities.Instance.InsureNewUpdateFilesAreCompleteAndCorrect(_CommandsList);
                // backup existing files
                // delete oldupdates and workingdlls directories the replaced by new updates
                try
                {
                    // Directory.Delete without the recursive flag removes only empty folders; a
                    // leftover non-empty folder throws here, before any file has been moved.
                    DeleteUpdateDirectoriesIfExist();
                }
                catch (Exception ex)
                {
                    throw new Exception("exception in deleting update directories " + ex.Message);
                }
                // create workingdlls Directory
                try
                {
                    System.IO.Directory.CreateDirectory(m_WorkingDllsFolderPath);
                }
                catch (Exception ex)
                {
                    throw new Exception("exception creating WorkingDlls directory " + ex.Message);
                }
                // Move exisiting dlls to workingdlls directory
                Move_WorkingDlls_To_WorkingDllsFolder();

                // move all files in workingdll to oldupdates directory
                // move all files in NewUpdates Directory to workingdll directory
                clsUtilities.MoveFolderWithRetry(m_WorkingDllsFolderPath, m_OldUpdatesFolderPath);
                // After this move, workingdlls holds the new files and oldupdates holds the
                // previous ones, which is the state FinishUpdate installs from.
                clsUtilities.MoveFolderWithRetry(m_NewUpdatesFolderPath, m_WorkingDllsFolderPath);
            }
            catch (Exception ex)
            {
                // Any failure above is only logged; the steps below always run, so the application
                // is restored and restarted either way.
                clsUtilities.Instance.LogErrors(ref ex);
            }

            // if working, old and new update folder are exist so some thing goes wrong
            // revert old update to it's position
            try
            {
                // This must run before DeleteAllFolders, because the files it installs still sit
                // in those folders.
                FinishUpdate();
            }
            catch (Exception ex)
            {
                clsUtilities.Instance.LogErrors(ref ex);
            }

            // delete all created directory in this update
            try
            {
                DeleteAllFolders();
            }
            catch (Exception ex)
            {
                clsUtilities.Instance.LogErrors(ref ex);
            }

            // end or restart application
            try
            {
                clsUtilities.Instance.StartTickerChartApplication();
            }
            catch (Exception ex)
            {
                clsUtilities.Instance.LogErrors(ref ex);
            }

            try
            {
                applicationMutex.ReleaseMutex();
                applicationMutex.Close();
            }
            catch (Exception ex)
            {
                clsUtilities.Instance.LogErrors(ref ex);
            }

            // The whole run happens in the constructor and ends the process here, so the
            // transparent form is never shown.
            Environment.Exit(0);

        }

        private void DeleteUpdateDirectoriesIfExist()
        {
            if (System.IO.Directory.Exists(m_WorkingDllsFolderPath))
            {
                System.IO.Directory.Delete(m_WorkingDllsFolderPath);
            }
            if (System.IO.Directory.Exists(m_OldUpdatesFolderPath))
            {
                System.IO.Directory.Delete(m_OldUpdatesFolderPath);
            }
        }

        private void Move_WorkingDlls_To_WorkingDllsFolder()
        {
            var _Files = System.IO.Directory.GetFiles(Application.StartupPath);

            foreach (var _File in _Files)
            {
                System.IO.FileInfo _FileInfo = new System.IO.FileInfo(_File);
                // These executables stay in the startup folder and are never moved aside; the
                // running updater's own file is among them.
                if (_FileInfo.Name.ToLower() == "TickerChartUpdater.exe".ToLower() | _FileInfo.Name.ToLower() == "Winros.exe".ToLower() | _FileInfo.Name.ToLower() == "TickerChart_TV7QS_ar.exe".ToLower())
                {
                }
                else if (_FileInfo.Name.ToLower() == "HashFiles.txt".ToLower() || _FileInfo.Name.ToLower() == "tickerchartHDS".ToLower() || _FileInfo.Extension.ToLower() == ".dll" || _FileInfo.Extension.ToLower() == ".config" || _FileInfo.Extension.ToLower() == ".xml" || _FileInfo.Extension.ToLower() == ".exe")
                {
                    string _SourceFilePath = _File;
                    // Files keep their names, so InstallNewDlls can move them back to the startup
                    // folder unchanged.
                    string _DestinationFilePath = m_WorkingDllsFolderPath + System.IO.Path.DirectorySeparatorChar + _FileInfo.Name;
                    clsUtilities.MoveFileWithRetry(_SourceFilePath, _DestinationFilePath);
                }
            }
        }

        private void DeleteAllFolders()
        {
            // Each folder is removed on its own, so one failure does not keep the others in place.
            try
            {
                if (System.IO.Directory.Exists(m_NewUpdatesFolderPath))
                    System.IO.Directory.Delete(m_NewUpdatesFolderPath, true);
            }
            catch (Exception)
            {
            }
            try
            {
                if (System.IO.Directory.Exists(m_OldUpdatesFolderPath))
                    System.IO.Directory.Delete(m_OldUpdatesFolderPath, true);
            }
            catch (Exception)
            {
            }
            try
            {
                if (System.IO.Directory.Exists(m_WorkingDllsFolderPath))
                    System.IO.Directory.Delete(m_WorkingDllsFolderPath, true);
            }
            catch (Exception)
            {
            }
        }

        private void FinishUpdate()
        {
            // If workingdlls exists, it holds either the new files after a full run or the current
            // files when a failure happened before the first folder move; either way they go back
            // to the startup folder. If only oldupdates exists, the failure came between the two
            // folder moves, so the previous files are put back.
            if (System.IO.Directory.Exists(m_WorkingDllsFolderPath))
                InstallNewDlls(m_WorkingDllsFolderPath);
            else if (System.IO.Directory.Exists(m_OldUpdatesFolderPath))
                InstallNewDlls(m_OldUpdatesFolderPath);
        }

        private void InstallNewDlls(string directoryPath)
        {
            // Files in subfolders go to the same subfolders of the startup folder, made when
            // missing; the emptied folders are then deleted by DeleteAllFolders.
            var _Files = System.IO.Directory.GetFiles(directoryPath, "*", System.IO.SearchOption.AllDirectories);
            foreach (var _File in _Files)
            {
                string _SourceFilePath = _File;
                string _DestinationFilePath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + _File.Substring(directoryPath.Length + 1);
                try
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(_DestinationFilePath));
                    if (System.IO.File.Exists(_DestinationFilePath))
                        System.IO.File.Delete(_DestinationFilePath);
                    clsUtilities.MoveFileWithRetry(_SourceFilePath, _DestinationFilePath);
                }
                catch (Exception ex)
                {
                    clsUtilities.Instance.LogErrors(ref ex);
                }
            }
        }
    }

}
