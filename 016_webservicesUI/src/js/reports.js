// The Reports_Explorer view (reports_explorer.aspx): the tree frame (controls/CTreeItem.cs) picks a folder, the list
// frame shows its reports; the toolbar frame (js/toolbar.js) keeps the selection, runs the report and opens its security.
function Toolbar() { return parent.parent.document.getElementsByName("toolbar")[0].contentWindow; }
var eSelected = null, sClass = "";
function Mark(sID) {
	if (eSelected) eSelected.className = sClass;
	eSelected = document.getElementById(sID);
	if (eSelected) { sClass = eSelected.className; eSelected.className = "selected"; }
}
function Select(sID, sShow) {
	Mark("Title_" + sID);
	document.getElementById("hdnSelected").value = sID;
	Toolbar().sReportID = sID;
	DisableButton();
	parent.frames["list"].location = sShow == "hide" ? "about:blank" : "reports_list.aspx?currView=Reports_Explorer&FolderID=" + sID;
}
function SelectReport(sID, sName, sAccess) {
	Mark("Report_" + sID);
	Toolbar().sReportID = sID;
	Toolbar().sReportName = sName;
	if (sAccess != "true") DisableButton();
}
function OpenReport(sID, sName) { SelectReport(sID, sName, "true"); Toolbar().RunReport(); }
function RunButton(sHref, sImage) {
	var a = Toolbar().document.getElementById("openreport");
	if (a) { a.href = sHref; a.firstChild.src = "images/toolbar/" + sImage + ".gif"; }
}
function EnableButton() { RunButton("javascript:RunReport();", "printpreview"); }
function DisableButton() { RunButton("#", "printpreview_disabled"); }
// The wizard's list steps: Select All selects every item (not the group headings, value -100), or none when all are.
function AllSelected(sList) {
	var o = document.getElementById(sList).options;
	for (var i = 0; i < o.length; i++) if (!o[i].selected && o[i].value != "-100") return false;
	return o.length > 0;
}
function CheckIfSelected(sList, sButton) { document.getElementById(sButton).value = AllSelected(sList) ? "Unselect All" : "Select All"; }
var SelectionChanged = CheckIfSelected;
function SelectAll(sList, sButton) {
	var o = document.getElementById(sList).options, bAll = !AllSelected(sList);
	for (var i = 0; i < o.length; i++) o[i].selected = bAll && o[i].value != "-100";
	CheckIfSelected(sList, sButton);
}
// pop_report_security: the chosen groups move to the other list (js/clientsidelistbox.js); on OK the explorer's tree
// reloads, its folder and report kept as fields of the session cookie (classes/CCookieManager.cs: ~~name~value).
function MoveGroup(sFrom, sTo) {
	for (var lst = document.getElementById(sFrom); lst.selectedIndex >= 0; ) {
		var o = lst.options[lst.selectedIndex];
		ClientSideListAdd(sTo, o.value, o.text);
		ClientSideListRemove(sFrom, lst.selectedIndex);
	}
}
function CMSetCookie(sCookie, sField, sValue) {
	var s = GetCookie(sCookie) || "", i = s.indexOf("~~" + sField + "~");
	if (i >= 0) { var j = s.indexOf("~~", i + 2); s = s.substring(0, i) + (j < 0 ? "" : s.substring(j)); }
	SetCookie(sCookie, s + "~~" + sField + "~" + sValue);
}
