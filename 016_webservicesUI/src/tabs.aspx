<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.tabs" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/tabs.js"></script></head>
<body class="tabs"><ws:CTabs id="CTabs1" runat="server" /></body>
</html>
