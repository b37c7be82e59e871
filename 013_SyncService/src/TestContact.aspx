<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TestContact.aspx.cs" Inherits="SyncService.TestContact" %>
<html>
<head><title>Pimero SyncService: contact test</title></head>
<body>
    <!-- Test form: posts its fields to Service.aspx as the phone does. -->
    <form id="form1" runat="server">
        remoteHost <asp:TextBox ID="remoteHost" runat="server" Text="test-device"></asp:TextBox><br />
        command <asp:TextBox ID="command" runat="server" Text="SYNC_CONTACTS"></asp:TextBox><br />
        user <asp:TextBox ID="user" runat="server"></asp:TextBox><br />
        pass <asp:TextBox ID="pass" runat="server"></asp:TextBox><br />
        folderId <asp:TextBox ID="folderId" runat="server"></asp:TextBox><br />
        version <asp:TextBox ID="version" runat="server" Text="3"></asp:TextBox><br />
        firstCharOfLastname <asp:TextBox ID="firstCharOfLastname" runat="server"></asp:TextBox><br />
        contactCount <asp:TextBox ID="contactCount" runat="server" Text="0"></asp:TextBox><br />
        contact_0 <asp:TextBox ID="contact_0" runat="server" Width="600"></asp:TextBox><br />
        contact_1 <asp:TextBox ID="contact_1" runat="server" Width="600"></asp:TextBox><br />
        <asp:Button ID="Button1" runat="server" Text="Send" PostBackUrl="~/Service.aspx" OnClick="Button1_Click" />
    </form>
</body>
</html>
