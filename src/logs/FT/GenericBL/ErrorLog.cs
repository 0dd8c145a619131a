/*
 * Appends one error line per exception to the file at the ErrorLogPath setting's virtual path,
 * adding the stack trace only when the status argument is exactly "ON".
 */
using System;
using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace FT.GenericBL
{
    public static class ErrorLog
    {
        public static void WriteLog(string strPage, string strMethod, string strStackTraceStatus, Exception ex)
        {
            // Fields are pipe-separated: local time, page, method, then the exception message.
            string strLog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + strPage + " | " + strMethod + " | " + ex.Message + Environment.NewLine;
            if (strStackTraceStatus == "ON")
            {
                strLog += ex.StackTrace + Environment.NewLine;
            }
            File.AppendAllText(HostingEnvironment.MapPath(ConfigurationManager.AppSettings["ErrorLogPath"]), strLog);
        }
    }
}
