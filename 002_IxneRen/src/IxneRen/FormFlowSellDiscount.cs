/*
 * A dialog that adds or edits one sales discount record in the flow ledger. On load, add mode sets
 * the date to today; edit mode reads the record by discountId, fills the fields and takes
 * customerId from the record. OK validates the amount and date, negates the amount and stores the
 * fields with StampRecord when adding or ComputeTotals otherwise. It then removes the customer's
 * binding and reselects the entry in the flow book form. Both buttons set customerTriggered before
 * closing, but only OK sets acted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CreditLedger;
using Data2;
using DatabaseUpdater;
using MdiWorkspace;

namespace IxneRen
{
	public class FormFlowSellDiscount : FormDialog
	{
		private string discountId;

		private string customerId;

		private IContainer components;

		private Button btnCancel;

		private Button btnOk;

		private TextBox txtCustomer;

		private TextBox txtAmount;

		private DateTimePicker dtpDate;

		private Label label3;

		private Label label2;

		private Label label1;

		public FormFlowSellDiscount(OpType opType, string discountId, string customerId)
		{
			this.opType = opType;
			this.discountId = discountId;
			this.customerId = customerId;
			InitializeComponent();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			customerTriggered = true;
			this.Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			decimal num = 0m;
			// The decimal.Parse below depends on this money check passing first.
			if (!FormBase.ValidMoneyWithEmptyError(txtAmount, Resources.StringTable.umiMnrVVBZ(16660)))
			{
				return;
			}
			num = decimal.Parse(txtAmount.Text);
			// A zero amount is refused, and its text is selected so the user can retype it.
			if (num == 0m)
			{
				txtAmount.SelectAll();
				txtAmount.Focus();
				MessageBox.Show(Resources.StringTable.umiMnrVVBZ(85162), Resources.StringTable.umiMnrVVBZ(41568));
				return;
			}
			if (!FormBase.ValidDate(customerId, dtpDate.Value))
			{
				return;
			}
			// Discounts are stored as negative amounts: entering 250 stores -250, and the load
			// handler uses Math.Abs to show 250 again.
			num *= -1.0m;
			Dictionary<string, string> y = new Dictionary<string, string>();
			y.Add(Resources.StringTable.umiMnrVVBZ(41618), customerId);
			y.Add("ssalesdiscountID", discountId);
			y.Add("ssalesdiscountDate", dtpDate.Value.ToString(DatabaseMigrator.DateFormat));
			y.Add("ssalesdiscountCustomer", txtCustomer.Text.Trim());
			y.Add("ssalesdiscountAmount", num.ToString(DatabaseMigrator.AmountFormat));
			// Any opType other than OT_ADD takes the ComputeTotals path.
			if (opType == OpType.OT_ADD)
			{
				DatabaseMigrator.FlowLedger.StampRecord(y);
			}
			else
			{
				DatabaseMigrator.FlowLedger.ComputeTotals(y);
			}
			DatabaseMigrator.FlowLedger.RemoveBinding(customerId);
			((FormChild)WorkspaceLauncher.FlowBookForm).SetDetailSelection(customerId, discountId);
			acted = true;
			customerTriggered = true;
			Close();
		}

		private void FormFlowSellDiscount_Load(object sender, EventArgs e)
		{
			if (opType == OpType.OT_ADD)
			{
				dtpDate.Value = DateTime.Today;
				return;
			}
			DataRow data = (DataRow)((LedgerService)DatabaseMigrator.FlowLedger).ReadRecordByName(discountId);
			dtpDate.Value = DateTime.Parse(data["ssalesdiscountDate"].ToString());
			txtCustomer.Text = data["ssalesdiscountCustomer"].ToString();
			decimal value = Math.Abs(Convert.ToDecimal(data["ssalesdiscountAmount"].ToString()));
			txtAmount.Text = value.ToString(DatabaseMigrator.AmountFormat);
			// This replaces the constructor's customerId, so the date check and a later save use
			// the stored customer.
			customerId = data[Resources.StringTable.umiMnrVVBZ(41618)].ToString();
			DateTime endingDate = DatabaseMigrator.Stores.GetSettingDate(customerId);
			// A date equal to the setting date also counts as locked.
			if (dtpDate.Value <= endingDate)
			{
				MessageBox.Show("Discount Date must be set ineffective-date limit", Resources.StringTable.umiMnrVVBZ(41568));
				// Every control is disabled and then Cancel is re-enabled, so closing is the only
				// action left.
				IEnumerator enumerator = base.Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Control current = (Control)enumerator.Current;
						current.Enabled = false;
					}
				}
				finally
				{
					if (enumerator is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
				btnCancel.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			btnCancel = new Button();
			btnOk = new Button();
			label3 = new Label();
			label2 = new Label();
			label1 = new Label();
			txtAmount = new TextBox();
			dtpDate = new DateTimePicker();
			txtCustomer = new TextBox();
			SuspendLayout();
			btnCancel.Location = new System.Drawing.Point(315, 176);
			btnCancel.Name = "btnCancl";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 4;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;
			btnOk.Location = new System.Drawing.Point(120, 176);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 3;
			btnOk.Text = "OK";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += btnOk_Click;
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(36, 105);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(31, 13);
			label3.TabIndex = 17;
			label3.Text = "Kind";
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(254, 42);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(55, 13);
			label2.TabIndex = 16;
			label2.Text = "Amount";
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(36, 42);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(31, 13);
			label1.TabIndex = 18;
			label1.Text = "Date";
			txtAmount.ImeMode = ImeMode.Disable;
			txtAmount.Location = new System.Drawing.Point(327, 39);
			txtAmount.Name = "txtAmount";
			txtAmount.Size = new System.Drawing.Size(130, 20);
			txtAmount.TabIndex = 1;
			dtpDate.CustomFormat = "yyyy/MM/dd";
			dtpDate.Format = DateTimePickerFormat.Custom;
			dtpDate.Location = new System.Drawing.Point(86, 42);
			dtpDate.Name = "dtpDate";
			dtpDate.Size = new System.Drawing.Size(130, 20);
			dtpDate.TabIndex = 5;
			txtCustomer.Location = new System.Drawing.Point(86, 102);
			txtCustomer.Name = "txtCustomer";
			txtCustomer.Size = new System.Drawing.Size(371, 20);
			txtCustomer.TabIndex = 2;
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new System.Drawing.Size(499, 230);
			base.Controls.Add(txtCustomer);
			base.Controls.Add(txtAmount);
			base.Controls.Add(dtpDate);
			base.Controls.Add(label3);
			base.Controls.Add(label2);
			base.Controls.Add(label1);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnOk);
			base.Name = "FormFlowSellDiscount";
			Text = "Sell Discount";
			base.Load += FormFlowSellDiscount_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
