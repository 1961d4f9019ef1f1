<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.toolbar" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/toolbar.js"></script></head>
<body class="toolbar">
<form id="Form1" method="post" runat="server">
<table cellspacing="0" cellpadding="0" border="0" width="100%"><tr><td><ws:CToolBar id="WSToolBar" runat="server" /></td>
<td align="right"><asp:Button id="cmdLogout" Text="Log out" runat="server" /></td></tr></table>
</form>
</body>
</html>
