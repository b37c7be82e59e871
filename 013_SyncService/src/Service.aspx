<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Service.aspx.cs" Inherits="SyncService.Service" %>
<%-- The page writes its answer itself (UTF-16 XML); its form is never shown. --%>
<form id="form1" runat="server" visible="false"><asp:TextBox ID="TextBox1" runat="server"></asp:TextBox></form>
