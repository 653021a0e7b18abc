using System.Drawing;
using System.Windows.Forms;
using DataHelper.DataGridViewSummary;
using StringTable = Resources.StringTable;

namespace IxneRen
{
    /// <summary>
    /// The revert of a credit entry: the credit itself, read only, on the left (DetailPanel), and
    /// on the right (LogisticsPanel) the reverted lines, the amounts, the cash class, the
    /// logistics, the note and the bill options. A credit and its revert are a pair of ids
    /// (FormBase.GenPairBizID), and the dialog opens on either.
    /// </summary>
    public partial class FormFlowCreditRevert
    {
        public FormFlowCreditRevert(OpType opType, string id)
        {
            this.opType = opType;
            same = !id.StartsWith(StringTable.Get(21024));
            primaryReference = same ? id : FormBase.GenPairBizID(id);
            secondaryReference = FormBase.GenPairBizID(primaryReference);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Components = new System.ComponentModel.Container();
            LayoutPanel = new TableLayoutPanel();
            DetailPanel = new Panel();
            LogisticsPanel = new Panel();
            label1 = new Label();
            dateTimePicker1 = new DateTimePicker();
            label7 = new Label();
            dataGridViewDetail = new DataGridViewSummary();
            contextMenuStrip1 = new ContextMenuStrip(Components);
            AddToolStripMenuItem = new ToolStripMenuItem();
            ModifyToolStripMenuItem = new ToolStripMenuItem();
            RmToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            ViewMenuItem = new ToolStripMenuItem();
            clearInputToolStripMenuItem = new ToolStripMenuItem();
            label3 = new Label();
            textBoxCredit = new TextBox();
            groupBox1 = new GroupBox();
            label5 = new Label();
            textBoxCash = new TextBox();
            CheckBoxAdjust = new CheckBox();
            label12 = new Label();
            comboBoxCashClass = new ComboBox();
            buttonAddCashClass = new Button();
            label6 = new Label();
            textBoxSubstract = new TextBox();
            groupBoxLogistics = new GroupBox();
            label8 = new Label();
            comboBoxExpress = new ComboBox();
            textBoxExpress = new TextBox();
            label11 = new Label();
            textBoxAbs = new TextBox();
            checkBoxGenerate = new CheckBox();
            checkBoxPrint = new CheckBox();
            checkBoxEmail = new CheckBox();
            checkBoxSendCopy = new CheckBox();
            radioButtonHtmlJpeg = new RadioButton();
            radioButtonHtml = new RadioButton();
            ConfirmButton = new Button();
            CancelButton = new Button();
            SuspendLayout();

            LayoutPanel.Dock = DockStyle.Fill;
            LayoutPanel.ColumnCount = 2;
            LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 460F));
            LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            LayoutPanel.RowCount = 1;
            LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            DetailPanel.Dock = DockStyle.Fill;
            LogisticsPanel.Dock = DockStyle.Fill;
            LayoutPanel.Controls.Add(DetailPanel, 0, 0);
            LayoutPanel.Controls.Add(LogisticsPanel, 1, 0);

            Put(label1, StringTable.Get(14154), 10, 12);
            dateTimePicker1.CustomFormat = StringTable.Get(50504);
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.SetBounds(80, 9, 130, 20);
            Put(label7, "", 10, 40);

            AddToolStripMenuItem.Click += OnAddDetailClick;
            ModifyToolStripMenuItem.Click += OnDetailGridClick;
            RmToolStripMenuItem.Click += OnRemoveRowClick;
            ViewMenuItem.Click += OnRestoreOriginalClick;
            clearInputToolStripMenuItem.Click += OnClearAllClick;
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { AddToolStripMenuItem, ModifyToolStripMenuItem, RmToolStripMenuItem, toolStripSeparator1, ViewMenuItem, clearInputToolStripMenuItem });
            dataGridViewDetail.ContextMenuStrip = contextMenuStrip1;
            dataGridViewDetail.SetBounds(10, 60, 500, 250);
            dataGridViewDetail.CellMouseDoubleClick += OnDetailCellMouseDoubleClick;
            dataGridViewDetail.MouseDown += dataGridViewDetail_MouseDown;

            Put(label3, StringTable.Get(14770), 10, 323);
            textBoxCredit.SetBounds(80, 320, 120, 20);
            textBoxCredit.ReadOnly = true;
            textBoxCredit.TextChanged += textBoxCredit_TextChanged;
            Put(label6, "", 260, 323);
            textBoxSubstract.SetBounds(330, 320, 120, 20);
            textBoxSubstract.ReadOnly = true;

            groupBox1.SetBounds(10, 350, 240, 95);
            label5.Text = StringTable.Get(87980);
            label5.SetBounds(10, 25, 40, 13);
            textBoxCash.SetBounds(52, 22, 100, 20);
            textBoxCash.TextChanged += textBoxCash_TextChanged;
            CheckBoxAdjust.SetBounds(160, 22, 70, 20);
            CheckBoxAdjust.CheckedChanged += OnUseCreditChecked;
            label12.Text = StringTable.Get(41370);
            label12.SetBounds(10, 50, 120, 13);
            comboBoxCashClass.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCashClass.SetBounds(10, 66, 140, 21);
            buttonAddCashClass.Text = StringTable.Get(85222);
            buttonAddCashClass.SetBounds(160, 65, 70, 23);
            buttonAddCashClass.Click += AddCashClass;
            groupBox1.Controls.AddRange(new Control[] { label5, textBoxCash, CheckBoxAdjust, label12, comboBoxCashClass, buttonAddCashClass });

            groupBoxLogistics.SetBounds(260, 350, 250, 95);
            label8.Text = StringTable.Get(17846);
            label8.SetBounds(6, 22, 60, 13);
            comboBoxExpress.SetBounds(70, 19, 170, 21);
            textBoxExpress.SetBounds(70, 47, 170, 40);
            textBoxExpress.Multiline = true;
            groupBoxLogistics.Controls.AddRange(new Control[] { label8, comboBoxExpress, textBoxExpress });

            Put(label11, StringTable.Get(20656), 10, 458);
            textBoxAbs.SetBounds(80, 455, 430, 20);

            checkBoxGenerate.Text = StringTable.Get(86840);
            checkBoxGenerate.SetBounds(10, 485, 120, 20);
            checkBoxGenerate.CheckedChanged += ApplyOutputOptions;
            checkBoxPrint.Text = StringTable.Get(85830);
            checkBoxPrint.SetBounds(135, 485, 120, 20);
            checkBoxPrint.Enabled = false;
            checkBoxEmail.Text = StringTable.Get(86858);
            checkBoxEmail.SetBounds(260, 485, 120, 20);
            checkBoxEmail.Enabled = false;
            checkBoxSendCopy.Text = StringTable.Get(86064);
            checkBoxSendCopy.SetBounds(385, 485, 125, 20);
            checkBoxSendCopy.Enabled = false;
            radioButtonHtmlJpeg.Text = StringTable.Get(85960);
            radioButtonHtmlJpeg.SetBounds(10, 510, 160, 20);
            radioButtonHtmlJpeg.Enabled = false;
            radioButtonHtml.Text = StringTable.Get(86012);
            radioButtonHtml.SetBounds(175, 510, 160, 20);
            radioButtonHtml.Enabled = false;

            CancelButton.Text = StringTable.Get(50470);
            CancelButton.SetBounds(130, 560, 75, 23);
            CancelButton.Click += OnPrintClick;
            ConfirmButton.Text = StringTable.Get(50442);
            ConfirmButton.SetBounds(320, 560, 75, 23);
            ConfirmButton.Click += OnCloseClick;

            LogisticsPanel.Controls.AddRange(new Control[] { dateTimePicker1, dataGridViewDetail, textBoxCredit, textBoxSubstract, groupBox1, groupBoxLogistics, textBoxAbs,
                checkBoxGenerate, checkBoxPrint, checkBoxEmail, checkBoxSendCopy, radioButtonHtmlJpeg, radioButtonHtml, CancelButton, ConfirmButton });
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(990, 640);
            Controls.Add(LayoutPanel);
            Name = "FormFlowCreditRevert";
            Load += LoadForm;
            ResumeLayout(false);
        }

        /// <summary>
        /// Puts a label with its text on the right-hand panel.
        /// </summary>
        void Put(Label label, string text, int x, int y)
        {
            label.Text = text;
            label.SetBounds(x, y, 65, 13);
            LogisticsPanel.Controls.Add(label);
        }
    }
}
