<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_report_wizard" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Report</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body onload="IsSelected();">
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnRprtWizardReportType" runat="server"><input type="hidden" id="hdnRprtWizardNext" runat="server"><input type="hidden" id="hdnRprtWizardPrev" runat="server">
<input type="hidden" id="hdnRprtWizardReportID" runat="server"><input type="hidden" id="hdnRprtWizardListFilter" runat="server"><input type="hidden" id="hdnRprtWizardNextList" runat="server">
<ws:CLabel id="lblRprtWizardReportListBox" CssClass="label" runat="server" /><br>
<ws:CNestedListBox id="lstRprtWizardFilterList" runat="server" /><br>
<input type="button" id="cmdRprtWizardSelectAll" value="Select All" runat="server"><br>
<asp:CheckBox id="chkRprtWizardCheckBox" runat="server" /><br>
<ws:CBackButton id="cmdRprtWizardCBackButton" runat="server" /> <asp:Button id="cmdRprtWizardNext" Text="Next >" runat="server" /><asp:Button id="cmdRprtWizardFinish" Text="Finish" runat="server" />
</form>
</body>
</html>
