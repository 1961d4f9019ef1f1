<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_time_entry" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<ws:CLabel id="lblTimeEntry" Text="Add a time entry for several Employees: select them, fill in the entry, then Apply." CssClass="label" runat="server" />
<table>
<tr><td valign="top" rowspan="8"><ws:CLabel id="lblTimeEntryEmployee" Text="Employees" runat="server" /><br><ws:CNestedListBox id="lstTimeEntryEmployees" Rows="15" Width="250px" runat="server" /></td>
<td><ws:CLabel id="lblTimeEntryProject" Text="Project" runat="server" /></td><td><ws:CDropDownList id="ddlTimeEntryProject" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTimeEntryTask" Text="Task" runat="server" /></td><td><ws:CDropDownList id="ddlTimeEntryTask" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTimeEntryDate" Text="Date" runat="server" /></td><td><ws:CDatePicker id="dtpTimeEntryDate" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTimeEntryStartTime" Text="Start time" runat="server" /></td><td><ws:CTextBox id="txtTimeEntryStartTime" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTimeEntryEndTime" Text="End time" runat="server" /></td><td><ws:CTextBox id="txtTimeEntryEndTime" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTimeEntryOvertime" Text="Overtime" runat="server" /></td><td><ws:CDropDownList id="ddlTimeEntryOvertime" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTimeEntryChargetoClient" Text="Charge to Client" runat="server" /></td><td><input type="checkbox" id="chkTimeEntryChargetoClient" onclick="document.getElementById('ddlTimeEntryClientOvertime').disabled = !this.checked;" runat="server">
<ws:CLabel id="lblTimeEntryClientOvertime" Text="Client overtime" runat="server" /> <ws:CDropDownList id="ddlTimeEntryClientOvertime" runat="server" /><ws:CLabel id="lblTimeEntryClientOT" runat="server" /></td></tr>
<tr><td valign="top"><ws:CLabel id="lblTimeEntryDescription" Text="Description" runat="server" /></td><td><ws:CTextBox id="txtTimeEntryDescription" TextMode="MultiLine" Columns="40" Rows="4" runat="server" /></td></tr>
</table>
<button id="cmdApply" runat="server">Apply</button>
</form>
</body>
</html>
