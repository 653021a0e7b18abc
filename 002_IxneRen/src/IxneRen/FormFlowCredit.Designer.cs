using System.Drawing;
using System.Windows.Forms;
using DataHelper.DataGridViewSummary;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    /// <summary>
    /// The credit entry's controls: the header (date, unit, business type, in/out), the goods
    /// lines with their menu in panel1, the credit, the cash with its class, what is left, the
    /// logistics, the note and the bill options. FormFlowCreditShrink moves and hides some of them.
    /// </summary>
    public partial class FormFlowCredit
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            label1 = new Label();
            dateTimePicker1 = new DateTimePicker();
            label2 = new Label();
            comboBoxUnit = new ComboBox();
            label3 = new Label();
            comboBoxBizType = new ComboBox();
            checkBoxInOut = new CheckBox();
            groupBox1 = new GroupBox();
            dataGridViewDetail = new DataGridViewSummary();
            contextMenuStrip1 = new ContextMenuStrip(components);
            AddToolStripMenuItem = new ToolStripMenuItem();
            ModifyToolStripMenuItem = new ToolStripMenuItem();
            RmToolStripMenuItem = new ToolStripMenuItem();
            groupBox3 = new GroupBox();
            label4 = new Label();
            textBoxCredit = new TextBox();
            label5 = new Label();
            textBoxCash = new TextBox();
            checkBoxOption = new CheckBox();
            label6 = new Label();
            textBoxSubstract = new TextBox();
            label12 = new Label();
            comboBoxCashClass = new ComboBox();
            buttonAddCashClass = new Button();
            label11 = new Label();
            textBoxAbs = new TextBox();
            groupBoxLogistics = new GroupBox();
            label8 = new Label();
            comboBoxExpress = new ComboBox();
            label9 = new Label();
            textBoxExpress = new TextBox();
            panel1 = new Panel();
            checkBoxGenerate = new CheckBox();
            checkBoxPrint = new CheckBox();
            checkBoxEmail = new CheckBox();
            checkBoxCashAdjust = new CheckBox();
            radioButtonHtmlJpeg = new RadioButton();
            radioButtonHtml = new RadioButton();
            label7 = new Label();
            buttonOK = new Button();
            buttonCancle = new Button();
            SuspendLayout();

            Place(label1, StringTable.Get(14154), 20, 9, 120);
            dateTimePicker1.CustomFormat = StringTable.Get(50504);
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.SetBounds(20, 26, 130, 20);
            Place(label2, StringTable.Get(41318), 170, 9, 120);
            comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxUnit.SetBounds(170, 25, 150, 21);
            comboBoxUnit.SelectedIndexChanged += UpdateEmailIfPending;
            Place(label4, StringTable.Get(41682), 340, 9, 120);
            comboBoxBizType.SetBounds(340, 25, 140, 21);
            checkBoxInOut.SetBounds(500, 26, 40, 20);
            checkBoxInOut.CheckedChanged += InitializeForCreditType;
            Place(label7, "", 20, 60, 400);

            AddToolStripMenuItem.Click += AddDetailRow;
            ModifyToolStripMenuItem.Click += EditDetailRow;
            RmToolStripMenuItem.Click += DeleteDetailRow;
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { AddToolStripMenuItem, ModifyToolStripMenuItem, RmToolStripMenuItem });
            dataGridViewDetail.ContextMenuStrip = contextMenuStrip1;
            dataGridViewDetail.Dock = DockStyle.Fill;
            dataGridViewDetail.CellMouseDoubleClick += dataGridViewDetail_CellMouseDoubleClick;
            dataGridViewDetail.MouseDoubleClick += dataGridViewDetail_MouseDoubleClick;
            panel1.SetBounds(20, 80, 680, 220);
            panel1.Controls.Add(dataGridViewDetail);

            groupBox3.SetBounds(20, 310, 200, 55);
            Place(label3, StringTable.Get(14770), 10, 25, 55, groupBox3);
            textBoxCredit.SetBounds(67, 22, 120, 20);
            textBoxCredit.ReadOnly = true;
            textBoxCredit.TextChanged += OnCreditOrCashChanged;
            groupBox3.Controls.Add(textBoxCredit);

            groupBox1.SetBounds(230, 310, 250, 95);
            Place(label5, StringTable.Get(87980), 10, 25, 40, groupBox1);
            textBoxCash.SetBounds(52, 22, 110, 20);
            textBoxCash.TextChanged += OnCreditOrCashChanged;
            textBoxCash.Leave += RecalculateSubstract;
            checkBoxOption.SetBounds(170, 22, 70, 20);
            checkBoxOption.CheckedChanged += CopyCreditToCash;
            Place(label12, StringTable.Get(41370), 10, 52, 120, groupBox1);
            comboBoxCashClass.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCashClass.SetBounds(10, 67, 150, 21);
            buttonAddCashClass.Text = StringTable.Get(85222);
            buttonAddCashClass.SetBounds(170, 66, 70, 23);
            buttonAddCashClass.Click += AddCashClass;
            groupBox1.Controls.AddRange(new Control[] { textBoxCash, checkBoxOption, comboBoxCashClass, buttonAddCashClass });

            Place(label6, "", 20, 378, 60);
            textBoxSubstract.SetBounds(85, 375, 135, 20);
            textBoxSubstract.ReadOnly = true;

            groupBoxLogistics.SetBounds(490, 310, 210, 95);
            Place(label8, StringTable.Get(17846), 6, 22, 60, groupBoxLogistics);
            comboBoxExpress.SetBounds(70, 19, 130, 21);
            Place(label9, StringTable.Get(17834), 6, 50, 60, groupBoxLogistics);
            textBoxExpress.SetBounds(70, 47, 130, 40);
            textBoxExpress.Multiline = true;
            groupBoxLogistics.Controls.AddRange(new Control[] { comboBoxExpress, textBoxExpress });

            Place(label11, StringTable.Get(20656), 20, 415, 60);
            textBoxAbs.SetBounds(85, 412, 615, 20);

            checkBoxGenerate.Text = StringTable.Get(86840);
            checkBoxGenerate.SetBounds(20, 445, 130, 20);
            checkBoxGenerate.CheckedChanged += cbCheckChanged;
            checkBoxPrint.Text = StringTable.Get(85830);
            checkBoxPrint.SetBounds(155, 445, 130, 20);
            checkBoxPrint.Enabled = false;
            checkBoxEmail.Text = StringTable.Get(86858);
            checkBoxEmail.SetBounds(290, 445, 130, 20);
            checkBoxEmail.Enabled = false;
            checkBoxCashAdjust.Text = StringTable.Get(86064);
            checkBoxCashAdjust.SetBounds(425, 445, 170, 20);
            checkBoxCashAdjust.Enabled = false;
            radioButtonHtmlJpeg.Text = StringTable.Get(85960);
            radioButtonHtmlJpeg.SetBounds(20, 470, 160, 20);
            radioButtonHtmlJpeg.Enabled = false;
            radioButtonHtml.Text = StringTable.Get(86012);
            radioButtonHtml.SetBounds(185, 470, 160, 20);
            radioButtonHtml.Enabled = false;

            buttonOK.Text = StringTable.Get(50470);
            buttonOK.SetBounds(230, 505, 75, 23);
            buttonOK.Click += SubmitCredit;
            buttonCancle.Text = StringTable.Get(50442);
            buttonCancle.SetBounds(420, 505, 75, 23);
            buttonCancle.Click += OnCustomerSelected;

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(720, 540);
            Controls.AddRange(new Control[] { dateTimePicker1, comboBoxUnit, comboBoxBizType, checkBoxInOut, panel1, groupBox3, groupBox1, textBoxSubstract, groupBoxLogistics, textBoxAbs,
                checkBoxGenerate, checkBoxPrint, checkBoxEmail, checkBoxCashAdjust, radioButtonHtmlJpeg, radioButtonHtml, buttonOK, buttonCancle });
            AcceptButton = buttonOK;
            Name = "FormFlowCredit";
            Load += HandleFormLoad;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Puts a label with its text on the form or in a group.
        /// </summary>
        void Place(Label label, string text, int x, int y, int width, Control parent = null)
        {
            label.Text = text;
            label.SetBounds(x, y, width, 13);
            (parent ?? this).Controls.Add(label);
        }
    }
}
