<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_rates" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblRateName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtName" TABLE="RATE" FIELD="NAME" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblRatePerHour" Text="Rate per hour" CssClass="label" runat="server" /></td><td><ws:CMoreControl id="txtRatePerHour" MasterType="TC" TYPE="C" TABLE="RATE" FIELD="AMOUNT" Width="150px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblDescription" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtDescription" TABLE="RATE" FIELD="DESC" TYPE="A" Width="420px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblClientHide" Text="Hidden" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkHide" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblClientArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkARCHIVE" runat="server" /></td></tr>
</table>
<table><tr><td><ws:CLabel id="lblAvailableOvertimeRates" Text="Available overtime rates" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstAvaOTs" SelectionMode="Multiple" Rows="6" Width="200px" runat="server" /></td>
<td><input type="button" value="&gt;" onclick="MoveSelected('lstAvaOTs', 'lstAppOTs');"><br><input type="button" value="&lt;" onclick="MoveSelected('lstAppOTs', 'lstAvaOTs');"></td>
<td><ws:CLabel id="lblAppliedOvertimeRates" Text="Applied overtime rates" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstAppOTs" SelectionMode="Multiple" Rows="6" Width="200px" runat="server" /></td></tr></table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
