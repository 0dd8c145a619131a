/*
 * Shows a funds report in a grid control for a user identified either by query-string parameters
 * checked against a key or by the logged-in session user. Page_Load wires the grid control's row,
 * export and email events and then resolves the caller. On first load it either transfers to
 * FundsViewAdv.aspx or fills the periodicity list and binds the grid. BindFundsView re-reads the
 * caller's parameters on every call, sends a request through GenerateRMSQSRequest and fetches the
 * funds table only when that request returns "Y". The row handler formats, hides and localizes
 * each rendered row, and the export and email handlers rebind the grid and render it to an HTML
 * string for the grid control to send.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using FT.TradingBL;
using FT.GenericBL;

public partial class FundsView : FT.BasePage
{
    #region global declaration
    protected string strCSS = string.Empty;
    protected string strUserId = string.Empty;
    protected string strGroupId = string.Empty;
    protected string strDealerCode = string.Empty;
    protected string strGroupCode = string.Empty;
    protected string strKey = string.Empty;
    protected string strODINConn = string.Empty;
    protected string strRMSQSPath = string.Empty;
    protected string strExchangeCaption = string.Empty; 
    private string strProduct = string.Empty;
    /// <summary>
    /// Logged-in user, loaded from FT.SessionManager only when still null; the later identity and
    /// connection steps read from it.
    /// </summary>
    private User objUser;
    private UserInfo userinfo;
    /// <summary>
    /// Header row kept by the row handler; the data-row localization loop reads its cell count as
    /// the loop bound.
    /// </summary>
    private GridViewRow grdRow;
    protected bool IsMobileRequest;
    protected bool IsTabletRequest;
    /// <summary>
    /// Set from the Product query value: DIET gives 23, TWS gives 24 and CNT gives 26, and any
    /// other value leaves the current value (0 on a new request). Code 23 forces the key check even
    /// on mobile and tablet.
    /// </summary>
    protected int nProductCode;
    #endregion

    #region pageLoad
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            // The handlers are attached on every request, postbacks included, because event
            // subscriptions do not carry over between requests and the export, email and row
            // events fire on postbacks.
            FTReportGridUC1.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
            FTReportGridUC1.gvExportEvent += new EventHandler<ImageClickEventArgs>(FTReportGridUC1_gvExportEvent);
            FTReportGridUC1.gvEmailEvent += new EventHandler<EventArgs>(FTReportGridUC1_gvEmailEvent);
            IsMobileRequest = FT.Utility.IsMobileDevice();
            IsTabletRequest = FT.Utility.IsTabletDevice(); 
            strCSS = FT.Utility.IncludeCSS("Grid");

            if (IsMobileRequest || IsTabletRequest)
            {
                PMUC1.CreatePageMenu("Reports");
            }

            lblMessage.Text = "";

            strExchangeCaption = ConfigManager.EXCHANGE_CAPTION;


            // On postback the periodicity list keeps its posted value and rebinding happens in
            // btnSubmit_Click or the export and email handlers.
            if (!Page.IsPostBack)
            {

                if (Request.QueryString.Count > 0)
                {
                    GetFundsViewParameters();

                    // Mobile and tablet callers use the session user with no key, except DIET
                    // (code 23). Every other query-string caller must send a Key equal to
                    // GetSessionId(user, group, product).
                    if ((IsMobileRequest || IsTabletRequest) && nProductCode != 23)
                    {
                        if (objUser == null)
                        {
                            objUser = FT.SessionManager.GetLoggedinUser;
                        }
                        strODINConn = objUser.UserInfo.OMConString;
                    }
                    else
                    {

                        if (string.IsNullOrEmpty(strKey) || FT.iNetNet.CommonMethods.GetSessionId(strUserId, strGroupId, nProductCode) != strKey)
                        {
                            // The return leaves the periodicity list unbound and the grid empty,
                            // so the page shows only this message.
                            lblMessage.Text = "Key passed is incorrect or blank";
                            return;
                        }

                        if (objUser == null)
                        {
                            objUser = FT.SessionManager.GetLoggedinUser;
                        }
                        strODINConn = objUser.UserInfo.OMConString;
                    }
                }
                else
                {
                    // With no query string, identity comes entirely from the session user.
                    objUser = FT.SessionManager.GetLoggedinUser;
                    strUserId = objUser.UserId;
                    strGroupId = objUser.GroupId;
                    strODINConn = objUser.UserInfo.OMConString;
                }


                // Only desktop requests can be sent to the advanced page. Passing true keeps the
                // form and query string for the target page.
                if (IsMobileRequest == false && IsTabletRequest == false && CheckForIntegratedManager(objUser))
                {
                    Server.Transfer("~/Reports/FundsViewAdv.aspx", true);
                    return;
                }

                // The list must be bound before BindFundsView runs, because BindFundsView reads
                // the selected periodicity from it.
                cmbPeriodicity.DataSource = FT.TradingBL.Reports.GetPeriodicites(strODINConn,strUserId, strGroupId);
                cmbPeriodicity.DataTextField = "PeriodicityName";
                cmbPeriodicity.DataValueField = "nPeriodicity";
                cmbPeriodicity.DataBind();


                FTReportGridUC1.BindReportGrid(BindFundsView());
            }
            cmbPeriodicity.Focus();
        }

        catch (Exception Ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("FundsView.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }
    }

    #region Private Methods
    private void GetFundsViewParameters()
    {
        try
        {
            // Product is optional. Without it strProduct stays empty, nProductCode keeps its value
            // and the caller falls into the mobile or NetNet branch below.
            if (Request.QueryString["Product"] != null)//This is when we append this to any report in mobile
            {
                strProduct = Request.QueryString["Product"].Trim();
            }
            // The comparison trims the value and uppercases it, so "diet " or "Diet" both give 23.
            if (strProduct.Trim().ToUpper().Equals("DIET"))
            {
                nProductCode = 23;
            }
            else if (strProduct.Trim().ToUpper().Equals("CNT"))
            {
                nProductCode = 26;
            }
            else if (strProduct.Trim().ToUpper().Equals("TWS"))
            {
                nProductCode = 24;
            }
            if ((strProduct != null) && (strProduct.Trim().ToUpper() == "DIET"))
            {
                // For DIET, user, group and key come from the query string, but dealer and group
                // codes come from session values set elsewhere.
                strUserId = Convert.ToString(Request.QueryString["UserID"]);
                strGroupId = Convert.ToString(Request.QueryString["GroupId"]);
                strDealerCode = Convert.ToString(Session["DealerCode"]);
                strGroupCode = Convert.ToString(Session["GroupCode"]);
                strKey = Convert.ToString(Request.QueryString["Key"]);
                Session["SessionID"] = strKey;//This is done because while clicking on export to excel the Session["SessionID"] variable is lost
            }
            else if (IsMobileRequest || IsTabletRequest) //This is for tablet or Mobile
            {
                // Mobile and tablet callers take every identity value from the session user. The
                // key is cleared because no key check applies to them.
                if (objUser == null)
                    objUser = FT.SessionManager.GetLoggedinUser;
                strUserId = objUser.UserId;
                Session["UserID"] = strUserId;
                strGroupId = objUser.GroupId;
                strDealerCode = objUser.UserCode;
                strGroupCode = objUser.GroupCode;
                strKey = "";
            }
            else //This is for NetNet
            {
                // Desktop callers supply identity and key in the query string, and the user id is
                // stored in session for later requests.
                strUserId = Convert.ToString(Request.QueryString["UserId"]);
                Session["UserID"] = strUserId;
                strGroupId = Convert.ToString(Request.QueryString["GroupId"]);
                strDealerCode = Convert.ToString(Request.QueryString["DealerCode"]);
                strGroupCode = Convert.ToString(Request.QueryString["GroupCode"]);
                strKey = Convert.ToString(Request.QueryString["Key"]);
            }
        }
        catch (Exception Ex)
        {
            // A failure is only logged, so fields keep whatever values were assigned before it and
            // the caller goes on with them.
            FT.GenericBL.ErrorLog.WriteLog("FundsView.aspx", "GetFundsViewParameters", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }
    }


    /// <summary>
    /// Returns true only when the user's ManagerVersion is a key in the configured list and
    /// INTEGRATED_MANAGER_B2 is exactly "ON". Any exception, such as from a null user, reaches the
    /// caller.
    /// </summary>
    private bool CheckForIntegratedManager(User objUsr)
    {
        bool blnIntMgr = false;

        try
        {
            if (GenericConfigManager.MANAGER_VERSION_INTEGRATED_10X_LIST.ContainsKey(objUsr.ManagerVersion) && ConfigManager.INTEGRATED_MANAGER_B2 == "ON")
            {
                blnIntMgr = true;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return blnIntMgr;
    }

    /// <summary>
    /// Returns the funds table, or null when the key check fails, the request does not return "Y",
    /// or any step throws. Callers pass the result straight to BindReportGrid.
    /// </summary>
    private DataTable BindFundsView()
    {
        DataTable dtblFundsView = null;
        try
        {
            if (Request.QueryString.Count > 0)
            {
                // Parameters are parsed again because page fields are rebuilt on every request, so
                // a postback from submit, export or email has none of the values Page_Load set.
                GetFundsViewParameters();

                // This is the same rule as Page_Load: the key check is skipped only for mobile or
                // tablet callers whose product is not DIET.
                if ((IsMobileRequest == false && IsTabletRequest == false) || nProductCode == 23)
                {
                    if (string.IsNullOrEmpty(strKey) || FT.iNetNet.CommonMethods.GetSessionId(strUserId, strGroupId, nProductCode) != strKey)
                    {
                        lblMessage.Text = "Key passed is incorrect or blank";
                        return dtblFundsView;
                    }
                }

                if (objUser == null)
                {
                    objUser = FT.SessionManager.GetLoggedinUser;
                }
                strODINConn = objUser.UserInfo.OMConString;
                // The RMSQS path is read here and not in Page_Load because only
                // GenerateRMSQSRequest below uses it.
                strRMSQSPath = objUser.UserInfo.RMSMsmqpath;
            }
            else
            {
                if (objUser == null)
                {
                    objUser = FT.SessionManager.GetLoggedinUser;
                }
                strODINConn = objUser.UserInfo.OMConString;
                strUserId = objUser.UserId;
                strGroupId = objUser.GroupId;
                strDealerCode = objUser.UserCode;
                strGroupCode = objUser.GroupCode;
                strRMSQSPath = objUser.UserInfo.RMSMsmqpath;
            }

            // A periodicity that is not numeric makes this throw. The catch logs the error and the
            // method returns null.
            long lngPeriodicity = Convert.ToInt64(cmbPeriodicity.Value);
            // The request is sent with type 7 and an empty final argument. Any reply other than
            // "Y" returns null with no message to the user.
            if (FT.TradingBL.Reports.GenerateRMSQSRequest(strODINConn, strUserId, strGroupId, strDealerCode, strGroupCode, 7, strRMSQSPath, objUser.ManagerVersion, "") == "Y")
            {
                dtblFundsView = FT.TradingBL.Reports.GetFundsView(strODINConn, strUserId, strGroupId, lngPeriodicity);                
            }
        }
        catch (Exception Ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("FundsView.aspx", "BindFundsView", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, Ex);
        }

        return dtblFundsView;
    }


    #endregion
    #endregion
    #region Event Section
    /// <summary>
    /// Rebinds with the periodicity now selected. BindFundsView redoes the identity and key checks
    /// for this postback.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        
        FTReportGridUC1.BindReportGrid(BindFundsView());
    }

    private void FTReportGridUC1_gvRowEvent(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        try
        {
            // On mobile and tablet, cells 2 to 4 are hidden on header, data and footer rows,
            // leaving cells 0, 1 and 5. Pager and empty-data rows have a different cell layout and
            // are skipped.
            if (IsMobileRequest || IsTabletRequest)
            {
                if (e.Row.RowType != DataControlRowType.Pager && e.Row.RowType != DataControlRowType.EmptyDataRow)
                {
                    e.Row.Cells[2].Visible = false;
                    e.Row.Cells[3].Visible = false;
                    e.Row.Cells[4].Visible = false;
                }
            }

            if (e.Row.RowType == DataControlRowType.Header)
            {
                // The header row is stored so the later data-row loop can use it as its bound.
                // Cell 0 is blanked before its (now empty) text is localized with the other header
                // cells.
                grdRow = e.Row;
                e.Row.Cells[0].Text = "";
                for (int i = 0; i < grdRow.Cells.Count; i++)
                {
                    e.Row.Cells[i].Text = ResourceManager.GetCultureSpecificNames(grdRow.Cells[i].Text);
                }
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // "Available Balance" rows are left for the configuration-dependent block below.
                // Every other data row gets its cells 2 to 5 converted to double and formatted
                // with two decimals.
                if (e.Row.Cells[1].Text.Trim() != "Available Balance")
                {
                    // A Deposit row has cell 0 cleared to a non-breaking space and only its label
                    // marked fvAdd. Tablets skip the CSS classes.
                    if (e.Row.Cells[1].Text.Trim() == "Deposit")
                    {
                        e.Row.Cells[0].Text = "&nbsp;";
                        if (!IsTabletRequest)
                            e.Row.Cells[1].CssClass = "fvAdd";
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[3].Text.Trim()), 2);
                        e.Row.Cells[4].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[4].Text.Trim()), 2);
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);

                    }

                    else if (e.Row.Cells[0].Text.Trim() == "ADD")
                    {
                        if (!IsTabletRequest)
                        {
                            e.Row.Cells[0].CssClass = "fvAdd";
                            e.Row.Cells[1].CssClass = "fvAdd";
                        }
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[3].Text.Trim()), 2);
                        e.Row.Cells[4].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[4].Text.Trim()), 2);
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }

                    else
                    {
                        if (!IsTabletRequest)
                        {
                            e.Row.Cells[0].CssClass = "fvLess";
                            e.Row.Cells[1].CssClass = "fvLess";
                        }
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[3].Text.Trim()), 2);
                        e.Row.Cells[4].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[4].Text.Trim()), 2);
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                }

                // With _711_ACTIVE_STATUS "OFF", the Adhoc and Collateral Deposit rows are hidden.
                // On screen the row is still sent with display:none. During Excel export
                // Visible=false leaves it out of the rendered HTML.
                if (ConfigManager._711_ACTIVE_STATUS == "OFF")
                {
                    if (e.Row.Cells[1].Text.Trim() == "Adhoc Deposit")
                    {
                        if (FTReportGridUC1.ExcelClick == false)
                        {
                            e.Row.Style.Add("display", "none");
                        }
                        else
                        {
                            e.Row.Visible = false;
                        }
                    }
                    if (e.Row.Cells[1].Text.Trim() == "Collateral Deposit")
                    {
                        if (FTReportGridUC1.ExcelClick == false)
                        {
                            e.Row.Style.Add("display", "none");
                        }
                        else
                        {
                            e.Row.Visible = false;
                        }
                    }

                }

                else
                {
                    // Cells marked "NA" are not shown for that row type. The numeric cells here
                    // were already formatted above, so their formatted text is parsed again and
                    // must read back as a number under the current culture.
                    if (e.Row.Cells[1].Text.Trim() == "Fund blocked for IPO")
                    {
                        e.Row.Cells[2].Text = "NA";
                        e.Row.Cells[3].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[3].Text.Trim()), 2);
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                    if (e.Row.Cells[1].Text.Trim() == "Fund blocked for MF")
                    {
                        e.Row.Cells[2].Text = "NA";
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[4].Text.Trim()), 2);
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                    if (e.Row.Cells[1].Text.Trim() == "Adhoc Deposit")
                    {
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                    if (e.Row.Cells[1].Text.Trim() == "Collateral Deposit")
                    {
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                    if (e.Row.Cells[1].Text.Trim() == "Credit For Sale Deposit")
                    {
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                    if (e.Row.Cells[1].Text.Trim() == "Margin")
                    {
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                    if (e.Row.Cells[1].Text.Trim() == "Booked Profit/Loss")
                    {
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }

                    if (e.Row.Cells[1].Text.Trim() == "Mark to Market Profit/Loss")
                    {
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                    // The Available Balance row keeps only its label, so cells 2 to 5 are emptied.
                    if (e.Row.Cells[1].Text.Trim() == "Available Balance")
                    {
                        e.Row.Cells[2].Text = "";
                        e.Row.Cells[3].Text = "";
                        e.Row.Cells[4].Text = "";
                        e.Row.Cells[5].Text = "";
                    }
                    if (e.Row.Cells[1].Text.Trim() == "Total Utilization")
                    {
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }
                    if (e.Row.Cells[1].Text.Trim() == "For Transfer to MF/IPO/Withdrawal")
                    {
                        e.Row.Cells[2].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[2].Text.Trim()), 2);
                        e.Row.Cells[3].Text = "NA";
                        e.Row.Cells[4].Text = "NA";
                        e.Row.Cells[5].Text = CommonMethods.FormatNumber(Convert.ToDouble(e.Row.Cells[5].Text.Trim()), 2);
                    }

                    // Data rows are localized only when the status is not "OFF". The first bound
                    // check uses the stored header row's cell count, and each pass then points
                    // grdRow at the current row.
                    for (int i = 0; i < grdRow.Cells.Count; i++)
                    {
                        grdRow = e.Row;
                        e.Row.Cells[i].Text = ResourceManager.GetCultureSpecificNames(grdRow.Cells[i].Text);
                    }
                }
            }

        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("FundsView.aspx", "FTReportGridUC1_gvRowEvent", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex); 
        }
    }

    private void FTReportGridUC1_gvExportEvent(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        try
        {
            // ExcelClick is set before rebinding so the row handler drops hidden rows with
            // Visible=false instead of a CSS style. A border width of 1 gives the exported table
            // visible borders.
            FTReportGridUC1.ExcelClick = true;
            FTReportGridUC1.BorderWidth = 1;
            // The table is fetched again because the grid data is not kept between requests. The
            // same table is passed to the export call with the rendered HTML.
            DataTable dtblFundsView = BindFundsView();
            FTReportGridUC1.BindReportGrid(dtblFundsView);

            StringWriter strWriter = new StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(strWriter);
            // Rendering a grid outside the page's form normally throws, and the empty
            // VerifyRenderingInServerForm override is what lets this call work.
            FTReportGridUC1.ReportGrid.RenderControl(htmlWriter);

            FTReportGridUC1.ExportReportGrid(strWriter, dtblFundsView, "FundsView");
        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("FundsView.aspx", "FTReportGridUC1_gvExportEvent", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex); 
        }
    }
    #endregion

    protected void btnBack_Click(object sender, EventArgs e)
    {
        // The Back button always goes to the fixed NetNet menu page, whatever the caller came
        // from.
        Response.Redirect("~/LBS/NetNetM.aspx?MenuId=506&Page=General");
    }

    /// <summary>
    /// Left empty so ASP.NET does not raise its "must be placed inside a form" error when the
    /// export and email handlers call RenderControl.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    private void FTReportGridUC1_gvEmailEvent(object sender, EventArgs e)
    {
        try
        {
            // Unlike export, ExcelClick is not set here, so with the status "OFF" hidden rows stay
            // in the emailed HTML with only a display:none style.
            DataTable dtblFundsView = BindFundsView();
            FTReportGridUC1.BindReportGrid(dtblFundsView);

            StringWriter strWriter = new StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(strWriter);
            FTReportGridUC1.ReportGrid.RenderControl(htmlWriter);
            // The subject is set before EmailReportGrid, which receives the rendered HTML and the
            // same table.
            FTReportGridUC1.EmailSubject = "Funds View";
            FTReportGridUC1.EmailReportGrid(strWriter, dtblFundsView);
        }
        catch (Exception ex)
        {
            FT.GenericBL.ErrorLog.WriteLog("FundsView.aspx", "FTReportGridUC1_gvEmailEvent", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex); 
        }
    }
}
