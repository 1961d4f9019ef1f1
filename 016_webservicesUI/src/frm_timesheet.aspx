<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_timesheet" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnTimesheetStartStopChanged" runat="server"><input type="hidden" id="hdnTimesheetDurationChanged" runat="server">
<table>
<tr><td><ws:CLabel id="lblTimeSheetProject" Text="Project" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlPROJECT" TABLE="TRANS" FIELD="PROJECT" AutoPostBack="true" runat="server" /></td>
<td><ws:CLabel id="lblTimeSheetTask" Text="Task" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlTASK" TABLE="TRANS" FIELD="TASK" AutoPostBack="true" runat="server" /></td></tr>
<tr><td class="label">Start time</td><td><ws:CTextBox id="txtSTART" TABLE="TRANS" FIELD="START" TYPE="T" runat="server" /></td>
<td class="label">End time</td><td><ws:CTextBox id="txtSTOP" TABLE="TRANS" FIELD="STOP" TYPE="T" runat="server" /></td></tr>
<tr><td class="label">Duration</td><td><ws:CTextBox id="txtTOTAL" TABLE="TRANS" FIELD="TOTAL" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="Clabel1" Text="Overtime" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlOTCOSTID" TABLE="TRANS" FIELD="OTCOSTID" runat="server" /></td></tr>
<tr><td class="label">Charge to client</td><td><asp:CheckBox id="chkCHARGE" AutoPostBack="true" runat="server" /></td>
<td><ws:CLabel id="Clabel2" Text="Client overtime" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlOTRATEID" TABLE="TRANS" FIELD="OTRATEID" runat="server" /></td></tr>
<tr><td class="label">Description</td><td colspan="3"><ws:CTextBox id="txtDESC" TABLE="TRANS" FIELD="DESC" TYPE="A" TextMode="MultiLine" Columns="60" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
