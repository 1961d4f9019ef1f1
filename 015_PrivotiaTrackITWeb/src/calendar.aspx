<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.calendar" %>
<html>
<head><title>Calendar</title>
<script>window.onload = function () { var f = document.forms[0], o = window.opener; if (!f.CalendarDate.value && o && o.document.getElementById('hidden_calendar')) { f.CalendarDate.value = o.document.getElementById('hidden_calendar').value; if (f.CalendarDate.value) f.submit(); } };</script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Calendar id="Calendar1" runat="server" />
<input type="hidden" id="CalendarDate" runat="server" /><input type="hidden" id="flag" runat="server" /><input type="hidden" id="DateControl" runat="server" />
</form>
</body>
</html>
