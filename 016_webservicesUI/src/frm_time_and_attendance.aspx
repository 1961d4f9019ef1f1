<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_time_and_attendance" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
// A rule is edited in pop_tanda_accrue.aspx (ID: the rule's task, -1 a new one; TANDAID: this record).
function EditRule(bNew) {
	var sTask = bNew ? "-1" : document.getElementById("hdn_m_sgTimeAndAttendanceRules_SelectedDataValue").value;
	if (sTask == "") { alert(GetIDSMessage("IDS_FRM_TANDA_NO_RULE_SEL")); return; }
	window.open("pop_tanda_accrue.aspx" + location.search + "&ID=" + sTask + "&TANDAID=" + GetCookie("currID"), "tandaaccrue", "width=520,height=300");
}
function DeleteRule() {
	if (document.getElementById("hdn_m_sgTimeAndAttendanceRules_SelectedDataValue").value == "") { alert(GetIDSMessage("IDS_FRM_TANDA_NO_RULE_SEL")); return false; }
	return confirm(GetIDSMessage("IDS_FRM_TANDA_CONFIRM_DELETE"));
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="m_lblTimeAndAttendanceName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="m_txtTimeAndAttendanceName" TABLE="TIMATT" FIELD="NAME" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="m_lblTimeAndAttendanceDescription" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="m_txtTimeAndAttendanceDescription" TABLE="TIMATT" FIELD="DESC" TYPE="A" Width="420px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="m_lblTimeAndAttendanceArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="m_chkTimeAndAttendanceArchive" runat="server" /></td></tr>
<tr><td colspan="2"><ws:CLabel id="m_lblTimeAndAttendanceRules" Text="Accrual rules" CssClass="label" runat="server" />
<ws:CSimpleGrid id="m_sgTimeAndAttendanceRules" DataValueField="TASK" Enabled="true" Width="600" runat="server"><Columns><ws:CSimpleGridColumn Title="Rule" Field="DISPLAYCOLUMN" Type="A" TextWrap="true" /></Columns></ws:CSimpleGrid>
<input type="button" id="m_cmdTimeAndAttendanceAdd" value="Add" onclick="EditRule(true);" runat="server"> <input type="button" id="m_cmdTimeAndAttendanceEdit" value="Edit" onclick="EditRule(false);" runat="server"> <input type="button" id="m_cmdTimeAndAttendanceDelete" value="Delete" onclick="if (!DeleteRule()) return;" runat="server"></td></tr>
</table>
</form>
</body>
</html>
