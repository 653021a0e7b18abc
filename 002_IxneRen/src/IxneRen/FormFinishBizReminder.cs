/*
 * Shows one stored reminder record's content, memo and remark, then either removes its group or
 * schedules it again some days later. The handle type from the constructor picks the mode on load
 * and on OK. After acting, it fires the MDI parent's timer and closes, setting inherited flags.
 */
using DatabaseUpdater;
using MdiWorkspace;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace IxneRen
{
	public class FormFinishBizReminder : FormDialog
	{
		private ReminderHandleType handleType;

		private string recordId;

		private IContainer components = null;

		private Button btnPp;

		private TextBox txtMemo;

		private Button btnOk;

		private Label label2;

		private Label lblDays;

		private NumericUpDown nudDelayDays;

		public FormFinishBizReminder(ReminderHandleType handleType, string recordId)
		{
			this.handleType = handleType;
			this.recordId = recordId;
			InitializeComponent();
		}

		private void FormFinishBizReminder_Load(object sender, EventArgs e)
		{
			// Any type other than RHT_FINISH is treated as a delay; finish mode hides the unused
			// day picker.
			if (this.handleType != ReminderHandleType.RHT_FINISH)
			{
				this.Text = "确定(&O)";
				this.btnOk.Text = "确定(&O)";
			}
			else
			{
				this.Text = "完成(&O)";
				this.label2.Visible = false;
				this.lblDays.Visible = false;
				this.nudDelayDays.Visible = false;
			}
			DataRow dataRow = DatabaseMigrator.EventStore.GetOccurrenceRow(this.recordId);
			string str = dataRow["content"].ToString();
			// Content gets a line break, but memo and remark are joined without a separator.
			this.txtMemo.Text = str + "\r\n";
			this.txtMemo.Text = this.txtMemo.Text + dataRow["memo"].ToString();
			this.txtMemo.Text = this.txtMemo.Text + dataRow["remark"].ToString();
		}

		private void btnPp_Click(object sender, EventArgs e)
		{
			// Sets only customerTriggered, not acted, and changes nothing in the store.
			this.customerTriggered = true;
			base.Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (this.handleType == ReminderHandleType.RHT_FINISH)
			{
				DatabaseMigrator.EventStore.RemoveGroup(this.recordId);
			}
			else
			{
				// The picker limits this to 1–30 days.
				DatabaseMigrator.EventStore.AddOccurrenceInDays(this.recordId, (int)this.nudDelayDays.Value);
			}
			WorkspaceLauncher.MdiParentForm.TrigTimer();
			this.acted = true;
			this.customerTriggered = true;
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnPp = new Button();
			this.txtMemo = new TextBox();
			this.btnOk = new Button();
			this.label2 = new Label();
			this.lblDays = new Label();
			this.nudDelayDays = new NumericUpDown();
			((ISupportInitialize)this.nudDelayDays).BeginInit();
			base.SuspendLayout();

			this.nudDelayDays.Location = new System.Drawing.Point(49, 229);
			this.nudDelayDays.Maximum = new decimal((long)30);
			this.nudDelayDays.Minimum = new decimal((long)1);
			this.nudDelayDays.Name = "nudDelayDays";
			this.nudDelayDays.Size = new System.Drawing.Size(34, 20);
			this.nudDelayDays.TabIndex = 12;
			this.nudDelayDays.Value = new decimal((long)1);

			this.btnPp.Location = new System.Drawing.Point(181, 256);
			this.btnPp.Name = "btnPp";
			this.btnPp.Size = new System.Drawing.Size(75, 23);
			this.btnPp.TabIndex = 9;
			this.btnPp.Text = "关闭";
			this.btnPp.UseVisualStyleBackColor = true;
			this.btnPp.Click += new EventHandler(this.btnPp_Click);

			this.txtMemo.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtMemo.Location = new System.Drawing.Point(0, 0);
			this.txtMemo.Multiline = true;
			this.txtMemo.Name = "txtMemo";
			this.txtMemo.ReadOnly = true;
			this.txtMemo.Size = new System.Drawing.Size(312, 212);
			this.txtMemo.TabIndex = 10;

			this.btnOk.Location = new System.Drawing.Point(52, 256);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 9;
			this.btnOk.Text = "完成(&O)";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);

			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 231);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "日期:";

			this.lblDays.AutoSize = true;
			this.lblDays.Location = new System.Drawing.Point(91, 231);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(79, 13);
			this.lblDays.TabIndex = 11;
			this.lblDays.Text = "日后，再提醒";

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(312, 305);
			this.Controls.Add(this.nudDelayDays);
			this.Controls.Add(this.lblDays);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtMemo);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnPp);
			this.Name = "FormFinishBizReminder";
			this.Text = "FormFinishBizReminder";
			this.Load += new EventHandler(this.FormFinishBizReminder_Load);
			((ISupportInitialize)this.nudDelayDays).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
