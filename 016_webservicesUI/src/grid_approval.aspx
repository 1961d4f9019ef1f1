<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.grid_approval.grid_approval" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/grid.js"></script></head>
<body class="grid" onload="GridLoaded();">
<form id="Form1" method="post" runat="server">
Sheet: <ws:CDropDownList id="ddlSheets" AutoPostBack="true" onchange="SetCookie('currID', 'blank');" runat="server" />
<ws:CLabel id="lblApprovalGridToBeApprovedLabel" Text="Hours to approve:" CssClass="label" runat="server" /> <ws:CLabel id="lblApprovalGridToBeApproved" runat="server" />
<ws:CLabel id="lblApprovalGridTotalLabel" Text="Total hours in the period:" CssClass="label" runat="server" /> <ws:CLabel id="lblApprovalGridTotal" runat="server" />
<asp:PlaceHolder id="formurlspace" runat="server" />
<ws:CGrid id="CGrid1" CheckBox="Reject" runat="server" />
</form>
</body>
</html>
