/*
 * Adds PKCE and an OpenID nonce to the OAuth2HttpRequest authorization-code flow. The constructor
 * draws a random verifier and nonce once per instance and hashes the verifier into an S256
 * challenge. The authorization URL carries the challenge, and the later token request sends the
 * verifier itself, so both steps must run on the same instance. The token endpoint's JSON reply is
 * flattened into a string dictionary for the base class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Common;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.Trading.Nordevio
{
    public class NordevioOAuth2HttpRequest : OAuth2HttpRequest
    {
        /// <summary>
        /// Fixed for the life of the instance: the verifier sent at token time must hash to the
        /// challenge sent in the authorization URL.
        /// </summary>
        private string codeVerifier;
        private string codeChallenge;
        private string codeChallengeMethod;
        private string nonce;

        public NordevioOAuth2HttpRequest(string clientId, string clientSecret, string scope, string authorizationUrl, string tokenUrl)
            : base(clientId, clientSecret, scope, authorizationUrl, tokenUrl)
        {
            nonce = RandomDataBase64Yrl(32);
            codeVerifier = RandomDataBase64Yrl(32);
            // The challenge is base64url of the SHA-256 of the verifier's ASCII text; 32 random
            // bytes give a 43-character verifier, and the 32-byte hash gives a 43-character
            // challenge.
            codeChallenge = Base64UrlEncodeNoPadding(Sha256(codeVerifier));
            codeChallengeMethod = "S256";
        }

        protected override string GetAuthorizationUrl(string authorizationUrl, string clientId, string redirectUrl, string scope)
        {
            // Only the redirect URL is escaped; the scope and client id go in as given, so they
            // must already be URL-safe. The nonce goes as OpenID's nonce: the state is the one
            // OAuth2HttpRequest.Start appends and checks on the way back.
            string authorizationRequestURI = string.Format("{0}?response_type=code&scope={1}&redirect_uri={2}&client_id={3}&nonce={4}&code_challenge={5}&code_challenge_method={6}", authorizationUrl, scope, Uri.EscapeDataString(redirectUrl), clientId, nonce, codeChallenge, codeChallengeMethod);
            return authorizationRequestURI;
        }

        protected override Dictionary<string, string> GetTokenInfo(string tokenUrl, string clientId, string clientSecret, string redirectUrl, string code)
        {

            LogState("GetTokenInfo");

            // Code, redirect URL and secret are escaped; client id and verifier are not, and the
            // verifier needs no escaping because it is base64url.
            string postData = string.Format("grant_type=authorization_code&code={0}&redirect_uri={1}&client_id={2}&code_verifier={3}&client_secret={4}",
               Uri.EscapeDataString(code), Uri.EscapeDataString(redirectUrl), clientId, codeVerifier, Uri.EscapeDataString(clientSecret));

            HttpDataRequest dataRequest = new HttpDataRequest();
            dataRequest.BaseURL = tokenUrl;
            dataRequest.RequestMethod = RequestMethod.POST;
            dataRequest.PostData = postData;
            dataRequest.IgnoreExtraFields = true;
            string response = dataRequest.Send();

            // Convert the JSON Response to an object we understand
            Dictionary<string, string> tokenInfo = JsonConvert.DeserializeObject<Dictionary<string, string>> (response);
            return tokenInfo;
        }

        private static string RandomDataBase64Yrl(uint length)
        {
            RNGCryptoServiceProvider rgen = new RNGCryptoServiceProvider();
            byte[] buffer = new Byte[length];
            rgen.GetBytes(buffer);
            return Base64UrlEncodeNoPadding(buffer);
        }

        private static byte[] Sha256(string inputStirng)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(inputStirng);
            SHA256Managed sha256 = new SHA256Managed();
            return sha256.ComputeHash(bytes);
        }

        /// <summary>
        /// Example: 32 bytes encode to 44 base64 characters ending in one '=', which is stripped to
        /// leave 43, and '+' and '/' become '-' and '_' so the text is URL-safe.
        /// </summary>
        private static string Base64UrlEncodeNoPadding(byte[] buffer)
        {
            string base64 = Convert.ToBase64String(buffer);
            // Converts base64 to base64url.
            base64 = base64.Replace("+", "-");
            base64 = base64.Replace("/", "_");
            // Strips padding.
            base64 = base64.Replace("=", string.Empty);
            return base64;
        }
    }
}
