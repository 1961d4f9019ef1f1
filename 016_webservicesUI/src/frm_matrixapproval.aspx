<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_matrixapproval" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
function MatAppSelect(tr, sID) { var rows = tr.parentNode.rows; for (var i = 1; i < rows.length; i++) rows[i].className = rows[i] == tr ? "selected" : "unselected"; document.getElementById("hdnSelectedID").value = sID; }
function MatAppEdit(sID) { if (sID != "") window.open("frm_matrixapproval_edit.aspx" + location.search + "&ID=" + sID, "MatrixApprovalEdit", "height=520,width=640,resizable=yes,scrollbars=yes"); }
function ConfirmDelete() { return document.getElementById("hdnSelectedID").value != "" && confirm("Delete the selected approval workflow?"); }
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:ImageButton id="cmdMatAppWorkflows" AlternateText="Workflows" ToolTip="Workflows" runat="server" /><asp:ImageButton id="cmdMatAppTemplates" AlternateText="Templates" ToolTip="Templates" runat="server" /><asp:Literal id="ltlMatAppInitProjectID" runat="server" />
<asp:Repeater id="rptApprovalList" runat="server">
<HeaderTemplate><table cellspacing="1" width="100%"><tr class="columnHeader"><td>Name</td><td>Type</td><td>Description</td></tr></HeaderTemplate>
<ItemTemplate><tr class="unselected" onclick="MatAppSelect(this, '<%# Eval("ID") %>');" ondblclick="MatAppEdit('<%# Eval("ID") %>');"><td><%# Server.HtmlEncode(Eval("NAME").ToString()) %></td><td><%# Eval("TYPE") %></td><td><%# Server.HtmlEncode(Eval("DESC").ToString()) %></td></tr></ItemTemplate>
<FooterTemplate></table><input type="hidden" id="hdnSelectedID" name="hdnSelectedID" value="">
<input type="button" id="cmdMatAppAdd" value="Add" onclick="MatAppEdit(-1);" runat="server"> <input type="button" value="Edit" onclick="MatAppEdit(document.getElementById('hdnSelectedID').value);"> <asp:Button id="cmdMatAppDelete" Text="Delete" runat="server" /></FooterTemplate>
</asp:Repeater>
</form>
</body>
</html>
