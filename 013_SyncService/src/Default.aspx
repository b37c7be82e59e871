<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Default.aspx.cs" Inherits="SyncService._Default" %>
<html>
<head><title>Pimero SyncService: appointment test</title></head>
<body>
    <!-- Test form: posts its fields to Service.aspx as the phone does. -->
    <form id="form1" runat="server">
        remoteHost <asp:TextBox ID="remoteHost" runat="server" Text="test-device"></asp:TextBox><br />
        command <asp:TextBox ID="command" runat="server" Text="SYNC_APPTS"></asp:TextBox><br />
        user <asp:TextBox ID="user" runat="server"></asp:TextBox><br />
        pass <asp:TextBox ID="pass" runat="server"></asp:TextBox><br />
        folderId <asp:TextBox ID="folderId" runat="server"></asp:TextBox><br />
        version <asp:TextBox ID="version" runat="server" Text="3"></asp:TextBox><br />
        SCOPEFROM <asp:TextBox ID="SCOPEFROM" runat="server" Text="-30"></asp:TextBox><br />
        SCOPETO <asp:TextBox ID="SCOPETO" runat="server" Text="30"></asp:TextBox><br />
        apptCount <asp:TextBox ID="apptCount" runat="server" Text="0"></asp:TextBox><br />
        appt_0 <asp:TextBox ID="appt_0" runat="server" Width="600"></asp:TextBox><br />
        appt_1 <asp:TextBox ID="appt_1" runat="server" Width="600"></asp:TextBox><br />
        <asp:Button ID="Button1" runat="server" Text="Send" PostBackUrl="~/Service.aspx" OnClick="Button1_Click" />
    </form>
</body>
</html>
