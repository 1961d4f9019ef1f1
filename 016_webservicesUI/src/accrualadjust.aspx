<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_accrualadjust" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Adjust accrual</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td class="label">Accrue from</td><td><ws:CDatePicker id="dteAccrueFrom" runat="server" /></td></tr>
<tr><td class="label">Adjustment (hours)</td><td><ws:CTextBox id="txtAdjustment" TYPE="N" runat="server" /></td></tr>
</table>
<asp:Button id="cmdOK" Text="OK" runat="server" /> <input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
