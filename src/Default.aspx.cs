/*
 * Checks a time-limited, encrypted camera link before the page is served. It reads the camera id,
 * user id, password and time from the query string and decrypts the last three. Both the id and
 * the password must carry the same timestamp as the time value, and that timestamp must lie within
 * LinkMinutes of server time. The credentials are then confirmed by logging in to the configured
 * SM service and logging out at once. Any failure redirects to Error.aspx with a message.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CommonLib;
using System.Web.Configuration;

namespace CGIServer
{
    public partial class Default : System.Web.UI.Page
    {
        public string strCameraUid = "";
        /// <summary>
        /// Read once when the type is first used and shared by every request; a missing port
        /// setting gives 0, because Convert.ToInt32 returns 0 for null.
        /// </summary>
        private static string SMAddress = WebConfigurationManager.AppSettings["smAddress"];
        private static int SMPort = Convert.ToInt32(WebConfigurationManager.AppSettings["port"]);
        // A link is taken only this many minutes either side of the time it carries, so an old one can't be used again.
        private const int LinkMinutes = 5;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Marks the response as already expired and not cacheable, so each visit re-runs the
            // link check instead of reusing a stored page.
            Response.Expires = 0;
            Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
            Response.AddHeader("pragma", "no-cache");
            Response.AddHeader("cache-control", "private");
            Response.CacheControl = "no-cache";

            // Get current camera Id
            strCameraUid = Request.QueryString["camerauid"];
            
            // Get url parameters
            string ID = Request.QueryString["ID"];
            string PW = Request.QueryString["PW"];
            string cgiTime = Request.QueryString["Time"];

            var error = string.Empty;

            // Each check overwrites error, so when several values are missing the last one wins;
            // for example, missing ID and Time reports only the Time message.
            if (string.IsNullOrEmpty(strCameraUid))
            {
                error = "No camera Id provided.";
            }
            if (string.IsNullOrEmpty(ID))
            {
                error = "No user id provided.";
            }
            if (string.IsNullOrEmpty(PW))
            {
                error = "No password provided";
            }
            if (string.IsNullOrEmpty(cgiTime))
            {
                error = "No Time inform provided";
            }
            if (!string.IsNullOrEmpty(error))
            {
                // Redirect ends the response by throwing ThreadAbortException, so the decryption
                // below does not run with missing values.
                Response.Redirect("Error.aspx?error=" + error);
            }

            // Check time data
            try
            {
                var townyVersion = "v1.31";
                var strDecypted_id = SSMAESEncryption.Cryptographer.Decrypt(ID);
                var strDecypted_pw = SSMAESEncryption.Cryptographer.Decrypt(PW);
                var strDecypted_cgiTime = SSMAESEncryption.Cryptographer.Decrypt(cgiTime);

                // The decrypted id and password are split as value,timestamp; text with no comma
                // makes index 1 throw, which falls to the generic catch below.
                var decId = strDecypted_id.Split(',');
                var decPw = strDecypted_pw.Split(',');
                var stringId = decId[0];
                var stringPw = decPw[0];

                DateTime linkTime;
                // Example: a link stamped 12:00:00 passes at 12:04:30 server time (4.5 minutes)
                // but fails at 12:06:00 (6 minutes); Math.Abs also rejects stamps more than five
                // minutes in the future.
                if (strDecypted_cgiTime.Equals(decId[1]) && strDecypted_cgiTime.Equals(decPw[1]) &&
                    DateTime.TryParseExact(strDecypted_cgiTime, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out linkTime) &&
                    Math.Abs((DateTime.Now - linkTime).TotalMinutes) <= LinkMinutes)
                {
                    if (townyVersion != "v1.13")
                    {
                        // The session serves only to prove the credentials; it is closed again on
                        // the next line.
                        var login = SMAuthentication.SMAuthenticationService.Login(Default.SMAddress, Default.SMPort, stringId, stringPw);

                        if (string.IsNullOrEmpty(login.SessionId))
                        {
                            error = "Invalid credentials provided.";
                            Response.Redirect("Error.aspx?error=" + error);
                        }

                        SMAuthentication.SMAuthenticationService.XLogout(Default.SMAddress, Default.SMPort, stringPw, login.SessionId);
                        
                    }
                    else
                    {
                        // Older Towny version
                        var sessionId = SMAuthentication.SMAuthenticationService.XLogin(Default.SMAddress, Default.SMPort, stringId, stringPw);

                        if (string.IsNullOrEmpty(sessionId))
                        {
                            error = "Invalid credentials provided.";
                            Response.Redirect("Error.aspx?error=" + error);
                        }

                        SMAuthentication.SMAuthenticationService.XLogout(Default.SMAddress, Default.SMPort, stringPw, sessionId);
                    }
                    
                }
                else
                {
                    error = "Invalid Time information";
                    Response.Redirect("Error.aspx?error=" + error);
                }

            }
            catch (System.Threading.ThreadAbortException)
            {
                // Rethrown so that the redirects inside the try are not caught by the general
                // handler and replaced with the unexpected-error message.
                throw;
            }
            catch (Exception)
            {
                Response.Redirect("Error.aspx?error=Unexpected error while validating the credentials.");
            }
        }
    }
}
