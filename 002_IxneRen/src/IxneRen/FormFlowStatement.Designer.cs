using System.Windows.Forms;

namespace IxneRen
{
    partial class FormFlowStatement
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.RadioButton radioButtonHtmlJpeg;
        protected System.Windows.Forms.RadioButton radioButtonHtml;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelTip = new System.Windows.Forms.Label();
            this.radioButtonHtmlJpeg = new System.Windows.Forms.RadioButton();
            this.radioButtonHtml = new System.Windows.Forms.RadioButton();
            this.groupBoxHtmlFormat = new System.Windows.Forms.GroupBox();
            this.checkBoxAutoOpen = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxHtmlFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Value = new System.DateTime(2018, 12, 25, 0, 0, 0, 0);
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Value = new System.DateTime(2018, 12, 25, 0, 0, 0, 0);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(26, 32);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(478, 243);
            this.groupBox3.Size = new System.Drawing.Size(16, 10);
            this.groupBox3.Visible = false;
            // 
            // radioButtonHTM
            // 
            this.radioButtonHTM.Checked = true;
            this.radioButtonHTM.TabStop = true;
            // 
            // radioButtonCSV
            // 
            this.radioButtonCSV.Checked = false;
            this.radioButtonCSV.TabStop = false;
            // 
            // labelTip
            // 
            this.labelTip.AutoSize = true;
            this.labelTip.Location = new System.Drawing.Point(23, 9);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(211, 13);
            this.labelTip.TabIndex = 23;
            this.labelTip.Text = "操作提示： 一页，高清；多页， 点击右键，保存；";
            // 
            // radioButtonHtmlJpeg
            // 
            this.radioButtonHtmlJpeg.AutoSize = true;
            this.radioButtonHtmlJpeg.Checked = true;
            this.radioButtonHtmlJpeg.Font = new System.Drawing.Font(Resources.StringTable.GetString(8244), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonHtmlJpeg.Location = new System.Drawing.Point(194, 26);
            this.radioButtonHtmlJpeg.Name = "radioButtonHtmlJpeg";
            this.radioButtonHtmlJpeg.Size = new System.Drawing.Size(109, 17);
            this.radioButtonHtmlJpeg.TabIndex = 45;
            this.radioButtonHtmlJpeg.TabStop = true;
            this.radioButtonHtmlJpeg.Text = "标准，高清JPEG";
            this.radioButtonHtmlJpeg.UseVisualStyleBackColor = true;
            // 
            // radioButtonHtml
            // 
            this.radioButtonHtml.AutoSize = true;
            this.radioButtonHtml.Font = new System.Drawing.Font(Resources.StringTable.GetString(8244), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonHtml.Location = new System.Drawing.Point(51, 26);
            this.radioButtonHtml.Name = "radioButtonHtml";
            this.radioButtonHtml.Size = new System.Drawing.Size(73, 17);
            this.radioButtonHtml.TabIndex = 44;
            this.radioButtonHtml.Text = "经典 HTM";
            this.radioButtonHtml.UseVisualStyleBackColor = true;
            // 
            // groupBoxHtmlFormat
            // 
            this.groupBoxHtmlFormat.Controls.Add(this.radioButtonHtmlJpeg);
            this.groupBoxHtmlFormat.Controls.Add(this.radioButtonHtml);
            this.groupBoxHtmlFormat.Location = new System.Drawing.Point(26, 140);
            this.groupBoxHtmlFormat.Name = "groupBoxHtmlFormat";
            this.groupBoxHtmlFormat.Size = new System.Drawing.Size(460, 58);
            this.groupBoxHtmlFormat.TabIndex = 25;
            this.groupBoxHtmlFormat.TabStop = false;
            this.groupBoxHtmlFormat.Text = "导出格式：";
            // 
            // checkBoxAutoOpen
            // 
            this.checkBoxAutoOpen.AutoSize = true;
            this.checkBoxAutoOpen.Location = new System.Drawing.Point(26, 236);
            this.checkBoxAutoOpen.Name = "checkBoxAutoOpen";
            this.checkBoxAutoOpen.Size = new System.Drawing.Size(110, 17);
            this.checkBoxAutoOpen.TabIndex = 26;
            this.checkBoxAutoOpen.Text = "自动打开导出文件";
            this.checkBoxAutoOpen.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrint
            // 
            this.checkBoxPrint.Enabled = true;
            this.checkBoxPrint.Location = new System.Drawing.Point(26, 208);
            this.checkBoxPrint.Size = new System.Drawing.Size(86, 17);
            this.checkBoxPrint.Text = "直接打印(&K)";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(160, 223);
            this.buttonOK.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(318, 223);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(0, 260);
            this.progressBar1.Size = new System.Drawing.Size(506, 24);
            // 
            // FormFlowStatement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(506, 284);
            this.Controls.Add(this.checkBoxAutoOpen);
            this.Controls.Add(this.groupBoxHtmlFormat);
            this.Controls.Add(this.labelTip);
            this.Name = "FormFlowStatement";
            this.Text = Resources.StringTable.GetString(101482);
            this.Load += new System.EventHandler(this.FormFlowStatement_Load);
            this.Controls.SetChildIndex(this.labelTip, 0);
            this.Controls.SetChildIndex(this.checkBoxPrint, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBoxHtmlFormat, 0);
            this.Controls.SetChildIndex(this.checkBoxAutoOpen, 0);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxHtmlFormat.ResumeLayout(false);
            this.groupBoxHtmlFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label labelTip;
        private GroupBox groupBoxHtmlFormat;
        private CheckBox checkBoxAutoOpen;
    }
}
