<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.logout" %>
<html>
<head><title>Track-IT - Logged out</title></head>
<body>
<p>You have logged out of Track-IT Web Edition.</p>
<asp:Label id="lblLink" runat="server" /><asp:HyperLink id="lnkLogin" runat="server" />
</body>
</html>
