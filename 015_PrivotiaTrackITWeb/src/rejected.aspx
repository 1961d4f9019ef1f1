<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.rejected" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Rejected entries</title><script src="trackit.js"></script></head>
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
<h3>Rejected time entries</h3>
<asp:DataGrid id="dgTime" AutoGenerateColumns="false" runat="server">
<Columns>
<asp:BoundColumn DataField="DATE" HeaderText="Date" DataFormatString="{0:d}" />
<asp:BoundColumn DataField="START" HeaderText="Start" />
<asp:BoundColumn DataField="STOP" HeaderText="Stop" />
<asp:BoundColumn DataField="REASON" HeaderText="Reason" />
</Columns>
</asp:DataGrid>
<asp:HyperLink id="HyperLink1" NavigateUrl="timerframe.aspx?reject=Y" Text="Edit rejected time entries" runat="server" />
<h3>Rejected expense entries</h3>
<asp:DataGrid id="dgExpense" AutoGenerateColumns="false" runat="server">
<Columns>
<asp:BoundColumn DataField="DATE" HeaderText="Date" DataFormatString="{0:d}" />
<asp:BoundColumn DataField="EXPENSE_DESCRIPTION" HeaderText="Description" />
<asp:BoundColumn DataField="REASON" HeaderText="Reason" />
</Columns>
</asp:DataGrid>
<asp:HyperLink id="HyperLink2" NavigateUrl="expenseframe.aspx?reject=Y" runat="server" />
</form>
</body>
</html>
