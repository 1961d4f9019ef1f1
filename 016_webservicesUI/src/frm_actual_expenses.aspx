<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_actual_expenses" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
// The client's cost: the amount with the markup (%) and the fixed amount; a non-billable expense posts no markup (the server keeps -100).
function Amount(sID) { var s = document.getElementById(sID).value.split(document.getElementById("hdnActualExpenseCurrencyThousandSeperator").value).join(""); return parseFloat(s.replace(document.getElementById("hdnActualExpenseCurrencySeperator").value, ".")) || 0; }
function CalculateClientCost() { document.getElementById("lblActualExpenseCost").innerHTML = (Amount("txtActualExpenseAMOUNT") * (1 + Amount("txtActualExpenseMARKUP") / 100) + Amount("txtActualExpenseFIXED")).toFixed(document.getElementById("hdnActualExpenseCurrencyDecimals").value); return true; }
function ShowHideControls() { var b = !document.getElementById("chkChargeToClient").checked; document.getElementById("txtActualExpenseMARKUP").disabled = b; document.getElementById("txtActualExpenseFIXED").disabled = b; CalculateClientCost(); }
</script></head>
<body onload="ShowHideControls();">
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnActualExpenseCurrencyDecimals" runat="server"><input type="hidden" id="hdnActualExpenseCurrencySeperator" runat="server"><input type="hidden" id="hdnActualExpenseCurrencyThousandSeperator" runat="server"><input type="hidden" id="hdnActualExpenseCurrencyNegative" runat="server">
<table>
<tr><td><ws:CLabel id="lblActualExpenseEmployee" Text="Employee" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlActualExpenseEMPLOYEE" TABLE="ACTEXP" FIELD="EMPLOYEE" runat="server" /></td>
<td><ws:CLabel id="lblActualExpenseDate" Text="Date" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="dtpActualExpenseExpenseDate" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblActualExpenseProject" Text="Project" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlActualExpensePROJECT" TABLE="ACTEXP" FIELD="PROJECT" AutoPostBack="true" runat="server" /></td>
<td><ws:CLabel id="lblActualExpenseExpenseCat" Text="Expense category" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlActualExpenseGROUP" TABLE="ACTEXP" FIELD="GROUP" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblActualExpensePurchaseOrder" Text="Purchase order" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtActualExpensePURORD" TABLE="ACTEXP" FIELD="PURORD" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="lblActualExpenseReferenceNumber" Text="Reference number" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtActualExpenseINVNUM" TABLE="ACTEXP" FIELD="INVNUM" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblActualExpenseAmount" Text="Amount" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtActualExpenseAMOUNT" TABLE="ACTEXP" FIELD="AMOUNT" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="lblActualExpenseReimbursement" Text="Request reimbursement" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkRequestReimbursment" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblActualExpenseVAT1" Text="VATCol1" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtActualExpenseTAX1" TABLE="ACTEXP" FIELD="TAX1" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="lblActualExpenseVAT2" Text="VATCol2" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtActualExpenseTAX2" TABLE="ACTEXP" FIELD="TAX2" TYPE="N" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblActualExpenseChargeto" Text="Charge to Client" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkChargeToClient" runat="server" /></td>
<td><ws:CLabel id="lblActualExpenseMarkup" Text="Markup (%)" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtActualExpenseMARKUP" TABLE="ACTEXP" FIELD="MARKUP" TYPE="N" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblActualExpenseFixedAmount" Text="Fixed amount" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtActualExpenseFIXED" TABLE="ACTEXP" FIELD="FIXED" TYPE="N" runat="server" /></td>
<td><ws:CLabel id="lblActualExpenseCostText" Text="Client cost" CssClass="label" runat="server" /></td><td><ws:CLabel id="lblActualExpenseCost" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblActualExpenseDescription" Text="Description" CssClass="label" runat="server" /></td><td colspan="3"><ws:CTextBox id="txtActualExpenseDESC" TABLE="ACTEXP" FIELD="DESC" TYPE="A" TextMode="MultiLine" Columns="60" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
