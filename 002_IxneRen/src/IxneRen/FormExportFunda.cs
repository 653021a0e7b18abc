/*
 * Export dialog built on FormExportBase that lets the user choose which named items to export
 * through a panel of checkboxes. A subclass hands over the full and pre-checked item lists through
 * SetVariedItems, and the Load handler turns each item into a checkbox. The select-all box sets
 * every checkbox at once. The remaining helpers read the checked texts back, in panel order, to
 * validate the choice and to drive export from a DataGridView.
 */
using IxneRen.Extension;

namespace IxneRen
{
	public class FormExportFunda : FormExportBase
	{
		private System.Collections.Generic.List<string> allItems_;

		private System.Collections.Generic.List<string> checkedItems_;

		/// <summary>
		/// Stays false unless SetVariedItems ran, in which case Load adds no checkboxes and the
		/// panel stays empty.
		/// </summary>
		private bool isVaried_;

		private System.ComponentModel.IContainer components;

		protected System.Windows.Forms.GroupBox groupBox1;

		protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

		protected System.Windows.Forms.CheckBox checkBoxSelectAll;

		public FormExportFunda()
		{
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void SetVariedItems(System.Collections.Generic.List<string> allItems, System.Collections.Generic.List<string> checkedItems)
		{
			// Must run before the Load event; later calls store the lists but build no checkboxes.
			allItems_ = allItems;
			checkedItems_ = checkedItems;
			isVaried_ = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FormExportBase_Load(object sender, System.EventArgs e)
		{
			if (isVaried_)
			{
				foreach (string current in allItems_)
				{
					var checkBox = new System.Windows.Forms.CheckBox();
					checkBox.Text = current;
					// Exact string match; a duplicate in allItems yields a duplicate checkbox.
					if (checkedItems_.Contains(current))
					{
						checkBox.Checked = true;
					}
					flowLayoutPanel1.Controls.Add(checkBox);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void checkBoxSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each panel control is cast to CheckBox, so the panel must hold only the checkboxes
			// added in Load.
			foreach (System.Windows.Forms.CheckBox checkBox in flowLayoutPanel1.Controls)
			{
				checkBox.Checked = checkBoxSelectAll.Checked;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected System.Collections.Generic.List<string> GetCheckedItems()
		{
			var list = new System.Collections.Generic.List<string>();
			foreach (System.Windows.Forms.CheckBox checkBox in flowLayoutPanel1.Controls)
			{
				if (checkBox.Checked)
				{
					// Order follows allItems; with {"A","B","C"} and B unchecked this returns
					// {"A","C"}.
					list.Add(checkBox.Text);
				}
			}
			return list;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected string CheckItemsAndGetFileName()
		{
			bool anyChecked = false;
			foreach (System.Windows.Forms.CheckBox checkBox in flowLayoutPanel1.Controls)
			{
				if (checkBox.Checked)
				{
					anyChecked = true;
					break;
				}
			}
			if (!anyChecked)
			{
				System.Windows.Forms.MessageBox.Show(ResourceStrings.StringTable.umiMnrVVBZ(81338), ResourceStrings.StringTable.umiMnrVVBZ(41568));
				// An empty name tells the caller to stop the export.
				return "";
			}
			// The form's caption is passed as the basis for the file name.
			return base.GetFileName(this.Text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void ExportFromDgv(System.Text.StringBuilder sb, System.Windows.Forms.DataGridView dgv)
		{
			var list = new System.Collections.Generic.List<string>();
			foreach (System.Windows.Forms.CheckBox checkBox in flowLayoutPanel1.Controls)
			{
				if (checkBox.Checked)
				{
					list.Add(checkBox.Text);
				}
			}
			// Hands the checked item texts to the three-argument overload.
			ExportFromDgv(sb, dgv, list);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, so this check is normally
			// false.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Moves the inherited controls below groupBox1 and wires the Load and select-all handlers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.groupBox3.Location = new System.Drawing.Point(40, 202);
			this.buttonCancel.Location = new System.Drawing.Point(329, 318);
			this.buttonOK.Location = new System.Drawing.Point(107, 318);
			this.checkBoxPrint.Location = new System.Drawing.Point(392, 279);
			this.progressBar1.Location = new System.Drawing.Point(0, 365);
			this.progressBar1.Size = new System.Drawing.Size(566, 23);
			this.groupBox1.Controls.Add(this.flowLayoutPanel1);
			this.groupBox1.Controls.Add(this.checkBoxSelectAll);
			this.groupBox1.Location = new System.Drawing.Point(40, 27);
			this.groupBox1.Name = ResourceStrings.StringTable.umiMnrVVBZ(62748);
			this.groupBox1.Size = new System.Drawing.Size(460, 146);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = ResourceStrings.StringTable.umiMnrVVBZ(81376);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.flowLayoutPanel1.Name = ResourceStrings.StringTable.umiMnrVVBZ(81398);
			this.flowLayoutPanel1.Size = new System.Drawing.Size(454, 127);
			this.flowLayoutPanel1.TabIndex = 1;
			this.checkBoxSelectAll.AutoSize = true;
			this.checkBoxSelectAll.Location = new System.Drawing.Point(169, 0);
			this.checkBoxSelectAll.Name = ResourceStrings.StringTable.umiMnrVVBZ(81434);
			this.checkBoxSelectAll.Size = new System.Drawing.Size(50, 17);
			this.checkBoxSelectAll.TabIndex = 0;
			this.checkBoxSelectAll.Text = ResourceStrings.StringTable.umiMnrVVBZ(81472);
			this.checkBoxSelectAll.UseVisualStyleBackColor = true;
			this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(566, 388);
			this.Controls.Add(this.groupBox1);
			this.Name = ResourceStrings.StringTable.umiMnrVVBZ(81480);
			this.Text = ResourceStrings.StringTable.umiMnrVVBZ(81480);
			this.Load += new System.EventHandler(this.FormExportBase_Load);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.groupBox3, 0);
			this.Controls.SetChildIndex(this.checkBoxPrint, 0);
			this.Controls.SetChildIndex(this.progressBar1, 0);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
