<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_wizard_customfields" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Report</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/reports.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnRprtCustomFieldsReportType" runat="server"><input type="hidden" id="hdnRprtCustomFieldsColumn" runat="server"><input type="hidden" id="hdnRprtCustomFieldsNext" runat="server">
<input type="hidden" id="hdnRprtCustomFieldsPrev" runat="server"><input type="hidden" id="hdnRprtCustomFieldsReportID" runat="server"><input type="hidden" id="hdnRprtCustomFieldsListFilter" runat="server">
<input type="hidden" id="hdnRprtCustomFieldsTimeSheetOptions" runat="server"><input type="hidden" id="hdnRprtCustomFieldsExpenseOptions" runat="server"><input type="hidden" id="hdnRprtCustomFieldsDateFilter" runat="server"><input type="hidden" id="hdnRprtCustomFieldsNextList" runat="server">
<ws:CLabel id="lblRprtCustomFieldsReportListBox" CssClass="label" runat="server" /><br>
<ws:CNestedListBox id="lstRprtCustomFieldsFilterList" runat="server" /><br>
<input type="button" id="cmdRprtCustomFieldsSelectAll" value="Select All" onclick="SelectAll('<%= lstRprtCustomFieldsFilterList.ClientID %>', this.id);"><br>
<asp:CheckBox id="chkRprtCustomFieldsCustomFields" runat="server" /><br>
<ws:CBackButton id="cmdRprtCustomFieldsCBackButton" runat="server" /> <asp:Button id="cmdRprtCustomFieldsNext" Text="Next >" runat="server" /><asp:Button id="cmdRprtCustomFieldsFinish" Text="Finish" runat="server" />
</form>
</body>
</html>
