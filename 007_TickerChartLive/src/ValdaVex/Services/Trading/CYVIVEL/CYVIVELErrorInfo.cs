/*
 * Bundles an error message, a session-expired flag and an optional CYVIVELEncryptionKeyInfo into
 * one result object. On a new instance the message and key info are null and the flag is false, so
 * EncryptionKeyInfo has to be checked for null before use.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELErrorInfo
    {
        private string mErrorMessage;
        private bool mIsSessionExpired;
        private CYVIVELEncryptionKeyInfo mEncryptionKeyInfo;

        public string ErrorMessage
        {
            get { return mErrorMessage; }
            set { mErrorMessage = value; }
        }		

        public bool IsSessionExpired
        {
            get { return mIsSessionExpired; }
            set { mIsSessionExpired = value; }
        }		

        public CYVIVELEncryptionKeyInfo EncryptionKeyInfo
        {
            get { return mEncryptionKeyInfo; }
            set { mEncryptionKeyInfo = value; }
        }
        
                            		
		

    }
}
