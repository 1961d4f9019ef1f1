<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.WASP.home" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="Privotia.MobileControls" %>
<mobile:Form id="frmHome" runat="server">
<mobile:Command id="cmdTimeSheet" runat="server" Text="Timesheet" />
<mobile:Command id="cmdExpense" runat="server" Text="Expenses" />
<mobile:Command id="cmdSubmit" runat="server" Text="Submit" />
<mobile:Command id="cmdOption" runat="server" Text="Options" />
<mobile:Command id="cmdLogout" runat="server" Text="Logout" />
</mobile:Form>
<mobile:Form id="frmMenu" runat="server">
<mobile:Label id="lblTimeOrExp" runat="server" />
<mobile:Command id="cmdAddNew" runat="server" Text="Add new" />
<mobile:Command id="cmdEdit" runat="server" Text="Edit" />
<mobile:Command id="cmdDelete" runat="server" Text="Delete" />
<mobile:Command id="cmdBrowse" runat="server" Text="Browse" />
<mobile:Command id="cmdHome" runat="server" Text="Home" />
</mobile:Form>
<mobile:Form id="frmDate" runat="server">
<mobile:Command id="cmdThisWeek" runat="server" Text="This week" />
<mobile:Calendar id="Calendar1" runat="server" />
<mobile:Command id="cmdBack" runat="server" Text="Back" />
</mobile:Form>
<mobile:Form id="frmError" runat="server">
<mobile:TextView id="tvErrorMsg" runat="server" />
<mobile:Command id="cmdErrorOK" runat="server" Text="OK" />
</mobile:Form>
