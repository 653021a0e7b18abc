/*
 * Handlers for a detail grid that lists quantities being credited back, and that keep the credit
 * text box equal to the sum of the rows' amount column. Three dictionaries share the work:
 * editedRowsByKey maps each key to its row in detailTable, detailRowsByKey holds the source values
 * the grid is compared against, and pendingDetailRows holds rows taken off the grid that can be
 * restored later. LoadDetail must run first, because it builds detailTable and editedRowsByKey and
 * takes loaded keys out of pendingDetailRows. Removing, restoring and clearing move keys between
 * these collections and then re-run OnUseCreditChecked.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace IxneRen
{
	public partial class FormFlowCreditRevert : FormDialog
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnRemoveRowClick(object sender, EventArgs e)
		{
			string key;
			DataRow item;
			decimal credit;

			// Nothing is removed when the grid is empty, nothing is selected, or the user cancels
			// the prompt; only the first selected row is handled.
			if (dataGridViewDetail.Rows.Count == 0)
			{
				return;
			}

			if (dataGridViewDetail.SelectedRows.Count == 0)
			{
				return;
			}

			if (MessageBox.Show(Resources.StringTable.umiMnrVVBZ(88056), Resources.StringTable.umiMnrVVBZ(52256), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}

			key        = dataGridViewDetail.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(15508)].Value.ToString();
			item       = editedRowsByKey[key];

			// The row's amount is taken off the running total rather than summing again, e.g. a
			// box showing 120 and a row amount of 30 leaves 90.
			credit = decimal.Parse(textBoxCredit.Text);
			credit -= decimal.Parse(item[Resources.StringTable.umiMnrVVBZ(41862)].ToString());

			textBoxCredit.Text = credit.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
			// Rows filled by the adapter are only marked Deleted and stay in detailTable.Rows,
			// which is why the restore loop skips that state.
			item.Delete();

			editedRowsByKey.Remove(key);
			// The key moves from the grid to the pending set, so OnRestoreOriginalClick can add it
			// back later.
			pendingDetailRows[key] = detailRowsByKey[key];
			OnUseCreditChecked(null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnRestoreOriginalClick(object sender, EventArgs e)
		{
			decimal total_expense = 0.0m;

			// Every row still on the grid whose quantity differs from its source value is reset to
			// the source quantity and amount, and its two difference columns are zeroed. All live
			// rows then add to a new total.
			for (int i = 0; i < detailTable.Rows.Count; ++i)
			{
				DataRow row = detailTable.Rows[i];
				if (row.RowState == DataRowState.Deleted)
				{
					continue;
				}
				string  key;

				key                   = row[Resources.StringTable.umiMnrVVBZ(15508)].ToString();
				// Every key in the grid must exist in detailRowsByKey, otherwise the indexer
				// throws KeyNotFoundException.
				decimal old_quantity  = decimal.Parse(detailRowsByKey[key][Resources.StringTable.umiMnrVVBZ(16652)].ToString());
				decimal quantity      = decimal.Parse(row[Resources.StringTable.umiMnrVVBZ(41874)].ToString());

				if (old_quantity != quantity)
				{
					// Quantities use the format string returned by GetDialogValue for BookFile,
					// and money uses AmountFormat.
					row[Resources.StringTable.umiMnrVVBZ(41874)] = old_quantity.ToString((string)GetDialogValue(DatabaseUpdater.DatabaseMigrator.BookFile));
					row[Resources.StringTable.umiMnrVVBZ(41862)] = detailRowsByKey[key][Resources.StringTable.umiMnrVVBZ(16660)].ToString();
					row[Resources.StringTable.umiMnrVVBZ(90158)] = (0.0).ToString((string)GetDialogValue(DatabaseUpdater.DatabaseMigrator.BookFile));
					row[Resources.StringTable.umiMnrVVBZ(90170)] = (0.0).ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
				}

				total_expense += decimal.Parse(row[Resources.StringTable.umiMnrVVBZ(41862)].ToString());
			}
			//Revert working credit.
			foreach (KeyValuePair<string, DataRow> p in pendingDetailRows)
			{
				string  key  = p.Key;
				DataRow r    = detailTable.NewRow();

				r[Resources.StringTable.umiMnrVVBZ(15508)] = key;
				r[Resources.StringTable.umiMnrVVBZ(16532)] = p.Value[Resources.StringTable.umiMnrVVBZ(16532)];
				r[Resources.StringTable.umiMnrVVBZ(16540)] = p.Value[Resources.StringTable.umiMnrVVBZ(16540)];
				r[Resources.StringTable.umiMnrVVBZ(16600)] = p.Value[Resources.StringTable.umiMnrVVBZ(16600)];
				r[Resources.StringTable.umiMnrVVBZ(90146)] = p.Value[Resources.StringTable.umiMnrVVBZ(16652)];
				r[Resources.StringTable.umiMnrVVBZ(41874)] = p.Value[Resources.StringTable.umiMnrVVBZ(16652)];
				r[Resources.StringTable.umiMnrVVBZ(41862)] = p.Value[Resources.StringTable.umiMnrVVBZ(16660)].ToString();
				r[Resources.StringTable.umiMnrVVBZ(90158)] = (0.0).ToString((string)GetDialogValue(DatabaseUpdater.DatabaseMigrator.BookFile));
				r[Resources.StringTable.umiMnrVVBZ(90170)] = (0.0).ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);

				// Each re-added row starts with the full source quantity and zero difference, and
				// its amount adds to the same total.
				total_expense += decimal.Parse(r[Resources.StringTable.umiMnrVVBZ(41862)].ToString());
				detailTable.Rows.Add(r);
				editedRowsByKey[key] = r;
			}

			// The credit box is replaced with the recomputed sum instead of being adjusted, and
			// the pending set is emptied because every entry is now back on the grid.
			textBoxCredit.Text = total_expense.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
			pendingDetailRows.Clear();
			RefreshSummary2(dataGridViewDetail);
			OnUseCreditChecked(null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnClearAllClick(object sender, EventArgs e)
		{
			// An empty table is left as it is with no prompt. Otherwise the full detail set from
			// shrinkForm becomes pending, so a later restore can bring every row back.
			if (detailTable.Rows.Count > 0)
			{
				if (MessageBox.Show(Resources.StringTable.umiMnrVVBZ(90182), Resources.StringTable.umiMnrVVBZ(52256), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					return;
				}

				detailTable.Rows.Clear();
				pendingDetailRows = shrinkForm.GetDetail();
				editedRowsByKey.Clear();
				textBoxCredit.Text = 0.0.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
				OnUseCreditChecked(null, null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void LoadDetail()
		{
			decimal total_expense = 0.00m;

			SetFullGridView(dataGridViewDetail);
			detailTable = new DataTable();

			// Single quotes are doubled so the value can sit inside a quoted SQL literal. A null
			// reference is concatenated as empty text.
			string reference = secondaryReference == null ? null : secondaryReference.Replace("'", "''");
			SQLiteDataAdapter adapter = new SQLiteDataAdapter(Resources.StringTable.umiMnrVVBZ(90238) + reference + Resources.StringTable.umiMnrVVBZ(15206), (SQLiteConnection)LoadDefaultData());
			adapter.Fill(detailTable);
			adapter.Dispose();

			editedRowsByKey = new Dictionary<string, DataRow>();

			for (int i = 0; i < detailTable.Rows.Count; ++i)
			{
				DataRow row = detailTable.Rows[i];
				string  key = row[Resources.StringTable.umiMnrVVBZ(15508)].ToString();

				// A loaded key is on the grid, so it leaves the pending set; pendingDetailRows
				// must already exist when this runs.
				pendingDetailRows.Remove(key);
				editedRowsByKey[key] = row;

				decimal old_quantity = decimal.Parse(detailRowsByKey[key][Resources.StringTable.umiMnrVVBZ(16652)].ToString());
				decimal quantity     = decimal.Parse(row[Resources.StringTable.umiMnrVVBZ(41874)].ToString());

				row[Resources.StringTable.umiMnrVVBZ(90146)] = old_quantity.ToString((string)GetDialogValue(DatabaseUpdater.DatabaseMigrator.BookFile));
				// The difference column is the source quantity minus the loaded one, and the value
				// column prorates the source value by it, e.g. source 10, loaded 4, value 50 gives
				// a difference of 6 and 50 × 6 / 10 = 30.
				row[Resources.StringTable.umiMnrVVBZ(90158)] = (old_quantity - quantity).ToString((string)GetDialogValue(DatabaseUpdater.DatabaseMigrator.BookFile));

				decimal base_value = decimal.Parse(detailRowsByKey[key][Resources.StringTable.umiMnrVVBZ(87946)].ToString());
				row[Resources.StringTable.umiMnrVVBZ(90170)] = base_value * (old_quantity - quantity) / old_quantity;

				total_expense += decimal.Parse(row[Resources.StringTable.umiMnrVVBZ(41862)].ToString());
			}

			textBoxCredit.Text = total_expense.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);
			SetSummaryColumns(dataGridViewDetail, new string[] { Resources.StringTable.umiMnrVVBZ(41862), Resources.StringTable.umiMnrVVBZ(90170) });
			dataGridViewDetail.DataSource  = detailTable;

			dataGridViewDetail.Columns[Resources.StringTable.umiMnrVVBZ(15508)].Visible = false;
			SetColumnMoneyFormat(dataGridViewDetail.Columns[Resources.StringTable.umiMnrVVBZ(41862)]);
			SetColumnMoneyFormat(dataGridViewDetail.Columns[Resources.StringTable.umiMnrVVBZ(90170)]);
			SetColumnQuantityFormat(dataGridViewDetail.Columns[Resources.StringTable.umiMnrVVBZ(90146)]);
			SetColumnQuantityFormat(dataGridViewDetail.Columns[Resources.StringTable.umiMnrVVBZ(41874)]);
			SetColumnQuantityFormat(dataGridViewDetail.Columns[Resources.StringTable.umiMnrVVBZ(90158)]);

			// For incoming credits the prorated value column is hidden, though it is still
			// computed and summarised.
			if (creditType == CreditType.CREDIT_IN)
			{
				dataGridViewDetail.Columns[Resources.StringTable.umiMnrVVBZ(90170)].Visible = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnDetailCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A negative row index means the header was double-clicked, so nothing is forwarded to
			// OnDetailGridClick.
			if (e.RowIndex < 0)
			{
				return;
			}
			OnDetailGridClick(null, null);
		}
	}
}
