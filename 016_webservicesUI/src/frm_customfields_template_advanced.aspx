<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_customfields_template_advanced" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table><tr><td><ws:CLabel id="lblCustFieldTempAdvAvailableCategories" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstCustFieldTempAdvAvailableCategories" SelectionMode="Multiple" Rows="10" Width="240px" runat="server" /></td>
<td><input type="button" value="&gt;" onclick="MoveSelected('lstCustFieldTempAdvAvailableCategories', 'lstCustFieldTempAdvAssignedCategories');"><br><input type="button" value="&lt;" onclick="MoveSelected('lstCustFieldTempAdvAssignedCategories', 'lstCustFieldTempAdvAvailableCategories');"></td>
<td><ws:CLabel id="lblCustFieldTempAdvAssignedCategories" CssClass="label" runat="server" /><br><ws:CClientSideListBox id="lstCustFieldTempAdvAssignedCategories" SelectionMode="Multiple" Rows="10" Width="240px" runat="server" /></td></tr></table>
</form>
</body>
</html>
