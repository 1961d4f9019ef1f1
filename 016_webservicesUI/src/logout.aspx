<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.logout" %>
<html>
<head><title>Track-IT pro web</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body><p>You are logged out.</p><asp:Label id="lblLink" runat="server" /><asp:HyperLink id="lnkLogin" runat="server" /></body>
</html>
