using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Data2;
using DatabaseUpdater;
using Resources;

namespace IxneRen
{
    /// <summary>
    /// Dialog that adds or edits one cash account: its name and, when the book keeps categories of
    /// cash accounts, its category. The cash account's sibling of FormFeeClass.
    /// </summary>
    public class FormCashClass : FormDialog
    {
        private string rowID;
        private string createdID;
        private TextBox nameBox;
        private Label nameLabel;
        private Label catLabel;
        private ComboBox catList;
        private CheckBox continueBox;
        private Button okButton;
        private Button cancelButton;

        public FormCashClass(OpType opType, string rowID)
        {
            InitializeComponent();
            this.opType = opType;
            this.rowID = rowID;
        }

        public void UncheckContinueBox()
        {
            continueBox.Checked = false;
        }

        public string GetCreatedID()
        {
            return createdID;
        }

        // The names that the flow dialogs use for the same two members.
        public void ClearContinueCheck()
        {
            UncheckContinueBox();
        }

        public string CreatedId
        {
            get { return createdID; }
        }

        public string NewId
        {
            get { return createdID; }
        }

        private static bool CategoriesEnabled()
        {
            return DatabaseMigrator.BookFile.IsEnabled();
        }

        void FormCashClass_Load(object sender, EventArgs e)
        {
            if (CategoriesEnabled())
                catList.DataSource = DatabaseMigrator.Stores.GetBlogCategoryNames();
            else
                catList.Visible = catLabel.Visible = false;
            if (opType == OpType.OT_ADD)
            {
                continueBox.Visible = true;
                return;
            }
            DataRow row = DatabaseMigrator.Stores.GetTagRow(rowID);
            nameBox.Text = row[StringTable.umiMnrVVBZ(16532)].ToString();
            if (CategoriesEnabled())
                catList.Text = row[StringTable.umiMnrVVBZ(49648)].ToString();
        }

        void okButton_Click(object sender, EventArgs e)
        {
            if (!FormBase.NotEmpty(nameBox, StringTable.umiMnrVVBZ(16532)))
                return;
            if (CategoriesEnabled() && !FormBase.TrimNotEmpty(catList, StringTable.umiMnrVVBZ(49648)))
                return;

            Dictionary<string, string> values = new Dictionary<string, string>();
            values[StringTable.umiMnrVVBZ(12384)] = rowID;
            values[StringTable.umiMnrVVBZ(16532)] = nameBox.Text.Trim();
            values[StringTable.umiMnrVVBZ(49648)] = CategoriesEnabled() ? catList.Text.Trim() : StringTable.umiMnrVVBZ(64556);
            StoreHub hub = DatabaseMigrator.Stores;
            if (opType == OpType.OT_ADD)
            {
                // A new account starts with a zero balance and an empty entries table.
                values[StringTable.umiMnrVVBZ(49612)] = decimal.Zero.ToString(DatabaseMigrator.AmountFormat);
                if (!hub.AddTag(values))
                    return;
                DatabaseMigrator.CashBook.RefreshTableRow(rowID);
                createdID = rowID;
            }
            else if (!hub.UpdateTag(values))
                return;
            again = continueBox.Checked;
            acted = true;
            customerTriggered = true;
            Close();
        }

        void cancelButton_Click(object sender, EventArgs e)
        {
            customerTriggered = true;
            Close();
        }

        private void InitializeComponent()
        {
            nameBox = new TextBox();
            nameLabel = new Label();
            catLabel = new Label();
            catList = new ComboBox();
            continueBox = new CheckBox();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            nameLabel.AutoSize = true;
            nameLabel.Location = new Point(35, 24);
            nameLabel.Text = StringTable.umiMnrVVBZ(16532);
            nameBox.Location = new Point(92, 21);
            nameBox.Size = new Size(197, 20);
            nameBox.TabIndex = 0;
            catLabel.AutoSize = true;
            catLabel.Location = new Point(35, 65);
            catLabel.Text = StringTable.umiMnrVVBZ(49648);
            catList.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            catList.AutoCompleteSource = AutoCompleteSource.ListItems;
            catList.Location = new Point(92, 62);
            catList.Size = new Size(197, 21);
            catList.TabIndex = 1;
            continueBox.AutoSize = true;
            continueBox.Checked = true;
            continueBox.Location = new Point(17, 140);
            continueBox.Text = StringTable.umiMnrVVBZ(64648);
            continueBox.Visible = false;
            okButton.Location = new Point(56, 105);
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 2;
            okButton.Text = StringTable.umiMnrVVBZ(50470);
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton.Location = new Point(197, 105);
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = StringTable.umiMnrVVBZ(50442);
            cancelButton.Click += new EventHandler(cancelButton_Click);
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(327, 170);
            Controls.AddRange(new Control[] { nameLabel, nameBox, catLabel, catList, continueBox, okButton, cancelButton });
            Text = StringTable.umiMnrVVBZ(41370);
            Load += new EventHandler(FormCashClass_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
