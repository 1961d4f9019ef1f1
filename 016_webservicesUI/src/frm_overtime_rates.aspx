<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_overtime_rates" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblOvertimeRatesName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtOvertimeRatesName" TABLE="OVERTIME" FIELD="NAME" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblOvertimeRatesProrating" Text="Prorating" CssClass="label" runat="server" /></td><td><ws:CMoreControl id="txtOvertimeRatesProrating" MasterType="TN" TYPE="N" TABLE="OVERTIME" FIELD="PRORATE" Width="150px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblOvertimeRatesDescription" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtOverTimeRatesDescription" TABLE="OVERTIME" FIELD="DESC" TYPE="A" Width="420px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblOvertimeRatesArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkOvertimeRatesArchive" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
