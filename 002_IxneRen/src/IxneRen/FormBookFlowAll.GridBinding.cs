/*
 * Handles the grid events and menu actions of the book-flow form: formatting and highlighting rows
 * after binding, keeping the detail selection in step with the summary grid, saving display
 * options and filters, and opening the credit-revert dialog. After binding, and on later selection
 * changes, a key is built by joining the selected detail and summary cells and handed on for the
 * deeper selection. RefreshDetailSelection acts only while isDataLoaded is false, and binding
 * completion resets it to false. The two checkbox handlers save their state and then call
 * RefreshFlowGrid. The second detail grid's rows are shown or hidden by RebuildDetailRows, which
 * also sizes the panel row that holds it.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DatabaseUpdater;
using StartupMaintenance;

namespace IxneRen
{
    public partial class FormBookFlowAll : FormChildCat
    {
        /// <summary>
        /// Runs after the first detail grid binds: formats two money columns, fits column widths to
        /// the splitter, paints matching rows, then restores the deeper selection unless the
        /// summary grid has the skipping column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBookGridBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Clearing the flag lets RefreshDetailSelection act on later selection changes.
            isDataLoaded = false;

            ApplyMoneyColumnFormat(detailGrid.Columns[Resources.StringTable.GetString(14770)]);
            ApplyMoneyColumnFormat(detailGrid.Columns[Resources.StringTable.GetString(14098)]);

            SetGridColumnWidth(
                detailGrid
                ,
                mainSplitter.Width
                ,
                6
                );

            // One style object is shared by every highlighted row, so changing it later recolours
            // all of them at once.
            DataGridViewCellStyle newRowStyle = new DataGridViewCellStyle();
            newRowStyle.BackColor = Color.Goldenrod;

            for (int j = 0; j < detailGrid.Rows.Count; j++)
            {
                DataGridViewRow rowi = detailGrid.Rows[j];

                // A row is painted only when this cell's text equals the marker string exactly;
                // all other rows keep their style.
                if (rowi.Cells[Resources.StringTable.GetString(41682)].Value.ToString() == Resources.StringTable.GetString(57864))
                {
                    rowi.DefaultCellStyle = newRowStyle;
                }
            }

            if (SummaryGrid.Columns.Contains(Resources.StringTable.GetString(14154)))
            {
                return;
            }

            // The key is the detail cell text followed directly by the summary cell text, with no
            // separator: "A" and "B" give "AB".
            string funda =
                DetailGrid.SelectedRows[0].Cells[Resources.StringTable.GetString(12384)].Value.ToString()
                + SummaryGrid.SelectedRows[0].Cells[Resources.StringTable.GetString(57400)].Value.ToString();

            DoSelectionForMonthlyDeeper(detailGrid, funda);
        }

        /// <summary>
        /// Each guard returns early, so the key is built only when loading is not flagged, the grid
        /// has rows, a row is selected and the summary grid lacks the skipping column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshDetailSelection(object sender, EventArgs e)
        {
            if (isDataLoaded)
            {
                return;
            }

            if (detailGrid.Rows.Count == 0)
            {
                return;
            }

            if (detailGrid.SelectedRows.Count == 0)
            {
                return;
            }

            if (SummaryGrid.Columns.Contains(Resources.StringTable.GetString(14154)))
            {
                return;
            }

            string funda =
                DetailGrid.SelectedRows[0].Cells[Resources.StringTable.GetString(12384)].Value.ToString()
                + SummaryGrid.SelectedRows[0].Cells[Resources.StringTable.GetString(57400)].Value.ToString();

            // The row index travels with the key so the callee knows which detail row was picked.
            int theRow = detailGrid.SelectedRows[0].Index;

            SetMonthlyDeeperSelection(funda, theRow);
        }

        /// <summary>
        /// Saves the checkbox state through SetFlowFlag, then redraws the flow grid so the change
        /// shows at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyShowDetailState(object sender, EventArgs e)
        {
            if (showDetailCheck.Checked)
            {
                SetFlowFlag(AppMaintenance.Worker, true);
            }
            else
            {
                SetFlowFlag(AppMaintenance.Worker, false);
            }

            RefreshFlowGrid();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSaveShowBillClick(object sender, EventArgs e)
        {
            // bool.ToString stores the state as "True" or "False" under the named key.
            SetNamedValue(
                DatabaseMigrator.BookFile,
                Resources.StringTable.GetString(42932),
                showBillCheck.Checked.ToString());

            RefreshFlowGrid();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClearFilterClick(object sender, EventArgs e)
        {
            // An empty string is what clears the filter for the selected summary entry.
            ApplyFilter("");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFirstMenuItemClick(object sender, EventArgs e)
        {
            ApplyFilter(firstMenuItem.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSecondMenuItemClick(object sender, EventArgs e)
        {
            ApplyFilter(secondMenuItem.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnThirdMenuItemClick(object sender, EventArgs e)
        {
            ApplyFilter(thirdMenuItem.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFourthMenuItemClick(object sender, EventArgs e)
        {
            ApplyFilter(fourthMenuItem.Text);
        }

        /// <summary>
        /// Stores a filter for the selected summary entry only when its key begins with one of two
        /// prefixes; IndexOf must return 0, so a key that holds a prefix later on is left alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyFilter(string filter)
        {
            if (SummaryGrid.Rows.Count == 0)
            {
                return;
            }

            // The key comes from the first selected summary row only.
            string funda =
                SummaryGrid.SelectedRows[0].Cells[Resources.StringTable.GetString(41220)].Value.ToString();

            if (funda.IndexOf(Resources.StringTable.GetString(54088)) == 0
                || funda.IndexOf(Resources.StringTable.GetString(21024)) == 0)
            {
                SetFieldText(DatabaseMigrator.FlowLedger, funda, filter);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBillActionClick(object sender, EventArgs e)
        {
            if (SummaryGrid.Rows.Count == 0)
            {
                return;
            }

            string funda =
                SummaryGrid.SelectedRows[0].Cells[Resources.StringTable.GetString(41220)].Value.ToString();
            // Read before any dialog opens, so the same detail row can be selected again once the
            // dialog closes.
            string detailFunda =
                DetailGrid.SelectedRows[0].Cells[Resources.StringTable.GetString(12384)].Value.ToString();

            // Only keys starting with the first prefix may take a bill action; any other key gets
            // a message and nothing else happens.
            if (funda.IndexOf(Resources.StringTable.GetString(54088)) != 0)
            {
                MessageBox.Show(
                    Resources.StringTable.GetString(57938),
                    Resources.StringTable.GetString(41568));
                return;
            }

            // The parsed cell picks the path: true updates an existing entry after an OK/Cancel
            // prompt, false opens add mode without asking.
            if (ParseBool(SummaryGrid.SelectedRows[0].Cells[Resources.StringTable.GetString(22346)].Value.ToString()))
            {
                if (MessageBox.Show(
                    Resources.StringTable.GetString(57876),
                    Resources.StringTable.GetString(57926),
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }

                FormFlowCreditRevert formUpdate = new FormFlowCreditRevert(OpType.OT_UP, funda);
                formUpdate.ShowDialog();

                // If the dialog was not acted on, no reselection or bill follows.
                if (!IsDialogActed(formUpdate))
                {
                    return;
                }

                // Reselects the detail row by its saved key before any bill is produced.
                DoDetailSelectWithGivenFunda(detailFunda);

                // A bill is shown only when the dialog asks for one; its print and email choices
                // come from the same dialog.
                if (GenerateRevertBill(formUpdate))
                {
                    FormChild.ShowBill(funda, PrintRevertBill(formUpdate), EmailRevertBill(formUpdate), true);
                }
            }
            else
            {
                // Add path: same flow as the update path but without the confirmation prompt.
                FormFlowCreditRevert formAdd = new FormFlowCreditRevert(OpType.OT_ADD, funda);
                formAdd.ShowDialog();

                if (!IsDialogActed(formAdd))
                {
                    return;
                }

                DoDetailSelectWithGivenFunda(detailFunda);

                if (GenerateRevertBill(formAdd))
                {
                    FormChild.ShowBill(funda, PrintRevertBill(formAdd), EmailRevertBill(formAdd), true);
                }
            }
        }

        /// <summary>
        /// Formats three money columns of the second detail grid, then rebuilds which of its rows
        /// are visible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDetailBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            ApplyMoneyColumnFormat(detailGrid2.Columns[Resources.StringTable.GetString(14770)]);
            ApplyMoneyColumnFormat(detailGrid2.Columns[Resources.StringTable.GetString(14098)]);
            ApplyMoneyColumnFormat(detailGrid2.Columns[Resources.StringTable.GetString(56840)]);

            RebuildDetailRows();
        }

        /// <summary>
        /// Shows all rows or only the last one, depending on the stored book-file state, then sizes
        /// the panel row to the visible row count. Nothing happens before loading ends or when the
        /// grid is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RebuildDetailRows()
        {
            if (!loaded)
            {
                return;
            }

            int rowCount = detailGrid2.RowCount;

            if (rowCount == 0)
            {
                return;
            }

            if (GetBoolState(DatabaseMigrator.BookFile))
            {
                // Suspending the currency manager lets rows change visibility even when one sits
                // at the current position, which the grid otherwise refuses to hide.
                detailGrid2.BindingContext[detailGrid2.DataSource].SuspendBinding();

                for (int i = 0; i < rowCount; i++)
                {
                    detailGrid2.Rows[i].Visible = true;
                }

                detailGrid2.BindingContext[detailGrid2.DataSource].ResumeBinding();

                // Put the current cell back on the first row once all rows are visible.
                detailGrid2.CurrentCell = detailGrid2.Rows[0].Cells[0];
            }
            else
            {
                // Suspended for the same reason as above, since the row at the current position
                // may be one of those hidden.
                detailGrid2.BindingContext[detailGrid2.DataSource].SuspendBinding();

                // Hide every row but the last, so only the latest detail row stays visible.
                for (int i = 0; i < rowCount - 1; i++)
                {
                    detailGrid2.Rows[i].Visible = false;
                }

                // The last row is set visible explicitly in case an earlier pass hid it.
                detailGrid2.Rows[rowCount - 1].Visible = true;

                detailGrid2.BindingContext[detailGrid2.DataSource].ResumeBinding();

                // The current cell moves to the only visible row, keeping the position off the
                // hidden rows.
                detailGrid2.CurrentCell = detailGrid2.Rows[rowCount - 1].Cells[0];

                // From here rowCount means visible rows, so the height below covers a single row.
                rowCount = 1;
            }

            // Uses the first row's height for every row plus 3 pixels: five 22-pixel rows all
            // shown give 113, while last-row-only gives 25.
            detailPanel.RowStyles[2].Height = detailGrid2.Rows[0].Height * rowCount + 3;
        }
    }
}
