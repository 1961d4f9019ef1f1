<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.menu" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet">
<script language="javascript">function ReloadPage(sMenuGroup) { location.href = "menu.aspx?currMenu=" + sMenuGroup; }</script></head>
<body class="menu"><ws:CMenu id="WSMenu" runat="server" /></body>
</html>
