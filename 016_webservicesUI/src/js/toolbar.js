// The toolbar frame's buttons (controls/CToolBar.cs): each sets the cookies the form and grid pages read, then reloads them.
var filtered = false;
function SaveRecord() { SetCookie("action", "saveRecord"); SubmitForm(); }
function NewRecord() { SetCookie("currID", "-1"); SetCookie("action", "newRecord"); ReloadFrame("grid"); ShowForm(); }
function DeleteRecord() { if (confirm("Delete this record?")) { SetCookie("action", "deleteRecord"); ReloadFrame("form"); } }
// Copy keeps the record in the session cookie (CSessionCookie "CopyID"); Paste has the form page copy it.
function Copy() {
	var sCookie = GetCookie("NORLERASessionCookie") || "", i = sCookie.indexOf("~~CopyID~");
	if (i >= 0) { var j = sCookie.indexOf("~~", i + 9); sCookie = sCookie.substring(0, i) + (j < 0 ? "" : sCookie.substring(j)); }
	SetCookie("NORLERASessionCookie", sCookie + "~~CopyID~" + GetCookie("currID"));
}
function Paste() { SetCookie("action", "Copy"); ReloadFrame("form"); }
// The filter window is the grid's: it reloads the grid when it closes (frm_filter.cs).
function filter(sView) { parent.frames["grid"].OpenFilter(sView); }
function showunfilter() { filtered = true; document.getElementById("unfilter").src = "images/toolbar/remove_filter_enabled.gif"; }
// Today's browsers answer parent.frames["toolbar"] with their own toolbar object, not this frame: the filter window finds showunfilter there.
parent.frames["toolbar"].showunfilter = showunfilter;
function unfilter(sView) {
	if (!filtered) return;
	filtered = false;
	document.getElementById("unfilter").src = "images/toolbar/remove_filter_disabled.gif";
	SetCookie("GridAction", "RemoveFilter");
	ReloadFrame("grid");
}
function OpenWindow(sUrl, sName, sLeft, sTop, sWidth, sHeight, sScrollbars, sResizable, sStatus, sMenubar) {
	var sFeatures = "scrollbars=" + sScrollbars + ",resizable=" + sResizable + ",status=" + sStatus + ",menubar=" + (sMenubar || "no");
	if (sWidth != "") sFeatures += ",left=" + sLeft + ",top=" + sTop + ",width=" + sWidth + ",height=" + sHeight;
	return window.open(sUrl, sName, sFeatures);
}
// Reports_Explorer (js/reports.js keeps the selected report or folder here): Print Preview opens the report's wizard,
// Report Security who may run it.
var sReportID = "", sReportName = "";
function RunReport() { OpenWindow("pop_report_wizard.aspx?F=T&ID=" + sReportID + "&NAME=" + encodeURIComponent(sReportName), "ReportWizard", "100", "100", "540", "440", "yes", "yes", "no"); }
function ReportSecurity() { if (sReportID != "") OpenWindow("pop_report_security.aspx?ID=" + sReportID, "ReportSecurity", "100", "100", "480", "360", "no", "yes", "no"); }
parent.frames["toolbar"].ReportSecurity = ReportSecurity;
// The Add a custom field button opens the custom-field templates of this view (grid_customfields_template.aspx reads CustomFieldView).
function AddCustomField(sView) {
	var sCookie = GetCookie("NORLERASessionCookie") || "", i = sCookie.indexOf("~~CustomFieldView~");
	if (i >= 0) { var j = sCookie.indexOf("~~", i + 18); sCookie = sCookie.substring(0, i) + (j < 0 ? "" : sCookie.substring(j)); }
	SetCookie("NORLERASessionCookie", sCookie + "~~CustomFieldView~" + sView);
	parent.location.href = "main.aspx?currView=CustomFields_Template";
}
