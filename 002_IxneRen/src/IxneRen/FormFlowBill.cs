/*
 * Lets the operator pick a billing month for one user and flow ID, looks up that month's ledger
 * row, and on confirm builds the ledger report and saves the chosen options. Load restores the
 * generate, print, email, create-customer and picture-format choices from stored settings. It also
 * sets the date to today so that the date handler fetches the row. cbGenerate gates the other
 * options: clearing it disables and unchecks print, send and create-customer. Afterwards the
 * caller reads the choices through GenerateBill, PrintBill and EmailBill.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DatabaseUpdater;
using DatabaseAccess;
using MdiWorkspace;
using StartupMaintenance;
using Resources;

namespace IxneRen {
	public class FormFlowBill : FormDialog {
		private string maintUser;
		private string flowID;
		/// <summary>
		/// Ledger row for the month in dtpBillDate, refreshed on every date change. It is null when
		/// the lookup finds nothing, and then btnConfirm_Click refuses to proceed.
		/// </summary>
		private DataRow flowRow;
		private static string strCaption = "-流程回转-";
		private System.Windows.Forms.Button btnPrintBill;
		private System.Windows.Forms.Button btnConfirm;
		private System.Windows.Forms.TextBox txtNote2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPrintFocus;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtpBillDate;
		private System.Windows.Forms.CheckBox cbGenerate;
		private System.Windows.Forms.CheckBox cbPrint;
		private System.Windows.Forms.CheckBox cbSend;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.RadioButton radioButtonHtmlJpeg;
		protected System.Windows.Forms.RadioButton radioButtonHtml;
		private CheckBox cbCreateCustomer;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only stores the user and flow ID; every data lookup waits for the Load event.
		/// </summary>
		public FormFlowBill(string maintUser, string flowID){
			this.maintUser = maintUser;
			this.flowID = flowID;
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool GenerateBill(){
			return cbGenerate.Checked;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool PrintBill(){
			// Also requires cbGenerate, so the result is false whenever generation is off, even if
			// cbPrint still reads checked.
			return cbPrint.Checked && cbGenerate.Checked;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool EmailBill(){
			return cbSend.Checked && cbGenerate.Checked;
		}

		// ------------------------------------------------------------------------
		// btnConfirm_Click
		// ------------------------------------------------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnConfirm_Click(object sender, EventArgs e)
		{
			// Without a ledger row for the chosen month, nothing is built or saved and the dialog
			// stays open.
			if( flowRow == null){
				MessageBox.Show( strCaption);
				return;
			}
			//生成账单
			DatabaseMigrator.FlowLedger.BuildLedgerReport( flowID, maintUser, dtpBillDate.Value, txtNote2.Text.Trim());
			WorkspaceLauncher.CurrentChild.SetDetailSelection( maintUser, flowID);

			// These values are read after the report is built. When cbGenerate is off,
			// cbGenerate_CheckedChanged has already unchecked print, send and create-customer, so
			// all three are saved as false. The fourth saved value is always false.
			bool generateCheck = cbGenerate.Checked;
			bool printCheck = cbPrint.Checked;
			bool emailCheck = cbSend.Checked;
			((SettingsStore)AppMaintenance.Worker).SaveWindowState( generateCheck, printCheck, emailCheck, false);

			//生成客户
			DatabaseMigrator.Stores.SetSettingEnabled( maintUser, cbCreateCustomer.Checked);

			// The radio buttons are enabled only while cbGenerate is checked, so with generation
			// off the stored picture-format choice is left unchanged.
			if( radioButtonHtmlJpeg.Enabled){
				DatabaseMigrator.BookFile.SetSelected( radioButtonHtmlJpeg.Checked);
			}

			// Both flags are set before Close; btnFund_Click sets only customerTriggered, which
			// tells the two ways of closing apart.
			acted = true;
			customerTriggered = true;
			Close();
		}
		// ------------------------------------------------------------------------
		// btnFund_Click
		// ------------------------------------------------------------------------
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnFund_Click(object sender, System.EventArgs e)
		{
			customerTriggered = true;
			Close();
		}

		// ------------------------------------------------------------------------
		// dtpBillDate_ValueChanged
		// ------------------------------------------------------------------------
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void dtpBillDate_ValueChanged(object sender, System.EventArgs e)
		{
			// The picker displays only year and month, but the full Value, time of day included,
			// goes to the lookup.
			flowRow = (DataRow)DatabaseMigrator.FlowLedger.GetRowForDate( maintUser, dtpBillDate.Value);
			if( flowRow == null){
				// No row: the note box shows the caption text and the read-only box is blanked.
				txtNote2.Text = strCaption;
				txtPrintFocus.Text = "";
			}else {
				txtNote2.Text = StringTable.Get(85674) + dtpBillDate.Value.ToString( StringTable.Get(49874));
				// Copies one column of the found row into the read-only box.
				txtPrintFocus.Text = flowRow[ StringTable.Get(56840)].ToString();
			}
		}
		// ------------------------------------------------------------------------
		// FormFlowBill_Load
		// ------------------------------------------------------------------------
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FormFlowBill_Load(object sender, System.EventArgs e)
		{
			bool generateCheck, printCheck, emailCheck, reserved;

			radioButtonHtmlJpeg.Checked = DatabaseMigrator.BookFile.IsSelected();
			radioButtonHtml.Checked = !DatabaseMigrator.BookFile.IsSelected();
			// Setting Value raises ValueChanged when the new date differs from the picker's
			// current value. That is what first fills flowRow and the two text boxes.
			dtpBillDate.Value = DateTime.Today;
			// Read before the window state is applied, so cbGenerate_CheckedChanged below may
			// still uncheck it.
			cbCreateCustomer.Checked = DatabaseMigrator.Stores.IsSettingEnabled( maintUser);

			((SettingsStore)AppMaintenance.Worker).LoadWindowState( out generateCheck, out printCheck, out emailCheck, out reserved);
			cbGenerate.Checked = generateCheck;
			cbPrint.Checked = printCheck;
			cbSend.Checked = emailCheck;
			// Called directly because assigning Checked raises CheckedChanged only when the value
			// changes. If the saved state is true, matching the designer default, no event fires,
			// and the radio buttons and cbCreateCustomer would stay disabled as the designer left
			// them.
			cbGenerate_CheckedChanged( null, null);
		}
		// ------------------------------------------------------------------------
		// cbGenerate_CheckedChanged
		// ------------------------------------------------------------------------
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cbGenerate_CheckedChanged(object sender, System.EventArgs e)
		{
			if( cbGenerate.Checked){
				cbPrint.Enabled = true;
				cbSend.Enabled = true;
				radioButtonHtmlJpeg.Enabled = true;
				radioButtonHtml.Enabled = true;
				cbCreateCustomer.Enabled = true;
			}else {
				// Unchecking, not just disabling, keeps the saved state and PrintBill/EmailBill
				// consistent with generation being off.
				cbPrint.Enabled = false;
				cbPrint.Checked = false;
				cbSend.Enabled = false;
				cbSend.Checked = false;
				radioButtonHtmlJpeg.Enabled = false;
				radioButtonHtml.Enabled = false;
				cbCreateCustomer.Enabled = false;
				cbCreateCustomer.Checked = false;
			}
		}
		// ------------------------------------------------------------------------
		// cbSend_CheckedChanged
		// ------------------------------------------------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cbSend_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs on every change of cbSend, including the ones made in code by Load and
			// cbGenerate_CheckedChanged.
			FormBase.CheckEmail(cbSend, maintUser);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.btnPrintBill = new System.Windows.Forms.Button();
			this.btnConfirm = new System.Windows.Forms.Button();
			this.txtPrintFocus = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtNote2 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dtpBillDate = new System.Windows.Forms.DateTimePicker();
			this.cbGenerate = new System.Windows.Forms.CheckBox();
			this.cbPrint = new System.Windows.Forms.CheckBox();
			this.cbSend = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.radioButtonHtmlJpeg = new System.Windows.Forms.RadioButton();
			this.radioButtonHtml = new System.Windows.Forms.RadioButton();
			this.cbCreateCustomer = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnPrintBill
			// 
			this.btnPrintBill.Location = new System.Drawing.Point(249, 179);
			this.btnPrintBill.Name = "btnPrintBill";
			this.btnPrintBill.Size = new System.Drawing.Size(75, 23);
			this.btnPrintBill.TabIndex = 14;
			this.btnPrintBill.Text = "调试";
			this.btnPrintBill.UseVisualStyleBackColor = true;
			this.btnPrintBill.Click += new System.EventHandler(this.btnFund_Click);
			// 
			// btnConfirm
			// 
			this.btnConfirm.Location = new System.Drawing.Point(89, 179);
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new System.Drawing.Size(75, 23);
			this.btnConfirm.TabIndex = 13;
			this.btnConfirm.Text = "退行";
			this.btnConfirm.UseVisualStyleBackColor = true;
			this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
			// 
			// txtPrintFocus
			// 
			this.txtPrintFocus.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPrintFocus.Location = new System.Drawing.Point(358, 26);
			this.txtPrintFocus.Name = "txtPrintFocus";
			this.txtPrintFocus.ReadOnly = true;
			this.txtPrintFocus.Size = new System.Drawing.Size(100, 20);
			this.txtPrintFocus.TabIndex = 30;
			this.txtPrintFocus.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(287, 29);
			this.label1.Name = StringTable.Get(85714);
			this.label1.Size = new System.Drawing.Size(55, 13);
			this.label1.TabIndex = 29;
			this.label1.Text = StringTable.Get(85742);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(27, 73);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 13);
			this.label3.TabIndex = 28;
			this.label3.Text = "注记";
			// 
			// txtNote2
			// 
			this.txtNote2.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtNote2.Location = new System.Drawing.Point(30, 91);
			this.txtNote2.Name = "txtNote2";
			this.txtNote2.Size = new System.Drawing.Size(428, 20);
			this.txtNote2.TabIndex = 26;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(27, 30);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(55, 13);
			this.label4.TabIndex = 27;
			this.label4.Text = "打印格式";
			// 
			// dtpBillDate
			// 
			this.dtpBillDate.CustomFormat = "yyyy年M月份";
			this.dtpBillDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpBillDate.Location = new System.Drawing.Point(98, 26);
			this.dtpBillDate.Name = "dtpBillDate";
			this.dtpBillDate.Size = new System.Drawing.Size(130, 20);
			this.dtpBillDate.TabIndex = 31;
			this.dtpBillDate.ValueChanged += new System.EventHandler(this.dtpBillDate_ValueChanged);
			// 
			// cbGenerate
			// 
			this.cbGenerate.AutoSize = true;
			this.cbGenerate.Checked = true;
			this.cbGenerate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbGenerate.Location = new System.Drawing.Point(30, 129);
			this.cbGenerate.Name = "cbGenerate";
			this.cbGenerate.Size = new System.Drawing.Size(134, 17);
			this.cbGenerate.TabIndex = 32;
			this.cbGenerate.Text = "账单打印文件";
			this.cbGenerate.UseVisualStyleBackColor = true;
			this.cbGenerate.CheckedChanged += new System.EventHandler(this.cbGenerate_CheckedChanged);
			// 
			// cbPrint
			// 
			this.cbPrint.AutoSize = true;
			this.cbPrint.Location = new System.Drawing.Point(183, 129);
			this.cbPrint.Name = "cbPrint";
			this.cbPrint.Size = new System.Drawing.Size(86, 17);
			this.cbPrint.TabIndex = 32;
			this.cbPrint.Text = "者打印";
			this.cbPrint.UseVisualStyleBackColor = true;
			// 
			// cbSend
			// 
			this.cbSend.AutoSize = true;
			this.cbSend.Location = new System.Drawing.Point(277, 129);
			this.cbSend.Name = "cbSend";
			this.cbSend.Size = new System.Drawing.Size(98, 17);
			this.cbSend.TabIndex = 33;
			this.cbSend.Text = "者邮件发送";
			this.cbSend.UseVisualStyleBackColor = true;
			this.cbSend.CheckedChanged += new System.EventHandler(this.cbSend_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font(StringTable.Get(8244), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(289, 146);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 34;
			this.label2.Text = "年月";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.radioButtonHtmlJpeg);
			this.panel1.Controls.Add(this.radioButtonHtml);
			this.panel1.Location = new System.Drawing.Point(39, 146);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(162, 22);
			this.panel1.TabIndex = 35;
			// 
			// radioButtonHtmlJpeg
			// 
			this.radioButtonHtmlJpeg.AutoSize = true;
			this.radioButtonHtmlJpeg.Checked = true;
			this.radioButtonHtmlJpeg.Enabled = false;
			this.radioButtonHtmlJpeg.Font = new System.Drawing.Font(StringTable.Get(8244), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonHtmlJpeg.Location = new System.Drawing.Point(68, 3);
			this.radioButtonHtmlJpeg.Name = "radioButtonHtmlJpeg";
			this.radioButtonHtmlJpeg.Size = new System.Drawing.Size(86, 16);
			this.radioButtonHtmlJpeg.TabIndex = 45;
			this.radioButtonHtmlJpeg.TabStop = true;
			this.radioButtonHtmlJpeg.Text = "打印为图片";
			this.radioButtonHtmlJpeg.UseVisualStyleBackColor = true;
			// 
			// radioButtonHtml
			// 
			this.radioButtonHtml.AutoSize = true;
			this.radioButtonHtml.Enabled = false;
			this.radioButtonHtml.Font = new System.Drawing.Font(StringTable.Get(8244), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonHtml.Location = new System.Drawing.Point(3, 3);
			this.radioButtonHtml.Name = "radioButtonHtml";
			this.radioButtonHtml.Size = new System.Drawing.Size(59, 16);
			this.radioButtonHtml.TabIndex = 44;
			this.radioButtonHtml.Text = "网页格式";
			this.radioButtonHtml.UseVisualStyleBackColor = true;
			// 
			// cbCreateCustomer
			// 
			this.cbCreateCustomer.AutoSize = true;
			this.cbCreateCustomer.Enabled = false;
			this.cbCreateCustomer.Location = new System.Drawing.Point(395, 129);
			this.cbCreateCustomer.Name = "cbCreateCustomer";
			this.cbCreateCustomer.Size = new System.Drawing.Size(98, 17);
			this.cbCreateCustomer.TabIndex = 36;
			this.cbCreateCustomer.Text = "创建或更新客户信息";
			this.cbCreateCustomer.UseVisualStyleBackColor = true;
			// 
			// FormFlowBill
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(505, 214);
			this.Controls.Add(this.cbCreateCustomer);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbSend);
			this.Controls.Add(this.cbPrint);
			this.Controls.Add(this.cbGenerate);
			this.Controls.Add(this.dtpBillDate);
			this.Controls.Add(this.txtPrintFocus);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtNote2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnPrintBill);
			this.Controls.Add(this.btnConfirm);
			this.Name = "FormFlowBill";
			this.Text = StringTable.Get(86108);
			this.Load += new System.EventHandler(this.FormFlowBill_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
