<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_quickassign" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
// The page does what the action cookie names when posted back (frm_quickassign.aspx.cs); unassigning asks first.
function QuickAssign(sAction) { if (sAction == "unassign" && !confirm(document.getElementById("hdnMessage").value)) return; SetCookie("action", sAction); document.forms[0].submit(); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Literal id="literalHiddenMessage" runat="server" /><asp:Label id="lblWarning" runat="server" />
<table>
<tr><td><ws:CLabel id="lblProjects" Text="Projects" CssClass="label" runat="server" /></td>
<td><asp:DropDownList id="ddlEmployees" AutoPostBack="true" runat="server"><asp:ListItem Value="E">Employees</asp:ListItem><asp:ListItem Value="T">Teams</asp:ListItem></asp:DropDownList></td>
<td><asp:DropDownList id="ddlTasks" AutoPostBack="true" runat="server"><asp:ListItem Value="T">Tasks</asp:ListItem><asp:ListItem Value="G">TaskGroups</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><ws:CListBox id="lstProjects" SelectionMode="Multiple" Rows="15" Width="220px" runat="server" /></td>
<td><ws:CListBox id="lstEmployees" SelectionMode="Multiple" Rows="15" Width="220px" runat="server" /></td>
<td><ws:CListBox id="lstTasks" SelectionMode="Multiple" Rows="15" Width="220px" runat="server" /></td></tr>
</table>
<input type="button" id="cmdAssign" value="Assign" onclick="QuickAssign('assign');" runat="server"> <input type="button" id="cmdUnassign" value="Unassign" onclick="QuickAssign('unassign');" runat="server">
</form>
</body>
</html>
