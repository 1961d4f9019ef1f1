// controls/CSimpleGrid.cs: a clicked row becomes the selected one (hdn_<grid>_SelectedIndex, _SelectedDataValue), posted with the form.
function SelectRow(sGrid, iRow) {
	var hdn = document.getElementById("hdn_" + sGrid + "_SelectedIndex"), trOld = document.getElementById(sGrid + "_Row_" + hdn.value);
	if (trOld) trOld.className = hdn.value % 2 ? "RowAlternate" : "Row";
	hdn.value = iRow;
	document.getElementById(sGrid + "_Row_" + iRow).className = "RowSelected";
	document.getElementById("hdn_" + sGrid + "_SelectedDataValue").value = document.getElementById("hdn_" + sGrid + "_" + iRow).value;
}
function OnLoad(sGrid) { var i = document.getElementById("hdn_" + sGrid + "_SelectedIndex").value; if (document.getElementById(sGrid + "_Row_" + i)) SelectRow(sGrid, i); }
