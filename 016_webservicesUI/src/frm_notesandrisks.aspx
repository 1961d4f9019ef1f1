<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_notesandrisks" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table><tr><th></th><th>Note</th><th>Date</th></tr><asp:PlaceHolder id="PlaceHolder1" runat="server" /></table>
</form>
</body>
</html>
