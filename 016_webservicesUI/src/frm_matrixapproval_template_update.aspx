<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_matrixapproval_template_update" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Update connected workflows</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body>
<form id="Form1" method="post" runat="server">
<ws:CLabel id="lblMatAppTemUpdTitle" Text="These approval workflows use the template. Update the checked ones too?" CssClass="label" runat="server" />
<asp:Repeater id="rptMatAppTemUpdateList" runat="server">
<HeaderTemplate><table cellspacing="1" width="100%"><tr class="columnHeader"><td></td><td>Project</td><td>Workflow</td><td>Description</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><input type="checkbox" name="chkSelected<%# Eval("ID") %>" checked></td><td><%# Server.HtmlEncode(Eval("PRONAME").ToString()) %></td><td><%# Server.HtmlEncode(Eval("WORNAME").ToString()) %></td><td><%# Server.HtmlEncode(Eval("DESC").ToString()) %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:CheckBox id="chkMatAppTemUpdEmployees" Checked="true" runat="server" /><ws:CLabel id="lblMatAppTemUpdEmployees" Text="Update the employees" runat="server" />
<asp:CheckBox id="chkMatAppTemUpdManagers" Checked="true" runat="server" /><ws:CLabel id="CLabel2" Text="Update the managers" runat="server" /><br>
<asp:Button id="cmdMatAppTemUpdOK" Text="OK" runat="server" /> <input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
