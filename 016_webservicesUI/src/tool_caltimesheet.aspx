<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.tool_caltimesheet" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/toolbar.js"></script></head>
<body class="toolbar">
<form id="Form1" method="post" runat="server">
<table cellspacing="0" cellpadding="0" border="0"><tr><td><asp:Literal id="litRejectImage" runat="server" /><asp:Literal id="litSelectTimeSheet" runat="server" />
<input type="button" value="Open timesheet" title="Open the timesheet of the selected day" onclick="parent.frames['form'].TimeSheet();"></td><td><ws:CToolBar id="WSToolBar" runat="server" /></td></tr></table>
</form>
</body>
</html>
