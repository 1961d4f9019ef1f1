<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_matrixapproval_edit" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Approval workflow</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Literal id="ltlMatAppEditTitle" runat="server" /></h3>
<table>
<tr><td><ws:CLabel id="lblMatAppEditName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtMatAppEditName" runat="server" /></td>
<td><ws:CLabel id="lblMatAppEditType" Text="Type" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="cboMatAppEditType" AutoPostBack="true" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblMatAppEditTemplate" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="cboMatAppEditTemplate" AutoPostBack="true" runat="server" /><asp:CheckBox id="chkMatAppEditPublic" runat="server" /></td>
<td><ws:CLabel id="lblMatAppEditConnected" Text="Connected" CssClass="label" runat="server" /></td><td><ws:CLabel id="lblMatAppEditConnectedValue" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblMatAppEditDescription" Text="Description" CssClass="label" runat="server" /></td><td colspan="3"><ws:CTextBox id="txtMatAppEditDescription" Width="420px" runat="server" /></td></tr>
</table>
<table><tr><td><ws:CLabel id="lblMatAppEditAvaEmployees" Text="Available employees" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstMatAppEditAvaEmployees" SelectionMode="Multiple" Rows="6" Width="220px" runat="server" /></td>
<td><input type="button" value="&gt;" onclick="MoveSelected('lstMatAppEditAvaEmployees', 'lstMatAppEditEmployees');"><br><input type="button" value="&lt;" onclick="MoveSelected('lstMatAppEditEmployees', 'lstMatAppEditAvaEmployees');"></td>
<td><ws:CLabel id="lblMatAppEditEmployees" Text="Employees approved" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstMatAppEditEmployees" SelectionMode="Multiple" Rows="6" Width="220px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblMatAppEditAvaManagers" Text="Available managers" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstMatAppEditAvaManagers" SelectionMode="Multiple" Rows="6" Width="220px" runat="server" /></td>
<td><input type="button" value="&gt;" onclick="MoveSelected('lstMatAppEditAvaManagers', 'lstMatAppEditManagers');"><br><input type="button" value="&lt;" onclick="MoveSelected('lstMatAppEditManagers', 'lstMatAppEditAvaManagers');"></td>
<td><ws:CLabel id="lblMatAppEditManagers" Text="Approving managers, in order" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstMatAppEditManagers" SelectionMode="Multiple" Rows="6" Width="220px" runat="server" /></td></tr></table>
<asp:Button id="cmdMatAppEditOk" Text="OK" runat="server" /> <input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
