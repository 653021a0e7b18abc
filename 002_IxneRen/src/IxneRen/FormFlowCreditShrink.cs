/*
 * Shows a stored credit entry in a form built on FormFlowCredit where nothing can be changed. The
 * constructor turns off the base balance-date check. The layout hides the confirm, cancel and
 * option controls. The Load handler disables the form's controls except the detail panel and grid.
 * Callers read the shown values back through the getters, and GetOriText returns null until Load
 * has run.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace IxneRen
{
	public class FormFlowCreditShrink : FormFlowCredit
	{
		/// <summary>
		/// The window title before Load appends its suffix, so the caller gets the plain title.
		/// </summary>
		private string m_oriText;

		private IContainer components;

		/// <summary>
		/// The stored credit entry, read only; its period is not checked, since nothing here saves.
		/// </summary>
		public FormFlowCreditShrink(OpType opType, string creditId, string creditNumber, CreditType creditType)
			: base(opType, creditId, creditNumber, creditType)
		{
			checkBalanceDate = false;
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetOriText()
		{
			return this.m_oriText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormFlowCreditShrink_Load(object sender, EventArgs e)
		{
			this.m_oriText = this.Text;
			this.Text = this.Text + ResourceStrings.StringTable.umiMnrVVBZ(91368);
			IEnumerator enumerator = default(IEnumerator);
			try
			{
				// Disabling each direct child also greys out whatever it contains; panel1 and the
				// grid are enabled again below so the grid can still be scrolled.
				enumerator = ((IEnumerable)this.Controls).GetEnumerator();
				while (enumerator.MoveNext())
				{
					Control control = (Control)enumerator.Current;
					control.Enabled = false;
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			this.panel1.Enabled = true;
			this.dataGridViewDetail.Enabled = true;
			// Dropping the menu and both double-click handlers keeps the re-enabled grid from
			// offering its usual actions.
			this.dataGridViewDetail.ContextMenuStrip = null;
			this.dataGridViewDetail.TabStop = false;
			this.dataGridViewDetail.CellMouseDoubleClick -= this.dataGridViewDetail_CellMouseDoubleClick;
			this.dataGridViewDetail.MouseDoubleClick -= this.dataGridViewDetail_MouseDoubleClick;
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			dataGridViewCellStyle.BackColor = this.BackColor;
			this.dataGridViewDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
			defaultCellStyle.BackColor = this.BackColor;
			this.dataGridViewDetail.ColumnHeadersDefaultCellStyle = defaultCellStyle;
			// Decimal.Parse throws if the cash text is empty or not a number. With zero cash the
			// combo is switched to DropDown so its Text can be blanked, which a DropDownList would
			// refuse.
			if (Decimal.Parse(this.textBoxCash.Text) == 0.0m)
			{
				this.comboBoxCashClass.DropDownStyle = ComboBoxStyle.DropDown;
				this.comboBoxCashClass.Text = "";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetCashClassValue()
		{
			return this.comboBoxCashClass.SelectedValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public decimal GetCashValue()
		{
			return Decimal.Parse(this.textBoxCash.Text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetUnitID()
		{
			// Throws NullReferenceException when no unit is selected.
			return this.comboBoxUnit.SelectedValue.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetUnitName()
		{
			return this.comboBoxUnit.Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, DataRow> GetDetail()
		{
			Dictionary<string, DataRow> dictionary = new Dictionary<string, DataRow>();
			// Rows are keyed by that column's text, so a later row with the same key replaces an
			// earlier one.
			for (int i = 0; i < this.detailTable.Rows.Count; i++)
			{
				string key = this.detailTable.Rows[i][ResourceStrings.StringTable.umiMnrVVBZ(15508)].ToString();
				dictionary[key] = this.detailTable.Rows[i];
			}
			return dictionary;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CreditType GetCreditType()
		{
			return this.creditType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime GetDateTime()
		{
			return this.dateTimePicker1.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only moves, resizes or hides inherited controls and hooks Load. Each SetChildIndex(…, 0)
		/// brings its control to the front, so the last one called ends frontmost.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.groupBoxLogistics.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.buttonCancle.Location = new Point(520, 35);
			this.buttonCancle.Visible = false;
			this.buttonOK.Location = new Point(622, 35);
			this.buttonOK.Visible = false;
			this.checkBoxInOut.Location = new Point(563, 12);
			this.checkBoxInOut.Visible = false;
			this.comboBoxBizType.Location = new Point(305, 25);
			this.comboBoxUnit.Location = new Point(161, 25);
			this.label2.Location = new Point(158, 9);
			this.dateTimePicker1.Location = new Point(8, 26);
			this.label4.Location = new Point(303, 9);
			this.label1.Location = new Point(5, 9);
			this.label7.Location = new Point(25, 70);
			this.label7.Size = new Size(175, 13);
			this.label7.Text = ResourceStrings.StringTable.umiMnrVVBZ(91388);
			this.groupBoxLogistics.Location = new Point(2, 441);
			this.groupBoxLogistics.Size = new Size(261, 127);
			this.groupBox3.Location = new Point(215, 430);
			this.groupBox3.Size = new Size(17, 22);
			this.label3.Visible = false;
			this.textBoxSubstract.Location = new Point(353, 549);
			this.textBoxSubstract.Size = new Size(62, 20);
			this.label6.Location = new Point(291, 550);
			this.textBoxCredit.Location = new Point(67, 17);
			this.comboBoxExpress.Location = new Point(6, 20);
			this.label8.Visible = false;
			this.textBoxExpress.Location = new Point(6, 55);
			this.textBoxExpress.Size = new Size(249, 66);
			this.label9.Location = new Point(6, 20);
			this.textBoxCash.Location = new Point(52, 22);
			this.textBoxCash.Size = new Size(77, 20);
			this.textBoxAbs.Location = new Point(2, 600);
			this.textBoxAbs.Size = new Size(424, 20);
			this.label11.Location = new Point(-1, 584);
			this.groupBox1.Location = new Point(280, 441);
			this.groupBox1.Size = new Size(146, 92);
			this.label5.Location = new Point(15, 25);
			this.comboBoxCashClass.Location = new Point(9, 65);
			this.label12.Location = new Point(6, 49);
			this.buttonAddCashClass.Location = new Point(196, 11);
			this.buttonAddCashClass.Visible = false;
			this.checkBoxPrint.Location = new Point(520, 12);
			this.checkBoxPrint.Visible = false;
			this.checkBoxGenerate.Location = new Point(634, 12);
			this.checkBoxGenerate.Visible = false;
			this.checkBoxEmail.Location = new Point(538, 35);
			this.checkBoxEmail.Visible = false;
			this.panel1.Location = new Point(2, 86);
			this.panel1.Size = new Size(436, 338);
			this.radioButtonHtml.Visible = false;
			this.radioButtonHtmlJpeg.Visible = false;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.InactiveCaption;
			this.ClientSize = new Size(450, 634);
			this.Name = ResourceStrings.StringTable.umiMnrVVBZ(91420);
			this.Text = ResourceStrings.StringTable.umiMnrVVBZ(91420);
			this.Load += new EventHandler(this.FormFlowCreditShrink_Load);
			this.Controls.SetChildIndex(this.radioButtonHtml, 0);
			this.Controls.SetChildIndex(this.radioButtonHtmlJpeg, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.textBoxSubstract, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			this.Controls.SetChildIndex(this.groupBox3, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.label11, 0);
			this.Controls.SetChildIndex(this.comboBoxBizType, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.comboBoxUnit, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.dateTimePicker1, 0);
			this.Controls.SetChildIndex(this.textBoxAbs, 0);
			this.Controls.SetChildIndex(this.groupBoxLogistics, 0);
			this.Controls.SetChildIndex(this.label7, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancle, 0);
			this.Controls.SetChildIndex(this.checkBoxEmail, 0);
			this.Controls.SetChildIndex(this.checkBoxGenerate, 0);
			this.Controls.SetChildIndex(this.checkBoxPrint, 0);
			this.Controls.SetChildIndex(this.checkBoxInOut, 0);
			this.groupBoxLogistics.ResumeLayout(false);
			this.groupBoxLogistics.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
