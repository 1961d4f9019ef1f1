<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.expenser" %>
<%@ Register TagPrefix="ti" Namespace="Privotia.TrackIT.Web" Assembly="Privotia.TrackIT.Web" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Expense</title><script src="trackit.js"></script></head>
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
<asp:ImageButton id="cmdCustom" ImageUrl="images/tabcustomfields.gif" AlternateText="Custom fields" ToolTip="Custom fields" runat="server" />
<asp:Panel id="PanelMain" runat="server">
<table>
<tr><td>Date</td><td><asp:TextBox id="txtDate" runat="server" /> <a href="javascript:openCalendar('txtDate');">...</a></td></tr>
<tr><td>Project</td><td><asp:DropDownList id="cboProject" runat="server" /></td></tr>
<tr><td>Category</td><td><asp:DropDownList id="cboCate" runat="server" /></td></tr>
<tr><td>Amount</td><td><asp:TextBox id="txtAmount" runat="server" /></td></tr>
<tr><td>Tax 1</td><td><asp:TextBox id="txtTax1" runat="server" /></td></tr>
<tr><td>Tax 2</td><td><asp:TextBox id="txtTax2" runat="server" /></td></tr>
<tr><td><asp:CheckBox id="ckbCTC" runat="server" /><asp:Label id="lblCTC" Text="Billable" runat="server" /></td><td>Markup % <asp:TextBox id="txtMarkup" runat="server" /> Fixed <asp:TextBox id="txtFixed" runat="server" /></td></tr>
<tr><td><asp:CheckBox id="ckbRIB" Text="Reimbursable" runat="server" /></td><td></td></tr>
<tr><td>Purchase order</td><td><asp:TextBox id="txtOrderNum" runat="server" /></td></tr>
<tr><td>Reference</td><td><asp:TextBox id="txtReference" runat="server" /></td></tr>
<tr><td>Description</td><td><asp:TextBox id="txtDescription" TextMode="MultiLine" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="PanelCustomFields" runat="server"><ti:CustomFieldsTable id="tblCustomFields" runat="server" /></asp:Panel>
<asp:ImageButton id="cmdSave" ImageUrl="images/save.gif" AlternateText="Save" ToolTip="Save" runat="server" />
<input type="hidden" id="txtDateFormat" runat="server" /><input type="hidden" id="ErrorMsg" runat="server" />
<input type="hidden" id="hidden_custom_field" runat="server" /><input type="hidden" id="hidden_calendar" runat="server" />
<input type="hidden" id="DateControl" runat="server" />
</form>
</body>
</html>
