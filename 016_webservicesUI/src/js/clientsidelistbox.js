<script language="javascript">
// controls/CClientSideListBox.cs: items added or removed in the browser are listed in the hidden field hdn<ID> as
// A~~value~~text~~~ or R~~value~~text~~~; the control applies them on the post back.
function ClientSideListAdd(sListID, sValue, sText) {
	var lst = document.getElementById(sListID);
	for (var i = 0; i < lst.options.length; i++) if (lst.options[i].value == sValue) return;
	lst.options[lst.options.length] = new Option(sText, sValue);
	document.getElementById("hdn" + sListID).value += "A~~" + sValue + "~~" + sText + "~~~";
}
function ClientSideListRemove(sListID, iIndex) {
	var lst = document.getElementById(sListID), opt = lst.options[iIndex];
	document.getElementById("hdn" + sListID).value += "R~~" + opt.value + "~~" + opt.text + "~~~";
	lst.remove(iIndex);
}
</script>
