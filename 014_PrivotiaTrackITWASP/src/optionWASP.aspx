<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.WASP.option" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="Privotia.MobileControls" %>
<mobile:Form id="frmOption" runat="server">
<mobile:Label id="Label1" runat="server" Text="My day starts at (HH:MM):" />
<mobile:TextBox id="txtDayStart" runat="server" />
<mobile:Label id="Label2" runat="server" Text="New password:" />
<mobile:TextBox id="txtPassword" runat="server" Password="True" />
<mobile:Label id="Label3" runat="server" Text="Confirm password:" />
<mobile:TextBox id="txtConfirm" runat="server" Password="True" />
<mobile:Command id="cmdSave" runat="server" Text="Save" />
<mobile:Command id="cmdBack" runat="server" Text="Back" />
</mobile:Form>
<mobile:Form id="frmError" runat="server">
<mobile:TextView id="tvErrorMsg" runat="server" />
<mobile:Command id="cmdErrorOK" runat="server" Text="OK" />
</mobile:Form>
