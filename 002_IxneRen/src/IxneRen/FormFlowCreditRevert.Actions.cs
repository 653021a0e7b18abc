/*
 * Handles the buttons of the credit revert dialog: the print action checks the inputs, gathers the
 * header fields into a string dictionary and posts them with the detail table through
 * DatabaseMigrator.FlowLedger, then refreshes the open cash, flow and stock book forms, stores the
 * output flags and closes. The add and grid-click actions open FormFlowCreditRevertDetail to
 * create or edit one detail row and keep textBoxCredit as a running total of the rows. Rows start
 * in pendingDetailRows and move into detailTable and editedRowsByKey when added; detailRowsByKey
 * supplies the source values used in a derived field.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DataHelper;
using CreditLedger;
using DatabaseUpdater;
using MdiWorkspace;
using Resources;
using StartupMaintenance;
namespace IxneRen
{
	public partial class FormFlowCreditRevert : FormDialog
	{
		private void OnPrintClick(object sender, EventArgs e)
		{
			// Nothing is posted while the detail grid has no rows.
			if (GetGridRowCount2(GetGridRows(dataGridViewDetail)) == 0)
			{
				ShowMessage(StringTable.umiMnrVVBZ(89990), StringTable.umiMnrVVBZ(41568));
				return;
			}
			if (!IsValidMoneyOrEmpty(textBoxCash, StringTable.umiMnrVVBZ(87980)))
			{
				return;
			}
			// A negative value in textBoxSubstract needs confirmation: Cancel stops here and OK
			// continues with posting.
			if (IsLessDecimal(ParseDecimal(GetControlText(textBoxSubstract)), 0m))
			{
				if (ShowMessageWithButtons(StringTable.umiMnrVVBZ(90012), StringTable.umiMnrVVBZ(88044), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					return;
				}
			}
			if (!IsValidDate(GetUnitId(shrinkForm), GetPickerValue(dateTimePicker1)))
			{
				return;
			}
			// The chosen date may not be earlier than the unit's own date; that date is shown in
			// the message in DatabaseMigrator.DateFormat.
			if (IsEarlierDate(GetPickerValue(dateTimePicker1), GetDateValue(shrinkForm)))
			{
				DateTime issueDate = GetDateValue(shrinkForm);
				ShowMessage(ConcatThreeTexts(StringTable.umiMnrVVBZ(90064), issueDate.ToString(DatabaseMigrator.DateFormat), StringTable.umiMnrVVBZ(90092)), StringTable.umiMnrVVBZ(52160));
				return;
			}
			decimal originPrice = ParseDecimal(GetControlText(textBoxCredit));
			decimal rate = 0m;
			// A blank or whitespace-only cash box leaves rate at 0, so the entry at the rate check
			// below is never written.
			if (GetTextLength(TrimText(GetControlText(textBoxCash))) > 0)
			{
				rate = ParseDecimal(GetControlText(textBoxCash));
			}
			// For CREDIT_OUT both amounts change sign before storing, e.g. credit 150.00 and cash
			// 40.00 are saved as -150.00 and -40.00.
			if (creditType == CreditType.CREDIT_OUT)
			{
				rate = MultiplyDecimal(rate, -1.0m);
				originPrice = MultiplyDecimal(originPrice, -1.0m);
			}
			Dictionary<string, string> values = new Dictionary<string, string>();
			values[StringTable.umiMnrVVBZ(41220)] = secondaryReference;
			values[StringTable.umiMnrVVBZ(14154)] = GetPickerValue(dateTimePicker1).ToString(DatabaseMigrator.DateFormat);
			values[StringTable.umiMnrVVBZ(41318)] = (string)GetUnitName2(shrinkForm);
			values[StringTable.umiMnrVVBZ(41354)] = (string)GetUnitId(shrinkForm);
			// The unit id is stored under two different keys.
			values[StringTable.umiMnrVVBZ(41618)] = (string)GetUnitId(shrinkForm);
			values[StringTable.umiMnrVVBZ(41682)] = (string)GetControlText(this);
			values[StringTable.umiMnrVVBZ(14770)] = originPrice.ToString(DatabaseMigrator.AmountFormat);
			if (IsNotEqualDecimal(rate, 0m))
			{
				values[StringTable.umiMnrVVBZ(14098)] = rate.ToString(DatabaseMigrator.AmountFormat);
			}
			values[StringTable.umiMnrVVBZ(41204)] = GetComboSelectedValue(comboBoxCashClass).ToString();
			values[StringTable.umiMnrVVBZ(17846)] = (string)TrimText(GetControlText(comboBoxExpress));
			values[StringTable.umiMnrVVBZ(17834)] = (string)TrimText(GetControlText(textBoxExpress));
			values[StringTable.umiMnrVVBZ(20656)] = (string)TrimText(GetControlText(textBoxAbs));
			// Editing posts through PostJournalChanges. Adding first stamps the current time and
			// then posts through PostInvoiceRows. Both paths call ApplyBinding before posting.
			if (opType != OpType.OT_ADD)
			{
				ApplyBinding(GetUnitName2(shrinkForm), secondaryReference);
				DatabaseMigrator.FlowLedger.PostJournalChanges(values, detailTable, primaryReference);
			}
			else
			{
				values[StringTable.umiMnrVVBZ(41646)] = GetNow().ToString(DatabaseMigrator.DateTimeFormat);
				ApplyBinding(GetUnitName2(shrinkForm), secondaryReference);
				DatabaseMigrator.FlowLedger.PostInvoiceRows(values, detailTable, primaryReference);
			}
			SetLookupName(DatabaseMigrator.FlowLedger, GetUnitId(shrinkForm));
			// When same is set, the cash book is refreshed under primaryReference only if the
			// unit's cash value is nonzero. Otherwise it is refreshed under secondaryReference
			// only if a nonzero cash amount was entered.
			if (same)
			{
				if (IsNotEqualDecimal(GetCashValue2(shrinkForm), 0m))
				{
					ApplyDetailSelection(WorkspaceLauncher.CashBookForm, GetComboSelectedValue(comboBoxCashClass).ToString(), primaryReference);
				}
			}
			else if (IsNotEqualDecimal(rate, 0m))
			{
				ApplyDetailSelection(WorkspaceLauncher.CashBookForm, GetComboSelectedValue(comboBoxCashClass).ToString(), secondaryReference);
			}
			// The flow book and every stock book refresh use primaryReference when same is set,
			// and secondaryReference otherwise.
			string reference = secondaryReference;
			if (same)
			{
				reference = primaryReference;
			}
			ApplyDetailSelection(WorkspaceLauncher.FlowBookForm, GetUnitId(shrinkForm), reference);
			IEnumerator enumerator = (IEnumerator)GetDataCollectionEnumerator(GetTableRows(detailTable));
			try
			{
				while (MoveNextItem(enumerator))
				{
					DataRow row = (DataRow)GetEnumeratorCurrent(enumerator);
					// Deleted rows are skipped, so only rows still in the table trigger a stock
					// book refresh.
					if (GetRowState(row) == DataRowState.Deleted)
					{
						continue;
					}
					ApplyDetailSelection(WorkspaceLauncher.StockBookForm, GetRowField(row, StringTable.umiMnrVVBZ(15508)).ToString(), reference);
				}
			}
			finally
			{
				// Disposing the enumerator in finally matches what a foreach loop does, even if a
				// refresh throws.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeObject(disposable);
				}
			}
			bool generate = IsCheckBoxChecked(checkBoxGenerate);
			bool print = IsCheckBoxChecked(checkBoxPrint);
			bool email = IsCheckBoxChecked(checkBoxEmail);
			ApplyFlags(AppMaintenance.Worker, generate, print, email, false);
			SetItemFlag(DatabaseMigrator.Stores, GetUnitId(shrinkForm), IsCheckBoxChecked(checkBoxSendCopy));
			// The HTML/JPEG choice is saved only while that option is enabled.
			if (IsControlEnabled(radioButtonHtmlJpeg))
			{
				SetActedFlag(DatabaseMigrator.BookFile, IsRadioChecked(radioButtonHtmlJpeg));
			}
			// acted tells the caller that a post happened; the close path below leaves it unset.
			acted = true;
			customerTriggered = true;
			CloseForm(this);
		}
		private void OnCloseClick(object sender, EventArgs e)
		{
			customerTriggered = true;
			CloseForm(this);
		}
		private void OnAddDetailClick(object sender, EventArgs e)
		{
			// With no pending rows left there is nothing to add, so only a message is shown.
			if (GetDictionaryCount(pendingDetailRows) == 0)
			{
				ShowMessage(StringTable.umiMnrVVBZ(90102), StringTable.umiMnrVVBZ(41568));
				return;
			}
			// The new row is attached to detailTable only after the detail dialog reports acted,
			// so a cancel discards it.
			DataRow dataRow = (DataRow)NewDataRow(detailTable);
			FormFlowCreditRevertDetail formFlowCreditRevertDetail = new FormFlowCreditRevertDetail(pendingDetailRows, dataRow);
			ShowDialogForm(formFlowCreditRevertDetail);
			if (!GetActed(formFlowCreditRevertDetail))
			{
				return;
			}
			AddDataRow(GetTableRows(detailTable), dataRow);
			// The row moves from pending to edited under its key, so it cannot be offered again
			// and the grid click can find it.
			editedRowsByKey[GetRowField(dataRow, StringTable.umiMnrVVBZ(15508)).ToString()] = dataRow;
			pendingDetailRows.Remove(GetRowField(dataRow, StringTable.umiMnrVVBZ(15508)).ToString());
			// The row's value is added to the running credit total, e.g. 100.00 + 25.50 gives
			// 125.50.
			decimal rate = ParseDecimal(GetRowField(dataRow, StringTable.umiMnrVVBZ(41862)).ToString());
			decimal calculatedCredit = ParseDecimal(GetControlText(textBoxCredit));
			SetControlText(textBoxCredit, AddDecimal(calculatedCredit, rate).ToString(DatabaseMigrator.AmountFormat));
			decimal sendTime = ParseDecimal(GetRowField(detailRowsByKey[GetRowField(dataRow, StringTable.umiMnrVVBZ(15508)).ToString()], StringTable.umiMnrVVBZ(87946)).ToString());
			decimal clearingTime = ParseDecimal(GetRowField(dataRow, StringTable.umiMnrVVBZ(90146)).ToString());
			decimal totalTime = ParseDecimal(GetRowField(dataRow, StringTable.umiMnrVVBZ(90158)).ToString());
			// The derived field is sendTime × totalTime ÷ clearingTime, with sendTime read from
			// the matching source row in detailRowsByKey, e.g. 10 × 6 ÷ 4 = 15.
			SetRowField(dataRow, StringTable.umiMnrVVBZ(90170), (object)DivideDecimal(MultiplyDecimal(sendTime, totalTime), clearingTime));
			RefreshSummary2(dataGridViewDetail);
			// OnUseCreditChecked is called with null arguments to rerun its recalculation on the
			// new total.
			OnUseCreditChecked(null, null);
		}
		private void OnDetailGridClick(object sender, EventArgs e)
		{
			if (GetGridRowCount2(GetGridRows(dataGridViewDetail)) == 0)
			{
				return;
			}
			if (GetBaseCollectionCount(GetSelectedRows(dataGridViewDetail)) == 0)
			{
				return;
			}
			// The key comes from the first selected row and is looked up in editedRowsByKey.
			string key = GetCellValue(GetCellByName(GetRowCells(GetSelectedRowAt(GetSelectedRows(dataGridViewDetail), 0)), StringTable.umiMnrVVBZ(15508))).ToString();
			DataRow dataRow = editedRowsByKey[key];
			// The old value is captured before the dialog edits the row in place, because it is
			// needed to adjust the total afterward.
			decimal originPrice = ParseDecimal(GetRowField(dataRow, StringTable.umiMnrVVBZ(41862)).ToString());
			FormFlowCreditRevertDetail formFlowCreditRevertDetail = new FormFlowCreditRevertDetail(dataRow);
			ShowDialogForm(formFlowCreditRevertDetail);
			if (!GetActed(formFlowCreditRevertDetail))
			{
				return;
			}
			decimal rate = ParseDecimal(GetRowField(dataRow, StringTable.umiMnrVVBZ(41862)).ToString());
			decimal calculatedCredit = ParseDecimal(GetControlText(textBoxCredit));
			// The total is changed by the difference only, e.g. 125.50 − 25.50 + 30.00 gives
			// 130.00.
			SetControlText(textBoxCredit, AddDecimal(SubtractDecimal(calculatedCredit, originPrice), rate).ToString(DatabaseMigrator.AmountFormat));
			decimal sendTime = ParseDecimal(GetRowField(detailRowsByKey[key], StringTable.umiMnrVVBZ(87946)).ToString());
			decimal clearingTime = ParseDecimal(GetRowField(dataRow, StringTable.umiMnrVVBZ(90146)).ToString());
			decimal totalTime = ParseDecimal(GetRowField(dataRow, StringTable.umiMnrVVBZ(90158)).ToString());
			// The derived field is recomputed because the dialog may have changed clearingTime or
			// totalTime.
			SetRowField(dataRow, StringTable.umiMnrVVBZ(90170), (object)DivideDecimal(MultiplyDecimal(sendTime, totalTime), clearingTime));
			RefreshSummary2(dataGridViewDetail);
			OnUseCreditChecked(null, null);
		}
	}
}
