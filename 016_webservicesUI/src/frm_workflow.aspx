<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_workflow" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnMatAppEditManagers" runat="server" />
<table>
<tr><td><ws:CLabel id="lblWorkflowName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtWorkflowName" TABLE="WORKFLOW" FIELD="NAME" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="lblWorkflowAppovalType" Text="Approval type" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlWorkflowType" TABLE="WORKFLOW" FIELD="TYPE" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblWorkflowDesc" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtWorkflowDesc" TABLE="WORKFLOW" FIELD="DESC" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="lblWorkflowArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkWorkflowArchive" runat="server" /></td></tr>
</table>
<table><tr><td><ws:CLabel id="lblWorkflowAvaManagers" Text="Available managers" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstWorkflowAvaManagers" SelectionMode="Multiple" Rows="8" Width="220px" runat="server" /></td>
<td><input type="button" value="&gt;" onclick="MoveSelected('lstWorkflowAvaManagers', 'lstWorkflowManagers');"><br><input type="button" value="&lt;" onclick="MoveSelected('lstWorkflowManagers', 'lstWorkflowAvaManagers');"></td>
<td><ws:CLabel id="lblWorkflowAppManagers" Text="Approving managers, in order" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstWorkflowManagers" SelectionMode="Multiple" Rows="8" Width="220px" runat="server" /></td></tr></table>
</form>
</body>
</html>
