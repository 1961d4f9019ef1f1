<%@ Page Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.WASP.expenserWASP" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="Privotia.MobileControls" %>
<mobile:Form id="frmIndex" runat="server">
<mobile:List id="lstData" runat="server" />
<mobile:Link id="lnkDate" runat="server" />
<mobile:Link id="lnkProject" runat="server" />
<mobile:Link id="lnkCategory" runat="server" />
<mobile:Link id="lnkRefNum" runat="server" />
<mobile:Link id="lnkAmount" runat="server" />
<mobile:Link id="lnkDescription" runat="server" />
<mobile:Link id="lnkCTC" runat="server" />
<mobile:Link id="lnkReim" runat="server" />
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
<mobile:Label id="Label2" runat="server" Text="Category:" />
<mobile:SelectionList id="lstCategory" runat="server" />
<mobile:Command id="cmdProOK" runat="server" Text="OK" />
<mobile:Command id="cmdProCancel" runat="server" Text="Cancel" />
</mobile:Form>
<mobile:Form id="frmExp" runat="server">
<mobile:Label id="Label1" runat="server" Text="Amount:" />
<mobile:TextBox id="txtAmount" runat="server" />
<mobile:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtAmount" Operator="DataTypeCheck" Type="Double" ErrorMessage="Please enter a numeric value in the 'Amount' field." />
<mobile:Label id="Label3" runat="server" Text="Reference number:" />
<mobile:TextBox id="txtRef" runat="server" />
<mobile:Label id="Label4" runat="server" Text="Description:" />
<mobile:TextBox id="txtExpDesc" runat="server" />
<mobile:SelectionList id="CheckBoxes" runat="server" SelectType="CheckBox" />
<mobile:Command id="cmdExpSub" runat="server" Text="OK" />
<mobile:Command id="cmdExpCancel" runat="server" Text="Cancel" />
</mobile:Form>
<mobile:Form id="frmError" runat="server">
<mobile:TextView id="tvErrorMsg" runat="server" />
<mobile:Command id="cmdErrorOK" runat="server" Text="OK" />
</mobile:Form>
