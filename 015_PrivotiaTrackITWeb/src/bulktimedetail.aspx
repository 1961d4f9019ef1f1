<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.bulktimedetail" %>
<%@ Register TagPrefix="ti" Namespace="Privotia.TrackIT.Web" Assembly="Privotia.TrackIT.Web" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Time entry detail</title><script src="trackit.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="PanelGeneral" runat="server">
<table id="Append" runat="server">
<tr><td>Description</td><td><asp:TextBox id="txtDesc" TextMode="MultiLine" runat="server" /></td></tr>
<tr><td>Company overtime</td><td><asp:DropDownList id="cboOTCOST" runat="server" /></td></tr>
<tr><td><asp:CheckBox id="ckbCTC" Text="Billable" Checked="true" runat="server" /></td><td><asp:DropDownList id="cboOTRATE" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="PanelCustom" runat="server"><asp:Table id="TableCustomFields" runat="server" /><ti:CustomFieldsTable id="tblCustomFields" runat="server" /></asp:Panel>
<asp:ImageButton id="cmdSaveChanges" ImageUrl="images/save.gif" AlternateText="Save" ToolTip="Save" runat="server" />
<input type="hidden" id="ErrorMsg" runat="server" /><input type="hidden" id="hidden_calendar" runat="server" />
<input type="hidden" id="DateControl" runat="server" /><input type="hidden" id="txtCustomFields" runat="server" />
<input type="hidden" id="hidden_activeTab" runat="server" />
</form>
</body>
</html>
