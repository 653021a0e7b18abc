/*
 * Event handlers for a form with a summary grid and a detail grid. They move the current cell to
 * the next summary row, open a statement dialog for the selected detail row, select a detail row
 * from the search box text, and open a bill for a summary code that matches one of four prefixes.
 * Every handler except disposal reads the first selected row of a grid, so each one first checks
 * that the grid has rows.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;


namespace IxneRen
{
    public partial class FormBookFlowAll : FormChildCat
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NumberRows(object sender, EventArgs e)
        {
            // With fewer than two rows there is no second row to step to, so the handler does
            // nothing.
            if (GetRowCount(GetGridRows(SummaryGrid)) < 2)
            {
                return;
            }
            object selectedRow = GetSelectedRowAt(GetSelectedRows(SummaryGrid), 0);
            string code = GetCellValue(GetCellByName(GetRowCells(selectedRow), ResourceStrings.StringTable.GetString(41220))).ToString();
            // The band index gives the position of the selected row, which is used to reach the
            // row below it.
            int rowIndex = GetBandIndex(selectedRow);
            // Focus moves only when CanEditField accepts this code for the flow ledger. For
            // example, a selected row at index 3 moves the current cell to row 4, in the column
            // looked up by key 14154.
            if (CanEditField(DatabaseUpdater.DatabaseMigrator.FlowLedger, code))
            {
                SetCurrentCell(SummaryGrid, GetCellByName(GetRowCells(GetRowAt(GetGridRows(SummaryGrid), rowIndex + 1)), ResourceStrings.StringTable.GetString(14154)));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenStatement(object sender, EventArgs e)
        {
            // The detail selection is checked here because the statement value below is read from
            // it.
            if (GetRowCount(GetGridRows(SummaryGrid)) == 0 || DetailGrid.SelectedRows.Count == 0)
            {
                return;
            }
            // The statement value is read from the selected detail row.
            ShowDialogResult(new FormFlowStatement(GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(DetailGrid), 0)), ResourceStrings.StringTable.GetString(12384))).ToString()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyFilter(object sender, EventArgs e)
        {
            string filterText = (string) TrimText(GetControlText(searchCombo));
            // Empty text, or text that is not one of the combo's items, leaves the detail grid
            // selection unchanged.
            if (GetStringLength(filterText) != 0 && HasComboItem(GetComboItems(searchCombo), filterText))
            {
                SelectFundaByName(DetailGrid, filterText);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ValidateAndSave(object sender, EventArgs e)
        {
            if (GetRowCount(GetGridRows(SummaryGrid)) == 0)
            {
                return;
            }
            // Both grids must have rows before the summary selection is read.
            if (GetRowCount(GetGridRows(DetailGrid)) == 0)
            {
                return;
            }
            string code = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(SummaryGrid), 0)), ResourceStrings.StringTable.GetString(41220))).ToString();
            // Each test requires a match at index 0, at the very start of the code. Any one of the
            // four passing opens the bill, and otherwise the message is shown.
            if (FindSubstringIndex(code, ResourceStrings.StringTable.GetString(41538)) == 0
                || FindSubstringIndex(code, ResourceStrings.StringTable.GetString(54088)) == 0
                || FindSubstringIndex(code, ResourceStrings.StringTable.GetString(54066)) == 0
                || FindSubstringIndex(code, ResourceStrings.StringTable.GetString(21024)) == 0)
            {
                OpenBill(code);
            }
            else
            {
                ShowMessage(ResourceStrings.StringTable.GetString(57838), ResourceStrings.StringTable.GetString(41568));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, while base.Dispose runs in both
            // cases.
            if (disposing && components != null)
            {
                DisposeResource(components);
            }
            base.Dispose(disposing);
        }
    }
}
