<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_employees_advanced" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td colspan="4"><ws:CLabel id="lblEmployeeAdvancedWorkflow" Text="Approval workflows" CssClass="label" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblEmployeeAdvancedTimeSheetApproval" Text="Timesheet approval" runat="server" /></td><td><ws:CDropDownList id="ddlTRAWORKFLOW" TABLE="EMPLOYEE" FIELD="TRAWORKFLOW" runat="server" /></td>
<td><ws:CLabel id="lblEXPENSE" Text="Expense approval" runat="server" /></td><td><ws:CDropDownList id="ddlEXPWORKFLOW" TABLE="EMPLOYEE" FIELD="EXPWORKFLOW" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblEMPLOYEE" Text="Employee number" runat="server" /></td><td><ws:CTextBox id="txtNUMBER" TABLE="EMPLOYEE" FIELD="NUMBER" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblEmployeeAdvancedWorkDays" Text="Work days" runat="server" /></td><td><ws:CTextBox id="txtDAYS" TABLE="EMPLOYEE" FIELD="DAYS" TYPE="N" runat="server" /> <ws:CLabel id="lblEmployeeAdvancedPerWeek" Text="per week" runat="server" /></td>
<td><ws:CLabel id="lblEmployeeAdvancedWorkHours" Text="Work hours" runat="server" /></td><td><ws:CTextBox id="txtHOURS" TABLE="EMPLOYEE" FIELD="HOURS" TYPE="N" runat="server" /> <ws:CLabel id="lblEmployeeAdvancedPerDay" Text="per day" runat="server" /></td></tr>
<tr><td colspan="4"><ws:CLabel id="lblEmployeeAdvancedTimeAttendance" Text="Time and attendance" CssClass="label" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblEmployeeAdvancedAccrualRule" Text="Accrual rule" runat="server" /></td><td colspan="3"><ws:CDropDownList id="ddlAccrualRule" TABLE="EMPLOYEE" FIELD="TIMATT" runat="server" /></td></tr>
</table>
<ws:CAccrual id="objAccrualRules" TABLE="EMPLOYEE" FIELD="TIMATT" runat="server" />
</form>
</body>
</html>
