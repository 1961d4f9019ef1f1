<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.option" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Options</title><script src="trackit.js"></script></head>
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
<tr><td>Default view</td><td><asp:DropDownList id="cboDEFView" runat="server">
<asp:ListItem Value="W">Welcome</asp:ListItem>
<asp:ListItem Value="T">Timer</asp:ListItem>
<asp:ListItem Value="B">Timesheet</asp:ListItem>
<asp:ListItem Value="X">Expenses</asp:ListItem>
<asp:ListItem Value="E">Estimates</asp:ListItem>
</asp:DropDownList></td></tr>
<tr><td>My day starts at (HH:MM)</td><td><asp:TextBox id="txtDayStart" runat="server" /></td></tr>
<tr><td>Time entries from</td><td><asp:TextBox id="txtTDFrom" runat="server" /> <a href="javascript:openCalendar('txtTDFrom');">...</a>
 to <asp:TextBox id="txtTDTo" runat="server" /> <a href="javascript:openCalendar('txtTDTo');">...</a>
 <asp:CheckBox id="cbxT" Text="Advance the dates automatically" runat="server" /></td></tr>
<tr><td>Expense entries from</td><td><asp:TextBox id="txtEDFrom" runat="server" /> <a href="javascript:openCalendar('txtEDFrom');">...</a>
 to <asp:TextBox id="txtEDTo" runat="server" /> <a href="javascript:openCalendar('txtEDTo');">...</a>
 <asp:CheckBox id="cbxE" Text="Advance the dates automatically" runat="server" /></td></tr>
<tr><td colspan="2"><asp:CheckBox id="ckbDetailed" Text="Detailed timer (start and stop times)" runat="server" /></td></tr>
<tr><td>Password</td><td><asp:TextBox id="txtPWD" TextMode="Password" runat="server" /></td></tr>
<tr><td>Confirm password</td><td><asp:TextBox id="txtPWDConfirm" TextMode="Password" runat="server" /></td></tr>
</table>
<asp:ImageButton id="cmdSave" ImageUrl="images/save.gif" AlternateText="Save" ToolTip="Save" runat="server" />
<input type="hidden" id="ErrorMsg" runat="server" /><input type="hidden" id="hidden_calendar" runat="server" />
<input type="hidden" id="DateControl" runat="server" /><input type="hidden" id="hidden_custom_field" runat="server" />
</form>
</body>
</html>
