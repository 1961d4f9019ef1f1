<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_employee_properties" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">function EnableField(sID, bOn) { document.getElementById(sID).disabled = !bOn; }</script></head>
<body>
<form id="Form1" method="post" runat="server">
<ws:CLabel id="lblEmployeeProperties" Text="Change properties of several Employees: select them, check the properties to change, then Apply." CssClass="label" runat="server" />
<table>
<tr><td valign="top"><ws:CLabel id="lblEmployeePropertiesEmployee" Text="Employees" runat="server" /><br><ws:CNestedListBox id="lstEmployeePropertiesEmployees" Rows="15" Width="250px" runat="server" /></td>
<td valign="top"><table>
<tr><td colspan="2"><ws:CLabel id="lblEmployeePropertiesSecurity" Text="Security" CssClass="label" runat="server" /></td></tr>
<tr><td><input type="checkbox" onclick="EnableField('ddlEmployeePropertiesSecurityGroup', this.checked);"><ws:CLabel id="lblEmployeePropertiesSecurityGroup" Text="Security group" runat="server" /></td><td><ws:CDropDownList id="ddlEmployeePropertiesSecurityGroup" Enabled="false" runat="server" /></td></tr>
<tr><td colspan="2"><ws:CLabel id="lblEmployeePropertiesWorkflow" Text="Approval workflows" CssClass="label" runat="server" /></td></tr>
<tr><td><input type="checkbox" onclick="EnableField('ddlEmployeePropertiesTimeSheetApproval', this.checked);"><ws:CLabel id="lblEmployeePropertiesTimeApproval" Text="Timesheet approval" runat="server" /></td><td><ws:CDropDownList id="ddlEmployeePropertiesTimeSheetApproval" Enabled="false" runat="server" /></td></tr>
<tr><td><input type="checkbox" onclick="EnableField('ddlEmployeePropertiesExpenseApproval', this.checked);"><ws:CLabel id="lblEmployeePropertiesExpenseApproval" Text="Expense approval" runat="server" /></td><td><ws:CDropDownList id="ddlEmployeePropertiesExpenseApproval" Enabled="false" runat="server" /></td></tr>
<tr><td colspan="2"><ws:CLabel id="lblEmployeePropertiesAccruals" Text="Accruals" CssClass="label" runat="server" /></td></tr>
<tr><td><input type="checkbox" id="chkEmployeePropertiesAccrueStart" onclick="EnableField(GetDateTextbox('dtpEmployeePropertiesStartDate').id, this.checked);" runat="server"><ws:CLabel id="lblEmployeePropertiesAccrueStart" Text="Accrue from" runat="server" /></td><td><ws:CDatePicker id="dtpEmployeePropertiesStartDate" runat="server" /></td></tr>
<tr><td><input type="checkbox" onclick="EnableField('txtEmployeePropertiesAdjustment', this.checked);">Adjustment</td><td><ws:CTextBox id="txtEmployeePropertiesAdjustment" TYPE="N" Enabled="false" runat="server" /></td></tr>
</table></td></tr>
</table>
<button id="cmdApply" type="submit" runat="server">Apply</button>
</form>
</body>
</html>
