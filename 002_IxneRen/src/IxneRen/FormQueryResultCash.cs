/*
 * Displays cash book query results in a form with a statistics grid (rowMergeViewStat) and a
 * detail grid (dataGridViewSummaryDetail). The query button opens an input dialog, and when it
 * reports Acted the chosen range and items are stored and RefreshQueryData reloads.
 * RefreshQueryData picks a table from DatabaseMigrator.CashBook based on the checked radio button.
 * Expand-all binds the detail grid directly, while the monthly, quarterly and other modes fill the
 * statistics grid. Selecting statistics rows builds a filter with GenFilter and requeries the
 * detail grid; each static helper at the end casts its object argument and makes one call or
 * property access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DataGridViewAutoFilter;
using DatabaseUpdater;
using Accounting;
using Categories;

namespace IxneRen
{
	public class FormQueryResultCash : FormQueryResultBase
	{
		private IContainer components;

		/// <summary>
		/// The cash tables have three leading columns and three amounts per period (income,
		/// expense, net).
		/// </summary>
		public FormQueryResultCash()
		{
			// These two values reach SetStatGdvColHeaders in FormatStatGDV.
			idcols = 3;
			colsPerRange = 3;
			// FormatStatGDV hides the column named by this same string resource in the statistics
			// grid.
			statKeyColumn = Resources.StringTable.GetString(41204);
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonQuery_Click(object sender, EventArgs e)
		{
			FormQueryInputCash formQueryInputCash = new FormQueryInputCash();
			// The dialog is prefilled with the current start, end and items, so it opens on the
			// present selection.
			formQueryInputCash.SetOptionRange(start, end, items);
			ShowDialogForm(formQueryInputCash);
			// The range is applied only when the dialog reports Acted; otherwise the grids keep
			// their current data.
			if (GetDialogActed(formQueryInputCash))
			{
				SetOptionRange(GetQueryStartDate(formQueryInputCash), GetQueryEndDate(formQueryInputCash), formQueryInputCash.GetSelectedItems());
				RefreshQueryText();
				// RefreshQueryData is called through the base type, so this class's override runs.
				InvokeRefreshQueryData(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RefreshQueryData()
		{
			// In expand-all mode the statistics grid is not reloaded at all.
			if (IsRadioChecked(radioButtonExpandAll))
			{
				// A splitter distance of 0 shrinks the first panel to nothing; the other modes
				// restore splitDistance below.
				SetSplitterDistance2(splitContainerBG, 0);
				// The detail query gets an empty filter string here, where StatGDVSelectionChanged
				// passes a GenFilter result.
				SetGridDataSource(dataGridViewSummaryDetail, QueryDataSource(DatabaseMigrator.CashBook, ""));
				return;
			}
			SetSplitterDistance2(splitContainerBG, splitDistance);
			if (IsRadioChecked(radioButtonMonthly))
			{
				// LoadDataTableWithProgress calls GetMonthlyTable, which reports progress on
				// progressBar1.
				DataTable dataTable = (DataTable)LoadDataTableWithProgress(DatabaseMigrator.CashBook, progressBar1);
				// The grid is rebound only when the returned table is a different object. Setting
				// null first drops the columns generated for the previous table before the new one
				// binds.
				if (dataTable != GetGridDataSource(rowMergeViewStat))
				{
					SetGridDataSource(rowMergeViewStat, null);
					SetGridDataSource(rowMergeViewStat, dataTable);
				}
			}
			else if (IsRadioChecked(radioButtonQuartly))
			{
				// LoadSummaryTable calls GetQuarterlyTable.
				DataTable dataTable2 = (DataTable)LoadSummaryTable(DatabaseMigrator.CashBook, progressBar1);
				if (dataTable2 != GetGridDataSource(rowMergeViewStat))
				{
					SetGridDataSource(rowMergeViewStat, null);
					SetGridDataSource(rowMergeViewStat, dataTable2);
				}
			}
			else
			{
				// Any mode other than the three checked above lands here, and LoadDetailTable
				// calls GetDefaultTable.
				DataTable dataTable3 = (DataTable)LoadDetailTable(DatabaseMigrator.CashBook, progressBar1);
				if (dataTable3 != GetGridDataSource(rowMergeViewStat))
				{
					SetGridDataSource(rowMergeViewStat, null);
					SetGridDataSource(rowMergeViewStat, dataTable3);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FormatStatGDV()
		{
			SetColumnVisible(GetColumnByName(GetGridColumns(rowMergeViewStat), Resources.StringTable.GetString(41204)), false);
			// The column for resource 49648 is shown and added to MergeColumnNames only while the
			// BookFile option is enabled.
			if (IsOptionEnabled(DatabaseMigrator.BookFile))
			{
				SetColumnVisible(GetColumnByName(GetGridColumns(rowMergeViewStat), Resources.StringTable.GetString(49648)), true);
				rowMergeViewStat.MergeColumnNames.Add(Resources.StringTable.GetString(49648));
			}
			else
			{
				SetColumnVisible(GetColumnByName(GetGridColumns(rowMergeViewStat), Resources.StringTable.GetString(49648)), false);
			}
			// With idcols 3 and colsPerRange 3 from the constructor.
			SetStatGdvColHeaders(idcols, colsPerRange);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FormatDetailGDV()
		{
			// Every column is hidden first, so only the columns switched on below end up visible.
			IEnumerator enumerator = (IEnumerator)GetColumnEnumerator(GetGridColumns(dataGridViewSummaryDetail));
			try
			{
				while (MoveNextItem(enumerator))
				{
					SetColumnVisible((DataGridViewColumn)GetCurrentItem(enumerator), false);
				}
			}
			finally
			{
				// This disposes the enumerator when it implements IDisposable, matching what
				// foreach does.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeObject(disposable);
				}
			}
			// This is the same optional column as in the statistics grid, tied to the same
			// BookFile option.
			if (IsOptionEnabled(DatabaseMigrator.BookFile))
			{
				SetColumnVisible(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(49648)), true);
			}
			SetColumnVisible(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(14154)), true);
			SetColumnVisible(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(16532)), true);
			SetColumnVisible(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(41318)), true);
			SetColumnVisible(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(41246)), true);
			SetColumnVisible(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(41238)), true);
			SetColumnVisible(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(41270)), true);
			SetColumnVisible(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(20656)), true);
			// The two money-formatted columns are also the two columns given to the summary row at
			// the end.
			SetColumnMoneyFormat(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(41238)));
			SetColumnMoneyFormat(GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), Resources.StringTable.GetString(41270)));
			string[] array = new string[4]
			{
				Resources.StringTable.GetString(49648),
				Resources.StringTable.GetString(16532),
				Resources.StringTable.GetString(41318),
				Resources.StringTable.GetString(41246)
			};
			// Each of these four columns gets Programmatic sort mode and an auto-filter header
			// cell that wraps its existing header cell.
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				object dataGridViewColumn = GetColumnByName(GetGridColumns(dataGridViewSummaryDetail), text);
				SetColumnSortMode(dataGridViewColumn, DataGridViewColumnSortMode.Programmatic);
				SetHeaderCell(dataGridViewColumn, new DataGridViewAutoFilterColumnHeaderCell((DataGridViewColumnHeaderCell)GetHeaderCell(dataGridViewColumn)));
			}
			// This cast requires dataGridViewSummaryDetail to be a DataGridViewSummary.
			SetSummaryColumns2(dataGridViewSummaryDetail, new string[2]
			{
				Resources.StringTable.GetString(41238),
				Resources.StringTable.GetString(41270)
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void StatGDVSelectionChanged()
		{
			string text = GenFilter(Resources.StringTable.GetString(41370));
			// A null filter leaves the detail grid showing its previous contents.
			if (text != null)
			{
				SetGridDataSource(dataGridViewSummaryDetail, QueryDataSource(DatabaseMigrator.CashBook, text));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and the field is non-null.
			if (disposing && components != null)
			{
				DisposeObject(components);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Suspends layout, wires the query button's Click, and sets font scaling at 6x13 and a
		/// 1019x544 client size. It then resumes layout without forcing an immediate pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			BeginLayoutSuspend(this);
			AddClickHandler(buttonQuery, new EventHandler(buttonQuery_Click));
			SetAutoScaleDimensions(this, new SizeF(6f, 13f));
			SetAutoScaleMode15(this, AutoScaleMode.Font);
			SetClientSize12(this, new Size(1019, 544));
			SetControlName10(this, Resources.StringTable.GetString(100620));
			SetControlText3(this, Resources.StringTable.GetString(68686));
			ResumeControlLayout11(this, false);
		}

		/// <summary>
		/// Each helper from here on casts its object arguments to the expected type, so a wrong
		/// type throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowDialogForm(object e)
		{
			return ((Form)e).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetDialogActed(object e)
		{
			// The input dialog must derive from FormDialog for this cast to succeed.
			return ((FormDialog)e).Acted;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetQueryStartDate(object e)
		{
			// The start and end dates come from FormQueryInputBase, which FormQueryInputCash must
			// derive from.
			return ((FormQueryInputBase)e).GetStartDate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetQueryEndDate(object e)
		{
			return ((FormQueryInputBase)e).GetEndDate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeRefreshQueryData(object e)
		{
			((FormQueryResultBase)e).RefreshQueryData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRadioChecked(object e)
		{
			return ((RadioButton)e).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSplitterDistance2(object e, int m)
		{
			((SplitContainer)e).SplitterDistance = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryDataSource(object e, object m)
		{
			// The filter is cast to string and handed to GetDetailTable, so null or "" passes
			// straight through.
			return ((BalanceCalculator)e).GetDetailTable((string)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridDataSource(object e, object m)
		{
			((DataGridView)e).DataSource = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadDataTableWithProgress(object e, object m)
		{
			// Despite its name, this helper returns the monthly table.
			return ((BalanceCalculator)e).GetMonthlyTable((ProgressBar)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridDataSource(object e)
		{
			return ((DataGridView)e).DataSource;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadSummaryTable(object e, object m)
		{
			// Despite its name, this helper returns the quarterly table.
			return ((BalanceCalculator)e).GetQuarterlyTable((ProgressBar)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadDetailTable(object e, object m)
		{
			// Despite its name, this helper returns GetDefaultTable's result, not the detail
			// table.
			return ((BalanceCalculator)e).GetDefaultTable((ProgressBar)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridColumns(object e)
		{
			return ((DataGridView)e).Columns;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnByName(object e, object m)
		{
			// This looks up the column by name with the collection's string indexer.
			return ((DataGridViewColumnCollection)e)[(string)m];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnVisible(object e, bool m)
		{
			((DataGridViewBand)e).Visible = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsOptionEnabled(object e)
		{
			return ((CategoryItem)e).IsEnabled();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnEnumerator(object e)
		{
			// The column collection is enumerated through its BaseCollection base.
			return ((BaseCollection)e).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentItem(object e)
		{
			return ((IEnumerator)e).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextItem(object e)
		{
			return ((IEnumerator)e).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object e)
		{
			((IDisposable)e).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnMoneyFormat(object e)
		{
			// Money formatting is delegated to FormBase.SetColumnMoneyFmt.
			FormBase.SetColumnMoneyFmt((DataGridViewColumn)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnSortMode(object e, DataGridViewColumnSortMode m)
		{
			((DataGridViewColumn)e).SortMode = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderCell(object e)
		{
			return ((DataGridViewColumn)e).HeaderCell;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHeaderCell(object e, object m)
		{
			((DataGridViewColumn)e).HeaderCell = (DataGridViewColumnHeaderCell)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSummaryColumns2(object e, object m)
		{
			((DataHelper.DataGridViewSummary.DataGridViewSummary)e).SummaryColumns = (string[])m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginLayoutSuspend(object e)
		{
			((Control)e).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClickHandler(object e, object m)
		{
			((Control)e).Click += (EventHandler)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleDimensions(object e, SizeF m)
		{
			((ContainerControl)e).AutoScaleDimensions = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleMode15(object e, AutoScaleMode m)
		{
			((ContainerControl)e).AutoScaleMode = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClientSize12(object e, Size m)
		{
			((Form)e).ClientSize = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName10(object e, object m)
		{
			((Control)e).Name = (string)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText3(object e, object m)
		{
			((Control)e).Text = (string)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout11(object e, bool m)
		{
			((Control)e).ResumeLayout(m);
		}
	}
}
