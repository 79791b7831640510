using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Common;
using HarmonyLib;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Community.PublishChart;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // What the loaders send with their requests.
    public class LoadersTests
    {
        // A broker sends the password RSA-encrypted with the public key (modulus and exponent in
        // hexadecimal) that it was given; the holder of the private key reads the password back.
        [Fact]
        public void PasswordEncryptedWithTheBrokersKeyIsReadByItsPrivateKey()
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                RSAParameters key = rsa.ExportParameters(false);
                string modulus = BitConverter.ToString(key.Modulus).Replace("-", "");
                string exponent = BitConverter.ToString(key.Exponent).Replace("-", "");

                string cipher = CryptographyUtils.EncryptRSA("p@ss word", modulus, exponent);

                byte[] bytes = new byte[cipher.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                    bytes[i] = Convert.ToByte(cipher.Substring(i * 2, 2), 16);
                Assert.Equal("p@ss word", Encoding.UTF8.GetString(rsa.Decrypt(bytes, false)));
            }
        }

        // The verification code goes out as the hex of its ASCII codes and the password hash as
        // SHA-1 hex.
        [Fact]
        public void VerificationCodeAndPasswordHashAreHex()
        {
            Assert.Equal("4131", CryptographyUtils.GetHexFromAsciiFromString("A1"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", CryptographyUtils.Sha1Hash("abc").ToLower());
        }

        // A query written already encoded in a request's address is rebuilt with the same values,
        // not encoded a second time.
        [Fact]
        public void AnEncodedQueryIsRebuiltWithTheSameValues()
        {
            var url = new HttpURL("http://localhost/Keys.dll/list?name=Saudi%20Aramco&q=a+b");
            url.AppendExtraQueryStringParameters(new clsHttpRequestParamsInfo("page", "2"));
            Assert.Equal("http://localhost/Keys.dll/list?name=Saudi%20Aramco&q=a%20b&page=2", url.ToString());
        }

        static Dictionary<string, object> published;

        // Stands in for the publish request: keeps what the loader hands it and sends nothing.
        static bool KeepPublished(Dictionary<string, object> args, ref JToken __result)
        {
            published = args;
            __result = null;
            return false;
        }

        // A Renko chart is published with its own repeat, as every other interval is.
        [Fact]
        public void ARenkoChartIsPublishedWithItsOwnRepeat()
        {
            StandIn.SignIn();
            var harmony = new Harmony("tests.publish-chart-args");
            harmony.Patch(typeof(PublishChartLoaderHttpRequests).GetMethod("PublishChartHttpRequest"), prefix: new HarmonyMethod(typeof(LoadersTests).GetMethod(nameof(KeepPublished), BindingFlags.Static | BindingFlags.NonPublic)));
            try
            {
                new PublishChartLoader().PublishChart(new PublishChartInfo { Intervals = EnumIntervals.kRenko, IntervalRepeat = 5 });
                Assert.Equal("renko", published["intervalType"]);
                Assert.Equal("5", published["intervalRepeat"]);
            }
            finally
            {
                harmony.UnpatchAll("tests.publish-chart-args");
            }
        }

        // A proxy set in the settings after the web clients were made carries their next requests
        // (each client kept the proxy it was made with).
        [Fact]
        public void AProxySetAfterTheClientsWereMadeCarriesTheirNextRequests()
        {
            StandIn.SignIn();
            var proxy = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            proxy.Start();
            var answer = new System.Threading.Thread(() =>
            {
                using (var client = proxy.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var reader = new System.IO.StreamReader(stream);
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 7\r\nConnection: close\r\n\r\nproxied");
                    stream.Write(reply, 0, reply.Length);
                }
            }) { IsBackground = true };
            answer.Start();
            var internet = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.InternetSettings;
            var rest = TickerChartLive.Loaders.Http.TCRestSharp.RestSharpService.Instance;
            try
            {
                rest.Execute(new HttpDataRequest { BaseURL = "http://proxied.invalid/a", IgnoreExtraFields = true });
                internet.IUseProxy = true;
                internet.ProxyName = "127.0.0.1";
                internet.ProxyPort = ((System.Net.IPEndPoint)proxy.LocalEndpoint).Port.ToString();
                rest.HandleProxySettingsChanged();
                Assert.Equal("proxied", rest.Execute(new HttpDataRequest { BaseURL = "http://proxied.invalid/a", IgnoreExtraFields = true }).Content);
            }
            finally
            {
                internet.IUseProxy = false;
                rest.HandleProxySettingsChanged();
                proxy.Stop();
            }
        }
    }
}
