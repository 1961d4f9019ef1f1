<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.grid_actual_expenses" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/grid.js"></script></head>
<body class="grid" onload="GridLoaded();">
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="phTitle" runat="server" />
<a href="javascript:PageGrid(-1);">&lt; Previous</a> <a href="javascript:PageGrid(1);">Next &gt;</a>
Find: <asp:TextBox id="txtFind" runat="server" onkeydown="if (event.keyCode == 13) { Find(this.value); return false; }" />
<asp:PlaceHolder id="formurlspace" runat="server" />
<ws:CGrid id="CGrid1" Paging="true" runat="server" />
</form>
</body>
</html>
