<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.timerlist" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Time entries</title><script src="trackit.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="lblListTitle" runat="server" />
<asp:DataGrid id="DataGrid1" AutoGenerateColumns="false" ShowFooter="true" runat="server">
<Columns>
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="DATE" HeaderText="Date" DataFormatString="{0:d}" />
<asp:BoundColumn DataField="PROJECT" HeaderText="Project" />
<asp:BoundColumn DataField="TASK" HeaderText="Task" />
<asp:BoundColumn DataField="START" HeaderText="Start" />
<asp:BoundColumn DataField="STOP" HeaderText="Stop" />
<asp:BoundColumn DataField="TOTAL" HeaderText="Duration" />
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="WAGE" HeaderText="Company Overtime Rate" />
<asp:BoundColumn DataField="COST" HeaderText="Client Overtime Rate" />
<asp:BoundColumn DataField="DESC" HeaderText="Description" />
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="ID" Visible="false" />
<asp:BoundColumn DataField="SHEET" Visible="false" />
<asp:BoundColumn Visible="false" />
<asp:BoundColumn DataField="STATUS" Visible="false" />
</Columns>
</asp:DataGrid>
<asp:HyperLink id="HyperLink1" runat="server" /><asp:LinkButton id="LinkButton1" runat="server" />
<input type="hidden" id="ErrorMsg" runat="server" />
</form>
</body>
</html>
