/*
 * Runs the edit, remove and add actions for the selected rows of SummaryGrid and DetailGrid. A
 * type key `tpe` is read from the first selected SummaryGrid row and a key `csh` from the first
 * selected DetailGrid row. The prefix of `tpe`, tested against resource strings, picks the dialog
 * to show or the FlowLedger calls to make. The first matching branch wins. HandleBillingAction
 * also runs when a data row is pressed with the mouse. The edit and add paths end by calling
 * DoDetailSelectWithGivenFunda with the same `csh`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace IxneRen
{
    public partial class FormBookFlowAll : FormChildCat
    {

        /// <summary>
        /// Opens the dialog that matches the prefix of `tpe`, in update mode. For the cash, credit
        /// and revert kinds, it then shows a bill when bill generation returns true. The sender and
        /// args are not read, so the mouse handler can pass nulls.
        /// </summary>
        void HandleBillingAction(object sender, EventArgs e)
        {
            string tpe, csh;

            // Returning on an empty grid keeps the index-0 reads below from running when there are
            // no rows.
            if (GetRowCount(GetGridRows(SummaryGrid)) == 0)
            {
                return;
            }

            // The action works only when radioAll is checked; otherwise nothing happens.
            if (!IsRadioChecked(radioAll))
            {
                return;
            }

            // Only the first entry in each grid's selection is read, even if several rows are
            // selected.
            tpe = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(SummaryGrid), 0)), Resources.StringTable.GetString(41220))).ToString();
            csh = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(DetailGrid), 0)), Resources.StringTable.GetString(12384))).ToString();

            // A match here means the resource string starts `tpe`; it is not enough for it to
            // appear later in the string. Because the branches are tested in order, only the first
            // matching prefix takes effect.
            if (FindSubstringIndex(tpe, Resources.StringTable.GetString(41538)) == 0)
            {
                // This prefix is refused with a message, and no dialog opens.
                ShowMessage(Resources.StringTable.GetString(56926), Resources.StringTable.GetString(41568));
                return;
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(54066)) == 0)
            {
                FormFlowCash o;

                // CASH_UNKNOWN leaves the cash kind unset for the dialog.
                o = new FormFlowCash(OpType.OT_UP, tpe, csh, CashType.CASH_UNKNOWN);

                ShowDialogResult(o);
                if (!IsDialogActed(o))
                {
                    return;
                }
                // The print and email results are passed to ShowBill only when GenerateFlowBill
                // succeeds. A failed generation skips the bill but still reaches the final detail
                // call.
                if (GenerateFlowBill(o))
                {
                    FormChild.ShowBill(tpe, PrintFlowBill(o), EmailFlowBill(o), true);
                }
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(41600)) == 0)
            {
                FormFlowIO o;

                // This branch and the next pass an empty string instead of `csh` and produce no
                // bill. When the dialog acts, control falls through to the final detail call.
                o = new FormFlowIO(OpType.OT_UP, tpe, "");

                ShowDialogResult(o);
                if (!IsDialogActed(o))
                {
                    return;
                }
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(22826)) == 0)
            {
                FormFlowSellDiscount o;

                o = new FormFlowSellDiscount(OpType.OT_UP, tpe, "");

                ShowDialogResult(o);
                if (!IsDialogActed(o))
                {
                    return;
                }
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(54088)) == 0)
            {
                // A boolean cell of the summary row chooses the dialog: false opens the credit
                // dialog and true opens the revert dialog.
                if (!ParseBool(GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(SummaryGrid), 0)), Resources.StringTable.GetString(22346))).ToString()))
                {
                    FormFlowCredit o;

                    o = new FormFlowCredit(OpType.OT_UP, tpe, csh, CreditType.CREDIT_UNKNOWN);

                    ShowDialogResult(o);
                    if (!IsDialogActed(o))
                    {
                        return;
                    }
                    if (GenerateCreditBill(o))
                    {
                        FormChild.ShowBill(tpe, PrintCreditBill(o), EmailCreditBill(o), true);
                    }
                }
                else
                {
                    FormFlowCreditRevert o;

                    o = new FormFlowCreditRevert(OpType.OT_UP, tpe);

                    ShowDialogResult(o);
                    // Unlike the other branches, a dialog here that does not act does not return.
                    // Control still reaches the final detail call.
                    if (IsDialogActed(o) && GenerateRevertBill(o))
                    {
                        FormChild.ShowBill(tpe, PrintRevertBill(o), EmailRevertBill(o), true);
                    }
                }
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(21024)) == 0)
            {
                FormFlowCreditRevert o;

                o = new FormFlowCreditRevert(OpType.OT_UP, tpe);

                ShowDialogResult(o);
                if (!IsDialogActed(o))
                {
                    return;
                }
                if (GenerateRevertBill(o))
                {
                    FormChild.ShowBill(tpe, PrintRevertBill(o), EmailRevertBill(o), true);
                }
            }

            // This is also reached when `tpe` matches none of the prefixes.
            DoDetailSelectWithGivenFunda(csh);
        }

        /// <summary>
        /// A row index of 0 or more excludes the header row, which reports -1. The empty-grid check
        /// repeats the guard inside HandleBillingAction.
        /// </summary>
        void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (GetMouseRowIndex(e) >= 0)
            {
                if (GetRowCount(GetGridRows(SummaryGrid)) != 0)
                {
                    HandleBillingAction(null, null);
                }
            }
        }

        /// <summary>
        /// Lists the visible, non-empty cells of the selected summary row and asks for
        /// confirmation. It then makes the prefix-specific FlowLedger call, followed by RemoveField
        /// and BindValue.
        /// </summary>
        void ExportSelectedRows(object sender, EventArgs e)
        {
            string tpe, csh;
            string ShowBillTypeStr;
            DataGridViewRow it;
            IEnumerator hhz = null;

            if (GetRowCount(GetGridRows(SummaryGrid)) == 0)
            {
                return;
            }

            // The row is kept in `it` so the later boolean check reads the same row.
            it = (DataGridViewRow)GetSelectedRowAt(GetSelectedRows(SummaryGrid), 0);
            tpe = GetCellValue(GetCellByName(GetRowCells(it), Resources.StringTable.GetString(41220))).ToString();
            csh = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(DetailGrid), 0)), Resources.StringTable.GetString(12384))).ToString();

            // The same prefix that the edit action refuses is refused here, with its own message.
            if (FindSubstringIndex(tpe, Resources.StringTable.GetString(41538)) == 0)
            {
                ShowMessage(Resources.StringTable.GetString(56950), Resources.StringTable.GetString(41568));
                return;
            }

            ShowBillTypeStr = "";
            // The enumerator is walked by hand. The finally block disposes it when it implements
            // IDisposable, the same way a foreach loop would.
            hhz = (IEnumerator)GetCollectionEnumerator(GetRowCells(it));

            try
            {
                while (MoveToNextItem(hhz))
                {
                    DataGridViewCell cell = (DataGridViewCell)GetEnumeratorCurrent(hhz);
                    // Hidden cells, DBNull cells and cells whose text is empty add nothing to the
                    // summary.
                    if (!IsCellVisible(cell))
                    {
                        continue;
                    }
                    if (GetCellValue(cell) == DBNull.Value)
                    {
                        continue;
                    }
                    if (GetStringLength(GetCellValue(cell).ToString()) <= 0)
                    {
                        continue;
                    }
                    // Each kept cell adds its column header, a separator, its formatted value and
                    // a second separator. For example, two kept cells give header1, sep, value1,
                    // sep2, header2, sep, value2, sep2.
                    ShowBillTypeStr = (string)ConcatThreeStrings(ShowBillTypeStr, GetColumnHeaderText(GetColumnAt(GetGridColumns(GetElementGrid(cell)), GetCellColumnIndex(cell))), Resources.StringTable.GetString(54126));
                    ShowBillTypeStr = (string)ConcatThreeStrings(ShowBillTypeStr, GetFormattedCellValue(cell).ToString(), Resources.StringTable.GetString(54136));
                }
            }
            finally { IDisposable disposable; if ((disposable = (hhz as IDisposable)) != null) { DisposeResource(disposable); } }

            // Cancel here stops the action before any FlowLedger call.
            if (ShowMessageWithButtons(ConcatStrings(Resources.StringTable.GetString(54144), ShowBillTypeStr), Resources.StringTable.GetString(52256), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            if (FindSubstringIndex(tpe, Resources.StringTable.GetString(54066)) == 0)
            {
                if (ShowMessageWithButtons(Resources.StringTable.GetString(57000), Resources.StringTable.GetString(54356), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                // If the key is missing, a message is shown and the method returns, so RemoveField
                // and BindValue are skipped.
                if (!IsKeyPresent(DatabaseUpdater.DatabaseMigrator.FlowLedger, tpe))
                {
                    ShowMessage(Resources.StringTable.GetString(57152), Resources.StringTable.GetString(41568));
                    return;
                }
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(41600)) == 0)
            {
                if (ShowMessageWithButtons(Resources.StringTable.GetString(54232), Resources.StringTable.GetString(54356), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                IsValueAllowed(DatabaseUpdater.DatabaseMigrator.FlowLedger, tpe);
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(22826)) == 0)
            {
                if (ShowMessageWithButtons(Resources.StringTable.GetString(54232), Resources.StringTable.GetString(54356), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                IsValueValid(DatabaseUpdater.DatabaseMigrator.FlowLedger, tpe);
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(54088)) == 0)
            {
                // When the boolean cell is true, this path stops with a message; the edit action
                // opens the revert dialog in that case instead.
                if (ParseBool(GetCellValue(GetCellByName(GetRowCells(it), Resources.StringTable.GetString(22346))).ToString()))
                {
                    ShowMessage(Resources.StringTable.GetString(57206), Resources.StringTable.GetString(41568));
                    return;
                }
                if (ShowMessageWithButtons(Resources.StringTable.GetString(57242), Resources.StringTable.GetString(54356), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                ProcessCreditEntry(DatabaseUpdater.DatabaseMigrator.FlowLedger, tpe);
            }
            else if (FindSubstringIndex(tpe, Resources.StringTable.GetString(21024)) == 0)
            {
                if (ShowMessageWithButtons(Resources.StringTable.GetString(57242), Resources.StringTable.GetString(54356), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                IsFieldSet(DatabaseUpdater.DatabaseMigrator.FlowLedger, tpe);
                // Only this branch calls DoDetailSelectWithGivenFunda, and it does so before
                // RemoveField runs.
                DoDetailSelectWithGivenFunda(csh);
            }

            // This runs after every branch that did not return, including a `tpe` that matches no
            // prefix.
            RemoveField(DatabaseUpdater.DatabaseMigrator.FlowLedger, csh);
            // A second cell of the selected detail row is passed to BindValue together with `tpe`.
            BindValue(GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(DetailGrid), 0)), Resources.StringTable.GetString(16532))).ToString(), tpe);
        }

        /// <summary>
        /// Opens FormFlowIO in add mode for the detail row that is currently selected.
        /// </summary>
        void AddFlowRecord(object sender, EventArgs e)
        {
            string tpe, csh;

            // The new key joins the same prefix used by the FormFlowIO branches with a fresh GUID.
            // Each added record therefore gets a distinct `tpe` and is later routed to those
            // branches.
            tpe = (string)ConcatStrings(Resources.StringTable.GetString(41600), CreateNewGuid().ToString());
            csh = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(DetailGrid), 0)), Resources.StringTable.GetString(12384))).ToString();

            FormFlowIO o;

            o = new FormFlowIO(OpType.OT_ADD, tpe, csh);

            ShowDialogResult(o);
            // The detail call runs only when the dialog reports that it acted.
            if (IsDialogActed(o))
            {
                DoDetailSelectWithGivenFunda(csh);
            }
        }
    }
}
