using System.Drawing;
using System.Windows.Forms;
using DataHelper.DataGridViewSummary;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    /// <summary>
    /// The credit entry's controls: the header (date, unit, business type, in/out), the goods
    /// lines with their menu, the amounts (credit, cash and what is left), the cash class, the
    /// logistics and the bill options. FormFlowCreditShrink moves and hides some of them.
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

            Place(label1, StringTable.Get(14154), 20, 18, 60);
            dateTimePicker1.CustomFormat = StringTable.Get(50504);
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.SetBounds(85, 15, 130, 20);
            Place(label2, StringTable.Get(41318), 235, 18, 60);
            comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxUnit.SetBounds(300, 15, 150, 21);
            comboBoxUnit.SelectedIndexChanged += UpdateEmailIfPending;
            Place(label3, StringTable.Get(41682), 470, 18, 60);
            comboBoxBizType.SetBounds(535, 15, 120, 21);
            checkBoxInOut.SetBounds(665, 16, 40, 20);
            checkBoxInOut.CheckedChanged += InitializeForCreditType;

            AddToolStripMenuItem.Click += AddDetailRow;
            ModifyToolStripMenuItem.Click += EditDetailRow;
            RmToolStripMenuItem.Click += DeleteDetailRow;
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { AddToolStripMenuItem, ModifyToolStripMenuItem, RmToolStripMenuItem });
            dataGridViewDetail.ContextMenuStrip = contextMenuStrip1;
            dataGridViewDetail.Dock = DockStyle.Fill;
            dataGridViewDetail.CellMouseDoubleClick += dataGridViewDetail_CellMouseDoubleClick;
            dataGridViewDetail.MouseDoubleClick += dataGridViewDetail_MouseDoubleClick;
            groupBox1.SetBounds(15, 45, 690, 220);
            groupBox1.Controls.Add(dataGridViewDetail);

            groupBox3.SetBounds(15, 270, 450, 140);
            Place(label4, StringTable.Get(14770), 10, 23, 70, groupBox3);
            textBoxCredit.SetBounds(85, 20, 110, 20);
            textBoxCredit.ReadOnly = true;
            textBoxCredit.TextChanged += OnCreditOrCashChanged;
            Place(label5, StringTable.Get(87980), 220, 23, 70, groupBox3);
            textBoxCash.SetBounds(295, 20, 110, 20);
            textBoxCash.TextChanged += OnCreditOrCashChanged;
            textBoxCash.Leave += RecalculateSubstract;
            checkBoxOption.SetBounds(410, 20, 30, 20);
            checkBoxOption.CheckedChanged += CopyCreditToCash;
            Place(label6, "", 10, 53, 70, groupBox3);
            textBoxSubstract.SetBounds(85, 50, 110, 20);
            textBoxSubstract.ReadOnly = true;
            Place(label12, StringTable.Get(41370), 220, 53, 70, groupBox3);
            comboBoxCashClass.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCashClass.SetBounds(295, 50, 110, 21);
            buttonAddCashClass.Text = StringTable.Get(85222);
            buttonAddCashClass.SetBounds(410, 49, 30, 23);
            buttonAddCashClass.Click += AddCashClass;
            Place(label11, StringTable.Get(20656), 10, 83, 70, groupBox3);
            textBoxAbs.SetBounds(85, 80, 355, 50);
            textBoxAbs.Multiline = true;
            groupBox3.Controls.AddRange(new Control[] { textBoxCredit, textBoxCash, checkBoxOption, textBoxSubstract, comboBoxCashClass, buttonAddCashClass, textBoxAbs });

            groupBoxLogistics.SetBounds(475, 270, 230, 140);
            Place(label8, StringTable.Get(17846), 10, 23, 60, groupBoxLogistics);
            comboBoxExpress.SetBounds(75, 20, 145, 21);
            Place(label9, StringTable.Get(17834), 10, 53, 60, groupBoxLogistics);
            textBoxExpress.SetBounds(75, 50, 145, 20);
            groupBoxLogistics.Controls.AddRange(new Control[] { comboBoxExpress, textBoxExpress });

            panel1.SetBounds(15, 415, 690, 60);
            checkBoxGenerate.Text = StringTable.Get(86840);
            checkBoxGenerate.SetBounds(5, 5, 120, 20);
            checkBoxGenerate.CheckedChanged += cbCheckChanged;
            checkBoxPrint.Text = StringTable.Get(85830);
            checkBoxPrint.SetBounds(130, 5, 120, 20);
            checkBoxPrint.Enabled = false;
            checkBoxEmail.Text = StringTable.Get(86858);
            checkBoxEmail.SetBounds(255, 5, 120, 20);
            checkBoxEmail.Enabled = false;
            checkBoxCashAdjust.Text = StringTable.Get(86064);
            checkBoxCashAdjust.SetBounds(380, 5, 150, 20);
            checkBoxCashAdjust.Enabled = false;
            radioButtonHtmlJpeg.Text = StringTable.Get(85960);
            radioButtonHtmlJpeg.SetBounds(5, 32, 150, 20);
            radioButtonHtmlJpeg.Enabled = false;
            radioButtonHtml.Text = StringTable.Get(86012);
            radioButtonHtml.SetBounds(160, 32, 150, 20);
            radioButtonHtml.Enabled = false;
            panel1.Controls.AddRange(new Control[] { checkBoxGenerate, checkBoxPrint, checkBoxEmail, checkBoxCashAdjust, radioButtonHtmlJpeg, radioButtonHtml });

            Place(label7, "", 20, 490, 60);
            buttonOK.Text = StringTable.Get(50470);
            buttonOK.SetBounds(230, 485, 75, 23);
            buttonOK.Click += SubmitCredit;
            buttonCancle.Text = StringTable.Get(50442);
            buttonCancle.SetBounds(420, 485, 75, 23);
            buttonCancle.Click += OnCustomerSelected;

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(720, 520);
            Controls.AddRange(new Control[] { dateTimePicker1, comboBoxUnit, comboBoxBizType, checkBoxInOut, groupBox1, groupBox3, groupBoxLogistics, panel1, buttonOK, buttonCancle });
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
