/*
 * Four OAuth signature methods: HMAC-SHA1, HMAC-SHA256, plaintext and RSA-SHA1, numbered 0 to 3.
 */
namespace RestSharp.Authenticators.OAuth
{
	public enum OAuthSignatureMethod
	{
		HmacSha1,

		HmacSha256,

		PlainText,

		RsaSha1
	}
}
