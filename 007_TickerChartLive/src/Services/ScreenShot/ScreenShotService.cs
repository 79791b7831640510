/*
 * Saves a chart bitmap as a PNG in the screenshot folder and uploads it through the screenshot
 * loader on a background thread, then passes the loader response to the main form's UI thread.
 * UploadSnapShot starts UploadSnapShotOnThisThread asynchronously through delegate BeginInvoke.
 * That method writes the file with WriteImageToFile, reads its bytes back and hands both path and
 * bytes to the loader. Each write clears the folder first, so only the latest screenshot is kept
 * on disk.
 */
using System;
using System.Linq;
using Common;
using System.IO;
using System.Drawing;
using TickerChartLive.Loaders.ScreenShot;
using TickerChartLive.Loaders.Base;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Services.ScreenShot
{
    public class ScreenShotService
    {
        #region Delegates
        /// <summary>
        /// Called on the UI thread with the upload result, including when the save or upload
        /// failed.
        /// </summary>
        public delegate void DelegateUploadSnapShotCallBack(LoaderResponse<String> response);
        #endregion

        #region Properties
        #region Singelton

        private static ScreenShotService instance = null;

        /// <summary>
        /// INSTANCE  
        /// </summary>
        public static ScreenShotService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScreenShotService();
                }
                return instance;
            }
        }
        #endregion Singelton

        private string ScreenShotsPath;

        private string ext;

        private ScreenShotLoader screenShotLoader;
        #endregion

        #region CTOR

        /// <summary>
        /// Prevents a default instance of the <see cref="ScreenShotService" /> class from being created.
        /// </summary>
        private ScreenShotService()
        {
            screenShotLoader = new ScreenShotLoader();
            ScreenShotsPath = FilesPaths.PATH_BASIC_SCREENSHOT;
            ext = ".png";
        }

        #endregion

        #region Methods

        /// <summary>
        /// Uploads the snap shot.
        /// </summary>
        /// <param name="chartImage">The chart image.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="callBack">The call back.</param>
        public void UploadSnapShot(Bitmap chartImage, string symbol, DelegateUploadSnapShotCallBack callBack)
        {
            new Action<Bitmap, string, DelegateUploadSnapShotCallBack>(UploadSnapShotOnThisThread).BeginInvoke(chartImage, symbol, callBack, null, null);
        }

        /// <summary>
        /// Uploads the snap shot on this thread.
        /// </summary>
        /// <param name="chartImage">The chart image.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="callBack">The call back.</param>
        private void UploadSnapShotOnThisThread(Bitmap chartImage, string symbol, DelegateUploadSnapShotCallBack callBack)
        {
            // Starts as a failure response with null data, so the callback still gets a non-null
            // response if writing, reading or uploading throws.
            LoaderResponse<string> dataToUploadResponse = new LoaderResponse<string>(false, false, null);
            try
            {
                string imagePath = WriteImageToFile(chartImage, symbol);
                // If WriteImageToFile failed and returned null, this throws; the catch logs it and
                // the failure response is sent instead.
                byte[] image = File.ReadAllBytes(imagePath);

                dataToUploadResponse = screenShotLoader.UploadScreenShotImage(imagePath, image);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Runs the callback on the UI thread through the main form, on success and failure
            // alike.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, dataToUploadResponse);

        }
  
        /// <summary>
        /// Writes the image to file.
        /// </summary>
        /// <param name="m">An image</param>
        /// <param name="symbol">The symbol.</param>
        public string WriteImageToFile(Bitmap m, string symbol)
        {
            try
            { 

                if (Directory.Exists(ScreenShotsPath))
                {
                    // A recursive delete of the whole folder removes every earlier screenshot,
                    // whatever its symbol.
                    Directory.Delete(ScreenShotsPath, true);
                }

                Directory.CreateDirectory(ScreenShotsPath);
                // For example, symbol "ABC" is saved as ScreenShotsPath plus the separator plus
                // "ABC.png", the same path returned below.
                m.Save(ScreenShotsPath + Path.DirectorySeparatorChar + symbol + ext, System.Drawing.Imaging.ImageFormat.Png);
                return ScreenShotsPath + Path.DirectorySeparatorChar + symbol + ext;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // A null return marks a failed write after the error is logged.
            return null;
        }

        #endregion

    }
}
