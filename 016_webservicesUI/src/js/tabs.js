// The tabs frame (controls/CTabs.cs): a tab posts the form frame, which keeps its changes and moves to the tab's page.
function SelectTab(sUrl, iCell) {
	SetCookie("goHref", sUrl);
	SetCookie("selectedTab", iCell);
	SetCookie("action", "changeTab");
	SubmitForm();
}
// Called by the form page once it shows the tab's page: marks that tab.
function ChangeTab(sUnused, iCell) {
	var iCells = parseInt(document.getElementById("cellCount").value);
	for (var i = 1; i <= iCells; i++) {
		var tdCell = document.getElementById("cell" + i);
		if (tdCell.onclick) tdCell.className = i == iCell ? "selected" : "unselected";
	}
}
// The custom-field templates' Advanced tab (CTabs.AddAdvancedTab passes only the query string).
function MoveToAdvancedTab(sQuery, iCell) { SelectTab("frm_customfields_template_advanced.aspx" + sQuery, iCell); }
// A form page without a record (CForm.changeRecord) has the tabs show their first page again.
function RefreshTabs(sPage) { ReloadFrame("tabs"); }
