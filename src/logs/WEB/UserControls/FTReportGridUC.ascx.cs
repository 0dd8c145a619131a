/*
 * Wraps a report GridView for a host page. The host binds a DataTable, and the grid's row-bound,
 * export-button and e-mail-button events are relayed through public events, so the host can style
 * rows and render the grid itself. The host then passes the rendered markup and the source table
 * back, either to send them as an .xls download or to mail them as an HTML body to the typed
 * address. Both paths stop with a "No records found" message when the table is null or has no
 * rows.
 */
using System;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class FTReportGridUC : System.Web.UI.UserControl
{
    protected TextBox txtEmail;
    protected Label lblGridMessage;
    protected GridView gvReport;

    public event EventHandler<GridViewRowEventArgs> gvRowEvent;
    public event EventHandler<ImageClickEventArgs> gvExportEvent;
    public event EventHandler<EventArgs> gvEmailEvent;

    public bool ExcelClick { get; set; }
    public string EmailSubject { get; set; }

    public Unit BorderWidth
    {
        get { return gvReport.BorderWidth; }
        set { gvReport.BorderWidth = value; }
    }

    public GridView ReportGrid
    {
        get { return gvReport; }
    }

    public void BindReportGrid(DataTable dtbl)
    {
        gvReport.DataSource = dtbl;
        gvReport.DataBind();
    }

    /// <summary>
    /// Relayed only when a handler is attached; otherwise rows bind unchanged.
    /// </summary>
    protected void gvReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (gvRowEvent != null)
        {
            gvRowEvent(this, e);
        }
    }

    protected void ibtnExport_Click(object sender, ImageClickEventArgs e)
    {
        if (gvExportEvent != null)
        {
            gvExportEvent(this, e);
        }
    }

    protected void btnEmail_Click(object sender, EventArgs e)
    {
        if (gvEmailEvent != null)
        {
            gvEmailEvent(this, e);
        }
    }

    public void ExportReportGrid(StringWriter strWriter, DataTable dtbl, string strFileName)
    {
        if (dtbl == null || dtbl.Rows.Count == 0)
        {
            lblGridMessage.Text = "No records found";
            return;
        }
        // The markup is flushed, SuppressContent drops any later page output and CompleteRequest
        // skips the rest of the pipeline, so the download holds only the grid and not the page's
        // form.
        Response.Clear();
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("Content-Disposition", "attachment; filename=" + strFileName + ".xls");
        Response.Write(strWriter.ToString());
        Response.Flush();
        Response.SuppressContent = true;
        Context.ApplicationInstance.CompleteRequest();
    }

    public void EmailReportGrid(StringWriter strWriter, DataTable dtbl)
    {
        if (dtbl == null || dtbl.Rows.Count == 0)
        {
            lblGridMessage.Text = "No records found";
            return;
        }
        MailMessage objMail = new MailMessage();
        // The trimmed text box value is the only recipient; SMTP host settings come from
        // configuration because SmtpClient is built with no arguments.
        objMail.To.Add(txtEmail.Text.Trim());
        objMail.Subject = EmailSubject;
        objMail.Body = strWriter.ToString();
        objMail.IsBodyHtml = true;
        new SmtpClient().Send(objMail);
        lblGridMessage.Text = "Mail sent to " + txtEmail.Text.Trim();
    }
}
