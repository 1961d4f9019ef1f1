<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.grid_project_budgets" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/grid.js"></script></head>
<body class="grid" onload="GridLoaded();">
<form id="Form1" method="post" runat="server">
<ws:CLabel id="lblGridProjectBudgetProject" Text="Project" CssClass="label" runat="server" /> <ws:CDropDownList id="ddlProject" AutoPostBack="true" onchange="SetCookie('currID', 'blank');" runat="server" />
<ws:CLabel id="lblGridProjectBudgetEmployee" Text="Employee" CssClass="label" runat="server" /> <ws:CDropDownList id="ddlEmployee" AutoPostBack="true" onchange="SetCookie('currID', 'blank');" runat="server" />
<ws:CLabel id="lblGridProjectBudgetTask" Text="Task" CssClass="label" runat="server" /> <ws:CDropDownList id="ddlTask" AutoPostBack="true" onchange="SetCookie('currID', 'blank');" runat="server" />
<table><tr><td><ws:CLabel id="lblProjectBudgetEstimateCostSummary" Text="Budget / actual:" CssClass="label" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetCompanyEstimatedHours" Text="Hours" runat="server" /> <asp:Literal id="litProjectBudgetsBudgetHours" runat="server" /> / <asp:Literal id="litProjectBudgetsActualHours" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetCompanyCost" Text="Company cost" runat="server" /> <asp:Literal id="litProjectBudgetsBudgetCompanyCost" runat="server" /> / <asp:Literal id="litProjectBudgetsActualCompanyCost" runat="server" /></td>
<td><ws:CLabel id="lblProjectBudgetClientCost" Text="Client cost" runat="server" /> <asp:Literal id="litProjectBudgetsBudgetClientCost" runat="server" /> / <asp:Literal id="litProjectBudgetsActualClientCost" runat="server" /></td></tr></table>
<asp:PlaceHolder id="formurlspace" runat="server" />
<ws:CGrid id="CGrid1" runat="server" />
</form>
</body>
</html>
