<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_create_admin" %>
<html>
<head><title>Create Administrator</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td class="label">First name</td><td><asp:TextBox id="txtCreateAdminFirst" runat="server" /></td></tr>
<tr><td class="label">Last name</td><td><asp:TextBox id="txtCreateAdminLast" runat="server" /></td></tr>
<tr><td class="label">User ID</td><td><asp:TextBox id="txtCreateAdminUserID" runat="server" /></td></tr>
<tr><td class="label">Password</td><td><asp:TextBox id="txtCreateAdminPassword" TextMode="Password" runat="server" /></td></tr>
<tr><td class="label">Confirm password</td><td><asp:TextBox id="txtCreateAdminConfirmPassword" TextMode="Password" runat="server" /></td></tr>
</table>
<asp:Button id="cmdCreateAdminOk" Text="OK" runat="server" /> <input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
