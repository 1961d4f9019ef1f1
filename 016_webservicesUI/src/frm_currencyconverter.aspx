<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_currencyconverter" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Currency converter</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td class="label">Amount</td><td><ws:CTextBox id="txtValue" AutoPostBack="true" runat="server" /></td></tr>
<tr><td class="label">From</td><td><ws:CDropDownList id="ddlFrom" AutoPostBack="true" runat="server" /></td></tr>
<tr><td class="label">To</td><td><ws:CDropDownList id="ddlTo" AutoPostBack="true" runat="server" /></td></tr>
<tr><td class="label">Result</td><td><asp:TextBox id="txtResult" ReadOnly="true" runat="server" /></td></tr>
</table>
<input type="button" value="Close" onclick="window.close();">
</form>
</body>
</html>
