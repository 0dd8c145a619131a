/*
 * Finds the stored session id for a user, group and product code, returning the first row's value,
 * or an empty string when no row matches.
 */
using System;
using System.Data;
using FT.TradingBL;

namespace FT.iNetNet
{
    public static class CommonMethods
    {
        public static string GetSessionId(string strUserId, string strGroupId, int nProductCode)
        {
            DataTable dtbl = FT.GenericBL.CommonMethods.GetDataTable(new UserInfo().OMConString, "select session_id from user_sessions where user_id = @p0 and group_id = @p1 and product_code = @p2", strUserId, strGroupId, nProductCode);
            return dtbl.Rows.Count > 0 ? Convert.ToString(dtbl.Rows[0][0]) : "";
        }
    }
}
