<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.tool_project_budgets" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/toolbar.js"></script>
<script language="javascript">function BudgetWizard() { OpenWindow("frm_budgetwizard.aspx?currView=Project_Budget", "BudgetWizard", "100", "100", "620", "560", "yes", "yes", "no"); }</script></head>
<body class="toolbar">
<form id="Form1" method="post" runat="server"><asp:Literal id="litWizardImage" runat="server" /><ws:CToolBar id="WSToolBar" runat="server" /></form>
</body>
</html>
