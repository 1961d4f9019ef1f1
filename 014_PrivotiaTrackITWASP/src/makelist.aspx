<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.WASP.makelist" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="Privotia.MobileControls" %>
<mobile:Form id="frmMakeList" runat="server">
<mobile:Label id="lblEmpty" runat="server" />
<mobile:List id="lstList" runat="server" />
<mobile:Command id="cmd_TO_Back" runat="server" Text="Back" />
</mobile:Form>
<mobile:Form id="frmConfirm" runat="server">
<mobile:Label id="Label1" runat="server" Text="Delete this entry?" />
<mobile:Command id="cmdY" runat="server" Text="Yes" />
<mobile:Command id="cmdN" runat="server" Text="No" />
</mobile:Form>
<mobile:Form id="frmError" runat="server">
<mobile:TextView id="tvErrorMsg" runat="server" />
<mobile:Command id="cmdErrorOK" runat="server" Text="OK" />
</mobile:Form>
