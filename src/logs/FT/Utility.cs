/*
 * Classifies the requesting browser from its user agent and builds stylesheet link tags under the
 * application's CSS folder.
 */
using System.Web;

namespace FT
{
    public static class Utility
    {
        public static bool IsMobileDevice()
        {
            // A missing user agent becomes empty, so both checks return false for it.
            string strAgent = HttpContext.Current.Request.UserAgent ?? "";
            return strAgent.Contains("Mobile") && !strAgent.Contains("iPad");
        }

        public static bool IsTabletDevice()
        {
            string strAgent = HttpContext.Current.Request.UserAgent ?? "";
            // This never agrees with IsMobileDevice: an iPad agent fails the mobile test, and so
            // does an Android agent without "Mobile".
            return strAgent.Contains("iPad") || (strAgent.Contains("Android") && !strAgent.Contains("Mobile"));
        }

        public static string IncludeCSS(string strName)
        {
            // The ~ path resolves against the application root, so "site" under an application at
            // /app gives /app/CSS/site.css.
            return "<link href=\"" + VirtualPathUtility.ToAbsolute("~/CSS/" + strName + ".css") + "\" rel=\"stylesheet\" type=\"text/css\" />";
        }
    }
}
