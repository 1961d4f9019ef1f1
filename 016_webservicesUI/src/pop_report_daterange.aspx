<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_report_daterange" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Report</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnRprtDateRangeReportID" runat="server"><input type="hidden" id="hdnRprtDateRangeExpenseFilter" runat="server"><input type="hidden" id="hdnRprtDateRangeNext" runat="server">
<input type="hidden" id="hdnRprtDateRangeDateFilter" runat="server"><input type="hidden" id="hdnRprtDateRangePrev" runat="server">
<asp:CheckBox id="chkRprtDateRangeDateRange" Text="Date range" runat="server" />
<table>
<tr><td><ws:CLabel id="lblRprtDateRangeFrom" Text="From" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="dtpRprtDateRangeStartDate" Enabled="false" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblRprtDateRangeTo" Text="To" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="dtpRprtDateRangeEndDate" Enabled="false" runat="server" /></td></tr>
</table>
<ws:CBackButton id="cmdRprtDateRangeCBackButton" runat="server" /> <asp:Button id="cmdRprtDateRangeNext" Text="Next >" runat="server" /><asp:Button id="cmdRprtDateRangeFinish" Text="Finish" runat="server" />
</form>
</body>
</html>
