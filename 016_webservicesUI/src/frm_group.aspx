<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_group" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Image id="imgGroupName" runat="server" />
<table>
<tr><td><ws:CLabel id="lblName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtName" TABLE="GROUP" FIELD="NAME" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblManager" Text="Manager" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlManager" TABLE="GROUP" FIELD="LEADER" AutoPostBack="true" runat="server" />
<ws:CLabel id="lblAsOf" Text="as of" CssClass="label" runat="server" /> <ws:CDatePicker id="dpAsOf" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblDescription" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtDescription" TABLE="GROUP" FIELD="DESC" TYPE="A" Width="420px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblHide" Text="Hidden" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkHide" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkARCHIVE" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
