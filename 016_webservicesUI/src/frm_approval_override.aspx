<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_approval_override" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script></head>
<body>
<form id="Form1" method="post" runat="server">
<ws:CLabel id="lblApprovalOverrideMessage1" Text="Sheets waiting for approval." CssClass="label" runat="server" /><br>
<ws:CLabel id="lblApprovalOverrideMessage2" Text="Select a sheet and approve it in place of its approver." runat="server" />
<ws:CSimpleGrid id="sgApprovalOverrideGrid" DataValueField="ID" Enabled="true" Width="100%" runat="server"><Columns>
<ws:CSimpleGridColumn Title="Title" Field="TITLE" Type="A" />
<ws:CSimpleGridColumn Title="Employee" Field="EMPLOYEE" Type="A" />
<ws:CSimpleGridColumn Title="Approver" Field="MANAGER" Type="A" />
<ws:CSimpleGridColumn Title="Dates" Field="DATERANGE" Type="A" />
</Columns></ws:CSimpleGrid>
<asp:Button id="cmdApprovalOverride" Text="Approve" runat="server" />
</form>
</body>
</html>
