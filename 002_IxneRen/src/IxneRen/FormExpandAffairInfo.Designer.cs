namespace IxneRen
{
    partial class FormExpandAffairInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSkip = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.txtWait = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lbWait = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.dtpDone = new System.Windows.Forms.DateTimePicker();
            this.lbDone = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(105, 262);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSkip
            // 
            this.btnSkip.Location = new System.Drawing.Point(319, 262);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(75, 23);
            this.btnSkip.TabIndex = 5;
            this.btnSkip.Text = "跳过";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // txtWait
            // 
            this.txtWait.Location = new System.Drawing.Point(105, 120);
            this.txtWait.Multiline = true;
            this.txtWait.Name = "txtWait";
            this.txtWait.Size = new System.Drawing.Size(331, 111);
            this.txtWait.TabIndex = 3;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(105, 23);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(331, 20);
            this.txtTitle.TabIndex = 1;
            // 
            // lbWait
            // 
            this.lbWait.AutoSize = true;
            this.lbWait.Location = new System.Drawing.Point(28, 120);
            this.lbWait.Name = "lbWait";
            this.lbWait.Size = new System.Drawing.Size(55, 13);
            this.lbWait.TabIndex = 12;
            this.lbWait.Text = "后续事项";
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(28, 26);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(55, 13);
            this.lbTitle.TabIndex = 13;
            this.lbTitle.Text = "标题";
            // 
            // dtpDone
            // 
            this.dtpDone.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpDone.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dtpDone.Location = new System.Drawing.Point(105, 70);
            this.dtpDone.Name = "dtpDone";
            this.dtpDone.Size = new System.Drawing.Size(143, 20);
            this.dtpDone.TabIndex = 2;
            // 
            // lbDone
            // 
            this.lbDone.AutoSize = true;
            this.lbDone.Location = new System.Drawing.Point(28, 76);
            this.lbDone.Name = "lbDone";
            this.lbDone.Size = new System.Drawing.Size(55, 13);
            this.lbDone.TabIndex = 16;
            this.lbDone.Text = "完成时间";
            // 
            // FormExpandAffairInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(484, 308);
            this.Controls.Add(this.dtpDone);
            this.Controls.Add(this.lbDone);
            this.Controls.Add(this.txtWait);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lbWait);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnNext);
            this.Name = "FormExpandAffairInfo";
            this.Text = "FormExpandAffairInfo";
            this.Load += new System.EventHandler(this.FormExpandAffairInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.TextBox txtWait;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lbWait;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.DateTimePicker dtpDone;
        private System.Windows.Forms.Label lbDone;
    }
}
