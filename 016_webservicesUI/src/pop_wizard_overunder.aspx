<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_wizard_overunder" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Report</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" name="__EVENTTARGET"><input type="hidden" id="hdnRptOverUnderOverUnder" runat="server"><input type="hidden" id="hdnRptOverUnderNext" runat="server"><input type="hidden" id="hdnRptOverUnderReportID" runat="server">
<asp:Label id="lblRptOverUnder" CssClass="label" runat="server" /> <ws:CTextBox id="txtRptOverUnderOverUnder" runat="server" /><br>
<ws:CBackButton id="cmdRptOverUnderCBackButton" runat="server" /> <asp:Button id="cmdRptOverUnderNext" Text="Next >" runat="server" /><asp:Button id="cmdRptOverUnderFinish" Text="Finish" runat="server" />
</form>
</body>
</html>
