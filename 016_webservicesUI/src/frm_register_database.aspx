<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_register_database" %>
<html>
<head><title>Register Database</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td class="label">Company name</td><td><asp:TextBox id="txtRegisterCompany" runat="server" /></td></tr>
<tr><td class="label">Registration key</td><td><asp:TextBox id="txtRegisterKey" runat="server" /></td></tr>
</table>
<asp:Button id="cmdRegisterOK" Text="OK" runat="server" /> <input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
