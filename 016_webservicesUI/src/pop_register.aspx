<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_register" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Register</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body>
<form id="Form1" method="post" runat="server">
<p><ws:CLabel id="lblRegisterUpgradeInfo" runat="server" /></p>
<p><ws:CLabel id="lblRegisterPricingInfo" runat="server" /><br><ws:CLabel id="lblRegisterPaymentTerms" runat="server" /></p>
<table>
<tr><td><ws:CLabel id="lblRegisterCompanyName" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtRegisterCompanyName" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblRegisterRegistrationKey" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtRegisterRegistrationKey" runat="server" /></td></tr>
</table>
<input type="submit" value="Register"> <button type="button" id="cmdRegisterCancel" onclick="window.close();" runat="server">Cancel</button>
</form>
</body>
</html>
