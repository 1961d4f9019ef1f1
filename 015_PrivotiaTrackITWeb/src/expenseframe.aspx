<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.expenseframe" %>
<html>
<head><title>Track-IT - Expenses</title></head>
<body>
<iframe name="expFrame" src="expenser.aspx" width="100%" height="330" frameborder="0"></iframe>
<iframe id="expList" name="expList" width="100%" height="300" frameborder="0" runat="server"></iframe>
</body>
</html>
