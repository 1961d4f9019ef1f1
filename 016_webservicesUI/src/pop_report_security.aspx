<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_report_security" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Report Security</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblRprtSecGrpsHaveAccess" Text="Have access" CssClass="label" runat="server" /></td><td></td><td><ws:CLabel id="lblRprtSecGrpsDoNotHaveAccess" Text="Do not have access" CssClass="label" runat="server" /></td></tr>
<tr><td><ws:CClientSideListBox id="lstRprtSecGrpsDoHaveAccess" Rows="10" Width="180px" runat="server" /></td>
<td><input type="button" value="<" onclick="MoveGroup('lstRprtSecGrpsDoNotHaveAccess', 'lstRprtSecGrpsDoHaveAccess');"><br><input type="button" value=">" onclick="MoveGroup('lstRprtSecGrpsDoHaveAccess', 'lstRprtSecGrpsDoNotHaveAccess');"></td>
<td><ws:CClientSideListBox id="lstRprtSecGrpsDoNotHaveAccess" Rows="10" Width="180px" runat="server" /></td></tr>
</table>
<asp:Button id="cmdRprtSecGrpsOK" Text="OK" runat="server" /> <input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
