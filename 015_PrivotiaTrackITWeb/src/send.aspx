<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.send" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Submit</title><script src="trackit.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<div class="menu">
<a href="welcome.aspx" target="_top"><asp:Image id="homegif" ImageUrl="images/home.gif" AlternateText="Home" ToolTip="Home" runat="server" /></a>
<a href="timerframe.aspx" target="_top"><asp:Image id="timergif" ImageUrl="images/timer.gif" AlternateText="Timer" ToolTip="Timer" runat="server" /></a>
<a href="bulktime.aspx" target="_top"><asp:Image id="bulktimegif" ImageUrl="images/bulktime.gif" AlternateText="Timesheet" ToolTip="Timesheet" runat="server" /></a>
<a href="expenseframe.aspx" target="_top"><asp:Image id="expensegif" ImageUrl="images/expense.gif" AlternateText="Expenses" ToolTip="Expenses" runat="server" /></a>
<a href="estimate.aspx" target="_top"><asp:Image id="estimategif" ImageUrl="images/estimate.gif" AlternateText="Estimates" ToolTip="Estimates" runat="server" /></a>
<a href="report.aspx" target="_top"><asp:Image id="reportgif" ImageUrl="images/report.gif" AlternateText="Reports" ToolTip="Reports" runat="server" /></a>
<a href="submit.htm" target="_top"><asp:Image id="submitgif" ImageUrl="images/submit.gif" AlternateText="Submit" ToolTip="Submit" runat="server" /></a>
<a href="option.aspx" target="_top"><asp:Image id="optiongif" ImageUrl="images/option.gif" AlternateText="Options" ToolTip="Options" runat="server" /></a>
<asp:Image id="helpgif" ImageUrl="images/help.gif" AlternateText="Help" ToolTip="Help" runat="server" />
<a href="logout.aspx" target="_top"><asp:Image id="logoutgif" ImageUrl="images/logout.gif" AlternateText="Log out" ToolTip="Log out" runat="server" /></a>
<asp:Image id="toplogobgif" ImageUrl="images/toplogobg.gif" runat="server" />
</div>
<table>
<tr><td colspan="2"><asp:CheckBox id="ckbT" Text="Submit timesheet" Checked="true" AutoPostBack="true" runat="server" /></td></tr>
<tr><td>Title</td><td><asp:TextBox id="txtTimesheetTitle" runat="server" /></td></tr>
<tr><td>From</td><td><asp:TextBox id="txtTFrom" runat="server" /> <a href="javascript:openCalendar('txtTFrom');">...</a>
 To <asp:TextBox id="txtTTo" runat="server" /> <a href="javascript:openCalendar('txtTTo');">...</a></td></tr>
<tr><td colspan="2"><asp:CheckBox id="ckbTAuto" Text="Advance the dates automatically" runat="server" /></td></tr>
<tr><td colspan="2"><asp:CheckBox id="ckbE" Checked="true" AutoPostBack="true" runat="server" /></td></tr>
<tr><td>Title</td><td><asp:TextBox id="txtExpenseTitle" runat="server" /></td></tr>
<tr><td>From</td><td><asp:TextBox id="txtEFrom" runat="server" /> <a href="javascript:openCalendar('txtEFrom');">...</a>
 To <asp:TextBox id="txtETo" runat="server" /> <a href="javascript:openCalendar('txtETo');">...</a></td></tr>
<tr><td colspan="2"><asp:CheckBox id="ckbEAuto" Text="Advance the dates automatically" runat="server" /></td></tr>
</table>
<asp:ImageButton id="cmdGo" ImageUrl="images/go.gif" AlternateText="Show" ToolTip="Show" runat="server" />
<asp:ImageButton id="cmdSend" ImageUrl="images/send.gif" AlternateText="Submit" ToolTip="Submit" runat="server" />
<input type="hidden" id="ErrorMsg" runat="server" /><input type="hidden" id="hidden_if_exceed" runat="server" />
<input type="hidden" id="hidden_calendar" runat="server" /><input type="hidden" id="DateControl" runat="server" />
</form>
</body>
</html>
