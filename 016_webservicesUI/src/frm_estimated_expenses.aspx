<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_estimated_expenses" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblEstExpProject" Text="Project" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlEstExpProject" TABLE="ESTEXP" FIELD="PROJECT" runat="server" /></td>
<td><ws:CLabel id="lblEstExpExpenseCategory" Text="Expense category" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlEstExpExpenseCategory" TABLE="ESTEXP" FIELD="GROUP" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblEstExpAmount" Text="Amount" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtEstExpAmount" TABLE="ESTEXP" FIELD="AMOUNT" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="lblEstExpDate" Text="Date" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="dtpEstExpExpenseDate" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblEstExpDescription" Text="Description" CssClass="label" runat="server" /></td><td colspan="3"><ws:CTextBox id="txtEstExpDescription" TABLE="ESTEXP" FIELD="DESC" TYPE="A" TextMode="MultiLine" Columns="60" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
