<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_currencies" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblCurrencyName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtCurrencyName" TABLE="CURRENCY" FIELD="NAME" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblCurrencyConversion" Text="Conversion rate" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtCurrencyConversion" TABLE="CURRENCY" FIELD="CONVERSION" TYPE="N" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblCurrencyDescription" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtCurrencyDescription" TABLE="CURRENCY" FIELD="DESC" TYPE="A" Width="420px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblCurrencyHide" Text="Hidden" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkCurrencyHide" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblCurrencyArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkCurrencyARCHIVE" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
