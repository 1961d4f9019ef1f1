<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.tool_Assignment" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/toolbar.js"></script></head>
<body class="toolbar">
<form id="Form1" method="post" runat="server"><ws:CToolBar id="WSToolBar" runat="server" /></form>
</body>
</html>
