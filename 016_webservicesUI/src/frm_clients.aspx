<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_clients" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblClientName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtName" TABLE="CLIENT" FIELD="NAME" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="lblClientAbbreviation" Text="Abbreviation" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtAbbreviation" TABLE="CLIENT" FIELD="ACR" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblClientContact" Text="Contact" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtContact" TABLE="CLIENT" FIELD="CONTACT" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="lblClientEmail" Text="E-mail" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtEmail" TABLE="CLIENT" FIELD="EMAIL" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblClientRegion" Text="Region" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlRegion" TABLE="CLIENT" FIELD="REGION" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblClientHide" Text="Hidden" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkHide" runat="server" /></td>
<td><ws:CLabel id="lblClientArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkARCHIVE" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
