<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.rep_time_tas" %>
<html>
<head><title>Track-IT - Hours by task</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Header" runat="server" /></h3>
<asp:Label id="Title_DateRange" runat="server" />
<asp:Table id="TableReport" runat="server" />
<input type="hidden" id="DateFrom" runat="server" /><input type="hidden" id="DateTo" runat="server" />
</form>
</body>
</html>
