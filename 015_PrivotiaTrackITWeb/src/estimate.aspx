<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.estimate" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Estimates</title><script src="trackit.js"></script></head>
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
<asp:DropDownList id="cboProject" AutoPostBack="true" runat="server" />
<asp:DataGrid id="DataGrid1" AutoGenerateColumns="false" runat="server">
<Columns>
<asp:BoundColumn DataField="PRONAME" HeaderText="Project" />
<asp:BoundColumn DataField="TASNAME" HeaderText="Task" />
<asp:BoundColumn DataField="START" HeaderText="Start" DataFormatString="{0:d}" />
<asp:BoundColumn DataField="FINISH" HeaderText="Finish" DataFormatString="{0:d}" />
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="HOURS" HeaderText="Budgeted" DataFormatString="{0:F}" />
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="ACTHOURS" HeaderText="Actual" />
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="ETC" HeaderText="Estimate to Complete" />
<asp:BoundColumn DataField="HOURS" Visible="false" />
<asp:BoundColumn DataField="ASSID" Visible="false" />
<asp:BoundColumn DataField="PROID" Visible="false" />
<asp:BoundColumn DataField="TASID" Visible="false" />
</Columns>
</asp:DataGrid>
<asp:ImageButton id="cmdSave" ImageUrl="images/save.gif" AlternateText="Save" ToolTip="Save" runat="server" />
<input type="hidden" id="ErrorMsg" runat="server" />
</form>
</body>
</html>
