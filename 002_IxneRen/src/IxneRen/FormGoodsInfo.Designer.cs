using System;
using System.Windows.Forms;
using System.Drawing;

namespace IxneRen
{
    public partial class FormGoodsInfo
    {
        /// 必需的设计器变量。
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxLift;
        private System.Windows.Forms.ComboBox comboBoxClass1;
        private System.Windows.Forms.ComboBox comboBoxClass2;
        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.TextBox textBoxBarcode;
        private System.Windows.Forms.Button buttonCanel;
        private System.Windows.Forms.Button buttonConfirm;
        private System.Windows.Forms.CheckBox checkBoxGoonAppend;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelDay;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelMoneyType;
        private System.Windows.Forms.ComboBox comboBoxMoneyType;
        private System.Windows.Forms.Panel panelPic;
        private System.Windows.Forms.PictureBox pictureBoxGoods;
        private System.Windows.Forms.LinkLabel linkLabelAddPic;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel panelBtns;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelSafe;
        private System.Windows.Forms.TextBox textBoxSafe;
        private System.Windows.Forms.CheckBox checkBoxAlarm;
        private System.Windows.Forms.Label labelAlarmStart;
        private System.Windows.Forms.TextBox textBoxAlarmStart;
        private System.Windows.Forms.CheckBox checkBoxAlarm2;

        /// 清理所有正在使用的资源。
        /// 如果应释放托管资源，为 true；否则为 false。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        private void InitializeComponent()
        {
            this.comboBoxLift = new System.Windows.Forms.ComboBox();
            this.comboBoxClass1 = new System.Windows.Forms.ComboBox();
            this.comboBoxClass2 = new System.Windows.Forms.ComboBox();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.textBoxBarcode = new System.Windows.Forms.TextBox();
            this.buttonConfirm = new System.Windows.Forms.Button();
            this.buttonCanel = new System.Windows.Forms.Button();
            this.checkBoxGoonAppend = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelMoneyType = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelSafe = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelDay = new System.Windows.Forms.Label();
            this.panelBtns = new System.Windows.Forms.Panel();
            this.comboBoxMoneyType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelPic = new System.Windows.Forms.Panel();
            this.pictureBoxGoods = new System.Windows.Forms.PictureBox();
            this.linkLabelAddPic = new System.Windows.Forms.LinkLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxSafe = new System.Windows.Forms.TextBox();
            this.checkBoxAlarm = new System.Windows.Forms.CheckBox();
            this.labelAlarmStart = new System.Windows.Forms.Label();
            this.textBoxAlarmStart = new System.Windows.Forms.TextBox();
            this.checkBoxAlarm2 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelBtns.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGoods)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // comboBoxLift
            this.comboBoxLift.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxLift.FormattingEnabled = true;
            this.comboBoxLift.Location = new System.Drawing.Point(104, 11);
            this.comboBoxLift.Name = Resources.StringTable.umiMnrVVBZ(89694);
            this.comboBoxLift.Size = new System.Drawing.Size(148, 21);
            this.comboBoxLift.TabIndex = 0;
            // comboBoxClass1
            this.comboBoxClass1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxClass1.FormattingEnabled = true;
            this.comboBoxClass1.Location = new System.Drawing.Point(104, 54);
            this.comboBoxClass1.Name = Resources.StringTable.umiMnrVVBZ(89722);
            this.comboBoxClass1.Size = new System.Drawing.Size(148, 21);
            this.comboBoxClass1.TabIndex = 1;
            this.comboBoxClass1.DropDown += new System.EventHandler(this.comboBoxClass1_DropDown);
            // comboBoxClass2
            this.comboBoxClass2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxClass2.FormattingEnabled = true;
            this.comboBoxClass2.Location = new System.Drawing.Point(104, 97);
            this.comboBoxClass2.Name = Resources.StringTable.umiMnrVVBZ(89750);
            this.comboBoxClass2.Size = new System.Drawing.Size(148, 21);
            this.comboBoxClass2.TabIndex = 2;
            this.comboBoxClass2.DropDown += new System.EventHandler(this.comboBoxClass2_DropDown);
            // textBoxUnit
            this.textBoxUnit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxUnit.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxUnit.Location = new System.Drawing.Point(104, 140);
            this.textBoxUnit.Name = Resources.StringTable.umiMnrVVBZ(89196);
            this.textBoxUnit.Size = new System.Drawing.Size(148, 20);
            this.textBoxUnit.TabIndex = 3;
            // textBoxBarcode
            this.textBoxBarcode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxBarcode, 2);
            this.textBoxBarcode.Location = new System.Drawing.Point(107, 237);
            this.textBoxBarcode.Multiline = true;
            this.textBoxBarcode.Name = Resources.StringTable.umiMnrVVBZ(50738);
            this.textBoxBarcode.Size = new System.Drawing.Size(354, 111);
            this.textBoxBarcode.TabIndex = 6;
            // buttonConfirm
            this.buttonConfirm.Location = new System.Drawing.Point(143, 526);
            this.buttonConfirm.Name = Resources.StringTable.umiMnrVVBZ(50450);
            this.buttonConfirm.Size = new System.Drawing.Size(75, 23);
            this.buttonConfirm.TabIndex = 1;
            this.buttonConfirm.Text = Resources.StringTable.umiMnrVVBZ(50470);
            this.buttonConfirm.UseVisualStyleBackColor = true;
            this.buttonConfirm.Click += new System.EventHandler(this.OnbtnConfirmCliented);
            // buttonCanel
            this.buttonCanel.Location = new System.Drawing.Point(309, 524);
            this.buttonCanel.Name = Resources.StringTable.umiMnrVVBZ(8414);
            this.buttonCanel.Size = new System.Drawing.Size(75, 23);
            this.buttonCanel.TabIndex = 2;
            this.buttonCanel.Text = Resources.StringTable.umiMnrVVBZ(50442);
            this.buttonCanel.UseVisualStyleBackColor = true;
            this.buttonCanel.Click += new System.EventHandler(this.buttonCanel_Click);
            // checkBoxGoonAppend
            this.checkBoxGoonAppend.AutoSize = true;
            this.checkBoxGoonAppend.Checked = true;
            this.checkBoxGoonAppend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGoonAppend.Location = new System.Drawing.Point(23, 530);
            this.checkBoxGoonAppend.Name = Resources.StringTable.umiMnrVVBZ(64612);
            this.checkBoxGoonAppend.Size = new System.Drawing.Size(74, 17);
            this.checkBoxGoonAppend.TabIndex = 3;
            this.checkBoxGoonAppend.Text = Resources.StringTable.umiMnrVVBZ(64648);
            this.checkBoxGoonAppend.UseVisualStyleBackColor = true;
            this.checkBoxGoonAppend.Visible = false;
            // groupBox1
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(20, 12);
            this.groupBox1.Name = Resources.StringTable.umiMnrVVBZ(62748);
            this.groupBox1.Size = new System.Drawing.Size(475, 373);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = Resources.StringTable.umiMnrVVBZ(96908);
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 156F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 213F));
            this.tableLayoutPanel1.Controls.Add(this.labelMoneyType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxUnit, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxClass2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxClass1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxLift, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelSafe, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelDay, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panelBtns, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxBarcode, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = Resources.StringTable.umiMnrVVBZ(71364);
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.60465F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.60465F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.60465F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.60465F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.5814F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(469, 354);
            this.tableLayoutPanel1.TabIndex = 5;
            // labelMoneyType
            this.labelMoneyType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMoneyType.AutoSize = true;
            this.labelMoneyType.Location = new System.Drawing.Point(20, 15);
            this.labelMoneyType.Name = Resources.StringTable.umiMnrVVBZ(50710);
            this.labelMoneyType.Size = new System.Drawing.Size(59, 13);
            this.labelMoneyType.TabIndex = 0;
            this.labelMoneyType.Text = Resources.StringTable.umiMnrVVBZ(96940);
            // label3
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 58);
            this.label3.Name = Resources.StringTable.umiMnrVVBZ(62568);
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = Resources.StringTable.umiMnrVVBZ(96954);
            // label4
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 101);
            this.label4.Name = Resources.StringTable.umiMnrVVBZ(62496);
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = Resources.StringTable.umiMnrVVBZ(96968);
            // labelSafe
            this.labelSafe.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSafe.AutoSize = true;
            this.labelSafe.Location = new System.Drawing.Point(20, 144);
            this.labelSafe.Name = Resources.StringTable.umiMnrVVBZ(62426);
            this.labelSafe.Size = new System.Drawing.Size(59, 13);
            this.labelSafe.TabIndex = 0;
            this.labelSafe.Text = Resources.StringTable.umiMnrVVBZ(96982);
            // label5
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(34, 286);
            this.label5.Name = Resources.StringTable.umiMnrVVBZ(62356);
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = Resources.StringTable.umiMnrVVBZ(54866);
            // labelDay
            this.labelDay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelDay.AutoSize = true;
            this.labelDay.Location = new System.Drawing.Point(22, 195);
            this.labelDay.Name = Resources.StringTable.umiMnrVVBZ(96996);
            this.labelDay.Size = new System.Drawing.Size(55, 13);
            this.labelDay.TabIndex = 0;
            this.labelDay.Text = Resources.StringTable.umiMnrVVBZ(49648);
            // panelBtns
            this.panelBtns.Controls.Add(this.comboBoxMoneyType);
            this.panelBtns.Controls.Add(this.label8);
            this.panelBtns.Location = new System.Drawing.Point(103, 175);
            this.panelBtns.Name = Resources.StringTable.umiMnrVVBZ(97016);
            this.panelBtns.Size = new System.Drawing.Size(148, 42);
            this.panelBtns.TabIndex = 4;
            // comboBoxMoneyType
            this.comboBoxMoneyType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxMoneyType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxMoneyType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxMoneyType.FormattingEnabled = true;
            this.comboBoxMoneyType.Location = new System.Drawing.Point(0, 11);
            this.comboBoxMoneyType.Name = Resources.StringTable.umiMnrVVBZ(64698);
            this.comboBoxMoneyType.Size = new System.Drawing.Size(148, 21);
            this.comboBoxMoneyType.TabIndex = 4;
            // label8
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = Resources.StringTable.umiMnrVVBZ(64724);
            this.label8.Size = new System.Drawing.Size(148, 42);
            this.label8.TabIndex = 1;
            this.label8.Text = Resources.StringTable.umiMnrVVBZ(89512);
            // panel1
            this.panel1.Controls.Add(this.panelPic);
            this.panel1.Controls.Add(this.linkLabelAddPic);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(259, 3);
            this.panel1.Name = Resources.StringTable.umiMnrVVBZ(52400);
            this.tableLayoutPanel1.SetRowSpan(this.panel1, 5);
            this.panel1.Size = new System.Drawing.Size(207, 225);
            this.panel1.TabIndex = 6;
            // panelPic
            this.panelPic.AutoScroll = true;
            this.panelPic.Controls.Add(this.pictureBoxGoods);
            this.panelPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPic.Location = new System.Drawing.Point(0, 0);
            this.panelPic.Name = Resources.StringTable.umiMnrVVBZ(87214);
            this.panelPic.Size = new System.Drawing.Size(207, 203);
            this.panelPic.TabIndex = 3;
            // pictureBoxGoods
            this.pictureBoxGoods.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxGoods.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxGoods.Name = Resources.StringTable.umiMnrVVBZ(8218);
            this.pictureBoxGoods.Size = new System.Drawing.Size(207, 203);
            this.pictureBoxGoods.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxGoods.TabIndex = 0;
            this.pictureBoxGoods.TabStop = false;
            // linkLabelAddPic
            this.linkLabelAddPic.AutoSize = true;
            this.linkLabelAddPic.Location = new System.Drawing.Point(6, 206);
            this.linkLabelAddPic.Name = Resources.StringTable.umiMnrVVBZ(87100);
            this.linkLabelAddPic.Size = new System.Drawing.Size(194, 13);
            this.linkLabelAddPic.TabIndex = 2;
            this.linkLabelAddPic.TabStop = true;
            this.linkLabelAddPic.Text = Resources.StringTable.umiMnrVVBZ(97036);
            this.linkLabelAddPic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddPic_LinkClicked);
            // openFileDialog1
            this.openFileDialog1.FileName = Resources.StringTable.umiMnrVVBZ(70356);
            // groupBox2
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textBoxSafe);
            this.groupBox2.Controls.Add(this.checkBoxAlarm);
            this.groupBox2.Controls.Add(this.labelAlarmStart);
            this.groupBox2.Controls.Add(this.textBoxAlarmStart);
            this.groupBox2.Controls.Add(this.checkBoxAlarm2);
            this.groupBox2.Location = new System.Drawing.Point(20, 404);
            this.groupBox2.Name = Resources.StringTable.umiMnrVVBZ(97078);
            this.groupBox2.Size = new System.Drawing.Size(475, 95);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = Resources.StringTable.umiMnrVVBZ(97122);
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(220, 66);
            this.label6.Name = Resources.StringTable.umiMnrVVBZ(8344);
            this.label6.Size = new System.Drawing.Size(79, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = Resources.StringTable.umiMnrVVBZ(97138);
            // textBoxSafe
            this.textBoxSafe.Location = new System.Drawing.Point(123, 63);
            this.textBoxSafe.Name = Resources.StringTable.umiMnrVVBZ(97154);
            this.textBoxSafe.Size = new System.Drawing.Size(91, 20);
            this.textBoxSafe.TabIndex = 4;
            this.textBoxSafe.Text = Resources.StringTable.umiMnrVVBZ(44906);
            // checkBoxAlarm
            this.checkBoxAlarm.AutoSize = true;
            this.checkBoxAlarm.Location = new System.Drawing.Point(26, 65);
            this.checkBoxAlarm.Name = Resources.StringTable.umiMnrVVBZ(97192);
            this.checkBoxAlarm.Size = new System.Drawing.Size(98, 17);
            this.checkBoxAlarm.TabIndex = 3;
            this.checkBoxAlarm.Text = Resources.StringTable.umiMnrVVBZ(97232);
            this.checkBoxAlarm.UseVisualStyleBackColor = true;
            this.checkBoxAlarm.CheckedChanged += new System.EventHandler(this.codeCheckBoxAlarm_CheckedChanged);
            // labelAlarmStart
            this.labelAlarmStart.AutoSize = true;
            this.labelAlarmStart.Location = new System.Drawing.Point(220, 32);
            this.labelAlarmStart.Name = Resources.StringTable.umiMnrVVBZ(8288);
            this.labelAlarmStart.Size = new System.Drawing.Size(79, 13);
            this.labelAlarmStart.TabIndex = 2;
            this.labelAlarmStart.Text = Resources.StringTable.umiMnrVVBZ(97138);
            // textBoxAlarmStart
            this.textBoxAlarmStart.Location = new System.Drawing.Point(123, 29);
            this.textBoxAlarmStart.Name = Resources.StringTable.umiMnrVVBZ(97248);
            this.textBoxAlarmStart.Size = new System.Drawing.Size(91, 20);
            this.textBoxAlarmStart.TabIndex = 1;
            this.textBoxAlarmStart.Text = Resources.StringTable.umiMnrVVBZ(97288);
            // checkBoxAlarm2
            this.checkBoxAlarm2.AutoSize = true;
            this.checkBoxAlarm2.Location = new System.Drawing.Point(26, 31);
            this.checkBoxAlarm2.Name = Resources.StringTable.umiMnrVVBZ(97298);
            this.checkBoxAlarm2.Size = new System.Drawing.Size(98, 17);
            this.checkBoxAlarm2.TabIndex = 0;
            this.checkBoxAlarm2.Text = Resources.StringTable.umiMnrVVBZ(97340);
            this.checkBoxAlarm2.UseVisualStyleBackColor = true;
            this.checkBoxAlarm2.CheckedChanged += new System.EventHandler(this.checkBoxAlarm2_CheckedChanged);
            // FormGoodsInfo
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(507, 564);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxGoonAppend);
            this.Controls.Add(this.buttonCanel);
            this.Controls.Add(this.buttonConfirm);
            this.Name = Resources.StringTable.umiMnrVVBZ(97356);
            this.Text = Resources.StringTable.umiMnrVVBZ(97356);
            this.Load += new System.EventHandler(this.FormGoodsInfo_Load);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelBtns.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGoods)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
