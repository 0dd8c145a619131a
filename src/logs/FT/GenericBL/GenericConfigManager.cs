/*
 * Reads two app settings once, when the class is first used: the stack trace switch passed to
 * ErrorLog, and a comma-separated list turned into a lookup dictionary.
 */
using System.Collections.Generic;
using System.Configuration;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public static readonly string EXCEPTION_STACKTRACE_STATUS = ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"];
        public static readonly Dictionary<string, string> MANAGER_VERSION_INTEGRATED_10X_LIST = GetList(ConfigurationManager.AppSettings["MANAGER_VERSION_INTEGRATED_10X_LIST"]);

        private static Dictionary<string, string> GetList(string strList)
        {
            Dictionary<string, string> dictList = new Dictionary<string, string>();
            foreach (string strItem in strList.Split(','))
            {
                // Key and value are the same trimmed item, and the indexer overwrites instead of
                // throwing, so " a, b,a" yields two entries, a and b.
                dictList[strItem.Trim()] = strItem.Trim();
            }
            return dictList;
        }
    }
}
