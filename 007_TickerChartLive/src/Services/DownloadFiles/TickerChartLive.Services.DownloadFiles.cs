/*
 * Downloads a file from a URL to a local path on a background thread and reports its progress to a
 * Windows Forms UI through caller-supplied delegates. Creating the helper starts the download at
 * once. The worker first picks a file name that does not exist yet, then reports Preparing and
 * Downloading, creates the target folder and runs the HTTP download. It ends by raising exactly
 * one of the cancelled, completed or error delegates. CancelRequest, called from another thread,
 * shares the cancel flag and the token source with the worker.
 */
using Common;
using Common.ServerLogger;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Services.DownloadFiles
{
    public class DownloadFilesHelper
    {
        #region Delegates

        public delegate void DelegateCallBack(string downloadedFileLocation);
        public delegate void DelegateStatusChanged(DownloadFilesStatus downloadFilesStatus);
        public delegate void DelegateRequestCancelled();
        public delegate void DelegateErrorOccured();
        private delegate void DelegateSampleDownlodeExportReport();
        #endregion Delegates

        #region Fields
        /// <summary>
        /// Set by CancelRequest and read by the worker after Download returns, so a cancelled
        /// download is reported as cancelled even if Download returned false.
        /// </summary>
        private bool cancelRequested;

        private readonly Form _caller;
        private readonly DelegateStatusChanged _delegateStatusChanged;
        private readonly DelegateRequestCancelled _delegateRequestCancelled;
        private readonly DelegateErrorOccured _delegateErrorOccured;
        private readonly DelegateCallBack _delegateCallBack;
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Not readonly because DownloadFiles replaces it with the numbered, unused path it finally
        /// writes to.
        /// </summary>
        private string _downloadLocation;
        private string _downloadURL;
        #endregion Fields

        /// <summary>
        /// Sets the flag before cancelling the token, so the worker sees the flag once the
        /// cancelled Download returns; any exception from Cancel, such as on a disposed source, is
        /// logged, not thrown.
        /// </summary>
        public void CancelRequest()
        {
            try
            {
                cancelRequested = true;

                // Cancel it
                _cancellationTokenSource.Cancel();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError( ex);
            }
        }

        #region Ctor
        /// <summary>
        /// Constructing the object starts the download, and all delegates and the token source must
        /// already be set because Start runs last; constructor exceptions are only logged.
        /// </summary>
        public DownloadFilesHelper(Form caller, DelegateStatusChanged delegateStatusChanged, DelegateRequestCancelled delegateRequestCancelled, DelegateErrorOccured delegateErrorOccured, DelegateCallBack delegateCallBack, string downloadLocation, string downloadURL, CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                _caller = caller;
                _delegateStatusChanged = delegateStatusChanged;
                _delegateRequestCancelled = delegateRequestCancelled;
                _delegateErrorOccured = delegateErrorOccured;
                _delegateCallBack = delegateCallBack;
                _downloadLocation = downloadLocation;
                _downloadURL = downloadURL;
                _cancellationTokenSource = cancellationTokenSource;
                Start();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError( ex);
            }
        }

        /// <summary>
        /// Runs DownloadFiles through the delegate's BeginInvoke so the constructor returns while
        /// the download continues on another thread.
        /// </summary>
        private void Start()
        {
            new DelegateSampleDownlodeExportReport(DownloadFiles)
                .BeginInvoke(null, null);

        }

        #endregion Ctor

        #region Private Methods

        private void DownloadFiles()
        {
            try
            {
                cancelRequested = false;


                // Status updates are sent only when the caller's window handle exists; Invoke on
                // the main form blocks the worker until the UI handler returns.
                if (_caller != null && _caller.IsHandleCreated)
                    TcAppSharedMethods.MainForm.Invoke(_delegateStatusChanged, DownloadFilesStatus.Preparing);



                //in case the file exist, increment the version
                var currentFile = _downloadLocation;
                FileInfo fi = new FileInfo(_downloadLocation);
                int version = 0;
                // Adds a growing number before the extension until the name is free: if report.csv
                // and report1-style names exist, version counts 1, 2, … and stops at the first
                // unused one; with no extension the number goes at the end.
                while (File.Exists(currentFile))
                {
                    version++;
                    currentFile = _downloadLocation.Substring(0, _downloadLocation.Length - fi.Extension.Length) + ConversionUtils.ToString(version) + fi.Extension;
                }
                _downloadLocation = currentFile;


                if (_caller != null && _caller.IsHandleCreated)
                    TcAppSharedMethods.MainForm.Invoke(_delegateStatusChanged, DownloadFilesStatus.Downloading);

                //in a new Thread, call the http request
                HttpDataRequest httpRequest = new HttpDataRequest();
                httpRequest.BaseURL = _downloadURL;
                // 60*60*24*1000 is 86,400,000, which is 24 hours if the value is in milliseconds.
                httpRequest.TimeOut = 60 * 60 * 24 * 1000;
                httpRequest.CancellationTokenSource = _cancellationTokenSource;

                //in case the file exist, delete it
                if (File.Exists(_downloadLocation))
                    File.Delete(_downloadLocation);

                //Create the directory
                FileInfo fileInfo = new FileInfo(_downloadLocation);

                // Download needs the folder to exist before it writes the file.
                if (!Directory.Exists(fileInfo.DirectoryName))
                    Directory.CreateDirectory(fileInfo.DirectoryName);

                var downloadStatus = httpRequest.Download(_downloadLocation);
                // Cancellation is checked first, so the success and error paths run only for an
                // uncancelled request.
                if (cancelRequested)
                {
                    if (_caller != null)
                        TcAppSharedMethods.MainForm.Invoke(_delegateRequestCancelled);

                    Application.DoEvents();
                }
                else
                {
                    if (downloadStatus)
                    {

                        // Unlike the other notifications, the completion callback uses BeginInvoke
                        // on the caller form, so the worker does not wait for it, and it gets the
                        // final numbered path.
                        if (_caller != null)
                            _caller.BeginInvoke(_delegateCallBack, _downloadLocation);
                    }
                    else
                        if (_caller != null)
                    {
                        TcAppSharedMethods.MainForm.Invoke(_delegateErrorOccured);
                        Application.DoEvents();
                    }

                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                // Any exception from the steps above leads here, so the error delegate runs
                // whether preparing, the folder, or the download failed.
                ServerLogger.Instance.LogInfoLocally("File doesn't exist :" + _downloadURL);
                if (_caller != null)
                {
                    TcAppSharedMethods.MainForm.Invoke(_delegateErrorOccured);
                    Application.DoEvents();
                }
            }

        }


        #endregion Private Methods

        #region DownloadFilesStatus
        public enum DownloadFilesStatus
        {
            Preparing,
            Downloading,
            /// <summary>
            /// Both aliases share the value of Downloading, so code cannot tell them apart from it.
            /// </summary>
            StartDownloadingFile = Downloading,
            DOWNLOADING = Downloading
        }
        #endregion DownloadFilesStatus
    }
}
