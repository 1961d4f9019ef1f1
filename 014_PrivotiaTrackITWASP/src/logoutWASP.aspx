<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.WASP.logout" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="Privotia.MobileControls" %>
<mobile:Form id="Form1" runat="server" />
