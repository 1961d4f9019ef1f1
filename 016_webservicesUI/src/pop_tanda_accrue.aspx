<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_tanda_accrue" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Accrual rule</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
var sZero, sNone, sMonth, sYear, sPercent;
function SetValues(sZeroAmount, sNoneCode, sMonthCode, sYearCode, sPercentCode) { sZero = sZeroAmount; sNone = sNoneCode; sMonth = sMonthCode; sYear = sYearCode; sPercent = sPercentCode; }
function EnforceMax() { var b = !document.getElementById("m_chkTANDAAccrueEnforceMax").checked; document.getElementById("m_txtTANDAAccrueMaxAmount").disabled = document.getElementById("m_ddlTANDAAccrueMaxUnit").disabled = b; }
// A percentage accrues on the hours of one kind of time worked, never on months or years.
function CheckRule() {
	var f = document.forms[0];
	if (f.m_ddlTANDAAccrueToTask.selectedIndex < 0) return !!alert(GetIDSMessage("IDS_POP_TANDA_NO_TASK_SEL"));
	if (f.m_ddlTANDAAccrueAmountUnit.value != sPercent) return true;
	if (f.m_ddlTANDAAccrueWorkAmountUnit.value == sMonth || f.m_ddlTANDAAccrueWorkAmountUnit.value == sYear) return !!alert(GetIDSMessage("IDS_POP_TANDA_UNIT_SEL_CONFLICT"));
	return f.m_ddlTANDAAccrueType.value != sNone || !!alert(GetIDSMessage("IDS_POP_TANDA_NO_CALCULATE_TYPE_SEL"));
}
function UpdateCallingForm() { opener.document.forms[0].submit(); window.close(); }
</script></head>
<body onload="EnforceMax();">
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="m_lblTANDAAccrueAmount" Text="Accrue" CssClass="label" runat="server" /></td><td><ws:CTextBox id="m_txtTANDAAccrueAmount" Width="60px" runat="server" /> <ws:CDropDownList id="m_ddlTANDAAccrueAmountUnit" runat="server" /></td></tr>
<tr><td><ws:CLabel id="m_lblTANDAAccrueWorkedTo" Text="to" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="m_ddlTANDAAccrueToTask" runat="server" /></td></tr>
<tr><td><ws:CLabel id="m_lblTANDAAccrueForEvery" Text="for every" CssClass="label" runat="server" /></td><td><ws:CTextBox id="m_txtTANDAAccrueWorkAmount" Width="60px" runat="server" /> <ws:CDropDownList id="m_ddlTANDAAccrueWorkAmountUnit" runat="server" /> worked</td></tr>
<tr><td><asp:CheckBox id="m_chkTANDAAccrueEnforceMax" Text="to a maximum of" onclick="EnforceMax();" runat="server" /></td><td><ws:CTextBox id="m_txtTANDAAccrueMaxAmount" Width="60px" runat="server" /> <ws:CDropDownList id="m_ddlTANDAAccrueMaxUnit" runat="server" /></td></tr>
<tr><td><ws:CLabel id="m_lblTANDAAccrueCalculate" Text="Calculate" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="m_ddlTANDAAccrueType" runat="server" /></td></tr>
</table>
<asp:Button id="m_cmdTANDAAccrueOK" Text="OK" OnClientClick="return CheckRule();" runat="server" /> <input type="button" id="m_cmdTANDAAccrueCancel" value="Cancel" onclick="window.close();" runat="server">
</form>
</body>
</html>
