/*
 * Controls the CGI web server's Windows service through cmd and NET, and reads or rewrites the
 * Listen port in its configuration file. The file path is built from the ServerRoot value stored
 * in the registry. A port change written by SetHTTPPort is expected to take effect once the
 * service is stopped and started again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

using CommonLib;

namespace CGIServer
{
    public static class WebViewerSetting
    {
        static String WebServiceName = "CGI_webserver";
        static String ConfName = "CGI_webserver.conf";
        // A Listen line, whether the file's lines end in CRLF or LF.
        static String ListenPattern = "(?m)^Listen \\d*";

        /// <summary>
        /// Starts cmd and returns without waiting, so the service may still be stopping when the
        /// call returns.
        /// </summary>
        public static void StopService()
        {
            using (Process p = new Process())
            {
                p.StartInfo.FileName = "cmd";
                p.StartInfo.Arguments = "/c NET stop " + WebServiceName;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
            }
        }

        public static void StartService()
        {
            
            using (Process p = new Process())
            {
                p.StartInfo.FileName = "cmd";
                p.StartInfo.Arguments = "/c NET start " + WebServiceName;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();   // 프로세스 시작
            }
        }

        /// <summary>
        /// Returns "" when the registry key is missing or reading it throws.
        /// </summary>
        private static String GetApachePath()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Apache Software Foundation\\Apache\\2.2.17"))
                {
                    if (key != null)
                    {
                        return (String)key.GetValue("ServerRoot");
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch (System.Exception)
            {
                return "";
            }

        }
        /// <summary>
        /// Reads "HttpPort" from SystemConfig, passing 4512 as the second argument.
        /// </summary>
        public static int GetMGConfigHttpPort()
        {
            return SystemConfig.GetValue("HttpPort", 4512);
        }
        public static int GetHTTPPort()
        {
            String ApachePath = GetApachePath();
            ApachePath = ApachePath + "\\conf\\" + ConfName;
            return GetHTTPPort(ApachePath);
        }
        public static bool SetHTTPPort(int port)
        {
            String ApachePath = GetApachePath();
            ApachePath = ApachePath + "\\conf\\" + ConfName;
            return SetHTTPPort(ApachePath, port);
        }
        private static int GetHTTPPort(String path)
        {
            try
            {
                String apacheFilestr = File.ReadAllText(path);
                // No match makes the conversion throw, and -1 is returned.
                Match match = Regex.Match(apacheFilestr, ListenPattern);
                // For a matched "Listen 8080" this leaves " 8080", and Convert.ToInt32 accepts the
                // leading space, giving 8080.
                String strHTTPPort = match.Value.Replace("Listen", "");
                return Convert.ToInt32(strHTTPPort);
            }
            catch (System.Exception)
            {
                return -1;
            }

        }
        private static bool SetHTTPPort(String path, int port)
        {
            try
            {
                String apacheFilestr = File.ReadAllText(path);
                // Replaces every such Listen line with the same port; with none the file is left
                // as it is and false is returned.
                if (!Regex.IsMatch(apacheFilestr, ListenPattern))
                {
                    return false;
                }
                // Only the matched "Listen" and its digits are replaced; anything after them on
                // the line is kept.
                apacheFilestr = Regex.Replace(apacheFilestr, ListenPattern, String.Format("Listen {0}", port));
                File.WriteAllText(path, apacheFilestr);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
           
        }
        public static bool IsRunningWin32Service()
        {
            return IsRunningWin32Service(WebServiceName);
        }
        public static bool IsRunningWin32Service(String strServiceName)
        {
            // NET start alone lists the started services, one a line.
            String output;
            using (Process p = new Process())
            {
                p.StartInfo.FileName = "cmd";
                p.StartInfo.Arguments = "/c NET start";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // Redirecting output requires UseShellExecute to be false.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                // The output is read fully before WaitForExit, so a full output pipe cannot stall
                // the child process.
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            foreach (String line in output.Split(new[] { '\r', '\n' }))
            {
                // A line matches only when its trimmed text equals the name exactly, ignoring
                // case; the empty pieces left by the split never match.
                if (String.Equals(line.Trim(), strServiceName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
