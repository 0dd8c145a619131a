public partial class FundsView
{
    protected PMUC PMUC1;
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.HtmlControls.HtmlSelect cmbPeriodicity;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnBack;
    protected FTReportGridUC FTReportGridUC1;
}
