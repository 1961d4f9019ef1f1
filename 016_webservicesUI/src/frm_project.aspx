<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_project" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblProjectClient" Text="Client" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="cboProjectClient" TABLE="PROJECT" FIELD="CLIENT" runat="server" /></td>
<td><ws:CLabel id="lblProjectName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectName" TABLE="PROJECT" FIELD="NAME" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectLeader" Text="Leader" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="cboProjectLeader" TABLE="PROJECT" FIELD="LEADER" runat="server" /></td>
<td><ws:CLabel id="lblProjectStatus" Text="Status" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="cboProjectStatus" TABLE="PROJECT" FIELD="STATUS" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectGroup" Text="Project group" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="cboProjectGroup" TABLE="PROJECT" FIELD="GROUP" runat="server" /></td>
<td><ws:CLabel id="lblProjectBillingBy" Text="Billing by" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="cboProjectBillingBy" TABLE="PROJECT" FIELD="BILL" onchange="document.getElementById('lblProjectFixedCost').style.visibility = document.getElementById('txtProjectFixedCost').style.visibility = this.value == 'F' ? 'visible' : 'hidden';" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectStart" Text="Start date" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="dtpProjectStart" runat="server" /></td>
<td><ws:CLabel id="lblProjectEnd" Text="End date" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="dtpProjectEnd" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectFixedCost" Text="Fixed cost" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectFixedCost" TABLE="PROJECT" FIELD="COST" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="lblProjectDescription" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtProjectDescription" TABLE="PROJECT" FIELD="DESC" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectTaskAssignments" Text="Tasks" CssClass="label" runat="server" /></td><td colspan="3">
<asp:CheckBox id="chkProjectHideTask" onclick="document.getElementById('chkProjectRestrictEntry').disabled = !this.checked;" runat="server" /><ws:CLabel id="lblProjectHideTasks" Text="Show assigned tasks only" runat="server" />
<asp:CheckBox id="chkProjectRestrictEntry" runat="server" /><ws:CLabel id="lblProjectRestrictEntry" Text="Restrict entries to assigned tasks" runat="server" />
<ws:CLabel id="lblProjectPreventEntriesInfo" runat="server" /><asp:HyperLink id="HyperLink1" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectBillableOptions" Text="Billable" CssClass="label" runat="server" /></td><td colspan="3">
<asp:CheckBox id="chkProjectChargeTimeEntry" runat="server" /><ws:CLabel id="lblProjectChargeTimeEntry" Text="Time entries" runat="server" />
<asp:CheckBox id="chkProjectChargeExpense" runat="server" /><ws:CLabel id="lblProjectChargeExpense" Text="Expenses" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectHide" Text="Hidden" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkProjectHide" runat="server" /><ws:CLabel id="lblProjectHideInfo" runat="server" /></td>
<td><ws:CLabel id="lblProjectArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkProjectArchive" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProjectLink" Text="Linked file" CssClass="label" runat="server" /></td><td colspan="3"><ws:CLabel id="lblProjectLinkPath" runat="server" /><ws:CLabel id="CLabel1" runat="server" /><ws:CLabel id="CLabel2" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
