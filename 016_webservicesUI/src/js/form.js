// The form frame's scripts, and the cookie helpers the toolbar, grid and tabs frames share.
// The frames talk through cookies: currID (the record), action (what the form page does next),
// GridAction / ReloadGrid (what the grid page does next).
function GetCookie(sName) {
	var asCookies = document.cookie.split("; ");
	for (var i = 0; i < asCookies.length; i++)
		if (asCookies[i].indexOf(sName + "=") == 0) return asCookies[i].substring(sName.length + 1);
	return null;
}
function SetCookie(sName, sValue) { document.cookie = sName + "=" + sValue + "; path=/"; }
// A frame still loading its first page (about:blank) is sent to its frame's src.
function ReloadFrame(sName) {
	var frm = parent.frames[sName];
	frm.location.href = frm.location.protocol == "about:" ? parent.document.getElementsByName(sName)[0].getAttribute("src") : frm.location.pathname + frm.location.search;
}
// The form frame shows the current record: at the grid's form address when the grid asks for it (useFormUrl), else where it is.
function ShowForm() {
	var g = parent.frames["grid"], d = g && g.document.getElementById("useFormUrl") ? g.document : null;
	if (d) parent.frames["form"].location.href = d.getElementById("formurl").value; else ReloadFrame("form");
}
function SubmitForm() { var frm = parent.frames["form"]; if (frm.document.forms.length > 0 && frm.document.getElementById("formloaded")) frm.document.forms[0].submit(); else ReloadFrame("form"); }

// Called when a form page has loaded: a saved, deleted or copied record reloads the grid
// (after a delete the grid then shows the record it selects instead).
function SetToolbarImages() {
	if (GetCookie("ReloadGrid") != "true" || !parent.frames["grid"]) return;
	SetCookie("ReloadGrid", "false");
	if (GetCookie("GridAction") == "deleteRecord") SetCookie("ReloadForm", "true");
	ReloadFrame("grid");
}
function ShowCalendar(sDatePickerID, sDate) { window.open("frm_calendar.aspx?ID=" + sDatePickerID + "&D=" + escape(sDate), "calendar", "width=260,height=250"); }
function ShowDate() { document.getElementById("spnEffectiveDate").style.display = ""; }
// A changed rate shows its More button; a refused confirmation puts the old choice back.
function ShowMore(sID, bConfirm, sMessage, iOldIndex) {
	if (bConfirm && !confirm(sMessage)) { if (iOldIndex != null) document.getElementById(sID).selectedIndex = iOldIndex; return; }
	document.getElementById(sID + "_More").style.visibility = "visible";
}
function underlineRule(sID) { document.getElementById(sID).style.textDecoration = "underline"; }
function removeUnderline(sID) { document.getElementById(sID).style.textDecoration = "none"; }
function FindReplace(sRateID, sTarget) { window.open("frm_findreplace.aspx?RateID=" + sRateID + "&ID=" + sTarget.replace(".", "_"), "findreplace", "width=420,height=260"); }
function AccrualAdjust(sStartDate, sAdjustment, sTask) { window.open("accrualadjust.aspx?StartDate=" + escape(sStartDate) + "&Adjustment=" + sAdjustment + "&Task=" + sTask, "accrualadjust", "width=420,height=260"); }
// frm_clients: a new client's abbreviation starts as its name.
function SetAbbreviation() { var txt = document.getElementById("txtAbbreviation"); if (txt.value == "") txt.value = document.getElementById("txtName").value.substring(0, txt.maxLength > 0 ? txt.maxLength : 20); return true; }
// The notes, phone numbers and addresses tabs: a row's number cell deletes that row.
function Delete(sID) { if (sID != -1 && confirm("Delete this row?")) { SetCookie("currNoteID", sID); SetCookie("action", "deleteRecord"); location.href = location.pathname + location.search; } }
// A currency field's calculator opens the converter with the field's amount.
function CurrencyConverter(sID) { window.open("frm_currencyconverter.aspx?value=" + (parseFloat(document.getElementById(sID).value.replace(/,/g, "")) || 0), "converter", "width=360,height=200"); }
// Moves the selected items of one client-side list box to another (controls/CClientSideListBox.cs).
function MoveSelected(sFrom, sTo) { var lst = document.getElementById(sFrom); for (var i = lst.options.length - 1; i >= 0; i--) if (lst.options[i].selected) { ClientSideListAdd(sTo, lst.options[i].value, lst.options[i].text); ClientSideListRemove(sFrom, i); } }
