<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_address" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table><tr><th></th><th>Street</th><th>Street</th><th>City</th><th>State</th><th>Postal code</th><th>Display</th><th>Web site</th><th>E-mail</th></tr><asp:PlaceHolder id="PlaceHolder2" runat="server" /></table>
</form>
</body>
</html>
