<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.report" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Reports</title><script src="trackit.js"></script></head>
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
<asp:RadioButtonList id="RadioButtonList1" runat="server">
<asp:ListItem Value="0">Timesheet</asp:ListItem>
<asp:ListItem Value="1">Total hours by </asp:ListItem>
<asp:ListItem Value="2">Total hours by </asp:ListItem>
<asp:ListItem Value="3"> details</asp:ListItem>
<asp:ListItem Value="4"> by </asp:ListItem>
<asp:ListItem Value="5"> by category</asp:ListItem>
<asp:ListItem Value="6">Accrued time</asp:ListItem>
</asp:RadioButtonList>
From <asp:TextBox id="txtFrom" runat="server" /> <a href="javascript:openCalendar('txtFrom');">...</a>
To <asp:TextBox id="txtTo" runat="server" /> <a href="javascript:openCalendar('txtTo');">...</a>
<asp:CheckBox id="ckbAuto" Text="Advance the dates automatically" runat="server" />
<asp:ImageButton id="cmdPreview" ImageUrl="images/preview.gif" AlternateText="Preview" ToolTip="Preview" runat="server" />
<input type="hidden" id="ErrorMsg" runat="server" /><input type="hidden" id="hidden_calendar" runat="server" />
<input type="hidden" id="DateControl" runat="server" />
</form>
</body>
</html>
