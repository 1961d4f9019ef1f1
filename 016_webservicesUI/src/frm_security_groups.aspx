<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_security_groups1" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
// The hidden field lists every security item as ~~ID~ACCESS~ALLOWED (bits: 1 menu item, 2 read, 4 modify, 8 delete, 16 limited).
var sSelected = null;
function SecurityItemSelected(lst) {
	var lstOther = document.forms[0][lst.name == "lstSecurityGroupViews" ? "lstSecurityGroupMenuOptions" : "lstSecurityGroupViews"], m = new RegExp("~~" + lst.value + "~(\\d+)~(\\d+)").exec(document.getElementById("hdnSecurityGroupSecurity").value);
	lstOther.selectedIndex = -1; sSelected = lst.value;
	for (var b = 1; b <= 16; b *= 2) { var chk = document.getElementById("chkAccess" + b); chk.disabled = !m || !(m[2] & b); chk.checked = m && (m[1] & b) != 0; }
}
function AccessClicked() {
	var hdn = document.getElementById("hdnSecurityGroupSecurity"), i = 0;
	for (var b = 1; b <= 16; b *= 2) if (document.getElementById("chkAccess" + b).checked) i += b;
	hdn.value = hdn.value.replace(new RegExp("~~" + sSelected + "~\\d+~"), "~~" + sSelected + "~" + i + "~");
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnSecurityGroupSecurity" runat="server" />
<table>
<tr><td><ws:CLabel id="lblSecurityGroupName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtSecurityGroupName" TABLE="GROUP" FIELD="NAME" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="lblSecurityGroupDescription" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtSecurityGroupDescription" TABLE="GROUP" FIELD="DESC" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblSecurityGroupFlagforArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkSecurityGroupArchive" runat="server" /></td></tr>
</table>
<table><tr><td><ws:CLabel id="lblSecurityGroupViews" Text="Views" CssClass="label" runat="server" /><br><ws:CListBox id="lstSecurityGroupViews" Rows="12" Width="260px" runat="server" /></td>
<td><ws:CLabel id="lblSecurityGroupMenuOptions" Text="Menu options" CssClass="label" runat="server" /><br><ws:CListBox id="lstSecurityGroupMenuOptions" Rows="12" Width="260px" runat="server" /></td>
<td><input type="checkbox" id="chkAccess2" disabled onclick="AccessClicked();"><ws:CLabel id="lblSecurityGroupRead" Text="Read" runat="server" /><br>
<input type="checkbox" id="chkAccess4" disabled onclick="AccessClicked();"><ws:CLabel id="lblSecurityGroupModify" Text="Modify" runat="server" /><br>
<input type="checkbox" id="chkAccess8" disabled onclick="AccessClicked();"><ws:CLabel id="chkSecurityGroupDelete" Text="Delete" runat="server" /><br>
<input type="checkbox" id="chkAccess16" disabled onclick="AccessClicked();"><ws:CLabel id="lblSecurityGroupLimitedAccess" Text="Limited access" runat="server" /><br>
<input type="checkbox" id="chkAccess1" disabled onclick="AccessClicked();"><ws:CLabel id="lblSecurityGroupMenuItemAccess" Text="Menu item access" runat="server" /></td></tr></table>
</form>
</body>
</html>
