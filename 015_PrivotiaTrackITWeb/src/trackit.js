// Client script of the employee site: the functions that the pages' code-behind attaches to controls.
function MyPostBack(sControl) { document.forms[0].submit(); }
// DisplayError (written by WebEditionPage) shows the page's ErrorMsg once it has loaded.
// send.aspx keeps an accrual warning of the submit in hidden_if_exceed.
window.onload = function () { if (window.DisplayError) DisplayError(); var x = document.getElementById('hidden_if_exceed'); if (x && x.value) { alert(x.value); x.value = ''; } };
function EditRow(sID) {
	if (parent.timerFrame) parent.timerFrame.location = 'timer.aspx?EditItem=' + sID;
	else if (parent.expFrame) parent.expFrame.location = 'expenser.aspx?EditItem=' + sID;
}
function deleteClick() { if (confirm('Delete the checked entries?')) __doPostBack('delete', ''); }
// Times are HH:MM (or HHMM); the duration is stop - start.
function ToMinutes(s) { s = s.replace(':', ''); if (!/^\d{1,4}$/.test(s)) return NaN; var n = parseInt(s, 10); return Math.floor(n / 100) * 60 + n % 100; }
function ToHHMM(m) { m = (m + 1440) % 1440; var mm = m % 60; return Math.floor(m / 60) + ':' + (mm < 10 ? '0' : '') + mm; }
function CalculateTotal() {
	var f = document.forms[0], a = ToMinutes(f.txtStart.value), b = ToMinutes(f.txtStop.value);
	if (!isNaN(a) && !isNaN(b)) f.txtDuration.value = ToHHMM(b - a);
}
function CalculateStop() {
	var f = document.forms[0], a = ToMinutes(f.txtStart.value), d = ToMinutes(f.txtDuration.value);
	if (!isNaN(a) && !isNaN(d)) f.txtStop.value = ToHHMM(a + d);
}
// The timer: Start fills the start time and runs; Save stops it at the current time.
function Now() { var d = new Date(); return d.getHours() * 60 + d.getMinutes(); }
function StartTimer1() { var f = document.forms[0]; f.txtStart.value = ToHHMM(Now()); f.txtStop.value = ''; f.hidden_timerOn.value = '1'; }
function StopTimer1() { var f = document.forms[0]; if (f.hidden_timerOn.value == '1') { f.txtStop.value = ToHHMM(Now()); f.hidden_timerOn.value = ''; CalculateTotal(); } }
function EnableTextBox() { var f = document.forms[0], b = f.ckbCTC.checked; f.txtMarkup.disabled = !b; f.txtFixed.disabled = !b; }
function Validate() {
	var f = document.forms[0];
	if (f.txtDate && isNaN(Date.parse(f.txtDate.value))) { alert('Please enter the date in a valid date format.'); return false; }
	if (f.txtAmount && isNaN(parseFloat(f.txtAmount.value))) { alert('Please enter a valid amount.'); return false; }
	return true;
}
// estimate.aspx: each filled "Estimate to Complete" box holds a number of 0 or more.
function ValidateAll() {
	var e = document.getElementsByTagName('input');
	for (var i = 0; i < e.length; i++) if (/RemainingHours$/.test(e[i].name) && e[i].value != '' && !(parseFloat(e[i].value) >= 0)) { alert('One or more fields in the "Estimate to Complete" column contain invalid data.  Please enter a value that is 0 or greater.'); return false; }
	return true;
}
// bulktimedetail.aspx: copies the cell's description and overtimes into the hidden fields of the
// grid cell sControl (txtDay_ROW_DAY) of the opener; client overtime 1 marks the time not billable.
function UpdateParent(sControl) {
	var o = window.opener, s = sControl.substring(sControl.indexOf('_')), f = document.forms[0];
	if (!o) return;
	o.document.getElementById('DESC' + s).value = f.txtDesc.value;
	o.document.getElementById('OTCOSTID' + s).value = f.cboOTCOST.value;
	o.document.getElementById('OTRATEID' + s).value = f.ckbCTC.checked ? f.cboOTRATE.value : '1';
}
