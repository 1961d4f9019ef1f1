<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_filter" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Filter</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:ImageButton id="cmdFilterBasic" ImageUrl="images/tabs/basic_on.gif" AlternateText="Basic" runat="server" /><asp:ImageButton id="cmdFilterAdvanced" ImageUrl="images/tabs/advanced_off.gif" AlternateText="Advanced" runat="server" />
<ws:CFilterBasicChoice id="pnlBasicFilter" runat="server" />
<asp:Panel id="pnlAdvancedFilter" runat="server">
<ws:CLabel id="lblAdvFilName" CssClass="label" runat="server" />
<table>
<tr><td><ws:CDropDownList id="cboAdvFilExpression1" runat="server" /></td><td><ws:CTextBox id="txtAdvFilValue1" runat="server" /></td></tr>
<tr><td colspan="2"><ws:CDropDownList id="cboAdvFilCondition" runat="server" /></td></tr>
<tr><td><ws:CDropDownList id="cboAdvFilExpression2" runat="server" /></td><td><ws:CTextBox id="txtAdvFilValue2" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Button id="cmdOK" Text="OK" runat="server" /> <input type="button" value="Cancel" onclick="window.close();">
</form>
</body>
</html>
