<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_findreplace" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Find and replace</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><asp:RadioButton id="ChangeRate0" GroupName="ChangeRate" Checked="true" AutoPostBack="true" runat="server" /></td><td><ws:CLabel id="lblFindandReplaceRate0" Text="Replace for new entries only" runat="server" /></td></tr>
<tr><td><asp:RadioButton id="ChangeRate1" GroupName="ChangeRate" AutoPostBack="true" runat="server" /></td><td><ws:CLabel id="lblFindandReplaceRate1" Text="Replace in all entries at the old rate" runat="server" /></td></tr>
<tr><td><asp:RadioButton id="ChangeRate2" GroupName="ChangeRate" AutoPostBack="true" runat="server" /></td><td><ws:CLabel id="lblFindandReplaceRate2" Text="Replace in all entries from" runat="server" /> <ws:CDatePicker id="CDatePicker1" runat="server" /></td></tr>
</table>
<asp:Button id="cmdOK" Text="OK" OnClientClick="if (confirm(GetIDSMessage('IDS_FIND_REPLACE_CONFIRM'))) __doPostBack('cmdOK', ''); return false;" runat="server" />
<input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
