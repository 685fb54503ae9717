/*
 * Code-behind for the error page: it keeps browsers from caching the page and HTML-encodes the
 * "error" query value into errormsg for the markup to show.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;



namespace CGIServer
{
    public class Error : System.Web.UI.Page
    {
        public String errormsg = String.Empty;
        protected HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            // An absolute expiry one second in the past, together with the no-cache headers, makes
            // browsers fetch the page again instead of reusing a stored copy.
            Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
            Response.AddHeader("pragma", "no-cache");
            Response.AddHeader("cache-control", "private");
            Response.CacheControl = "no-cache";
            errormsg = HttpUtility.HtmlEncode(Request.QueryString["error"]);
        }

    }
}
