/*
 * Resolves the user behind the current request. The session key comes from the Key query value, or
 * else from session state, and is matched against user_sessions joined to users in the database
 * named by OMConString; the first row becomes a User. A match writes the key, dealer code and
 * group code back into session, so a later request without Key can reuse them. Each read of the
 * property runs the query again.
 */
using System;
using System.Data;
using System.Web;
using FT.TradingBL;

namespace FT
{
    public static class SessionManager
    {
        public static User GetLoggedinUser
        {
            get
            {
                HttpContext objContext = HttpContext.Current;
                string strKey = objContext.Request.QueryString["Key"];
                if (string.IsNullOrEmpty(strKey))
                {
                    strKey = Convert.ToString(objContext.Session["SessionID"]);
                }

                UserInfo objUserInfo = new UserInfo();
                DataTable dtbl = FT.GenericBL.CommonMethods.GetDataTable(objUserInfo.OMConString, "select u.user_id, u.group_id, u.user_code, u.group_code, u.manager_version from users u join user_sessions s on s.user_id = u.user_id and s.group_id = u.group_id where s.session_id = @p0", strKey);
                if (dtbl.Rows.Count == 0)
                {
                    // No matching row yields null and leaves session state untouched.
                    return null;
                }

                User objUser = new User();
                objUser.UserId = Convert.ToString(dtbl.Rows[0]["user_id"]);
                objUser.GroupId = Convert.ToString(dtbl.Rows[0]["group_id"]);
                objUser.UserCode = Convert.ToString(dtbl.Rows[0]["user_code"]);
                objUser.GroupCode = Convert.ToString(dtbl.Rows[0]["group_code"]);
                objUser.ManagerVersion = Convert.ToString(dtbl.Rows[0]["manager_version"]);
                objUser.UserInfo = objUserInfo;

                objContext.Session["SessionID"] = strKey;
                objContext.Session["DealerCode"] = objUser.UserCode;
                objContext.Session["GroupCode"] = objUser.GroupCode;
                return objUser;
            }
        }
    }
}
