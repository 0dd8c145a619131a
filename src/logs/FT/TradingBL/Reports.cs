/*
 * Serves the funds report. It lists the periodicities for which a user and group have funds rows
 * and fetches those rows for one periodicity, both through the shared query helper. It also posts
 * a pipe-delimited request message to an MSMQ queue and reports the outcome as a flag.
 */
using System;
using System.Data;
using System.Messaging;
using FT.GenericBL;

namespace FT.TradingBL
{
    public static class Reports
    {
        public static DataTable GetPeriodicites(string strConn, string strUserId, string strGroupId)
        {
            // Only periodicities with at least one funds_view row for this user and group appear,
            // ordered by number, and the columns are aliased to the names callers bind.
            return CommonMethods.GetDataTable(strConn, "select p.nperiodicity as \"nPeriodicity\", p.periodicity_name as \"PeriodicityName\" from periodicity p where exists (select 1 from funds_view f where f.nperiodicity = p.nperiodicity and f.user_id = @p0 and f.group_id = @p1) order by p.nperiodicity", strUserId, strGroupId);
        }

        public static string GenerateRMSQSRequest(string strConn, string strUserId, string strGroupId, string strDealerCode, string strGroupCode, int nRequestCode, string strMsmqPath, string strManagerVersion, string strExtra)
        {
            try
            {
                using (MessageQueue objQueue = new MessageQueue(strMsmqPath))
                {
                    // Fields join in a fixed order: U1, G1, D1, GC1, request 7, version v and
                    // extra x give "U1|G1|D1|GC1|7|v|x".
                    objQueue.Send(string.Join("|", new string[] { strUserId, strGroupId, strDealerCode, strGroupCode, nRequestCode.ToString(), strManagerVersion, strExtra }));
                }
                return "Y";
            }
            catch (Exception ex)
            {
                // A failure to open or send, such as a bad queue path, is logged and turned into
                // "N" instead of an exception; a completed send returns "Y".
                ErrorLog.WriteLog("Reports", "GenerateRMSQSRequest", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
                return "N";
            }
        }

        public static DataTable GetFundsView(string strConn, string strUserId, string strGroupId, long lngPeriodicity)
        {
            // Total is summed in SQL, and under standard SQL a null in trading, ipo or mf makes
            // Total null; rows keep the order of line_no.
            return CommonMethods.GetDataTable(strConn, "select add_less as \"AddLess\", particulars as \"Particulars\", trading as \"Trading\", ipo as \"IPO\", mf as \"MF\", trading + ipo + mf as \"Total\" from funds_view where user_id = @p0 and group_id = @p1 and nperiodicity = @p2 order by line_no", strUserId, strGroupId, lngPeriodicity);
        }
    }
}
