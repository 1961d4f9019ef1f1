<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.timer" %>
<%@ Register TagPrefix="ti" Namespace="Privotia.TrackIT.Web" Assembly="Privotia.TrackIT.Web" %>
<%@ Register TagPrefix="ti" TagName="TaskProgress" Src="taskprogress.ascx" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Timer</title><script src="trackit.js"></script></head>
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
<asp:ImageButton id="cmdGeneral" ImageUrl="images/tabdata.gif" AlternateText="General" ToolTip="General" runat="server" />
<asp:ImageButton id="cmdCustomField" ImageUrl="images/tabcustomfields.gif" AlternateText="Custom fields" ToolTip="Custom fields" runat="server" />
<asp:Panel id="PanelMain" runat="server">
<table>
<tr><td>Date</td><td><asp:TextBox id="txtDate" runat="server" /> <a href="javascript:openCalendar('txtDate');">...</a></td></tr>
<tr><td>Project</td><td><asp:DropDownList id="cboProject" runat="server" /></td></tr>
<tr><td>Task</td><td><asp:DropDownList id="cboTask" runat="server" /></td></tr>
<tr><td>Start</td><td><asp:TextBox id="txtStart" runat="server" /> <a href="javascript:StartTimer1();">Start timer</a></td></tr>
<tr><td>Stop</td><td><asp:TextBox id="txtStop" runat="server" /></td></tr>
<tr><td>Duration</td><td><asp:TextBox id="txtDuration" runat="server" /></td></tr>
<tr><td>Company overtime</td><td><asp:DropDownList id="cboComCO" runat="server" /></td></tr>
<tr><td><asp:CheckBox id="ckbCTC" Text="Billable" runat="server" /></td><td><asp:DropDownList id="cboCliCO" runat="server" /></td></tr>
<tr><td>Description</td><td><asp:TextBox id="txtDescription" TextMode="MultiLine" runat="server" /></td></tr>
</table>
<ti:TaskProgress id="tblTaskProgress" runat="server" />
</asp:Panel>
<asp:Panel id="PanelCustomFields" runat="server"><ti:CustomFieldsTable id="tblCustomFields" runat="server" /></asp:Panel>
<asp:ImageButton id="cmdSave" ImageUrl="images/save.gif" AlternateText="Save" ToolTip="Save" runat="server" />
<input type="hidden" id="txtDateFormat" runat="server" /><input type="hidden" id="ErrorMsg" runat="server" />
<input type="hidden" id="hidden_custom_field" runat="server" /><input type="hidden" id="hidden_calendar" runat="server" />
<input type="hidden" id="DateControl" runat="server" /><input type="hidden" id="hidden_timerOn" runat="server" />
<input type="hidden" id="iTotalHours" runat="server" /><input type="hidden" id="iTotalMinutes" runat="server" />
<input type="hidden" id="PostBackFlag" runat="server" />
<asp:Literal id="ltlRefresh" runat="server" />
</form>
</body>
</html>
