using Common;
using ServerLogger = Common.ServerLogger;
using System;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.ScreenShot
{
    /// <summary>
    /// This class is responsible for making the loading operation for the Screen Shots
    /// </summary>
    public class ScreenShotLoader
    {
        private ScreenShotParse parser;
        private ScreenShotHttpRequests httpRequests;

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public ScreenShotLoader()
        {
            parser = new ScreenShotParse();
            httpRequests = new ScreenShotHttpRequests();
        }

        /// <summary>
        /// Uploads a Screen Shot image
        /// </summary>
        /// <param name="fileName">The File Name</param>
        /// <param name="fileBytes">The File Bytes</param>
        /// <returns>The uploaded file URI</returns>
        public LoaderResponse<string> UploadScreenShotImage(string fileName, byte[] fileBytes)
        {
            try
            {
                // The signature is MD5 of the image bytes, lowercased, with a fixed suffix
                // appended, then hashed and lowercased again; the server must rebuild the same
                // string, so neither the order nor the casing can change.
                string md5 = CryptographyUtils.ComputeMD5(fileBytes);                
                md5 = md5.ToLower();

                // The suffix is appended to the lowercase hex digest, not to the raw bytes.
                md5 = md5 + "9a184agk9dwefg3145247flk996465uioknj6426344r9ba3cb";
                md5 = CryptographyUtils.ComputeMD5(md5);                
                md5 = md5.ToLower();

                DataRequest request = new DataRequest();
                request.MethodName = httpRequests.UploadScreenShotImage;
                // The image bytes only feed the signature; just the token, the name and the
                // signature are added as parameters.
                request.Parameters.Add("AUT", AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("fileName", fileName);
                request.Parameters.Add("Signature", md5);

                JToken jsonResult = request.Perform();
                // A failed request keeps the session-expired flag so callers can tell an expired
                // login from other failures.
                if (!request.IsSuccess)
                    // It return le fail
                    return new LoaderResponse<string>(false, request.IsSessionExpired, null);

                // And Le Success!
                return new LoaderResponse<string>(true, false, parser.ParseUploadScreenShotImageResponse(jsonResult));
            }
            catch (Exception e)
            {
                // Exceptions are logged and fall through to a plain failure with no expiry flag.
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            // And Le Fail!
            return new LoaderResponse<string>(false, false, null);
        }
    }
}
