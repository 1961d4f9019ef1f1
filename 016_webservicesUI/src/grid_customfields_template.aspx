<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.grid_customfields_template" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/grid.js"></script></head>
<body class="grid" onload="GridLoaded();">
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnViewType" runat="server" /><input type="hidden" id="firstload" runat="server" />
<ws:CLabel id="lblGridCustomFieldTemplatesView" Text="Custom fields of" CssClass="label" runat="server" /> <ws:CDropDownList id="ddlGridCustomFieldTemplatesView" AutoPostBack="true" runat="server" />
<a href="javascript:PageGrid(-1);">&lt; Previous</a> <a href="javascript:PageGrid(1);">Next &gt;</a>
<asp:PlaceHolder id="formurlspace" runat="server" />
<ws:CGrid id="grdCustomFieldsTemplate" Paging="true" runat="server" />
</form>
</body>
</html>
