<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_task" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblTASK_NAME" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtNAME" TABLE="TASK" FIELD="NAME" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="lblTASK_GROUP" Text="Task group" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlGROUP" TABLE="TASK" FIELD="GROUP" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lvlTASK_LEADER" Text="Leader" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlLEADER" TABLE="TASK" FIELD="LEADER" runat="server" /></td>
<td><ws:CLabel id="lblTASK_PRORATE" Text="Prorating" CssClass="label" runat="server" /></td><td><ws:CMoreControl id="txtPRORATE" MasterType="TN" TYPE="N" TABLE="TASK" FIELD="PRORATE" Width="150px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTASK_DESC" Text="Description" CssClass="label" runat="server" /></td><td colspan="3"><ws:CTextBox id="txtDESC" TABLE="TASK" FIELD="DESC" TYPE="A" Width="420px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTASK_GLOBAL" Text="Global" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkGLOBAL" runat="server" /><ws:CLabel id="lblTasksGlobalMessage" Text="(open to every project)" runat="server" /></td>
<td><ws:CLabel id="lblTASK_HIDE" Text="Hidden" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkHIDE" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTASK_FLAG" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkARCHIVE" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
