/*
 * Runs the whole site as a separate process and drives it over HTTP. SiteFixture starts the site
 * once for the test class and waits until it answers. Each test builds a sign-in query whose id,
 * password and time are AES-encrypted with the same key and IV as Cryptographer. The test then
 * checks either the page itself or the redirect to the error page and its message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace CGIServer.Tests
{
    /// <summary>
    /// Starts the site with the README's start command and stops it with SIGTERM.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public const string Url = "http://127.0.0.1:8080/";
        readonly Process start;

        public SiteFixture()
        {
            // The directory four levels up from the test binary is taken as the project root,
            // where start.sh lives.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            var info = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = root, UseShellExecute = false };
            // SMAuthenticationService reads its accounts from this variable, so with this value
            // given to start.sh, viewer with the password secret is the only account that can sign
            // in.
            info.EnvironmentVariables["SM_ACCOUNTS"] = "viewer:secret";
            start = Process.Start(info);
            var watch = Stopwatch.StartNew();
            // Polls every half second, and gives up once start.sh has exited or three minutes have
            // passed.
            while (!Answers())
            {
                if (start.HasExited || watch.Elapsed > TimeSpan.FromMinutes(3)) throw new Exception("the site did not start");
                Thread.Sleep(500);
            }
        }

        static bool Answers()
        {
            // Get returns null when no response arrived at all, as happens while the site is still
            // starting, and a using block accepts null.
            using (HttpWebResponse response = SiteTests.Get("Error.aspx"))
            {
                return response != null && response.StatusCode == HttpStatusCode.OK;
            }
        }

        public void Dispose()
        {
            // Sends SIGTERM to the start.sh process, then waits up to 30 seconds for it to end.
            Process.Start("kill", "-TERM " + start.Id).WaitForExit();
            start.WaitForExit(30000);
        }
    }

    public class SiteTests : IClassFixture<SiteFixture>
    {
        const string Key = "000102030405060708090a0b0c0d0e0f", IV = "0f0e0d0c0b0a09080706050403020100";
        /// <summary>
        /// Taken once when the class loads and shared by every test, so all the encrypted values
        /// within a test carry the same time.
        /// </summary>
        static readonly string Time = DateTime.Now.ToString("yyyyMMddHHmmss");

        static byte[] Hex(string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return bytes;
        }

        /// <summary>
        /// The base64 text is escaped because its +, / and = would otherwise change meaning in a
        /// query string.
        /// </summary>
        static string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Hex(Key), Hex(IV)))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Uri.EscapeDataString(Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length)));
            }
        }

        internal static HttpWebResponse Get(string path)
        {
            var request = (HttpWebRequest)WebRequest.Create(SiteFixture.Url + path);
            // Redirects are not followed, so the tests can read the 302 status and its Location
            // header.
            request.AllowAutoRedirect = false;
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                // HttpWebRequest throws on error statuses, so the response carried by the
                // exception is returned instead; it is null when nothing answered.
                return (HttpWebResponse)e.Response;
            }
        }

        static string Body(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
        }

        static string SignIn(string camera, string id, string pw, string time)
        {
            // The parameters are joined as given, so an empty value still leaves its name in the
            // query.
            return "Default.aspx?camerauid=" + camera + "&ID=" + id + "&PW=" + pw + "&Time=" + time;
        }

        static void AssertRedirectsWith(string path, string error)
        {
            using (HttpWebResponse response = Get(path))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.EndsWith("Error.aspx?error=" + error, response.Headers["Location"]);
            }
        }

        [Fact]
        public void ListedAccountSeesTheCamera()
        {
            using (HttpWebResponse response = Get(SignIn("cam-7", Encrypt("viewer," + Time), Encrypt("secret," + Time), Encrypt(Time))))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("cam-7", Body(response));
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            AssertRedirectsWith(SignIn("cam-7", Encrypt("viewer," + Time), Encrypt("secrets," + Time), Encrypt(Time)),
                "Invalid credentials provided.");
        }

        [Theory]
        [InlineData("", "No camera Id provided.")]
        [InlineData("ID", "No user id provided.")]
        [InlineData("PW", "No password provided")]
        [InlineData("Time", "No Time inform provided")]
        public void MissingParameterIsNamed(string missing, string error)
        {
            // Each case blanks one parameter and keeps the others valid, so only the named one is
            // at fault.
            string path = SignIn(missing == "" ? "" : "cam-7", missing == "ID" ? "" : Encrypt("viewer," + Time),
                missing == "PW" ? "" : Encrypt("secret," + Time), missing == "Time" ? "" : Encrypt(Time));
            AssertRedirectsWith(path, error);
        }

        [Fact]
        public void TimesThatDoNotMatchOrAreOldAreRefused()
        {
            // In the first call the password carries a different time from the id and Time; in the
            // second, all three times match but are six minutes old; both must be refused.
            AssertRedirectsWith(SignIn("cam-7", Encrypt("viewer," + Time), Encrypt("secret,20261213093001"), Encrypt(Time)),
                "Invalid Time information");
            string old = DateTime.Now.AddMinutes(-6).ToString("yyyyMMddHHmmss");
            AssertRedirectsWith(SignIn("cam-7", Encrypt("viewer," + old), Encrypt("secret," + old), Encrypt(old)),
                "Invalid Time information");
        }

        [Fact]
        public void IdThatIsNotEncryptedIsAnUnexpectedError()
        {
            // A plain id can't be decrypted, and the site reports this as an unexpected error
            // rather than as bad credentials.
            AssertRedirectsWith(SignIn("cam-7", "viewer", Encrypt("secret," + Time), Encrypt(Time)),
                "Unexpected error while validating the credentials.");
        }

        [Fact]
        public void ErrorPageShowsTheErrorEncodedAndUncached()
        {
            // The page must HTML-encode the &, " and > taken from the query, and must send
            // no-cache headers.
            using (HttpWebResponse response = Get("Error.aspx?error=" + Uri.EscapeDataString("Tom & \"Jerry\" > 1")))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("Tom &amp; &quot;Jerry&quot; &gt; 1", Body(response));
                Assert.Equal("no-cache", response.Headers["Cache-Control"]);
                Assert.Contains("no-cache", response.Headers["Pragma"]);
            }
        }
    }
}
