<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm.frm_timesheet" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">function CheckBoxDisable(sID) { var chk = document.getElementById(sID); chk.checked = !chk.checked; }</script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td class="label">Project</td><td><asp:DropDownList id="ddlPROJECT" Enabled="false" runat="server" /></td>
<td><ws:CLabel id="lblApproveTimesheetTask" Text="Task" CssClass="label" runat="server" /></td><td><asp:DropDownList id="ddlTASK" Enabled="false" runat="server" /></td></tr>
<tr><td class="label">Start time</td><td><ws:CTextBox id="tpSTART" TABLE="TEMPTRANS" FIELD="START" TYPE="T" ReadOnly="true" runat="server" /></td>
<td class="label">End time</td><td><ws:CTextBox id="tpSTOP" TABLE="TEMPTRANS" FIELD="STOP" TYPE="T" ReadOnly="true" runat="server" /></td></tr>
<tr><td class="label">Duration</td><td><ws:CTextBox id="txtTOTAL" TABLE="TEMPTRANS" FIELD="TOTAL" TYPE="N" ReadOnly="true" runat="server" /></td>
<td><ws:CLabel id="lblApproveTimesheetOvertimeRate" Text="Overtime" CssClass="label" runat="server" /></td><td><asp:DropDownList id="ddlOTCOSTID" Enabled="false" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblApproveTimesheetChargetoClient" Text="Charge to Client" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkCHARGE" runat="server" /></td>
<td><ws:CLabel id="CLABEL1" Text="Client overtime" CssClass="label" runat="server" /></td><td><asp:DropDownList id="ddlOTRATEID" Enabled="false" runat="server" /></td></tr>
<tr><td class="label">Description</td><td colspan="3"><ws:CTextBox id="txtDESC" TABLE="TEMPTRANS" FIELD="DESC" TYPE="A" TextMode="MultiLine" Columns="60" ReadOnly="true" runat="server" /></td></tr>
<tr><td colspan="2"><ws:CLabel id="lblApproveTimesheetTimeToBeApprovedLabel" Text="Hours to approve on this day:" CssClass="label" runat="server" /> <ws:CLabel id="lblApproveTimesheetTimeToBeApproved" runat="server" /></td>
<td colspan="2"><ws:CLabel id="lblApproveTimesheetTotalTimeForDayLabel" Text="Total hours on this day:" CssClass="label" runat="server" /> <ws:CLabel id="lblApproveTimesheetTotalTimeForDay" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
