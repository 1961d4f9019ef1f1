<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.grid_timesheet" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/grid.js"></script></head>
<body class="grid" onload="GridLoaded();">
<form id="Form1" method="post" runat="server">
<asp:Literal id="litPrevDate" runat="server" /> <b><asp:PlaceHolder id="phTitle" runat="server" /></b> <asp:Literal id="litNextDate" runat="server" />
<input type="hidden" id="useFormUrl" value="true"><asp:PlaceHolder id="formurlspace" runat="server" />
<ws:CGrid id="CGrid1" runat="server" />
</form>
</body>
</html>
