namespace IxneRen
{
    partial class FormWarningMsg
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sndWarmsgFailedItems = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sndWarmsgReminders = new System.Windows.Forms.ListBox();
            this.cylanexBtnClose = new System.Windows.Forms.Button();
            this.cylanexBtnFinishTask = new System.Windows.Forms.Button();
            this.cylanexBtnDelayTask = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sndWarmsgFailedItems);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(637, 246);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "以下不满足物质的清单";
            // 
            // sndWarmsgFailedItems
            // 
            this.sndWarmsgFailedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sndWarmsgFailedItems.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sndWarmsgFailedItems.FormattingEnabled = true;
            this.sndWarmsgFailedItems.HorizontalScrollbar = true;
            this.sndWarmsgFailedItems.ItemHeight = 20;
            this.sndWarmsgFailedItems.Location = new System.Drawing.Point(3, 16);
            this.sndWarmsgFailedItems.Name = "sndWarmsgFailedItems";
            this.sndWarmsgFailedItems.Size = new System.Drawing.Size(631, 227);
            this.sndWarmsgFailedItems.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cylanexBtnFinishTask);
            this.groupBox2.Controls.Add(this.cylanexBtnDelayTask);
            this.groupBox2.Controls.Add(this.sndWarmsgReminders);
            this.groupBox2.Location = new System.Drawing.Point(0, 266);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(637, 198);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "请完成下列业务工作";
            // 
            // sndWarmsgReminders
            // 
            this.sndWarmsgReminders.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sndWarmsgReminders.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sndWarmsgReminders.FormattingEnabled = true;
            this.sndWarmsgReminders.HorizontalScrollbar = true;
            this.sndWarmsgReminders.ItemHeight = 20;
            this.sndWarmsgReminders.Location = new System.Drawing.Point(3, 51);
            this.sndWarmsgReminders.Name = "sndWarmsgReminders";
            this.sndWarmsgReminders.Size = new System.Drawing.Size(631, 144);
            this.sndWarmsgReminders.TabIndex = 2;
            // 
            // cylanexBtnClose
            // 
            this.cylanexBtnClose.Location = new System.Drawing.Point(281, 481);
            this.cylanexBtnClose.Name = "cylanexBtnClose";
            this.cylanexBtnClose.Size = new System.Drawing.Size(75, 23);
            this.cylanexBtnClose.TabIndex = 0;
            this.cylanexBtnClose.Text = "退出车间";
            this.cylanexBtnClose.UseVisualStyleBackColor = true;
            this.cylanexBtnClose.Click += new System.EventHandler(this.cylanexBtnClose_Click);
            // 
            // cylanexBtnFinishTask
            // 
            this.cylanexBtnFinishTask.Location = new System.Drawing.Point(498, 19);
            this.cylanexBtnFinishTask.Name = "cylanexBtnFinishTask";
            this.cylanexBtnFinishTask.Size = new System.Drawing.Size(75, 23);
            this.cylanexBtnFinishTask.TabIndex = 3;
            this.cylanexBtnFinishTask.Text = "调账完成";
            this.cylanexBtnFinishTask.UseVisualStyleBackColor = true;
            this.cylanexBtnFinishTask.Click += new System.EventHandler(this.FinishTask_Click);
            // 
            // cylanexBtnDelayTask
            // 
            this.cylanexBtnDelayTask.Location = new System.Drawing.Point(383, 19);
            this.cylanexBtnDelayTask.Name = "cylanexBtnDelayTask";
            this.cylanexBtnDelayTask.Size = new System.Drawing.Size(75, 23);
            this.cylanexBtnDelayTask.TabIndex = 3;
            this.cylanexBtnDelayTask.Text = "推迟工作";
            this.cylanexBtnDelayTask.UseVisualStyleBackColor = true;
            this.cylanexBtnDelayTask.Click += new System.EventHandler(this.DelayTask_Click);
            // 
            // FormWarningMsg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(637, 516);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cylanexBtnClose);
            this.Name = "FormWarningMsg";
            this.Text = "风险报警";
            this.Load += new System.EventHandler(this.FormWarningMsg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button cylanexBtnClose;
        private System.Windows.Forms.ListBox sndWarmsgFailedItems;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button cylanexBtnFinishTask;
        private System.Windows.Forms.Button cylanexBtnDelayTask;
        private System.Windows.Forms.ListBox sndWarmsgReminders;
    }
}
