<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fundsview.aspx.cs" Inherits="FundsView" %>
<%@ Register Src="~/UserControls/PMUC.ascx" TagName="PMUC" TagPrefix="uc" %>
<%@ Register Src="~/UserControls/FTReportGridUC.ascx" TagName="FTReportGridUC" TagPrefix="uc" %>
<html>
<head>
    <title>Funds View</title>
    <%= strCSS %>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PMUC ID="PMUC1" runat="server" />
        <h3><%= strExchangeCaption %></h3>
        <asp:Label ID="lblMessage" runat="server" />
        <select id="cmbPeriodicity" runat="server"></select>
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        <uc:FTReportGridUC ID="FTReportGridUC1" runat="server" />
    </form>
</body>
</html>
