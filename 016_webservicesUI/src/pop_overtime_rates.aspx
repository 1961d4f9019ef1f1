<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_overtime_rates" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Overtime rates</title><link href="css/form.css" type="text/css" rel="stylesheet">
<script language="javascript">
// Puts the chosen rates ("id:name,id:name") in the opener's list box and closes.
function AddOption(sListID, sRates) {
	var lst = opener.document.getElementById(sListID), asRates = sRates == "" ? [] : sRates.split(",");
	for (var i = 0; i < asRates.length; i++) { var j = asRates[i].indexOf(":"); lst.options[lst.options.length] = new Option(asRates[i].substring(j + 1), asRates[i].substring(0, j)); }
	window.close();
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="__EVENTTARGET" runat="server" />
<ws:CListBox id="cboOverTimeRatesList" Rows="8" Width="220px" runat="server" /><br>
<input type="button" value="Add" onclick="document.getElementById('__EVENTTARGET').value = 'cmdOvertimeRatesAdd'; document.forms[0].submit();"> <input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
