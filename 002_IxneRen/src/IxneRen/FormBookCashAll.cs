/*
 * Shows cash books in two panes. On the left, dataGridViewSummary lists the books with their
 * balances, and dataGridViewSum shows totals below it; on the right, dataGridView1 shows the flows
 * of the selected book, or a combined list when the total row is selected. Selecting a summary row
 * rebinds the detail grid, and the detail grid's DataBindingComplete handler then picks the
 * columns, context menu and row selection for whichever layout applies. The prefix of each detail
 * item's id decides which dialog edits it and whether it can be deleted here. The loaded and
 * loadingDetail flags keep selection, splitter and category handlers quiet while grids are being
 * built or rebound. Category features follow DatabaseMigrator.BookFile.IsEnabled().
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FundaBiz;
using CreditLedger;
using Data2;
using DatabaseAccess;
using DatabaseUpdater;
using MdiWorkspace;
using StartupMaintenance;
using BalanceCalculator = Accounting.BalanceCalculator;
using CategoryItem = Categories.CategoryItem;
using TagStore = Tags.TagStore;

namespace IxneRen
{
	/// <summary>
	/// Description of FormBookCash.
	/// </summary>
	public partial class FormBookCashAll : FormChildCat
	{
		public FormBookCashAll() : base(Studio.CashSummary, FundaTable.Cash)
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// True only while dataGridViewSummary_SelectionChanged rebinds the detail grid, so
		/// dataGridView1_SelectionChanged ignores the selection events that rebinding raises and
		/// does not store a bogus selected index.
		/// </summary>
		private bool loadingDetail = false;
		public override void ReadToShown()
		{
		}
		
		/// <summary>
		/// loaded is set only after every grid is bound and formatted. Until then, handlers that
		/// check it (SplitterSize, dataGridView1_SelectionChanged, RefreshCatUI_Cash, DoCatUI) do
		/// nothing, so early binding events cannot touch half-built grids.
		/// </summary>
		void FormBookCash_Load(object sender, EventArgs e)
		{
			this.Text = DatabaseMigrator.GetSourcePath() + " - Cash Books";
			this.splitContainer1.Width = this.ClientRectangle.Width;
			this.splitContainer1.Height = this.ClientRectangle.Height;
			// Restores the splitter position that SplitterSize saves through SetMaxItems.
			this.splitContainer1.SplitterDistance = ((SettingsStore)AppMaintenance.Worker).GetMaxItems();
			this.Controls.Add(this.splitContainer1);
			
			FormBase.SetFullDataGridView(this.dataGridViewSummary);
			this.dataGridViewSummary.DataSource = DatabaseMigrator.Stores.GetTagBindings();
			// Every bound column is hidden first, so only Path and Balance stay visible whatever
			// columns the tag bindings expose.
			foreach(DataGridViewColumn col in dataGridViewSummary.Columns)
				col.Visible = false;
			this.dataGridViewSummary.Columns["Path"].Visible = true;
			this.dataGridViewSummary.Columns["Balance"].Visible = true;
			FormBase.SetColumnMoneyFmt(this.dataGridViewSummary.Columns["Balance"]);
			
			FormBase.SetSumDataGridView(this.dataGridViewSum);
			this.dataGridViewSum.DataSource = DatabaseMigrator.Stores.GetBlogCategoryBindings();
			FormBase.SetColumnMoneyFmt(this.dataGridViewSum.Columns["Balance"]);
			
			FormBase.SetDataGridView(this.dataGridView1);
			
			loaded = true;
			DoCatUI();
		}
		
		/// <summary>
		/// Rebinds the detail grid for the selected book. The total row gets the combined flows,
		/// and any other row gets that book's flows if its binding source has data; otherwise the
		/// detail grid keeps what it showed before.
		/// </summary>
		void dataGridViewSummary_SelectionChanged(object sender, EventArgs e)
		{
			if (this.dataGridViewSummary.SelectedRows.Count == 0)
				return;
			
			string strSumId = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
			loadingDetail = true;
			BalanceCalculator calc = (BalanceCalculator)DatabaseMigrator.CashBook;
			if (strSumId == TagStore.TotalRowKey)
			{
				// Clearing DataSource before assigning it forces a full rebind, so
				// dataGridView1_DataBindingComplete runs again and can switch between the total
				// layout and the single-book layout.
				this.dataGridView1.DataSource = null;
				this.dataGridView1.DataSource = calc.GetTotalFlows();
			}
			else if (((BindingSource)calc.GetFlows(strSumId)).DataSource != null)
			{
				this.dataGridView1.DataSource = null;
				this.dataGridView1.DataSource = calc.GetFlows(strSumId);
			}
			loadingDetail = false;
		}
		
		/// <summary>
		/// Records which detail row the user picked for the current book, keyed by the summary
		/// SumId. Events raised before load, during a rebind, or with nothing selected are skipped.
		/// </summary>
		void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			if (!loaded)
				return;
			if (loadingDetail)
				return;
			if (this.dataGridView1.Rows.Count == 0)
				return;
			if (this.dataGridView1.SelectedRows.Count == 0)
				return;
			
			string strSumId = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
			SetDetailSelection(strSumId, this.dataGridView1.SelectedRows[0].Index);
		}
		
		/// <summary>
		/// Saves the new splitter distance for the next Load and refits the detail columns. The 7
		/// matches the seven columns that dataGridView1_DataBindingComplete makes visible for a
		/// single book.
		/// </summary>
		void SplitterSize(object sender, SplitterEventArgs e)
		{
			if (!loaded)
				return;
			((SettingsStore)AppMaintenance.Worker).SetMaxItems(this.splitContainer1.SplitterDistance);
			SetDetailGridColumnWidth(this.splitContainer1.Panel2.Width, 7);
		}
		
		/// <summary>
		/// Keeps opening the add dialog while it reports Again, with a fresh GUID as the book id
		/// each time. When a book is added, the summary grid selects the new row by that id.
		/// </summary>
		void BookCashNew_Click(object sender, EventArgs e)
		{
			FormCashClass frm = null;
			do
			{
				string strSumID = Guid.NewGuid().ToString();
				frm = new FormCashClass(OpType.OT_ADD, strSumID);
				frm.ShowDialog();
				if (frm.Acted)
					FormChild.DoFundaSelectWithID(this.dataGridViewSummary, strSumID);
			} while (frm.Again);

			frm.Dispose();
		} 
		
		void BookCashUpdate_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewSummary.Rows.Count == 0)
				return;

			string strId = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
			// The total row is built from all books and has no record of its own to edit.
			if (strId == TagStore.TotalRowKey)
			{
				MessageBox.Show(this.dataGridViewSummary.SelectedRows[0].Cells["Path"].Value.ToString() + " is a total row and cannot be edited", "Notice");
				return;
			}
        	
			FormCashClass frm = new FormCashClass(OpType.OT_UP, strId);
			frm.ShowDialog();
	        frm.Dispose();
		} 
		
		void BookCashDel_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewSummary.Rows.Count == 0)
				return;
			
			string strPath = this.dataGridViewSummary.SelectedRows[0].Cells["Path"].Value.ToString();
			// The user confirms before the total-row check, so confirming on the total row still
			// ends with the notice and nothing removed.
			DialogResult r = MessageBox.Show("The Item is Deleted and Cannot Undo: " + strPath + "\nFolder will be also deleted if no children left. Are you sure?", "Confirm", MessageBoxButtons.OKCancel);
			if (r == DialogResult.Cancel)
				return;
			
			string strId = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
			if (strId == TagStore.TotalRowKey)
			{
				MessageBox.Show(strPath + " is a total row and cannot be deleted", "Notice");
				return;
			}
			DatabaseMigrator.Stores.RemoveTag(strId);
		} 
		
		/// <summary>
		/// RowIndex is negative for header clicks, which must not open the edit dialog.
		/// </summary>
		void dataGridViewSummary_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			if (this.dataGridViewSummary.Rows.Count == 0)
				return;
			BookCashUpdate_Click(null, null);
		}
		
		/// <summary>
		/// A double-click below the last row opens New. The bottom edge is the header height plus
		/// every row height; with a 23-pixel header and three 22-pixel rows it is 89, so a click at
		/// Y=100 adds a book.
		/// </summary>
		void BookCash_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			int iBottom = this.dataGridViewSummary.ColumnHeadersHeight;
			for (int i = 0; i < dataGridViewSummary.RowCount; i++)
				iBottom = iBottom + dataGridViewSummary.Rows[i].Height;
			if (e.Y > iBottom)
				BookCashNew_Click(null, null);
		}
		
		void BookCashIO_Click(object sender, EventArgs e)
		{
			// The IO_ prefix is what BookCashUpdateItem_Click and BookCashDeleteItem_Click test to
			// route this item back to FormCashIO.
			string strId = "IO_" + Guid.NewGuid().ToString();
			string strSumId = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
						
			FormCashIO frm = new FormCashIO(OpType.OT_ADD, strId, strSumId);
			frm.ShowDialog();
			if (frm.Acted)
				DoDetailSelectWithGivenFunda(strSumId);
		}
		
		void BookCashTransfer_Click(object sender, EventArgs e)
		{
			// A transfer needs a source and a destination, so fewer than two cash types stops
			// here.
			if (DatabaseMigrator.Stores.GetTagNames().Count < 2)
			{
				MessageBox.Show("Server must support two cash types at least, please logout and re-login", "Warning");
				return;
			}
			// The TR prefix sends this item to FormCashTransfer when edited and to paired deletion
			// when deleted.
			string strId = "TR_" + Guid.NewGuid().ToString();
			string strSumId = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
		
			FormCashTransfer frm = new FormCashTransfer(OpType.OT_ADD, strId, strSumId);
			frm.ShowDialog();
			if (frm.Acted)
				DoDetailSelectWithGivenFunda(strSumId);
			frm.Dispose();
		}
						
		/// <summary>
		/// Chooses the edit dialog from the id prefix: IO_, TR, CA, CR, RV or FE. A CR record goes
		/// to the revert form or the credit form according to its IsRevert field. If a dialog is
		/// cancelled, the method returns without refreshing. An id with any other prefix skips
		/// every branch and only refreshes the selection.
		/// </summary>
		void BookCashUpdateItem_Click(object sender, EventArgs e)
		{
			if (this.dataGridView1.Rows.Count == 0)
				return;
			
			string strSumId = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
			string strId = this.dataGridView1.SelectedRows[0].Cells["Id"].Value.ToString();
			FormFlowCash frmCash;
			FormFlowCreditRevert frmCreditRevert;
			FormFlowCredit frmCredit;
			
			if (strId.IndexOf("IO_") == 0)
			{
				FormCashIO frmIO = new FormCashIO(OpType.OT_UP, strId, strSumId);
				frmIO.ShowDialog();
				if (!frmIO.Acted)
					return;
			}
			else if (strId.IndexOf("TR") == 0)
			{
				FormCashTransfer frmTransfer = new FormCashTransfer(OpType.OT_UP, strId, strSumId);
				frmTransfer.ShowDialog();
				if (!frmTransfer.Acted)
					return;
			}
			else if (strId.IndexOf("CA") == 0)
			{
				frmCash = new FormFlowCash(OpType.OT_UP, strId, "", CashType.CASH_UNKNOWN);
				frmCash.ShowDialog();
				if (!frmCash.Acted)
					return;
				// CA, CR and RV edits can produce a bill, and ShowBill gets the print and email
				// choices made in the dialog.
				if (frmCash.GenerateBill())
					FormChild.ShowBill(strId, frmCash.PrintBill(), frmCash.EmailBill(), true);
			}
			else if (strId.IndexOf("CR") == 0)
			{
				// The ledger record decides the form, because a CR id alone does not tell a revert
				// from a plain credit.
				DataRow record = (DataRow)((LedgerService)DatabaseMigrator.FlowLedger).ReadRecordByName(strId);
				if (bool.Parse(record["IsRevert"].ToString()))
				{
					frmCreditRevert = new FormFlowCreditRevert(OpType.OT_UP, strId);
					frmCreditRevert.ShowDialog();
					if (!frmCreditRevert.Acted)
						return;
					if (frmCreditRevert.GenerateBill())
						FormChild.ShowBill(strId, frmCreditRevert.PrintBill(), frmCreditRevert.EmailBill(), true);
				}
				else
				{
					frmCredit = new FormFlowCredit(OpType.OT_UP, strId, "", CreditType.CREDIT_UNKNOWN);
					frmCredit.ShowDialog();
					if (!frmCredit.Acted)
						return;
					if (frmCredit.GenerateBill())
						FormChild.ShowBill(strId, frmCredit.PrintBill(), frmCredit.EmailBill(), true);
				}
			}
			else if (strId.IndexOf("RV") == 0)
			{
				frmCreditRevert = new FormFlowCreditRevert(OpType.OT_UP, strId);
				frmCreditRevert.ShowDialog();
				if (!frmCreditRevert.Acted)
					return;
				if (frmCreditRevert.GenerateBill())
					FormChild.ShowBill(strId, frmCreditRevert.PrintBill(), frmCreditRevert.EmailBill(), true);
			}
			else if (strId.IndexOf("FE") == 0)
			{
				FormFeeRunning frmFee = new FormFeeRunning(OpType.OT_UP, strId, "");
				frmFee.ShowDialog();
				if (!frmFee.Acted)
					return;
			}
			
			DoDetailSelectWithGivenFunda(strSumId);
		}
		
		/// <summary>
		/// The confirmation lists "Header: value" for each visible, non-empty cell of the selected
		/// row. After confirming, IO_ items need a second confirmation before deletion, TR items
		/// delete both transfer sides, and CR, CA, RV and SW items are refused with a message. Ids
		/// with other prefixes do nothing.
		/// </summary>
		void BookCashDeleteItem_Click(object sender, EventArgs e)
		{
			if (this.dataGridView1.Rows.Count == 0)
				return;
			
			DataGridViewRow row = this.dataGridView1.SelectedRows[0];
			string strContent = "";
			foreach(DataGridViewCell c in row.Cells)
			{
				if (!c.Visible)
					continue;
				if (c.Value == DBNull.Value)
					continue;
				if (c.Value.ToString().Length <= 0)
					continue;
				strContent = strContent + c.DataGridView.Columns[c.ColumnIndex].HeaderText + ": ";
				strContent = strContent + c.FormattedValue.ToString() + "\n";
			}
			
			DialogResult r = MessageBox.Show("Delete this item?\n" + strContent, "Confirm", MessageBoxButtons.OKCancel);
			if (r == DialogResult.Cancel)
				return;
			
			string strSelId = row.Cells["Id"].Value.ToString();
			BalanceCalculator calc = (BalanceCalculator)DatabaseMigrator.CashBook;
			if (strSelId.IndexOf("IO_") == 0)
			{
				if (MessageBox.Show("The Item is Deleted and Cannot Undo. Are you sure?", "Question", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
					calc.DeleteFlow(strSelId);
				return;
			}
			if (strSelId.IndexOf("CR") == 0 || strSelId.IndexOf("CA") == 0 || strSelId.IndexOf("RV") == 0)
			{
				MessageBox.Show("Can't delete these items directly, please delete them in Local Books", "Information");
				return;
			}
			if (strSelId.IndexOf("TR") == 0)
			{
				if (MessageBox.Show("Both sides of the Transfer will be deleted. Are you sure?", "Question", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
					calc.DeleteTransfer(strSelId, FormBase.GenPairBizID(strSelId));
				return;
			}
			if (strSelId.IndexOf("SW") == 0)
				MessageBox.Show("Can't delete Swap items directly, please Un-Swap them in Local Books", "Information");
		}
		
		void BookCashMoveUp_Click(object sender, EventArgs e)
		{
			// Reordering needs at least two rows.
			if (this.dataGridView1.Rows.Count < 2)
				return;
			string strId = this.dataGridView1.SelectedRows[0].Cells["Id"].Value.ToString();
			DatabaseMigrator.CashBook.MoveUp(strId);
		}
		
		void BookCashMoveDown_Click(object sender, EventArgs e)
		{
			if (this.dataGridView1.Rows.Count < 2)
				return;
			string strId = this.dataGridView1.SelectedRows[0].Cells["Id"].Value.ToString();
			DatabaseMigrator.CashBook.MoveDown(strId);
		}
		
		private void BookCash_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			if (this.dataGridView1.Rows.Count == 0)
				return;
			if (this.dataGridViewSummary.Rows.Count == 0)
				return;
			// In the total layout the rows are bills, so a double-click opens the bill instead of
			// the item editor.
			if (this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString() != TagStore.TotalRowKey)
				BookCashUpdateItem_Click(null, null);
			else
				BookCashBill_Click(null, null);
		}
		
		/// <summary>
		/// Reloads the cash book, triggers the MDI container's timer, and recolors the total-view
		/// rows from the reloaded flagged ids.
		/// </summary>
		public void RefreshDraftStatusAndUI()
		{
			DatabaseMigrator.CashBook.Reload();
			((FormContainer)WorkspaceLauncher.MdiParentForm).TrigTimer();
			HighlightDetailRows();
		}
		
		/// <summary>
		/// Runs only when the total row is selected. A row with a non-empty RefId gets a silver
		/// background, which takes precedence over a red foreground for rows whose SumId is in the
		/// flagged list. All other rows get a fresh default style, so colors from an earlier pass
		/// are cleared.
		/// </summary>
		private void HighlightDetailRows()
		{
			if (this.dataGridViewSummary.SelectedRows.Count == 0)
				return;
			if (this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString() != TagStore.TotalRowKey)
				return;
			
			DataGridViewCellStyle styleRef = new DataGridViewCellStyle();
			styleRef.BackColor = Color.Silver;
			DataGridViewCellStyle styleFlagged = new DataGridViewCellStyle();
			styleFlagged.ForeColor = Color.Red;
			DataGridViewCellStyle styleNormal = new DataGridViewCellStyle();
			List<string> flaggedIds = DatabaseMigrator.CashBook.GetFlaggedIds();
			
			for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
			{
				DataGridViewRow row = this.dataGridView1.Rows[i];
				if (row.Cells["RefId"].Value.ToString().Length > 0)
					row.DefaultCellStyle = styleRef;
				else if (flaggedIds.Contains(row.Cells["SumId"].Value.ToString()))
					row.DefaultCellStyle = styleFlagged;
				else
					row.DefaultCellStyle = styleNormal;
			}
		}
		
		/// <summary>
		/// Sets up one of two layouts after each rebind. A single book gets contextMenuStrip2,
		/// seven money-formatted flow columns with computed widths, and its stored selection
		/// restored. The total row gets contextMenuStripTotal, nine filled columns, refreshed
		/// highlighting, and selection restored by the Name column.
		/// </summary>
		void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			string strSumId = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
			if (strSumId != TagStore.TotalRowKey)
			{
				this.dataGridView1.ContextMenuStrip = this.contextMenuStrip2;
				this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				foreach(DataGridViewColumn col in dataGridView1.Columns)
					col.Visible = false;
				this.dataGridView1.Columns["TheDate"].Visible = true;
				this.dataGridView1.Columns["Concerned"].Visible = true;
				this.dataGridView1.Columns["OpName"].Visible = true;
				this.dataGridView1.Columns["Comment"].Visible = true;
				this.dataGridView1.Columns["AmountIn"].Visible = true;
				this.dataGridView1.Columns["AmountOut"].Visible = true;
				this.dataGridView1.Columns["Fee"].Visible = true;
				FormBase.SetColumnMoneyFmt(this.dataGridView1.Columns["AmountIn"]);
				FormBase.SetColumnMoneyFmt(this.dataGridView1.Columns["AmountOut"]);
				FormBase.SetColumnMoneyFmt(this.dataGridView1.Columns["Fee"]);
				SetDetailGridColumnWidth(this.splitContainer1.Panel2.Width, 7);
				DoDetailSelectWithGivenFunda(strSumId);
			}
			else
			{
				this.dataGridView1.ContextMenuStrip = this.contextMenuStripTotal;
				foreach(DataGridViewColumn col in dataGridView1.Columns)
					col.Visible = false;
				this.dataGridView1.Columns["Name"].Visible = true;
				this.dataGridView1.Columns["FlowType"].Visible = true;
				this.dataGridView1.Columns["Kind"].Visible = true;
				this.dataGridView1.Columns["Amount"].Visible = true;
				this.dataGridView1.Columns["Bank"].Visible = true;
				this.dataGridView1.Columns["Account"].Visible = true;
				this.dataGridView1.Columns["Holder"].Visible = true;
				this.dataGridView1.Columns["Opened"].Visible = true;
				this.dataGridView1.Columns["Memo"].Visible = true;
				FormBase.SetColumnMoneyFmt(this.dataGridView1.Columns["Amount"]);
				this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				RefreshDraftStatusAndUI();
				DoDetailSelectWithGivenFunda(strSumId, "Name");
			}
		}
		
		/// <summary>
		/// Callers outside the form use this to reapply category state to both the totals grid and
		/// the summary grid.
		/// </summary>
		public void RefreshCatUI()
		{
			RefreshCatUI_Cash();

			DoCatUI();
		}
		/// <summary>
		/// Shows only the last totals row when BookFile is disabled, and all rows otherwise. The
		/// panel's fixed row is then resized to fit: with 22-pixel rows, four visible rows need
		/// 22*4+3=91 pixels and the disabled case needs 25.
		/// </summary>
		private void RefreshCatUI_Cash()
		{
			if (!loaded)
				return;
			
			int iRows = this.dataGridViewSum.RowCount;
			BindingManagerBase bindingManager = this.dataGridViewSum.BindingContext[this.dataGridViewSum.DataSource];
			if (!DatabaseMigrator.BookFile.IsEnabled())
			{
				// Binding is suspended because a bound DataGridView will not hide the row at the
				// currency manager's current position.
				bindingManager.SuspendBinding();
				for (int i = 0; i < iRows - 1; i++)
					this.dataGridViewSum.Rows[i].Visible = false;
				this.dataGridViewSum.Rows[iRows - 1].Visible = true;
				bindingManager.ResumeBinding();
				// The current cell is moved to the one visible row so the grid does not point at a
				// hidden one.
				this.dataGridViewSum.CurrentCell = this.dataGridViewSum.Rows[iRows - 1].Cells[0];
				iRows = 1;
			}
			else
			{
				bindingManager.SuspendBinding();
				for (int i = 0; i < iRows; i++)
					this.dataGridViewSum.Rows[i].Visible = true;
				bindingManager.ResumeBinding();
				this.dataGridViewSum.CurrentCell = this.dataGridViewSum.Rows[0].Cells[0];
			}
			this.tableLayoutPanel1.RowStyles[1].Height = this.dataGridViewSum.Rows[0].Height * iRows + 3;
		}
		
		/// <summary>
		/// With BookFile disabled, the Category column and the Move to and Rename items are hidden.
		/// Otherwise the Move to submenu is rebuilt from the non-default category names, and each
		/// entry is wired to AppendSubItem.
		/// </summary>
		private void DoCatUI()
		{
			if (!loaded)
				return;
			
			if (!DatabaseMigrator.BookFile.IsEnabled())
			{
				this.dataGridViewSummary.Columns["Category"].Visible = false;
				this.BookCashMoveTo.Visible = false;
				this.BookCashRename.Visible = false;
				return;
			}
			
			this.dataGridViewSummary.Columns["Category"].Visible = true;
			this.BookCashMoveTo.Visible = true;
			this.BookCashRename.Visible = true;
			List<string> catIDs = DatabaseMigrator.Stores.GetBlogCategoryNamesExcludingDefaults();
			// Clearing the submenu first stops repeated calls from duplicating entries.
			this.BookCashMoveTo.DropDownItems.Clear();
			foreach(string s in catIDs)
			{
				ToolStripMenuItem dynItem = new ToolStripMenuItem(s);
				dynItem.Click += new EventHandler(AppendSubItem);
				this.BookCashMoveTo.DropDownItems.Add(dynItem);
			}
		} 
		
		/// <summary>
		/// Moves the selected book to the category picked in the Move to submenu. Books with
		/// category "None" or the default tag are refused, and picking the current category does
		/// nothing.
		/// </summary>
		void AppendSubItem(object sender, EventArgs e)
		{
			string strSelect, strCatID;
			
			if (this.dataGridViewSummary.Rows.Count == 0)
				return;
			
			strSelect = this.dataGridViewSummary.SelectedRows[0].Cells["Category"].Value.ToString();
			if (strSelect == "None")
			{
				MessageBox.Show("Items without a category can't be moved", "Notice");
				return;
			}
			if (strSelect == TagStore.DefaultTag)
			{
				string strPath = this.dataGridViewSummary.SelectedRows[0].Cells["Path"].Value.ToString();
				MessageBox.Show("The Item " + strPath + " belongs to the default category and can't be moved", "Notice");
				return;
			}
			
			// ToolStripItem.ToString returns the item's text, which DoCatUI set to the category
			// name.
			strCatID = sender.ToString();
			if (strSelect == strCatID)
				return;
			
			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic["SumId"] = this.dataGridViewSummary.SelectedRows[0].Cells["SumId"].Value.ToString();
			dic["Category"] = strCatID;
			dic["Path"] = this.dataGridViewSummary.SelectedRows[0].Cells["Path"].Value.ToString();
			DatabaseMigrator.Stores.UpdateTag(dic);
		}
		
		/// <summary>
		/// The totals rows are rebound from the data source, so row visibility and panel height
		/// must be reapplied after each rebind.
		/// </summary>
		void dataGridViewSum_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			RefreshCatUI_Cash();
		}
		
		void BookCashRename_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewSummary.Rows.Count == 0)
				return;
			
			string strCat = this.dataGridViewSummary.SelectedRows[0].Cells["Category"].Value.ToString();
			// The dialog receives the category collection and the selected book's current
			// category.
			FormCatRename frm = new FormCatRename((CatInfo)((StoreHub)DatabaseMigrator.Stores).GetBlogCategories(), strCat);
			frm.SetCashClassInUsing();
			frm.ShowDialog();
			// Rebuilds the Move to submenu so renamed categories appear there.
			DoCatUI();
		}
		
		void BookCash_Export_Click(object sender, EventArgs e)
		{
			// Exports both summary grids as they are currently shown.
			FormExportFundaCash frm = new FormExportFundaCash(this.dataGridViewSummary, this.dataGridViewSum);
			frm.ShowDialog();
		}
		
		void BookCashBill_Click(object sender, EventArgs e)
		{
			if (this.dataGridView1.Rows.Count == 0)
				return;
			
			// When the row has a RefId, that id is opened instead of BillId.
			string strId = this.dataGridView1.SelectedRows[0].Cells["BillId"].Value.ToString();
			string strRefId = this.dataGridView1.SelectedRows[0].Cells["RefId"].Value.ToString();
			if (strRefId.Length > 0)
				strId = strRefId;
			
			FormFlowCash frmCash = new FormFlowCash(OpType.OT_UP, strId, "", CashType.CASH_UNKNOWN);
			frmCash.ShowDialog();
			if (!frmCash.Acted)
				return;
			if (frmCash.GenerateBill())
				FormChild.ShowBill(strId, frmCash.PrintBill(), frmCash.EmailBill(), true);
		}
		
		void BookCashExportItems_Click(object sender, EventArgs e)
		{
			if (this.dataGridView1.Rows.Count == 0)
				return;
			
			string strPath = this.dataGridViewSummary.SelectedRows[0].Cells["Path"].Value.ToString();
			// The selected book's path goes to the export form together with the detail grid.
			FormExportCash frm = new FormExportCash(this.dataGridView1, strPath);
			frm.ShowDialog();
		}
	}
}
