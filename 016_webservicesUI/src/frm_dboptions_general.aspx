<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_dboptions_general" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Database options</title><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script>
<script language="javascript">
// The four pages of options (DBOptions<Page>Div); hdnShowDiv keeps the one shown across post backs.
function ShowDiv(sPage) {
	var asPages = ["DBOptionsGeneral", "DBOptionsTerminology", "DBOptionsOtherTerminology", "DBOptionsCompanyProfile"];
	for (var i = 0; i < asPages.length; i++) document.getElementById(asPages[i] + "Div").style.display = asPages[i] == sPage ? "" : "none";
	document.getElementById("hdnShowDiv").value = sPage;
}
</script></head>
<body>
<form id="Form1" method="post" runat="server">
<input type="hidden" id="hdnShowDiv" value="DBOptionsGeneral" runat="server" /><input type="hidden" id="hdnAuditChanged" value="F" runat="server" />
<a href="javascript:ShowDiv('DBOptionsGeneral');"><img id="imgDBOptionsGeneral" alt="General" title="General" src="images/forms/dboptions_general.gif" runat="server"><asp:Label id="lbldbOptionsGeneral" Text="General" runat="server" /></a>
<a href="javascript:ShowDiv('DBOptionsTerminology');"><img id="imgDBOptionsTerminology" alt="Terminology" title="Terminology" src="images/forms/dboptions_terminology.gif" runat="server"><asp:Label id="lblDBOptionsDbTerminology" Text="Terminology" runat="server" /></a>
<a href="javascript:ShowDiv('DBOptionsOtherTerminology');"><img id="imgDBOptionsOtherTerminology" alt="Other terms" title="Other terms" src="images/forms/dboptions_other.gif" runat="server"><asp:Label id="lblDBOptionsOtherTerms" Text="Other terms" runat="server" /></a>
<a href="javascript:ShowDiv('DBOptionsCompanyProfile');"><img id="imgDBOptionsCompanyProfile" alt="Company profile" title="Company profile" src="images/forms/dboptions_company.gif" runat="server"><asp:Label id="lblDBOptionsCompanyProfile" Text="Company profile" runat="server" /></a>
<asp:Panel id="DBOptionsGeneralDiv" runat="server"><table>
<tr><td colspan="2" class="label"><asp:Label id="lblDBOptionsAssignmentOptions" Text="Assignments" runat="server" /></td></tr>
<tr><td colspan="2"><asp:CheckBox id="chkDBOptionsAutoCreateProjectForClient" runat="server" /><ws:CLabel id="lblDBOptionsAutoCreateProjectForClient" Text="Create a project with each new client" runat="server" /></td></tr>
<tr><td colspan="2"><asp:CheckBox id="chkDBOptionsIncludeClientShortname" runat="server" /><ws:CLabel id="lblDBOptionsIncludeClientShortname" Text="Show the client abbreviation with project names" runat="server" /></td></tr>
<tr><td colspan="2"><asp:CheckBox id="chkDBOptionsNewTaskGlobal" runat="server" /><ws:CLabel id="lblDBOptionsNewTaskGlobal" Text="New tasks are global" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblDBOptionsAssignProjectTaskTo" Text="Assign projects and tasks to" runat="server" /></td><td><asp:DropDownList id="ddlDBOptionsAssignProjectTaskTo" onchange="if (!confirm(GetIDSMessage('IDS_DBOPTIONS_ASSIGN_CHANGE'))) this.selectedIndex = 1 - this.selectedIndex;" runat="server" /></td></tr>
<tr><td colspan="2" class="label"><asp:Label id="lblDBOptionsEmailNotifications" Text="E-mail notifications" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsSMTPServer" Text="SMTP server" runat="server" /></td><td><asp:TextBox id="txtDBOptionsSMTPServer" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsSMTPPort" Text="SMTP port" runat="server" /></td><td><asp:TextBox id="txtDBOptionsSMTPPort" runat="server" /></td></tr>
<tr><td colspan="2" class="label"><asp:Label id="lblDBOptionsApproveView" Text="Approval" runat="server" /></td></tr>
<tr><td colspan="2"><asp:CheckBox id="chkDBOptionsShowAllEntriesInDateRange" runat="server" /><ws:CLabel id="lblDBOptionsShowAllEntriesInDateRange" Text="Show all entries in the date range" runat="server" /></td></tr>
<tr><td colspan="2" class="label"><asp:Label id="lblDBOptionsAuditTrail" Text="Audit trail" runat="server" /></td></tr>
<tr><td><ws:CLabel id="chkDBOptionsLogingLevel" Text="Logging level" runat="server" /></td><td><asp:DropDownList id="ddlDBOptionsLogingLevel" onchange="document.getElementById('hdnAuditChanged').value = 'T';" runat="server"><asp:ListItem Value="0">None</asp:ListItem><asp:ListItem Value="1000">Minimum</asp:ListItem><asp:ListItem Value="2000">Medium</asp:ListItem><asp:ListItem Value="3000">Detailed</asp:ListItem></asp:DropDownList></td></tr>
<tr><td colspan="2" class="label"><ws:CLabel id="lblDBOptionsBillableOptions" Text="New projects are billable for" runat="server" /></td></tr>
<tr><td colspan="2"><asp:CheckBox id="chkDBOptionsBillableTime" runat="server" /><ws:CLabel id="lblDBOptionsBillableTime" Text="Time entries" runat="server" /></td></tr>
<tr><td colspan="2"><asp:CheckBox id="chkDBOptionsBillableExpense" runat="server" /><ws:CLabel id="lblDBOptionsBillableExpense" Text="Expenses" runat="server" /></td></tr>
</table></asp:Panel>
<asp:Panel id="DBOptionsTerminologyDiv" runat="server"><table>
<tr><td></td><td><asp:Label id="lblDBOptionsSingular" Text="Singular" runat="server" /></td><td><asp:Label id="lblDBOptionsPlural" Text="Plural" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsEmployee" Text="Employee" runat="server" /></td><td><asp:TextBox id="txtDBOptionsEmployeeS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsEmployeeP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsTeam" Text="Team" runat="server" /></td><td><asp:TextBox id="txtDBOptionsTeamS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsTeamP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsTask" Text="Task" runat="server" /></td><td><asp:TextBox id="txtDBOptionsTaskS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsTaskP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsProject" Text="Project" runat="server" /></td><td><asp:TextBox id="txtDBOptionsProjectS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsProjectP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsClient" Text="Client" runat="server" /></td><td><asp:TextBox id="txtDBOptionsClientS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsClientP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsReceivables" Text="Receivable" runat="server" /></td><td><asp:TextBox id="txtDBOptionsReceivablesS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsReceivablesP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsExpense" Text="Expense" runat="server" /></td><td><asp:TextBox id="txtDBOptionsExpenseS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsExpenseP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsRegion" Text="Region" runat="server" /></td><td><asp:TextBox id="txtDBOptionsRegionS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsRegionP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsRate" Text="Rate" runat="server" /></td><td><asp:TextBox id="txtDBOptionsRateS" runat="server" /></td><td><asp:TextBox id="txtDBOptionsRateP" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsVAT" Text="Tax" runat="server" /></td><td><asp:Label id="lblDBOptionsVATmain" Text="Name" runat="server" /> <asp:TextBox id="txtDBOptionsVAT" runat="server" /></td></tr>
<tr><td></td><td><asp:Label id="lblDBOptionsVAT1" Text="Column 1" runat="server" /> <asp:TextBox id="txtDBOptionsVAT1" runat="server" /></td><td><asp:Label id="lblDBOptionsVAT2" Text="Column 2" runat="server" /> <asp:TextBox id="txtDBOptionsVAT2" runat="server" /></td></tr>
</table><asp:Label id="lblDBOptionsTerminologyWarning" runat="server" /></asp:Panel>
<asp:Panel id="DBOptionsOtherTerminologyDiv" runat="server"><table>
<tr><td colspan="2" class="label"><asp:Label id="lblDBOptionsProjectStatus" Text="Project status" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsEsitmate" Text="Estimate" runat="server" /></td><td><asp:TextBox id="txtDBOptionsEsitmate" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsQuotation" Text="Quotation" runat="server" /></td><td><asp:TextBox id="txtDBOptionsQuotation" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsActive" Text="Active" runat="server" /></td><td><asp:TextBox id="txtDBOptionsActive" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsRejected" Text="Rejected" runat="server" /></td><td><asp:TextBox id="txtDBOptionsRejected" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsTerminated" Text="Terminated" runat="server" /></td><td><asp:TextBox id="txtDBOptionsTerminated" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsFinished" Text="Finished" runat="server" /></td><td><asp:TextBox id="txtDBOptionsFinished" runat="server" /></td></tr>
<tr><td colspan="2" class="label"><asp:Label id="lblDBOptionsBillingBy" Text="Billing by" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsFixedCost" Text="Fixed cost" runat="server" /></td><td><asp:TextBox id="txtDBOptionsFixedCost" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsActualHours" Text="Actual hours" runat="server" /></td><td><asp:TextBox id="txtDBOptionsActualHours" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsEstimatedHours" Text="Estimated hours" runat="server" /></td><td><asp:TextBox id="txtDBOptionsEstimatedHours" runat="server" /></td></tr>
</table><asp:Label id="lblDBOptionsOtherTermWarning" runat="server" /></asp:Panel>
<asp:Panel id="DBOptionsCompanyProfileDiv" runat="server"><table>
<tr><td><asp:Label id="lblDBOptionsCompanyName" Text="Company name" runat="server" /></td><td><asp:TextBox id="txtDBOptionsCompanyName" runat="server" /></td></tr>
<tr><td colspan="2" class="label"><asp:Label id="lblDBOptionsMailingAddress" Text="Mailing address" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsStreet1" Text="Street" runat="server" /></td><td><asp:TextBox id="txtDBOptionsStreet1" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsCity1" Text="City" runat="server" /></td><td><asp:TextBox id="txtDBOptionsCity1" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsState1" Text="State" runat="server" /></td><td><asp:TextBox id="txtDBOptionsState1" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsZip1" Text="Postal code" runat="server" /></td><td><asp:TextBox id="txtDBOptionsZip1" runat="server" /></td></tr>
<tr><td colspan="2" class="label"><asp:Label id="lblDBOptionsStreetAddress" Text="Street address" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsStreet2" Text="Street" runat="server" /></td><td><asp:TextBox id="txtDBOptionsStreet2" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsCity2" Text="City" runat="server" /></td><td><asp:TextBox id="txtDBOptionsCity2" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsState2" Text="State" runat="server" /></td><td><asp:TextBox id="txtDBOptionsState2" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsZip2" Text="Postal code" runat="server" /></td><td><asp:TextBox id="txtDBOptionsZip2" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsPhone" Text="Phone" runat="server" /></td><td><asp:TextBox id="txtDBOptionsPhone" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsFax" Text="Fax" runat="server" /></td><td><asp:TextBox id="txtDBOptionsFax" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsEmail" Text="E-mail" runat="server" /></td><td><asp:TextBox id="txtDBOptionsEmail" runat="server" /></td></tr>
<tr><td><asp:Label id="lblDBOptionsWebsite" Text="Web site" runat="server" /></td><td><asp:TextBox id="txtDBOptionsWebsite" runat="server" /></td></tr>
</table></asp:Panel>
<input type="button" id="cmdDBOptionsApply" value="Apply" runat="server">
</form>
</body>
</html>
