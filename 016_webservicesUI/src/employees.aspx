<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_employees" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblLastName" Text="Last name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtLAST" TABLE="EMPLOYEE" FIELD="LAST" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="CLabel2" Text="First name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtFIRST" TABLE="EMPLOYEE" FIELD="FIRST" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="CLabel3" Text="User ID" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtUSERID" TABLE="EMPLOYEE" FIELD="USERID" Encrypted="true" runat="server" /></td>
<td><ws:CLabel id="CLabel4" Text="Password" CssClass="label" runat="server" /></td><td><ws:CPassword id="txtPASSWORD" TABLE="EMPLOYEE" FIELD="PASSWORD" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblTEAM" Text="Team" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlGROUP" TABLE="EMPLOYEE" FIELD="GROUP" onchange="ShowDate();" runat="server" /></td>
<td><ws:CLabel id="CLabel5" Text="Security group" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlSECURITY" TABLE="EMPLOYEE" FIELD="SECURITY" runat="server" /></td></tr>
<tr><td colspan="2"></td><td colspan="2"><span id="spnEffectiveDate" style="display:none"><ws:CLabel id="lblEffectiveDate" Text="Team change effective" CssClass="label" runat="server" /> <ws:CDatePicker id="ddlEffectiveDate" runat="server" /></span></td></tr>
<tr><td><ws:CLabel id="CLabel6" Text="Timesheet entry tools" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlEmployeeSoftware" TABLE="EMPLOYEE" FIELD="SOFTWARE" runat="server"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="T">Yes</asp:ListItem></ws:CDropDownList></td>
<td><ws:CLabel id="lblEMPLOYEE" Text="Track-IT pro" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlManagerSoftware" TABLE="EMPLOYEE" FIELD="SOFTWARE" runat="server"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="P">Yes</asp:ListItem></ws:CDropDownList></td></tr>
<tr><td><ws:CLabel id="CLabel7" Text="Wage" CssClass="label" runat="server" /></td><td><ws:CMoreControl id="ddlWAGE" MasterType="DN" TABLE="EMPLOYEE" FIELD="WAGE" Width="190px" ConfirmMessage="Change the wage of this Employee?" runat="server" /></td>
<td><ws:CLabel id="CLabel8" Text="Charge" CssClass="label" runat="server" /></td><td><ws:CMoreControl id="ddlCHARGE" MasterType="DN" TABLE="EMPLOYEE" FIELD="CHARGE" Width="190px" ConfirmMessage="Change the charge of this Employee?" runat="server" /></td></tr>
<tr><td><ws:CLabel id="CLabel9" Text="Start date" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="ddlSTART" TABLE="EMPLOYEE" FIELD="START" runat="server" /></td>
<td><ws:CLabel id="CLabel10" Text="End date" CssClass="label" runat="server" /></td><td><ws:CDatePicker id="ddlEND" TABLE="EMPLOYEE" FIELD="END" runat="server" /></td></tr>
<tr><td><ws:CLabel id="CLabel11" Text="E-mail" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtEMAIL" TABLE="EMPLOYEE" FIELD="EMAIL" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="CLabel12" Text="Approver e-mail" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtAUTEMAIL" TABLE="EMPLOYEE" FIELD="AUTEMAIL" TYPE="A" runat="server" /></td></tr>
<tr><td><ws:CLabel id="CLabel13" Text="Archived" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkARCHIVE" runat="server" /></td></tr>
</table>
<ws:CCustomFields id="ctrlCustomFields" runat="server" />
</form>
</body>
</html>
