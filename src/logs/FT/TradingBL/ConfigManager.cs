/*
 * Exposes three trading-related app settings as static read-only strings, read once when the class
 * is first used; a missing key gives null.
 */
using System.Configuration;

namespace FT.TradingBL
{
    public static class ConfigManager
    {
        public static readonly string EXCHANGE_CAPTION = ConfigurationManager.AppSettings["EXCHANGE_CAPTION"];
        public static readonly string INTEGRATED_MANAGER_B2 = ConfigurationManager.AppSettings["INTEGRATED_MANAGER_B2"];
        public static readonly string _711_ACTIVE_STATUS = ConfigurationManager.AppSettings["_711_ACTIVE_STATUS"];
    }
}
