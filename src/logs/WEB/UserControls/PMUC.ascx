<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PMUC.ascx.cs" Inherits="PMUC" %>
<asp:BulletedList ID="blPageMenu" runat="server" DisplayMode="HyperLink" />
