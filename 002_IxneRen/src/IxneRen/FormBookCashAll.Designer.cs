using System.Windows.Forms;

namespace IxneRen
{
	partial class FormBookCashAll
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.dataGridViewSummary = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.BookCashNew = new System.Windows.Forms.ToolStripMenuItem();
			this.BookCashUpdate = new System.Windows.Forms.ToolStripMenuItem();
			this.BookCashDel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.BookCashMoveTo = new System.Windows.Forms.ToolStripMenuItem();
			this.BookCashRename = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.BookCash_Export = new System.Windows.Forms.ToolStripMenuItem();
			this.dataGridViewSum = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.BookCashIO = new System.Windows.Forms.ToolStripMenuItem();
			this.BookCashTransfer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.BookCashUpdateItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BookCashDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.BookCashOrder = new System.Windows.Forms.ToolStripMenuItem();
			this.BookCashMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.BookCashMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.BookCashExportItems = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripTotal = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.BookCashBill = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSummary)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSum)).BeginInit();
			this.contextMenuStrip2.SuspendLayout();
			this.contextMenuStripTotal.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.Margin = new System.Windows.Forms.Padding(0);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.Size = new System.Drawing.Size(355, 331);
			this.dataGridView1.TabIndex = 2;
			this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.BookCash_CellMouseDoubleClick);
			this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
			this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
			this.splitContainer1.Size = new System.Drawing.Size(562, 333);
			this.splitContainer1.SplitterDistance = 204;
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 0;
			this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SplitterSize);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.dataGridViewSummary, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.dataGridViewSum, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(202, 331);
			this.tableLayoutPanel1.TabIndex = 3;
			// 
			// dataGridViewSummary
			// 
			this.dataGridViewSummary.AllowUserToAddRows = false;
			this.dataGridViewSummary.AllowUserToDeleteRows = false;
			this.dataGridViewSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSummary.ContextMenuStrip = this.contextMenuStrip1;
			this.dataGridViewSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewSummary.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewSummary.Margin = new System.Windows.Forms.Padding(0);
			this.dataGridViewSummary.Name = "dataGridViewSummary";
			this.dataGridViewSummary.ReadOnly = true;
			this.dataGridViewSummary.Size = new System.Drawing.Size(202, 306);
			this.dataGridViewSummary.TabIndex = 3;
			this.dataGridViewSummary.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSummary_CellMouseDoubleClick);
			this.dataGridViewSummary.SelectionChanged += new System.EventHandler(this.dataGridViewSummary_SelectionChanged);
			this.dataGridViewSummary.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BookCash_MouseDoubleClick);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.BookCashNew,
									this.BookCashUpdate,
									this.BookCashDel,
									this.toolStripSeparator4,
									this.BookCashMoveTo,
									this.BookCashRename,
									this.toolStripSeparator5,
									this.BookCash_Export});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(192, 148);
			// 
			// BookCashNew
			// 
			this.BookCashNew.Name = "BookCashNew";
			this.BookCashNew.Size = new System.Drawing.Size(191, 22);
			this.BookCashNew.Text = "New";
			this.BookCashNew.Click += new System.EventHandler(this.BookCashNew_Click);
			// 
			// BookCashUpdate
			// 
			this.BookCashUpdate.Name = "BookCashUpdate";
			this.BookCashUpdate.Size = new System.Drawing.Size(191, 22);
			this.BookCashUpdate.Text = "Edit";
			this.BookCashUpdate.Click += new System.EventHandler(this.BookCashUpdate_Click);
			// 
			// BookCashDel
			// 
			this.BookCashDel.Name = "BookCashDel";
			this.BookCashDel.Size = new System.Drawing.Size(191, 22);
			this.BookCashDel.Text = "Delete";
			this.BookCashDel.Click += new System.EventHandler(this.BookCashDel_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(188, 6);
			// 
			// BookCashMoveTo
			// 
			this.BookCashMoveTo.Name = "BookCashMoveTo";
			this.BookCashMoveTo.Size = new System.Drawing.Size(191, 22);
			this.BookCashMoveTo.Text = "Move to";
			// 
			// BookCashRename
			// 
			this.BookCashRename.Name = "BookCashRename";
			this.BookCashRename.Size = new System.Drawing.Size(191, 22);
			this.BookCashRename.Text = "Rename";
			this.BookCashRename.Click += new System.EventHandler(this.BookCashRename_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(188, 6);
			// 
			// BookCash_Export
			// 
			this.BookCash_Export.Name = "BookCash_Export";
			this.BookCash_Export.Size = new System.Drawing.Size(191, 22);
			this.BookCash_Export.Text = "Export";
			this.BookCash_Export.Click += new System.EventHandler(this.BookCash_Export_Click);
			// 
			// dataGridViewSum
			// 
			this.dataGridViewSum.AllowUserToAddRows = false;
			this.dataGridViewSum.AllowUserToDeleteRows = false;
			this.dataGridViewSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSum.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewSum.Location = new System.Drawing.Point(0, 306);
			this.dataGridViewSum.Margin = new System.Windows.Forms.Padding(0);
			this.dataGridViewSum.Name = "dataGridViewSum";
			this.dataGridViewSum.ReadOnly = true;
			this.dataGridViewSum.Size = new System.Drawing.Size(202, 25);
			this.dataGridViewSum.TabIndex = 4;
			this.dataGridViewSum.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewSum_DataBindingComplete);
			// 
			// contextMenuStrip2
			// 
			this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.BookCashIO,
									this.BookCashTransfer,
									this.toolStripSeparator1,
									this.BookCashUpdateItem,
									this.BookCashDeleteItem,
									this.toolStripSeparator2,
									this.BookCashOrder,
									this.toolStripSeparator6,
									this.BookCashExportItems});
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			this.contextMenuStrip2.Size = new System.Drawing.Size(153, 176);
			// 
			// BookCashIO
			// 
			this.BookCashIO.Name = "BookCashIO";
			this.BookCashIO.Size = new System.Drawing.Size(152, 22);
			this.BookCashIO.Text = "New In/Out";
			this.BookCashIO.Click += new System.EventHandler(this.BookCashIO_Click);
			// 
			// BookCashTransfer
			// 
			this.BookCashTransfer.Name = "BookCashTransfer";
			this.BookCashTransfer.Size = new System.Drawing.Size(152, 22);
			this.BookCashTransfer.Text = "Transfer";
			this.BookCashTransfer.Click += new System.EventHandler(this.BookCashTransfer_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// BookCashUpdateItem
			// 
			this.BookCashUpdateItem.Name = "BookCashUpdateItem";
			this.BookCashUpdateItem.Size = new System.Drawing.Size(152, 22);
			this.BookCashUpdateItem.Text = "Edit Item";
			this.BookCashUpdateItem.Click += new System.EventHandler(this.BookCashUpdateItem_Click);
			// 
			// BookCashDeleteItem
			// 
			this.BookCashDeleteItem.Name = "BookCashDeleteItem";
			this.BookCashDeleteItem.Size = new System.Drawing.Size(152, 22);
			this.BookCashDeleteItem.Text = "Delete Item";
			this.BookCashDeleteItem.Click += new System.EventHandler(this.BookCashDeleteItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
			// 
			// BookCashOrder
			// 
			this.BookCashOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.BookCashMoveUp,
									this.BookCashMoveDown});
			this.BookCashOrder.Name = "BookCashOrder";
			this.BookCashOrder.Size = new System.Drawing.Size(152, 22);
			this.BookCashOrder.Text = "Order";
			// 
			// BookCashMoveUp
			// 
			this.BookCashMoveUp.Name = "BookCashMoveUp";
			this.BookCashMoveUp.Size = new System.Drawing.Size(100, 22);
			this.BookCashMoveUp.Text = "Move Up";
			this.BookCashMoveUp.Click += new System.EventHandler(this.BookCashMoveUp_Click);
			// 
			// BookCashMoveDown
			// 
			this.BookCashMoveDown.Name = "BookCashMoveDown";
			this.BookCashMoveDown.Size = new System.Drawing.Size(100, 22);
			this.BookCashMoveDown.Text = "Move Down";
			this.BookCashMoveDown.Click += new System.EventHandler(this.BookCashMoveDown_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(149, 6);
			// 
			// BookCashExportItems
			// 
			this.BookCashExportItems.Name = "BookCashExportItems";
			this.BookCashExportItems.Size = new System.Drawing.Size(152, 22);
			this.BookCashExportItems.Text = "Export";
			this.BookCashExportItems.Click += new System.EventHandler(this.BookCashExportItems_Click);
			// 
			// contextMenuStripTotal
			// 
			this.contextMenuStripTotal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.BookCashBill});
			this.contextMenuStripTotal.Name = "contextMenuStrip2";
			this.contextMenuStripTotal.Size = new System.Drawing.Size(101, 26);
			// 
			// BookCashBill
			// 
			this.BookCashBill.Name = "BookCashBill";
			this.BookCashBill.Size = new System.Drawing.Size(100, 22);
			this.BookCashBill.Text = "Bill";
			this.BookCashBill.Click += new System.EventHandler(this.BookCashBill_Click);
			// 
			// FormBookCashAll
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(562, 333);
			this.Controls.Add(this.splitContainer1);
			this.Name = "FormBookCashAll";
			this.Text = "FormBookCashAll";
			this.Load += new System.EventHandler(this.FormBookCash_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSummary)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSum)).EndInit();
			this.contextMenuStrip2.ResumeLayout(false);
			this.contextMenuStripTotal.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		SplitContainer splitContainer1;
		DataGridView dataGridView1;
		DataGridView dataGridViewSummary;
		DataGridView dataGridViewSum;
		TableLayoutPanel tableLayoutPanel1;
		ContextMenuStrip contextMenuStrip1;
		ContextMenuStrip contextMenuStrip2;
		ContextMenuStrip contextMenuStripTotal;
		ToolStripMenuItem BookCashNew;
		ToolStripMenuItem BookCashUpdate;
		ToolStripMenuItem BookCashDel;
		ToolStripMenuItem BookCashMoveTo;
		ToolStripMenuItem BookCashRename;
		ToolStripMenuItem BookCashIO;
		ToolStripMenuItem BookCashTransfer;
		ToolStripSeparator toolStripSeparator1;
		ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem BookCashUpdateItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem BookCashDeleteItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem BookCashOrder;
		private System.Windows.Forms.ToolStripMenuItem BookCashMoveUp;
		private System.Windows.Forms.ToolStripMenuItem BookCashMoveDown;
		private System.Windows.Forms.ToolStripMenuItem BookCashExportItems;
		private System.Windows.Forms.ToolStripMenuItem BookCashBill;
		private System.Windows.Forms.ToolStripMenuItem BookCash_Export;
	}
}
