<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.reports_tree" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnSelected" name="hdnSelected">
<ws:CReportTree id="CTreeView1" RootID="0" runat="server" />
</form>
<script language="javascript">if (document.getElementById("firstSelect").value != "none") Select(document.getElementById("firstSelect").value);</script>
</body>
</html>
