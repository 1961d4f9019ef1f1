<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_report_projectstatus" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Report</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" name="__EVENTTARGET"><input type="hidden" id="hdnReportID" runat="server"><input type="hidden" id="hdnStatusFilter" runat="server"><input type="hidden" id="hdnNext" runat="server">
<input type="hidden" id="hdnDateFilter" runat="server"><input type="hidden" id="hdnMoveBack" runat="server">
<ws:CLabel id="lblProjectStatus" CssClass="label" runat="server" /><br>
<ws:CListBox id="lstProjectStatus" runat="server" /><br>
<asp:Button id="cmdSelectAll" Text="Select All" OnClientClick="SelectAll('PROJECTSTATUS', 'cmdSelectAll'); return false;" runat="server" /><br>
<ws:CBackButton id="cmdCBackButton" OnClientClick="document.forms[0].__EVENTTARGET.value='cmdBack';" runat="server" /> <asp:Button id="cmdNext" Text="Next >" runat="server" /><asp:Button id="cmdFinish" Text="Finish" runat="server" />
</form>
</body>
</html>
