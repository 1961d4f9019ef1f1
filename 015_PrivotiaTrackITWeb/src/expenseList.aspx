<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.expenselist" %>
<html>
<head><link href="trackit.css" type="text/css" rel="stylesheet"><title>Track-IT - Expenses</title><script src="trackit.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<span id="lblListTitle" runat="server"></span>
<asp:DataGrid id="DataGrid1" AutoGenerateColumns="false" ShowFooter="true" runat="server">
<Columns>
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="DATE" HeaderText="Date" DataFormatString="{0:d}" />
<asp:BoundColumn DataField="PROJECT" HeaderText="Project" />
<asp:BoundColumn DataField="CATEGORY" HeaderText="Category" />
<asp:BoundColumn DataField="AMOUNT" HeaderText="Amount" DataFormatString="{0:F2}" />
<asp:BoundColumn DataField="CLIENTCOST" HeaderText="Client Cost" />
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="DESC" HeaderText="Description" />
<asp:BoundColumn HeaderText="" />
<asp:BoundColumn DataField="ID" Visible="false" />
<asp:BoundColumn DataField="SHEET" Visible="false" />
<asp:BoundColumn DataField="MARKUP" Visible="false" />
<asp:BoundColumn DataField="FIXED" Visible="false" />
<asp:BoundColumn Visible="false" />
<asp:BoundColumn Visible="false" />
<asp:BoundColumn DataField="STATUS" Visible="false" />
</Columns>
</asp:DataGrid>
<asp:LinkButton id="LinkButton1" runat="server" />
<input type="hidden" id="ErrorMsg" runat="server" />
</form>
</body>
</html>
