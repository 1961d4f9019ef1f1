<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_wizard_timesheetoptions" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Report</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" name="__EVENTTARGET"><input type="hidden" id="hdnRprtTimesheetOptionsNext" runat="server"><input type="hidden" id="hdnRprtTimesheetOptionsReportID" runat="server">
<asp:CheckBox id="chkRprtTimesheetOptionsStopStart" Text="Hide start and stop times" runat="server" /><br>
<asp:CheckBox id="chkRprtTimesheetOptionsErrors" Text="Entries with errors only" runat="server" /><br>
<asp:CheckBox id="chkRprtTimesheetOptionsOvertime" Text="Overtime only" runat="server" /><br>
<asp:Label id="lblRprtTimesheetOptionsDescription" CssClass="label" runat="server" /> <asp:TextBox id="txtRprtTimesheetOptionsDescription" runat="server" /><br>
<ws:CBackButton id="cmdRprtTimesheetOptionsCBackButton" runat="server" /> <asp:Button id="cmdRprtTimesheetOptionsNext" Text="Next >" runat="server" /><asp:Button id="cmdRprtTimesheetOptionsFinish" Text="Finish" runat="server" />
</form>
</body>
</html>
