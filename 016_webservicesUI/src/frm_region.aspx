<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_region" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblRegionName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtName" TABLE="REGION" FIELD="NAME" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTaxOnLabor" Text="Tax on labor" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtTaxOnLabor" TABLE="REGION" FIELD="LABOR" TYPE="N" runat="server" /><ws:CLabel id="lblPercentageMark1" Text="%" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTaxOnExpense" Text="Tax on Expenses" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtTaxOnExpense" TABLE="REGION" FIELD="GOODS" TYPE="N" runat="server" /><ws:CLabel id="lblPercentageMark2" Text="%" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblDescription" Text="Description" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtDescription" TABLE="REGION" FIELD="DESC" TYPE="A" Width="420px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblClientHide" Text="Hidden" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkHide" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblClientArchive" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkARCHIVE" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
