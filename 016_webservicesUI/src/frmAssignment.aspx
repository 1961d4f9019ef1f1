<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_assignment" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<ws:CLabel id="lblCLIENT" Text="Client" CssClass="label" runat="server" /> <ws:CDropDownList id="ddlClients" AutoPostBack="true" runat="server" />
<asp:PlaceHolder id="phProjects" runat="server"><ws:CClientTreeItem id="clProjects" runat="server" /></asp:PlaceHolder>
</form>
</body>
</html>
