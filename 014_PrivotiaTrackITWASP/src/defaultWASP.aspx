<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.WASP.defaultWASP" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="Privotia.MobileControls" %>
<mobile:Form id="frmLogin" runat="server">
<mobile:Label runat="server" Text="Track-IT Mobile" />
<mobile:SelectionList id="slDatabase" runat="server" />
<mobile:Label runat="server" Text="User ID:" />
<mobile:TextBox id="txtUID" runat="server" />
<mobile:Label runat="server" Text="Password:" />
<mobile:TextBox id="txtPWD" runat="server" Password="True" />
<mobile:Command id="cmdLogin" runat="server" Text="Login" />
</mobile:Form>
<mobile:Form id="frmError" runat="server">
<mobile:TextView id="tvErrorMsg" runat="server" Text="Login failed: check the database, user ID and password." />
<mobile:Command id="cmdOK" runat="server" Text="OK" />
</mobile:Form>
