<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FTReportGridUC.ascx.cs" Inherits="FTReportGridUC" %>
<asp:ImageButton ID="ibtnExport" runat="server" ImageUrl="~/Images/excel.gif" AlternateText="Export to Excel" OnClick="ibtnExport_Click" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:Button ID="btnEmail" runat="server" Text="E-mail" OnClick="btnEmail_Click" />
<asp:Label ID="lblGridMessage" runat="server" />
<asp:GridView ID="gvReport" runat="server" OnRowDataBound="gvReport_RowDataBound" />
