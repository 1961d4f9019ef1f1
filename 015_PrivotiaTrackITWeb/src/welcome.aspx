<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.welcome" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT Web Edition</title><script src="trackit.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>Welcome to Track-IT Web Edition</h3>
<ul>
<li><a href="timerframe.aspx">Time entry</a></li>
<li><a href="bulktime.aspx">Weekly timesheet</a></li>
<li><a href="expenseframe.aspx">Expenses</a></li>
<li><a href="estimate.aspx">Estimates</a></li>
<li><a href="report.aspx">Reports</a></li>
<li><a href="submit.htm">Submit</a></li>
<li><a href="option.aspx">Options</a></li>
<li><a href="logout.aspx">Log out</a></li>
</ul>
<asp:ImageButton id="cmdHelp" ImageUrl="images/help.gif" AlternateText="Help" ToolTip="Help" runat="server" />
<input type="hidden" id="ErrorMsg" runat="server" /><input type="hidden" id="hidden_custom_field" runat="server" />
</form>
</body>
</html>
