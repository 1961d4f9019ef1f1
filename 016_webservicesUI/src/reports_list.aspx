<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.reports_list" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnAccess" runat="server">
<asp:PlaceHolder id="phReportList" runat="server" />
</form>
</body>
</html>
