<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.cal_Timesheet" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
// A click selects or unselects a day (hdn_cell_<date> = "selected"); the toolbar's Reject and Open timesheet post the selection.
function Select(sDate) {
	var hdn = document.getElementById("hdn_cell_" + sDate), bOn = hdn.value != "selected";
	hdn.value = bOn ? "selected" : "";
	document.getElementById("cell_" + sDate).className = bOn ? "selected" : "";
}
function Reject() { var s = prompt("Reason for rejecting the selected days:", ""); if (s != null) { document.getElementById("hdnReason").value = s; __doPostBack("reject", ""); } }
function TimeSheet() { __doPostBack("TimeSheet", ""); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnReason" name="hdnReason">
<ws:CDropDownList id="ddlEmployee" AutoPostBack="true" runat="server" />
<asp:DropDownList id="ddlMonth" AutoPostBack="true" runat="server" /> <asp:DropDownList id="ddlYear" AutoPostBack="true" runat="server" />
<asp:Calendar id="calTimesheet" SelectionMode="None" ShowNextPrevMonth="false" Width="100%" CssClass="calendar" runat="server" />
<table><tr><td class="label">Regular hours</td><td><asp:Literal id="litTotalRegHours" runat="server" /></td><td class="label">Overtime hours</td><td><asp:Literal id="litTotalOTHours" runat="server" /></td>
<td class="label">Total hours</td><td><asp:Literal id="litTotalActualHours" runat="server" /></td><td class="label">Average a day</td><td><asp:Literal id="litAverageHours" runat="server" /></td>
<td class="label">Most worked</td><td><asp:Literal id="litProjectMostWorked" runat="server" /></td></tr></table>
</form>
</body>
</html>
