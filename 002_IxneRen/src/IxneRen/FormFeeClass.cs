/*
 * Shows a dialog that adds or edits one item record: a name, a multi-line text and, when the book
 * source reports ready, a category that can be picked or typed in a combo box. The two-argument
 * constructor sets the mode and row ID. Load then either titles the form for adding or copies the
 * existing row's columns into the controls. The OK handler validates input, may confirm a new
 * category, builds a field dictionary keyed by the same column names used on load, and calls add
 * or update on the store. It sets the result flags and closes only when that call succeeds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Data2;
using DatabaseUpdater;
using Resources;

namespace IxneRen
{
    public class FormFeeClass : FormDialog
    {
        private string rowID;
        private string createdID;
        private IContainer components;
        private RichTextBox addrBox;
        private TextBox nameBox;
        private Label addrLabel;
        private Label nameLabel;
        private CheckBox continueBox;
        private Button cancelButton;
        private Button okButton;
        private Label hintLabel;
        private Label feeLabel;
        private ComboBox feeList;

        public void UncheckContinueBox()
        {
            continueBox.Checked = false;
        }
        /// <summary>
        /// Set only after a successful add, so it stays null after an edit or a cancel.
        /// </summary>
        public string GetCreatedID()
        {
            return createdID;
        }

        public FormFeeClass()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the controls exist first; opType and rowID must be set before Load
        /// reads them.
        /// </summary>
        public FormFeeClass(OpType opType, string rowID) : this()
        {
            this.opType = opType;
            this.rowID = rowID;
        }

        /// <summary>
        /// Queried on each use rather than cached, so readiness can differ between Load and OK.
        /// </summary>
        private static bool CategoriesEnabled()
        {
            return DatabaseMigrator.BookFile.IsSourceReady();
        }

        void FormFeeClass_Load(object sender, EventArgs e)
        {
            DataRow curRow;

            // The hint label and the combo box sit in the same area, so exactly one of them is
            // shown.
            if (CategoriesEnabled())
            {
                hintLabel.Visible = false;
                feeList.DataSource = DatabaseMigrator.Stores.GetNewsCategoryNames();
            }
            else
            {
                feeList.Visible = false;
            }
            switch (opType)
            {
                case OpType.Add:
                    this.Text = StringTable.umiMnrVVBZ(56602);
                    continueBox.Visible = true;
                    break;
                // Every mode other than Add loads the existing row, so rowID must name a row the
                // store can return.
                default:
                    this.Text = StringTable.umiMnrVVBZ(56676);
                    curRow = DatabaseMigrator.Stores.GetItemRow(rowID);
                    nameBox.Text = (curRow[StringTable.umiMnrVVBZ(16532)]).ToString();
                    addrBox.Text = (curRow[StringTable.umiMnrVVBZ(56370)]).ToString();
                    if (CategoriesEnabled())
                    {
                        feeList.Text = (curRow[StringTable.umiMnrVVBZ(49648)]).ToString();
                    }
                    break;
            }
        }

        void feeOKClick(object sender, EventArgs e)
        {
            String newName;
            List<string> baseList;
            Dictionary<string, string> fieldValues;

            if (!FormBase.NotEmpty(nameBox, StringTable.umiMnrVVBZ(16532)))
                return;

            if (CategoriesEnabled())
            {
                if (!FormBase.TrimNotEmpty(feeList, StringTable.umiMnrVVBZ(49648)))
                    return;

                baseList = DatabaseMigrator.Stores.GetNewsCategoryNames();
                newName = (feeList.Text).Trim();
                // A name not yet in the list needs confirmation and then passes a size check. With
                // 9 or more existing names it is refused; with 4 to 8 a second confirmation is
                // asked; with 3 or fewer only the first is asked.
                if (!baseList.Contains(newName))
                {
                    if (MessageBox.Show(StringTable.umiMnrVVBZ(13338) + newName + StringTable.umiMnrVVBZ(64292), StringTable.umiMnrVVBZ(64376), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        feeList.Focus();
                        feeList.Select();
                        return;
                    }
                    if (baseList.Count > 8)
                    {
                        MessageBox.Show(StringTable.umiMnrVVBZ(64390), StringTable.umiMnrVVBZ(64250));
                        feeList.Focus();
                        feeList.Select();
                        return;
                    }
                    if (baseList.Count > 3 && MessageBox.Show(StringTable.umiMnrVVBZ(64422), StringTable.umiMnrVVBZ(41568), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        feeList.Focus();
                        feeList.Select();
                        return;
                    }
                }
            }

            fieldValues = new Dictionary<string, string>();
            // The row ID is sent for both add and update. An add reuses the constructor's ID,
            // which is then refreshed and returned by GetCreatedID.
            fieldValues[StringTable.umiMnrVVBZ(12384)] = rowID;
            fieldValues[StringTable.umiMnrVVBZ(16532)] = (nameBox.Text).Trim();
            fieldValues[StringTable.umiMnrVVBZ(56370)] = (addrBox.Text).Trim();
            // Without categories, a fixed string-table value is stored so the key is always
            // present.
            if (CategoriesEnabled())
                fieldValues[StringTable.umiMnrVVBZ(49648)] = (feeList.Text).Trim();
            else
                fieldValues[StringTable.umiMnrVVBZ(49648)] = StringTable.umiMnrVVBZ(64556);

            switch (opType)
            {
                case OpType.Add:
                    // On failure the dialog stays open with no result flags changed.
                    if (!DatabaseMigrator.Stores.AddNewsItem(fieldValues))
                        return;
                    DatabaseMigrator.FeeBook.RefreshRecord(rowID);
                    createdID = rowID;
                    break;
                default:
                    if (!DatabaseMigrator.Stores.UpdateNewsItem(fieldValues))
                        return;
                    break;
            }
            // The continue box is checked by default and is visible only in Add mode.
            again = continueBox.Checked;
            acted = true;
            customerTriggered = true;
            Close();
        }

        /// <summary>
        /// Cancel sets only customerTriggered, so acted and again keep their earlier values.
        /// </summary>
        void feeCancelClick(object sender, EventArgs e)
        {
            customerTriggered = true;
            Close();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The continue box starts checked but hidden; Load shows it only when adding.
        /// </summary>
        private void InitializeComponent()
        {
            addrBox = new RichTextBox();
            nameBox = new TextBox();
            addrLabel = new Label();
            nameLabel = new Label();
            continueBox = new CheckBox();
            cancelButton = new Button();
            okButton = new Button();
            hintLabel = new Label();
            feeLabel = new Label();
            feeList = new ComboBox();
            SuspendLayout();
            //
            // addrBox
            //
            addrBox.AcceptsTab = true;
            addrBox.Location = new Point(92, 101);
            addrBox.Name = StringTable.umiMnrVVBZ(64660);
            addrBox.Size = new Size(197, 106);
            addrBox.TabIndex = 9;
            addrBox.Text = "";
            //
            // nameBox
            //
            nameBox.Location = new Point(92, 21);
            nameBox.Name = StringTable.umiMnrVVBZ(50478);
            nameBox.Size = new Size(197, 20);
            nameBox.TabIndex = 8;
            //
            // addrLabel
            //
            addrLabel.AutoSize = true;
            addrLabel.Location = new Point(35, 145);
            addrLabel.Name = StringTable.umiMnrVVBZ(8344);
            addrLabel.Size = new Size(31, 13);
            addrLabel.TabIndex = 14;
            addrLabel.Text = StringTable.umiMnrVVBZ(56370);
            //
            // nameLabel
            //
            nameLabel.AutoSize = true;
            nameLabel.Location = new Point(35, 24);
            nameLabel.Name = StringTable.umiMnrVVBZ(8288);
            nameLabel.Size = new Size(31, 13);
            nameLabel.TabIndex = 13;
            nameLabel.Text = StringTable.umiMnrVVBZ(16532);
            //
            // continueBox
            //
            continueBox.AutoSize = true;
            continueBox.Checked = true;
            continueBox.CheckState = CheckState.Checked;
            continueBox.Location = new Point(17, 275);
            continueBox.Name = StringTable.umiMnrVVBZ(64612);
            continueBox.Size = new Size(74, 17);
            continueBox.TabIndex = 10;
            continueBox.Text = StringTable.umiMnrVVBZ(64648);
            continueBox.UseVisualStyleBackColor = true;
            continueBox.Visible = false;
            //
            // cancelButton
            //
            cancelButton.Location = new Point(197, 237);
            cancelButton.Name = StringTable.umiMnrVVBZ(8414);
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 12;
            cancelButton.Text = StringTable.umiMnrVVBZ(50442);
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(feeCancelClick);
            //
            // okButton
            //
            okButton.Location = new Point(56, 237);
            okButton.Name = StringTable.umiMnrVVBZ(50450);
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 11;
            okButton.Text = StringTable.umiMnrVVBZ(50470);
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(feeOKClick);
            //
            // hintLabel
            //
            hintLabel.Location = new Point(89, 57);
            hintLabel.Name = StringTable.umiMnrVVBZ(64724);
            hintLabel.Size = new Size(200, 27);
            hintLabel.TabIndex = 16;
            hintLabel.Text = StringTable.umiMnrVVBZ(64758);
            //
            // feeLabel
            //
            feeLabel.AutoSize = true;
            feeLabel.Location = new Point(11, 65);
            feeLabel.Name = StringTable.umiMnrVVBZ(8458);
            feeLabel.Size = new Size(55, 13);
            feeLabel.TabIndex = 15;
            feeLabel.Text = StringTable.umiMnrVVBZ(49648);
            //
            // feeList
            //
            feeList.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            feeList.AutoCompleteSource = AutoCompleteSource.ListItems;
            feeList.FormattingEnabled = true;
            feeList.Location = new Point(92, 62);
            feeList.Name = StringTable.umiMnrVVBZ(64698);
            feeList.Size = new Size(197, 21);
            feeList.TabIndex = 17;
            //
            // FormFeeClass
            //
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(327, 307);
            Controls.Add(feeList);
            Controls.Add(hintLabel);
            Controls.Add(feeLabel);
            Controls.Add(addrBox);
            Controls.Add(nameBox);
            Controls.Add(addrLabel);
            Controls.Add(nameLabel);
            Controls.Add(continueBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Name = StringTable.umiMnrVVBZ(85096);
            Text = StringTable.umiMnrVVBZ(85096);
            Load += new EventHandler(FormFeeClass_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
