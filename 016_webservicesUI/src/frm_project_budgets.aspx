<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_project_budgets" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">function RemoveRates(sButton) { document.getElementById("__EVENTTARGET").value = sButton; document.forms[0].submit(); }</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="__EVENTTARGET" runat="server">
<table>
<tr><td><ws:CLabel id="lblProjectBudgetEstimatedHours" Text="Estimated hours" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectBudgetEstimatedHours" TABLE="ASSIGNMENT" FIELD="HOURS" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetAdjustment" Text="Adjustment" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectBudgetAdjustment" TABLE="ASSIGNMENT" FIELD="ADJHOURS" TYPE="N" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectBudgetRateofCharge" Text="Rate charged" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectBudgetRateCharge" TABLE="ASSIGNMENT" FIELD="EMPRATE" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetRateofWage" Text="Rate of wages" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectBudgetRateofWage" TABLE="ASSIGNMENT" FIELD="EMPCOST" TYPE="N" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectBudgetTaskProrating" Text="Task prorating" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectBudgetTaskProrating" TABLE="ASSIGNMENT" FIELD="PRORATE" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetWBS" Text="WBS code" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectBudgetWBSCode" TABLE="ASSIGNMENT" FIELD="WBS" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectBudgetStart" Text="Start" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="dtpProjectBudgetStartDate" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetEnd" Text="Finish" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="dtpProjectBudgetEndDate" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectBudgetsTimeBillable" Text="Time billable" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkProjectBudgetsTimeBillable" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetETC" Text="Estimate to complete" CssClass="label" runat="server" /></td><td><asp:Literal id="litProjectBudgetsETC" runat="server" /></td></tr>
<tr><td valign="top"><ws:CLabel id="lblProjectBudgetOvertimeRates" Text="Overtime rates" CssClass="label" runat="server" /></td><td><ws:CListBox id="cboProjectBudgetOvertimeRates" SelectionMode="Multiple" Rows="4" runat="server" /><br><input type="button" value="Remove" onclick="RemoveRates('cmdProjectBudgetRemoveOTRates');"></td>
<td valign="top"><ws:CLabel id="lblProjectBudgetClientOTRates" Text="Client overtime rates" CssClass="label" runat="server" /></td><td><ws:CListBox id="cboProjectBudgetClientOvertimeRates" SelectionMode="Multiple" Rows="4" runat="server" /><br><input type="button" value="Remove" onclick="RemoveRates('cmdProjectBudgetRemoveClientOT');"></td></tr>
<tr><td><ws:CLabel id="lblProjectBudgetActualHours" Text="Actual hours" CssClass="label" runat="server" /></td><td><asp:Literal id="litProjectBudgetsBudgetActualHours" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetActualCompanyCost" Text="Actual company cost" CssClass="label" runat="server" /></td><td><asp:Literal id="litProjectBudgetsActualCompanyCost" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectBudgetActualClientCost" Text="Actual client cost" CssClass="label" runat="server" /></td><td><asp:Literal id="litProjectBudgetsActualClientCost" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetCompanyCost" Text="Budget company cost" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectBudgetTotalCompanyCost" TABLE="ASSIGNMENT" FIELD="COMPANYCOST" TYPE="N" ReadOnly="true" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
