<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.WASP.timerWASP" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="Privotia.MobileControls" %>
<mobile:Form id="frmIndex" runat="server">
<mobile:Link id="lnkDate" runat="server" />
<mobile:Link id="lnkProject" runat="server" />
<mobile:Link id="lnkTask" runat="server" />
<mobile:Link id="lnkCTC" runat="server" />
<mobile:Link id="lnkDuration" runat="server" />
<mobile:Link id="lnkDescription" runat="server" />
<mobile:Command id="cmdSave" runat="server" Text="Save" />
<mobile:Command id="cmdIndexBack" runat="server" Text="Cancel" />
</mobile:Form>
<mobile:Form id="frmDate" runat="server">
<mobile:Calendar id="Calendar1" runat="server" />
<mobile:Command id="cmdToday" runat="server" Text="Today" />
<mobile:Command id="cmdBack" runat="server" Text="Cancel" />
</mobile:Form>
<mobile:Form id="frmPro" runat="server">
<mobile:Label id="lblProject" runat="server" />
<mobile:SelectionList id="lstPro" runat="server" />
<mobile:Command id="cmdProOK" runat="server" Text="OK" />
<mobile:Command id="cmdProCancel" runat="server" Text="Cancel" />
</mobile:Form>
<mobile:Form id="frmTask" runat="server">
<mobile:Label id="lblTask" runat="server" />
<mobile:SelectionList id="lstTask" runat="server" />
<mobile:Command id="cmdTaskOK" runat="server" Text="OK" />
<mobile:Command id="cmdTaskCancel" runat="server" Text="Cancel" />
</mobile:Form>
<mobile:Form id="frmDuration" runat="server">
<mobile:Label id="Label6" runat="server" Text="Duration (HHMM):" />
<mobile:TextBox id="txtDuration" runat="server" />
<mobile:SelectionList id="ckbCTC" runat="server" SelectType="CheckBox" />
<mobile:Label id="Label5" runat="server" Text="Description:" />
<mobile:TextBox id="txtTmsDesc" runat="server" />
<mobile:Command id="cmdDurationOK" runat="server" Text="OK" />
<mobile:Command id="cmdDurationCancel" runat="server" Text="Cancel" />
</mobile:Form>
<mobile:Form id="frmError" runat="server">
<mobile:TextView id="tvErrorMsg" runat="server" />
<mobile:Command id="cmdErrorOK" runat="server" Text="OK" />
</mobile:Form>
