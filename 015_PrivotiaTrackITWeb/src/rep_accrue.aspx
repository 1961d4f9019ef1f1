<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.rep_accrue" %>
<html>
<head><title>Track-IT - Accrued time</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Header" runat="server" /></h3>
<asp:Table id="TableReport" runat="server" />
<input type="hidden" id="DateFrom" runat="server" /><input type="hidden" id="DateTo" runat="server" /><input type="hidden" id="ErrorMsg" runat="server" />
</form>
</body>
</html>
