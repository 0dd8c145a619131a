/*
 * Exposes the database connection string and the RMS queue path from app settings, reread on every
 * property access rather than cached.
 */
using System.Configuration;

namespace FT.TradingBL
{
    public class UserInfo
    {
        public string OMConString
        {
            get { return ConfigurationManager.AppSettings["OMConString"]; }
        }

        public string RMSMsmqpath
        {
            get { return ConfigurationManager.AppSettings["RMSMsmqpath"]; }
        }
    }
}
