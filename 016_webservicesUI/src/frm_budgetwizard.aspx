<%@ Page Language="C#" AutoEventWireup="false" EnableEventValidation="false" Inherits="webservicesUI.frm_budgetwizard" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Budget Wizard</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
// Apply posts the page (__EVENTTARGET = the button) once projects, employees, tasks and a checked change are chosen.
function ApplyChanges(sID) {
	var asLists = ["lstBudgetWizardProjects", "lstBudgetWizardEmployees", "lstBudgetWizardTasks"], asMessages = ["IDS_BUDGETWIZARD_SELECT_PROJECT", "IDS_BUDGETWIZARD_SELECT_EMPLOYEE", "IDS_BUDGETWIZARD_SELECT_TASK"];
	for (var i = 0; i < 3; i++) if (document.getElementById(asLists[i]).selectedIndex < 0) { alert(GetIDSMessage(asMessages[i])); return; }
	var abChecks = document.querySelectorAll("input[type=checkbox][id^=chkBudgetWizard]:not(#chkBudgetWizardViewByAssignment):checked");
	if (abChecks.length == 0) { alert(GetIDSMessage("IDS_BUDGETWIZARD_NO_CHECKBOX")); return; }
	__doPostBack(sID, "");
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Literal id="litCustomTerminology" runat="server" />
<table>
<tr><td><ws:CLabel id="lblBudgetWizardProjects" Text="Projects" CssClass="label" runat="server" /><br><ws:CListBox id="lstBudgetWizardProjects" SelectionMode="Multiple" Rows="8" Width="180px" runat="server" /></td>
<td><ws:CLabel id="lblBudgetWizardEmployees" Text="Employees" CssClass="label" runat="server" /><br><ws:CListBox id="lstBudgetWizardEmployees" SelectionMode="Multiple" Rows="8" Width="180px" runat="server" /></td>
<td><ws:CLabel id="lblBudgetWizardTasks" Text="Tasks" CssClass="label" runat="server" /><br><ws:CListBox id="lstBudgetWizardTasks" SelectionMode="Multiple" Rows="8" Width="180px" runat="server" /></td></tr>
<tr><td colspan="3"><asp:CheckBox id="chkBudgetWizardViewByAssignment" AutoPostBack="true" runat="server" /><ws:CLabel id="lblBudgetWizardViewByAssignment" Text="Show only the Employees and Tasks assigned to the selected Projects" runat="server" /></td></tr>
</table>
<table>
<tr><td><asp:CheckBox id="chkBudgetWizardEstimatedHours" runat="server" /><ws:CLabel id="lblBudgetWizardEstimatedHours" Text="Estimated hours" runat="server" /></td><td><ws:CTextBox id="txtBudgetWizardEstimatedHours" TYPE="N" runat="server" /></td>
<td><asp:CheckBox id="chkBudgetWizardAdjustment" runat="server" /><ws:CLabel id="lblBudgetWizardAdjustment" Text="Adjustment" runat="server" /></td><td><ws:CTextBox id="txtBudgetWizardAdjustment" TYPE="N" runat="server" /></td></tr>
<tr><td><asp:CheckBox id="chkBudgetWizardRateCharged" runat="server" /><ws:CLabel id="lblBudgetWizardRateCharged" Text="Rate charged" runat="server" /></td><td><ws:CTextBox id="txtBudgetWizardRateCharged" TYPE="N" runat="server" /></td>
<td><asp:CheckBox id="chkBudgetWizardRateOfWages" runat="server" /><ws:CLabel id="lblBudgetWizardRateOfWages" Text="Rate of wages" runat="server" /></td><td><ws:CTextBox id="txtBudgetWizardRateOfWages" TYPE="N" runat="server" /></td></tr>
<tr><td><asp:CheckBox id="chkBudgetWizardTaskProrating" runat="server" /><ws:CLabel id="lblBudgetWizardTaskProrating" Text="Task prorating" runat="server" /></td><td><ws:CTextBox id="txtBudgetWizardTaskProrating" TYPE="N" runat="server" /></td>
<td><asp:CheckBox id="chkBudgetWizardWBSCode" runat="server" /><ws:CLabel id="lblBudgetWizardWBSCode" Text="WBS code" runat="server" /></td><td><ws:CTextBox id="txtBudgetWizardWBSCode" runat="server" /></td></tr>
<tr><td><asp:CheckBox id="chkBudgetWizardStartDate" runat="server" /><ws:CLabel id="lblBudgetWizardStartDate" Text="Start" runat="server" /></td><td><ws:CDatePicker id="txtBudgetWizardStartDate" runat="server" /></td>
<td><asp:CheckBox id="chkBudgetWizardFinishDate" runat="server" /><ws:CLabel id="lblBudgetWizardFinishDate" Text="Finish" runat="server" /></td><td><ws:CDatePicker id="txtBudgetWizardFinishDate" runat="server" /></td></tr>
<tr><td><asp:CheckBox id="chkBudgetWizardDefaultBillable" runat="server" /><ws:CLabel id="lblBudgetWizardDefaultBillable" Text="Time billable" runat="server" /></td>
<td><asp:DropDownList id="ddlBudgetWizardDefaultBillable" runat="server"><asp:ListItem Value="T">Yes</asp:ListItem><asp:ListItem Value="F">No</asp:ListItem></asp:DropDownList></td></tr>
</table>
<ws:CLabel id="lblBudgetWizardNote" Text="Estimated hours change on estimate Projects, adjustments on active ones." runat="server" /><br>
<input type="button" id="cmdBudgetWizardApply" value="Apply" runat="server"> <input type="button" value="Close" onclick="window.close();">
</form>
</body>
</html>
