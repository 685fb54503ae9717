/*
 * Exercises WebViewerSetting against the machine's real state: starting and stopping the service,
 * reading and rewriting the HTTP port in the server conf found through the registry, and reading
 * the MG config port. The port test works in a temporary server root and removes it afterwards,
 * along with any registry key it created.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace CGIServer.Tests
{
    // Runs with stubs/ first on PATH and MONO_IOMAP=all, as the README's test command sets them.
    public class WebViewerSettingTests
    {
        /// <summary>
        /// A start or stop may not take effect at once, so the state is polled every 100 ms for up
        /// to 20 seconds.
        /// </summary>
        static bool WaitForState(bool running)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                if (WebViewerSetting.IsRunningWin32Service() == running) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void StartAndStopServiceChangeItsState()
        {
            // A running service is stopped first, so that the start shows up as a change of state.
            if (WebViewerSetting.IsRunningWin32Service())
            {
                WebViewerSetting.StopService();
                Assert.True(WaitForState(false));
            }
            WebViewerSetting.StartService();
            Assert.True(WaitForState(true));
            // Passing a name checks that service instead, and CGI_web must not report itself
            // running.
            Assert.False(WebViewerSetting.IsRunningWin32Service("CGI_web"));
            WebViewerSetting.StopService();
            Assert.True(WaitForState(false));
        }

        [Fact]
        public void HttpPortIsReadAndRewrittenInTheConfUnderServerRoot()
        {
            const string foundationKey = @"SOFTWARE\Apache Software Foundation";
            // Remembers whether the key already existed, so the finally block deletes the tree
            // only when this test created it.
            bool hadKey = Registry.LocalMachine.OpenSubKey(foundationKey) != null;
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "conf"));
            string conf = Path.Combine(root, "conf", "CGI_webserver.conf");
            // GetHTTPPort reads the number after Listen. The whole file must come back unchanged
            // apart from that number, CRLF line ends included.
            string text = "ServerRoot \"{0}\"\r\nListen {1}\r\nLoadModule rewrite_module modules/mod_rewrite.so\r\n";
            File.WriteAllText(conf, String.Format(text, root, 8080));
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(foundationKey + @"\Apache\2.2.17"))
                {
                    key.SetValue("ServerRoot", root);
                }
                Assert.Equal(8080, WebViewerSetting.GetHTTPPort());
                Assert.True(WebViewerSetting.SetHTTPPort(9090));
                Assert.Equal(9090, WebViewerSetting.GetHTTPPort());
                Assert.Equal(String.Format(text, root, 9090), File.ReadAllText(conf));

                File.Delete(conf);
                // With the conf gone, reading gives -1 and writing gives false.
                Assert.Equal(-1, WebViewerSetting.GetHTTPPort());
                Assert.False(WebViewerSetting.SetHTTPPort(9090));
            }
            finally
            {
                if (!hadKey) Registry.LocalMachine.DeleteSubKeyTree(foundationKey, false);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void MGConfigHttpPortComesFromAppSettings()
        {
            // The test run's configuration must yield 8512 for this setting.
            Assert.Equal(8512, WebViewerSetting.GetMGConfigHttpPort());
        }
    }
}
