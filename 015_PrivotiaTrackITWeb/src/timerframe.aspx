<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.timerframe" %>
<html>
<head><title>Track-IT - Time</title></head>
<body>
<iframe name="timerFrame" src="timer.aspx" width="100%" height="330" frameborder="0"></iframe>
<iframe id="timerList" name="timerList" width="100%" height="300" frameborder="0" runat="server"></iframe>
</body>
</html>
