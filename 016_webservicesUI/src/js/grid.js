// The grid frame (controls/CGrid.cs): a clicked row becomes the current record and the form frame shows it.
function Cell(iRow, iColumn) { return document.getElementById("Row" + iRow + "_Cell" + iColumn); }
function Highlight(iSelected) {
	var iRows = parseInt(document.getElementById("rowcount").value), iColumns = parseInt(document.getElementById("columncount").value);
	for (var i = 0; i < iRows; i++)
		for (var c = 1; c < iColumns; c++)
			if (Cell(i, c)) Cell(i, c).className = i == iSelected ? "selected" : (i % 2 == 0 ? "unselected" : "unselectedalt");
}
function ChangeRecord(iRow) {
	SetCookie("currID", document.getElementById("Row" + iRow + "_ID").value);
	SetCookie("action", "changeRecord");
	Highlight(iRow);
	ShowForm();
}
// Paging: -1 the page before, 1 the page after the rows shown.
function PageGrid(iOffset) { SetCookie("PageOffSet", iOffset); ReloadFrame("grid"); }
function OpenFilter(sView) { window.open("frm_filter.aspx?currView=" + sView, "filter", "width=440,height=260"); }
function Find(sText) { SetCookie("find", escape(sText)); SetCookie("GridAction", "find"); ReloadFrame("grid"); }
// Marks the current record's row; with no current record (or after a delete, or a day link of the timesheet) the form is
// shown the selected row, and a grid of no rows an empty form.
function GridLoaded() {
	SetCookie("PageOffSet", "0");
	SetCookie("GridAction", "");
	var iRows = parseInt(document.getElementById("rowcount").value), sID = GetCookie("currID"), iRow = -1;
	for (var i = 0; i < iRows; i++)
		if (document.getElementById("Row" + i + "_ID").value == sID) iRow = i;
	Highlight(iRow);
	if (GetCookie("ReloadForm") == "true" || sID == null || sID == "" || sID == "blank") {
		SetCookie("ReloadForm", "false");
		if (iRows > 0) ChangeRecord(iRow >= 0 ? iRow : 0); else if (document.getElementById("useFormUrl")) { SetCookie("currID", ""); ShowForm(); }
	}
}
// The toolbar's Approve, Reject and Approve By Exception: the grid page acts on the GridAction cookie ("reject:reason") when posted back.
function GridPost(sAction) { SetCookie("GridAction", sAction); SetCookie("ReloadForm", "true"); document.forms[0].submit(); }
function Approve() { GridPost("approve"); }
function Reject() { var s = prompt("Reason for the rejection:", ""); if (s != null) GridPost("reject:" + escape(s)); }
function ApproveByException() { var s = prompt("Reason for approving by exception (checked entries are rejected):", ""); if (s != null) GridPost("approvebyexception:" + escape(s)); }
