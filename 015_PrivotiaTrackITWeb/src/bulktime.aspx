<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.bulktime" %>
<%@ Register TagPrefix="ti" TagName="TaskProgress" Src="taskprogress.ascx" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Timesheet</title><script src="trackit.js"></script></head>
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
<asp:Panel id="PanelMain" runat="server">
Week ending <asp:TextBox id="txtDate" runat="server" /> <a href="javascript:openCalendar('txtDate');">...</a>
<asp:ImageButton id="cmdRefresh" ImageUrl="images/refresh.gif" AlternateText="Refresh" ToolTip="Refresh" runat="server" />
<asp:Table id="tbMain" runat="server" />
<asp:Table id="tbInputRow" runat="server"><asp:TableRow id="rowInput" runat="server">
<asp:TableCell id="cellProject" runat="server"><asp:DropDownList id="cboProject" onchange="MyPostBack('cboProject');" runat="server" /></asp:TableCell>
<asp:TableCell id="cellTask" runat="server"><asp:DropDownList id="cboTask" runat="server" /></asp:TableCell>
<asp:TableCell id="cellDay0" runat="server" /><asp:TableCell id="cellDay1" runat="server" /><asp:TableCell id="cellDay2" runat="server" /><asp:TableCell id="cellDay3" runat="server" />
<asp:TableCell id="cellDay4" runat="server" /><asp:TableCell id="cellDay5" runat="server" /><asp:TableCell id="cellDay6" runat="server" />
</asp:TableRow></asp:Table>
<asp:ImageButton id="cmdSave" ImageUrl="images/save.gif" AlternateText="Save" ToolTip="Save" runat="server" />
<ti:TaskProgress id="tblTaskProgress" runat="server" />
Note<asp:Label id="lblExplanation" runat="server" />
</asp:Panel>
<input type="hidden" id="ErrorMsg" runat="server" /><input type="hidden" id="hidden_calendar" runat="server" />
<input type="hidden" id="DateControl" runat="server" /><input type="hidden" id="TextboxName" runat="server" />
<input type="hidden" id="txtCustomFields" runat="server" />
</form>
</body>
</html>
