<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.error" %>
<html>
<head><title>Track-IT - Error</title></head>
<body>
<asp:Label id="Label1" runat="server" />
<p><a href="default.aspx" target="_top">Log in</a></p>
</body>
</html>
