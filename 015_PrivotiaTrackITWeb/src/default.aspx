<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.Login" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT Web Edition - Login</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table class="login">
<tr><td>Database</td><td><asp:DropDownList id="ddlDatabase" runat="server" /></td></tr>
<tr><td>User ID</td><td><asp:TextBox id="txtLogin" runat="server" /></td></tr>
<tr><td>Password</td><td><asp:TextBox id="txtPassword" TextMode="Password" runat="server" /></td></tr>
<tr><td></td><td><asp:ImageButton id="Imagebutton1" ImageUrl="images/login.gif" AlternateText="Login" ToolTip="Login" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
