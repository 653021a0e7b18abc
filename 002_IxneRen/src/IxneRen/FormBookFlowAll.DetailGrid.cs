/*
 * Event handlers for a two-grid ledger view. DetailGrid's selected row supplies the account key
 * that most handlers read, so they need a row selected there. SummaryGrid lists that account's
 * entries, and each entry's bill number prefix decides what may be done with it. Entry dialogs
 * open with a fresh bill number; after a confirmed dialog the account is selected again so the
 * grids reload, and the bill can then be shown. The radioAll and radioCashIn buttons switch views,
 * changing which filter checkboxes are visible and how the detail grid is refreshed.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxneRen
{
	public partial class FormBookFlowAll : FormChildCat
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshDetailGrid(object sender, EventArgs e)
		{
			// Selection events raised while the form loads or initializes are ignored, so they
			// trigger no selection change or query.
			if (!loaded || isInitializing)
			{
				return;
			}
			if (SummaryGrid.Rows.Count == 0 || SummaryGrid.SelectedRows.Count == 0)
			{
				return;
			}
			// The account key always comes from the detail grid's selected row, whichever view is
			// active.
			string account = DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString();
			// In the all view only the selection is restored, by summary row position; no query
			// runs.
			if (radioAll.Checked)
			{
				int rowIndex = SummaryGrid.SelectedRows[0].Index;
				SetDetailSelection(account, rowIndex);
				return;
			}
			if (!radioCashIn.Checked)
			{
				return;
			}
			int monthIndex = SummaryGrid.SelectedRows[0].Index;
			SetMonthlyDetailSelection(account, monthIndex);
			// The selected summary row supplies an end date. Single quotes in the account and date
			// are doubled before being joined into the query text, so O'Neil becomes O''Neil
			// inside the SQL literal.
			string endDate = SummaryGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(57400)].Value.ToString();
			DataTable table = new DataTable();
			SQLiteDataAdapter adapter = new SQLiteDataAdapter(Resources.StringTable.umiMnrVVBZ(57408) + account.Replace("'", "''") + Resources.StringTable.umiMnrVVBZ(57612) + endDate.Replace("'", "''") + Resources.StringTable.umiMnrVVBZ(57660), DatabaseUpdater.DatabaseMigrator.Connection());
			adapter.Fill(table);
			adapter.Dispose();
			isDataLoaded = true;
			detailGrid.DataSource = table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCreditInClick(object sender, EventArgs e)
		{
			ShowCreditEntry(CreditType.CREDIT_IN);
			// The book is refreshed once the dialog closes, whether or not it was confirmed.
			TriggerBookRefresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCreditOutClick(object sender, EventArgs e)
		{
			ShowCreditEntry(CreditType.CREDIT_OUT);
			TriggerBookRefresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowCreditEntry(CreditType creditType)
		{
			// A bill number is a fixed prefix plus a new GUID, so each dialog gets a unique
			// number; ShowBillForSelection accepts this prefix.
			string billNumber = Resources.StringTable.umiMnrVVBZ(54088) + CreateNewGuid().ToString();
			string account = DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString();
			FormFlowCredit form = new FormFlowCredit(OpType.OT_ADD, billNumber, account, creditType);
			ShowDialogResult(form);
			// A cancelled dialog stops here, so no reselection happens and no bill is shown.
			if (!IsDialogActed(form))
			{
				return;
			}
			// The account is selected again only when IsSameUnit2 holds for the dialog and this
			// account.
			if (IsSameUnit2(form, account))
			{
				DoDetailSelectWithGivenFunda(account);
			}
			// The print and email flags for the shown bill are read from the dialog.
			if (GenerateCreditBill(form))
			{
				FormChild.ShowBill(billNumber, PrintCreditBill(form), EmailCreditBill(form), true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteSelectedRecord(object sender, EventArgs e)
		{
			if (DetailGrid.Rows.Count == 0)
			{
				return;
			}
			// The confirmation text uses this column, while the call below is keyed by a different
			// column of the same row.
			string accountName = DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(16532)].Value.ToString();
			if (ShowMessageWithButtons(Resources.StringTable.umiMnrVVBZ(53794) + accountName + Resources.StringTable.umiMnrVVBZ(53820), Resources.StringTable.umiMnrVVBZ(52256), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			string accountKey = DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString();
			HasEntry(DatabaseUpdater.DatabaseMigrator.Stores, accountKey);
			FillSearchCombo();
			// Once no rows remain, the summary grid is unbound and its context menu cleared, so it
			// holds no rows for a removed account.
			if (DetailGrid.Rows.Count == 0)
			{
				SummaryGrid.DataSource = null;
				SetContextMenu(SummaryGrid, null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleGridMouseDown(object sender, MouseEventArgs e)
		{
			// The header height plus every row height gives where the rows end; a click below
			// that, on empty space, acts like the first menu item. With a header of 25 and three
			// rows of 22 the sum is 91, so a click at Y=100 fires it.
			int totalHeight = DetailGrid.ColumnHeadersHeight;
			for (int i = 0; i < DetailGrid.RowCount; i++)
			{
				totalHeight += DetailGrid.Rows[i].Height;
			}
			if (e.Y > totalHeight)
			{
				OnDetailFirstMenuItemClick(null, null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenBillDetail(object sender, EventArgs e)
		{
			int rowCount = SummaryGrid.Rows.Count;
			if (rowCount == 0)
			{
				return;
			}
			// A new bill is refused when the last summary row's number starts with the bill
			// prefix, i.e. when the prefix is at index 0.
			if (FindSubstringIndex(SummaryGrid.Rows[rowCount - 1].Cells[Resources.StringTable.umiMnrVVBZ(41220)].Value.ToString(), Resources.StringTable.umiMnrVVBZ(41538)) == 0)
			{
				ShowMessage(Resources.StringTable.umiMnrVVBZ(57706), Resources.StringTable.umiMnrVVBZ(41568));
				return;
			}
			string billNumber = Resources.StringTable.umiMnrVVBZ(41538) + CreateNewGuid().ToString();
			string account = DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString();
			FormFlowBill form = new FormFlowBill(account, billNumber);
			ShowDialogResult(form);
			if (!IsDialogActed(form))
			{
				return;
			}
			// The summary reloads for the current selection before the account is selected again.
			OnDetailGridSelectionChanged(null, null);
			DoDetailSelectWithGivenFunda(account);
			if (TryGenerateBill(form))
			{
				FormChild.ShowBill(billNumber, TryPrintBill(form), TryEmailBill(form), true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditSelectedDetail(object sender, EventArgs e)
		{
			if (SummaryGrid.Rows.Count == 0)
			{
				return;
			}
			DataGridViewRow row = SummaryGrid.SelectedRows[0];
			string billNumber = row.Cells[Resources.StringTable.umiMnrVVBZ(41220)].Value.ToString();
			// Only entries whose number starts with the bill prefix, and whose second checked
			// column does not equal the given value, may be edited; the user must then confirm.
			if (FindSubstringIndex(billNumber, Resources.StringTable.umiMnrVVBZ(41538)) != 0 || AreStringsEqual(row.Cells[Resources.StringTable.umiMnrVVBZ(41580)].Value.ToString(), Resources.StringTable.umiMnrVVBZ(44038)))
			{
				ShowMessage(Resources.StringTable.umiMnrVVBZ(57744), Resources.StringTable.umiMnrVVBZ(41568));
				return;
			}
			if (ShowMessageWithButtons(Resources.StringTable.umiMnrVVBZ(57796), Resources.StringTable.umiMnrVVBZ(57826), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			string account = DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString();
			AssignField(DatabaseUpdater.DatabaseMigrator.FlowLedger, account, billNumber);
			BindValue(DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(16532)].Value.ToString(), billNumber);
			OnDetailGridSelectionChanged(null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnViewBillClick(object sender, EventArgs e)
		{
			ShowBillForSelection(showChildContainer: false, bExtracts: false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowBillForSelection(bool showChildContainer, bool bExtracts)
		{
			if (SummaryGrid.Rows.Count == 0 || DetailGrid.Rows.Count == 0)
			{
				return;
			}
			string billNumber = SummaryGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(41220)].Value.ToString();
			// The number must start with one of four prefixes; matching at index 0 means a prefix
			// found later in the string does not count, and such rows get a message instead.
			if (FindSubstringIndex(billNumber, Resources.StringTable.umiMnrVVBZ(41538)) == 0 || FindSubstringIndex(billNumber, Resources.StringTable.umiMnrVVBZ(54088)) == 0 || FindSubstringIndex(billNumber, Resources.StringTable.umiMnrVVBZ(54066)) == 0 || FindSubstringIndex(billNumber, Resources.StringTable.umiMnrVVBZ(21024)) == 0)
			{
				FormChild.ShowBill(billNumber, showChildContainer, bExtracts, false);
				return;
			}
			ShowMessage(Resources.StringTable.umiMnrVVBZ(57838), Resources.StringTable.umiMnrVVBZ(41568));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnViewBillExpandedClick(object sender, EventArgs e)
		{
			ShowBillForSelection(showChildContainer: true, bExtracts: false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnViewBillWithDetailsClick(object sender, EventArgs e)
		{
			ShowBillForSelection(showChildContainer: false, bExtracts: true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSplitterMoved(object sender, SplitterEventArgs e)
		{
			if (!loaded || radioAll.Checked)
			{
				return;
			}
			// The stored value is the lower pane's height, the total height minus the splitter
			// distance, so 600 minus 450 gives 150.
			SelectIndex(StartupMaintenance.AppMaintenance.Worker, mainSplitter.Size.Height - mainSplitter.SplitterDistance);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateFilterOptions(object sender, EventArgs e)
		{
			if (!radioCashIn.Checked)
			{
				return;
			}
			// The cash-in view shows the filter label and the detail checkbox, hides the bill
			// checkbox, then reloads the flow grid.
			filterLabel.Visible = true;
			SetControlVisible(showDetailCheck, true);
			SetControlVisible(showBillCheck, false);
			RefreshFlowGrid();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetFilterOptions(object sender, EventArgs e)
		{
			if (!radioAll.Checked)
			{
				return;
			}
			// The all view reverses the checkbox visibility before reloading; the filter label is
			// left as it is.
			SetControlVisible(showDetailCheck, false);
			SetControlVisible(showBillCheck, true);
			RefreshFlowGrid();
		}
	}
}
