/*
 * Checks the digest answers of RTSPManager: one against a fixed expected value, and one round trip
 * through the verifier.
 */
using CGIServer.Utility;
using Xunit;

namespace CGIServer.Tests
{
    public class RTSPManagerTests
    {
        [Fact]
        public void CreateDigestAuthEncodedText2GivesTheRfc2617Answer()
        {
            // The nine inputs include a nonce count, a client nonce and a qop of auth; changing
            // how any of them enters the hash changes the expected hex string.
            string response = RTSPManager.CreateDigestAuthEncodedText2("Mufasa", "Circle Of Life", "testrealm@host.com",
                "dcd98b7102dd2f0e8b11d0f600bfb0c093", "GET", "/dir/index.html", "00000001", "0a4f113b", "auth");
            Assert.Equal("6629fae49393a05397450978507c4ef1", response);
        }

        [Fact]
        public void VerifyAcceptsTheCreatedAnswerOnlyForItsPassword()
        {
            string response = RTSPManager.CreateDigestAuthEncodedText("admin", "1234", "cam", "abc123", "DESCRIBE", "rtsp://cam/1");
            Assert.True(RTSPManager.VerifyDigestAuthEncodedText(response, "admin", "1234", "cam", "abc123", "DESCRIBE", "rtsp://cam/1"));
            // A wrong password and a null answer must both give false rather than throw.
            Assert.False(RTSPManager.VerifyDigestAuthEncodedText(response, "admin", "4321", "cam", "abc123", "DESCRIBE", "rtsp://cam/1"));
            Assert.False(RTSPManager.VerifyDigestAuthEncodedText(null, "admin", "1234", "cam", "abc123", "DESCRIBE", "rtsp://cam/1"));
        }
    }
}
