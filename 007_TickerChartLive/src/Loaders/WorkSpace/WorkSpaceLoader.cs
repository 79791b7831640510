/*
 * Uploads workspace files through WorkSpaceHttpRequests. Each method first derives a signature
 * string from the file bytes, then fills a DataRequest with that signature and the current
 * authorization token. Perform runs the matching request method, and its flags are returned as a
 * LoaderResponse<bool>. Exceptions are logged and reported as failure.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Loaders.WorkSpace
{
    public class WorkSpaceLoader
    {
        private WorkSpaceHttpRequests _httpRequests;

        public WorkSpaceLoader()
        {
            _httpRequests = new WorkSpaceHttpRequests();
        }

        public LoaderResponse<bool> UploadSecuredWorkSpaceFile(string filePath, string workspaceName, byte[] fileBytes, string receiverEmail)
        {
            try
            {
                // The signature is the lowercase hex MD5 of fileBytes, followed by receiverEmail
                // and then SECURITY_STRING. That whole string is hashed again and lowercased. Only
                // fileBytes is hashed; the uploaded file is read from filePath, so the two must
                // match for the signature to describe the sent file.
                string securityCode = CryptographyUtils.ComputeMD5(fileBytes);
                // The hex is lowercased before the email is appended. The second hash covers these
                // exact characters, so a change in case or order gives a different signature.
                securityCode = securityCode.ToLower();
                securityCode += receiverEmail;
                securityCode += Constants.SECURITY_STRING;
                securityCode = CryptographyUtils.ComputeMD5(securityCode);
                securityCode = securityCode.ToLower();
                var request = new DataRequest();
                request.MethodName = _httpRequests.UploadSecuredWorkSpaceFileHttpRequest;
                request.Parameters.Add(Constants.AUTHORIZATION_KEY, AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add(Constants.FILE_PATH_KEY, filePath);
                // The request name is the workspace name with WORKSPACE_EXTENSION appended.
                request.Parameters.Add(Constants.REQUEST_NAME_KEY, string.Format("{0}{1}", workspaceName, FilesPaths.WORKSPACE_EXTENSION));
                request.Parameters.Add(Constants.USER_SIGNATURE_KEY, securityCode);
                request.Parameters.Add(Constants.RECEIVER_EMAIL_KEY, receiverEmail);
                request.Perform();
                // The payload is the success flag itself.
                return new LoaderResponse<bool>(request.IsSuccess, request.IsSessionExpired, request.IsSuccess);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Uploads the workspace with the same two-step MD5 signature but no receiver email:
        /// MD5(lowercase MD5(fileBytes) + SECURITY_STRING), lowercased.
        /// </summary>
        public LoaderResponse<bool> UploadWorkSpaceSilently(string fileName,byte[] fileBytes)
        {
            try
            {
                string securityCode = CryptographyUtils.ComputeMD5(fileBytes);
                securityCode = securityCode.ToLower();
                securityCode += Constants.SECURITY_STRING;
                securityCode = CryptographyUtils.ComputeMD5(securityCode);
                securityCode = securityCode.ToLower();
                var request = new DataRequest();
                request.MethodName = _httpRequests.UploadWorkSpaceSilentlyHttpRequest;
                request.Parameters.Add(Constants.AUTHORIZATION_KEY, AuthorizationSessionService.Instance.AuthorizationToken);
                // fileName is stored under REQUEST_NAME_KEY, and the request method uses it as the
                // path of the file to upload. It must therefore point to a readable file.
                request.Parameters.Add(Constants.REQUEST_NAME_KEY, fileName);
                request.Parameters.Add(Constants.USER_SIGNATURE_KEY, securityCode);
                request.Perform();
                return new LoaderResponse<bool>(request.IsSuccess, request.IsSessionExpired, request.IsSuccess);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Reached only after a logged exception. It reports failure without marking the
            // session as expired.
            return new LoaderResponse<bool>(false, false, false);
        }

    }
}
