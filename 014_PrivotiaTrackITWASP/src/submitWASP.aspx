<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.WASP.submit" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="Privotia.MobileControls" %>
<mobile:Form id="frmSubmit" runat="server">
<mobile:Label id="Label1" runat="server" Text="Submit:" />
<mobile:SelectionList id="CheckBoxGroupSubmit" runat="server" SelectType="CheckBox" />
<mobile:Command id="cmdTimeExpenseOK" runat="server" Text="OK" />
<mobile:Command id="cmdTimeExpenseBack" runat="server" Text="Back" />
</mobile:Form>
<mobile:Form id="frmDates" runat="server">
<mobile:Command id="cmdTimeFrom" runat="server" Visible="False" />
<mobile:Command id="cmdTimeTo" runat="server" Visible="False" />
<mobile:Command id="cmdExpenseFrom" runat="server" Visible="False" />
<mobile:Command id="cmdExpenseTo" runat="server" Visible="False" />
<mobile:Command id="cmdDatesOK" runat="server" Text="Submit" />
<mobile:Command id="cmdDatesBack" runat="server" Text="Back" />
</mobile:Form>
<mobile:Form id="frmDate" runat="server">
<mobile:Calendar id="Calendar1" runat="server" />
<mobile:Command id="cmdToday" runat="server" Text="Today" />
<mobile:Command id="cmdBack" runat="server" Text="Back" />
</mobile:Form>
