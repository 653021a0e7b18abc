namespace IxneRen {
    partial class FormCashIO {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 釋放任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            this.BOK = new System.Windows.Forms.Button();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lDate = new System.Windows.Forms.Label();
            this.lNote = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.rbIn = new System.Windows.Forms.RadioButton();
            this.rbOut = new System.Windows.Forms.RadioButton();
            this.BCancel = new System.Windows.Forms.Button();
            this.tbMoney = new System.Windows.Forms.TextBox();
            this.lMoney = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BOK
            // 
            this.BOK.Location = new System.Drawing.Point(47, 186);
            this.BOK.Name = "BOK";
            this.BOK.Size = new System.Drawing.Size(75, 23);
            this.BOK.TabIndex = 5;
            this.BOK.Text = "確定(&S)";
            this.BOK.UseVisualStyleBackColor = true;
            this.BOK.Click += new System.EventHandler(this.BOK_Click);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(78, 25);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(130, 20);
            this.dtpDate.TabIndex = 22;
            // 
            // lDate
            // 
            this.lDate.AutoSize = true;
            this.lDate.Location = new System.Drawing.Point(27, 29);
            this.lDate.Name = "lDate";
            this.lDate.Size = new System.Drawing.Size(31, 13);
            this.lDate.TabIndex = 24;
            this.lDate.Text = "日期：";
            // 
            // lNote
            // 
            this.lNote.AutoSize = true;
            this.lNote.Location = new System.Drawing.Point(27, 135);
            this.lNote.Name = "lNote";
            this.lNote.Size = new System.Drawing.Size(31, 13);
            this.lNote.TabIndex = 23;
            this.lNote.Text = "註解：";
            // 
            // tbNote
            // 
            this.tbNote.Location = new System.Drawing.Point(78, 132);
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(231, 20);
            this.tbNote.TabIndex = 21;
            // 
            // rbIn
            // 
            this.rbIn.AutoSize = true;
            this.rbIn.Checked = true;
            this.rbIn.Location = new System.Drawing.Point(224, 28);
            this.rbIn.Name = "rbIn";
            this.rbIn.Size = new System.Drawing.Size(73, 17);
            this.rbIn.TabIndex = 25;
            this.rbIn.TabStop = true;
            this.rbIn.Text = "收入記錄";
            this.rbIn.UseVisualStyleBackColor = true;
            // 
            // rbOut
            // 
            this.rbOut.AutoSize = true;
            this.rbOut.Location = new System.Drawing.Point(224, 72);
            this.rbOut.Name = "rbOut";
            this.rbOut.Size = new System.Drawing.Size(73, 17);
            this.rbOut.TabIndex = 25;
            this.rbOut.Text = "支出記錄";
            this.rbOut.UseVisualStyleBackColor = true;
            // 
            // BCancel
            // 
            this.BCancel.Location = new System.Drawing.Point(193, 186);
            this.BCancel.Name = "BCancel";
            this.BCancel.Size = new System.Drawing.Size(75, 23);
            this.BCancel.TabIndex = 6;
            this.BCancel.Text = "退出(&Q)";
            this.BCancel.UseVisualStyleBackColor = true;
            this.BCancel.Click += new System.EventHandler(this.BCancel_Click);
            // 
            // tbMoney
            // 
            this.tbMoney.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbMoney.Location = new System.Drawing.Point(78, 73);
            this.tbMoney.Name = "tbMoney";
            this.tbMoney.Size = new System.Drawing.Size(130, 20);
            this.tbMoney.TabIndex = 21;
            // 
            // lMoney
            // 
            this.lMoney.AutoSize = true;
            this.lMoney.Location = new System.Drawing.Point(27, 76);
            this.lMoney.Name = "lMoney";
            this.lMoney.Size = new System.Drawing.Size(31, 13);
            this.lMoney.TabIndex = 24;
            this.lMoney.Text = "金額";
            // 
            // FormCashIO
            // 
            this.AcceptButton = this.BOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(336, 243);
            this.Controls.Add(this.rbOut);
            this.Controls.Add(this.rbIn);
            this.Controls.Add(this.tbMoney);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lNote);
            this.Controls.Add(this.lMoney);
            this.Controls.Add(this.lDate);
            this.Controls.Add(this.BCancel);
            this.Controls.Add(this.BOK);
            this.Name = "FormCashIO";
            this.Text = "<FormCashIO.cs>";
            this.Load += FormCashIOLoad;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BOK;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lDate;
        private System.Windows.Forms.Label lNote;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.RadioButton rbIn;
        private System.Windows.Forms.RadioButton rbOut;
        private System.Windows.Forms.Button BCancel;
        private System.Windows.Forms.TextBox tbMoney;
        private System.Windows.Forms.Label lMoney;
    }
}
