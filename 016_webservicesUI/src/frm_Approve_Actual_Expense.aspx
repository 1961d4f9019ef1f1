<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm.frm_actual_expenses" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">function CheckBoxDisable(sID) { var chk = document.getElementById(sID); chk.checked = !chk.checked; }</script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td class="label">Employee</td><td><asp:DropDownList id="ddlEMPLOYEE" Enabled="false" runat="server" /></td>
<td><ws:CLabel id="lblDate" Text="Date" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtDATE" TABLE="TEMPACTEXP" FIELD="DATE" TYPE="D" ReadOnly="true" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblProject" Text="Project" CssClass="label" runat="server" /></td><td><asp:DropDownList id="ddlPROJECT" Enabled="false" runat="server" /></td>
<td><ws:CLabel id="lblExpenseCat" Text="Expense category" CssClass="label" runat="server" /></td><td><asp:DropDownList id="ddlGROUP" Enabled="false" runat="server" /></td></tr>
<tr><td class="label">Purchase order</td><td><ws:CTextBox id="txtPURORD" TABLE="TEMPACTEXP" FIELD="PURORD" TYPE="A" ReadOnly="true" runat="server" /></td>
<td class="label">Reference number</td><td><ws:CTextBox id="txtINVNUM" TABLE="TEMPACTEXP" FIELD="INVNUM" TYPE="A" ReadOnly="true" runat="server" /></td></tr>
<tr><td class="label">Amount</td><td><ws:CTextBox id="txtAMOUNT" TABLE="TEMPACTEXP" FIELD="AMOUNT" TYPE="N" ReadOnly="true" runat="server" /></td>
<td class="label">Request reimbursement</td><td><asp:CheckBox id="chkApproveExpenseReimbursement" runat="server" /></td></tr>
<tr><td class="label">Value Added TaxCol1</td><td><ws:CTextBox id="txtTAX1" TABLE="TEMPACTEXP" FIELD="TAX1" TYPE="N" ReadOnly="true" runat="server" /></td>
<td class="label">Value Added TaxCol2</td><td><ws:CTextBox id="txtTAX2" TABLE="TEMPACTEXP" FIELD="TAX2" TYPE="N" ReadOnly="true" runat="server" /></td></tr>
<tr><td class="label">Charge to Client</td><td><asp:CheckBox id="chkApproveExpenseCharge" runat="server" /></td>
<td><ws:CLabel id="lblAppExpMarkup" Text="Markup (%)" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtMARKUP" TABLE="TEMPACTEXP" FIELD="MARKUP" TYPE="N" ReadOnly="true" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblAppExpFixedAmount" Text="Fixed amount" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtFIXED" TABLE="TEMPACTEXP" FIELD="FIXED" TYPE="N" ReadOnly="true" runat="server" /></td>
<td><ws:CLabel id="lblAppExpClientCost" Text="Client cost" CssClass="label" runat="server" /></td><td><ws:CLabel id="lblClientCost" runat="server" /></td></tr>
<tr><td class="label">Description</td><td colspan="3"><ws:CTextBox id="txtDESC" TABLE="TEMPACTEXP" FIELD="DESC" TYPE="A" TextMode="MultiLine" Columns="60" ReadOnly="true" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
