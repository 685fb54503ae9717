// Stand-in for the sign-in service's client library, which can't be had here. It connects
// nowhere: it knows only the accounts listed in the environment variable SM_ACCOUNTS, as
// "id:password" pairs split by commas (SM_ACCOUNTS="admin:1234"), and keeps its sessions in memory.
using System;
using System.Collections.Generic;

namespace SMAuthentication
{
    public class LoginResponse
    {
        public string SessionId { get; set; }
    }

    public static class SMAuthenticationService
    {
        static readonly HashSet<string> sessions = new HashSet<string>();

        public static LoginResponse Login(string address, int port, string id, string password)
        {
            return new LoginResponse { SessionId = XLogin(address, port, id, password) };
        }

        /// <summary>
        /// A new session id for a listed account with its password, else an empty one.
        /// </summary>
        public static string XLogin(string address, int port, string id, string password)
        {
            string accounts = Environment.GetEnvironmentVariable("SM_ACCOUNTS") ?? "";
            foreach (string account in accounts.Split(','))
            {
                if (account == id + ":" + password)
                {
                    string sessionId = Guid.NewGuid().ToString("N");
                    lock (sessions) { sessions.Add(sessionId); }
                    return sessionId;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Ends the session; the credential passed beside it is not checked.
        /// </summary>
        public static void XLogout(string address, int port, string credential, string sessionId)
        {
            lock (sessions) { sessions.Remove(sessionId); }
        }
    }
}
