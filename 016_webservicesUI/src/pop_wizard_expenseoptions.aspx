<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_wizard_expenseoptions" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Report</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" name="__EVENTTARGET"><input type="hidden" id="hdnRprtExpenseOptionsNext" runat="server"><input type="hidden" id="hdnRprtExpenseOptionsReportID" runat="server">
<asp:CheckBox id="chkRprtExpenseOptionsCheckBox" runat="server" /><br>
<ws:CBackButton id="cmdRprtExpenseOptionsCBackButton" runat="server" /> <asp:Button id="cmdRprtExpenseOptionsNext" Text="Next >" runat="server" /><asp:Button id="cmdRprtExpenseOptionsFinish" Text="Finish" runat="server" />
</form>
</body>
</html>
