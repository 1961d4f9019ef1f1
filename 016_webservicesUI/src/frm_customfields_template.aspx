<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_customfields_template" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><link href="css/form.css" type="text/css" rel="stylesheet"><script language="javascript" src="js/form.js"></script><script language="javascript" src="js/tabs.js"></script>
<script language="javascript">function CheckBoxDisable(sName, sChecked) { document.getElementsByName(sName)[0].checked = sChecked == "True"; }</script></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
<tr><td><ws:CLabel id="lblCustomFieldTemplatesName" Text="Name" CssClass="label" runat="server" /></td><td><ws:CTextBox id="txtCustomFieldTemplatesName" TABLE="CUSTOMTEMPLATE" FIELD="NAME" TYPE="A" runat="server" /></td>
<td><ws:CLabel id="lblCustomFieldTemplatesType" Text="Type" CssClass="label" runat="server" /></td><td><ws:CDropDownList id="ddlCustomFieldTemplatesType" TABLE="CUSTOMTEMPLATE" FIELD="TYPE" AutoPostBack="true" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblCustomFieldTemplatesDescription" Text="Description" CssClass="label" runat="server" /></td><td colspan="3"><ws:CTextBox id="txtCustomFieldTemplatesDesc" TABLE="CUSTOMTEMPLATE" FIELD="DESC" TYPE="A" Width="420px" runat="server" /></td></tr>
<tr><td><ws:CLabel id="lblCustomFieldTemplatesRequired" Text="Required" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkCustomFieldTemplatesRequired" runat="server" /><ws:CLabel id="lblCustomFieldTemplatesForcedEntry" Text="(an entry is forced)" runat="server" /></td>
<td><ws:CLabel id="lblCustomFieldTemplatesHide" Text="Hidden" CssClass="label" runat="server" /></td><td><asp:CheckBox id="chkCustomFieldTemplatesHide" runat="server" /></td></tr>
<tr><td valign="top"><ws:CLabel id="lblCustomFieldTemplatesvalue" CssClass="label" runat="server" /></td><td colspan="3"><asp:Panel id="pnlCustomFieldTemplatesValue" runat="server">
<ws:CTextBox id="txtCustomFieldTemplatesValueAlphanumeric" TABLE="VALUES" FIELD="VALUE" MaxLength="250" runat="server" /><ws:CTextBox id="txtCustomFieldTemplatesValueNumeric" TABLE="VALUES" FIELD="VALUE" runat="server" /><ws:CDatePicker id="dtpCustomFieldTemplatesDateValue" TABLE="VALUES" FIELD="VALUE" runat="server" /></asp:Panel>
<asp:Panel id="pnlCustomFieldTemplatesValues" runat="server">
<asp:DataGrid id="grdCustomFieldTemplatesValues" AutoGenerateColumns="false" CellSpacing="1" OnEditCommand="ValueEdit" OnDeleteCommand="ValueDelete" OnUpdateCommand="ValueSave" OnCancelCommand="ValueAddCancel" OnItemDataBound="ItemValueBound" OnItemCreated="CreateGridItem" runat="server">
<HeaderStyle CssClass="columnHeader" /><ItemStyle CssClass="unselected" /><AlternatingItemStyle CssClass="unselectedalt" />
<Columns>
<asp:TemplateColumn HeaderText="Value"><ItemTemplate> </ItemTemplate><EditItemTemplate> <ws:CTextBox id="txtValue" Text='<%# Eval("VALUE") %>' runat="server" /></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Default"><ItemTemplate> <asp:CheckBox id="grdDisplayCheckBox" Checked='<%# Eval("DEFAULT").ToString() == "T" %>' runat="server" /></ItemTemplate><EditItemTemplate> <asp:CheckBox id="grdEditCheckBox" Checked='<%# Eval("DEFAULT").ToString() == "T" %>' runat="server" /></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate> <asp:LinkButton id="lkbEdit" CommandName="Edit" Text="Edit" runat="server" /> <asp:LinkButton id="lkbDelete" CommandName="Delete" Text="Delete" runat="server" /></ItemTemplate>
<EditItemTemplate> <asp:LinkButton id="lkbSave" CommandName="Update" Text="Save" runat="server" /> <asp:LinkButton id="lkbCancel" CommandName="Cancel" Text="Cancel" runat="server" /></EditItemTemplate></asp:TemplateColumn>
</Columns></asp:DataGrid>
<asp:Button id="cmdCustomFieldTemplatesAdd" Text="Add a value" runat="server" /></asp:Panel></td></tr>
</table>
</form>
</body>
</html>
