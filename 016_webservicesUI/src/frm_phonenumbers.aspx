<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_phonenumbers" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table><tr><th></th><th>Number</th><th>Description</th><th>Display</th></tr><asp:PlaceHolder id="PlaceHolder2" runat="server" /></table>
</form>
</body>
</html>
