/*
 * Holds a flag for password encryption and the two parts of an RSA public key, the exponent and
 * the modulus. Both parts are kept as strings that the class neither parses nor checks. A new
 * instance has the flag false and both strings null.
 */
using System.Web;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELEncryptionKeyInfo
    {
        private bool mEnablePasswordEncryption;
        private string mRSA_PublicKeyExponent;
        private string mRSA_PublicKeyModulus;


        public bool EnablePasswordEncryption
        {
            get { return mEnablePasswordEncryption; }
            set { mEnablePasswordEncryption = value; }
        }		

        public string RSA_PublicKeyExponent
        {
            get { return mRSA_PublicKeyExponent; }
            set { mRSA_PublicKeyExponent = value; }
        }
        		

        public string RSA_PublicKeyModulus
        {
            get { return mRSA_PublicKeyModulus; }
            set { mRSA_PublicKeyModulus = value; }
        }
        		
		

    }
}
