<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_about" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>About</title><link href="css/form.css" type="text/css" rel="stylesheet"></head>
<body>
<p><ws:CLabel id="lblAboutProductandVersion" CssClass="label" runat="server" /><br><ws:CLabel id="lblAboutCopyrightInfo" runat="server" /><br>
<ws:CLabel id="lblAboutCompanyName" runat="server" /><br><ws:CLabel id="lblAboutRights" runat="server" /></p>
<p><ws:CLabel id="lblAboutCustomerSupport" runat="server" /><ws:CLabel id="lblAboutCustomerPhoneNumber" runat="server" /></p>
<table>
<tr><td><ws:CLabel id="lblAboutSoftwareStatus" runat="server" /></td><td><ws:CLabel id="lblAboutRegistered" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblAboutLicensing" runat="server" /></td><td><ws:CLabel id="lblAboutLicensedUsers" runat="server" /> <span id="spnTotalLicenses"><%= m_sTotalLicenses %></span></td></tr>
<tr><td></td><td><ws:CLabel id="lblAboutUsed" runat="server" /> <span id="spnLicensesUsed"><%= m_sLicensesUsed %></span></td></tr>
</table>
<input type="button" value="OK" onclick="window.close();">
</body>
</html>
