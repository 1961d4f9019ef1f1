<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.login" %>
<html>
<head><title>Track-IT pro web - Login</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body>
<asp:Literal id="litNonSupportedBrowserMessage" runat="server" />
<form id="_ctl0" method="post" runat="server">
<input type="hidden" name="jsactive" value="false">
<table>
<tr><td>Database</td><td><asp:DropDownList id="ddlDatabase" AutoPostBack="True" runat="server" /></td></tr>
<tr><td>User ID</td><td><asp:TextBox id="txtLogin" runat="server" /></td></tr>
<tr><td>Password</td><td><asp:TextBox id="txtPassword" TextMode="Password" runat="server" /></td></tr>
<tr><td></td><td><asp:ImageButton id="cmdLogin" ImageUrl="images/login.gif" AlternateText="Login" ToolTip="Login" runat="server" /> <label for="cmdLogin">Log in</label></td></tr>
</table>
</form>
<script language="javascript">document.forms[0].jsactive.value = "true"; document.cookie = "currID=blank";</script>
</body>
</html>
