using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRen
{
    public partial class FormFlowCash : FormDialog
    {
        /// <summary>
        /// Builds all controls; layouts suspended until every child is placed and parented.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveButton = new Button();
            this.confirmButton = new Button();
            this.dateLabel = new Label();
            this.DueDatePicker = new DateTimePicker();
            this.unitLabel = new Label();
            this.DirectionCombo = new ComboBox();
            this.totalLabel = new Label();
            this.categoryLabel = new Label();
            this.categoryCombo = new ComboBox();
            this.printCheckBox = new CheckBox();
            this.amountTextBox = new TextBox();
            this.noteLabel = new Label();
            this.AmountTextBox = new TextBox();
            this.typeLabel = new Label();
            this.paymentMethodCombo = new ComboBox();
            this.browseButton = new Button();
            this.IncludeTaxCheck = new CheckBox();
            this.ConfirmCheck = new CheckBox();
            this.ApplyFeeCheck = new CheckBox();
            this.RepeatCheck = new CheckBox();
            this.optionsGroupBox = new GroupBox();
            this.cashInRadio = new RadioButton();
            this.cashOutRadio = new RadioButton();
            this.detailGroupBox = new GroupBox();
            this.helpLinkLabel = new LinkLabel();
            this.ItemCombo = new ComboBox();
            this.buttonPanel = new Panel();
            this.logoPictureBox = new PictureBox();
            this.ReferenceTextBox = new TextBox();
            this.NameTextBox = new TextBox();
            this.ContactTextBox = new TextBox();
            this.contactLabel = new Label();
            this.nameLabel = new Label();
            this.referenceLabel = new Label();
            this.currencyLabel = new Label();
            this.StartDatePicker = new DateTimePicker();
            this.timeLabel = new Label();
            this.fileDialog = new OpenFileDialog();
            this.radioButtonHtmlJpeg = new RadioButton();
            this.radioButtonHtml = new RadioButton();
            this.optionsPanel = new Panel();
            this.PrintReceiptCheck = new CheckBox();
            this.optionsGroupBox.SuspendLayout();
            this.detailGroupBox.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            ((ISupportInitialize)this.logoPictureBox).BeginInit();
            this.optionsPanel.SuspendLayout();
            this.SuspendLayout();

            this.saveButton.Location = new Point(213, 652);
            this.saveButton.Name = Resources.StringTable.GetString(50450);
            this.saveButton.Size = new Size(75, 23);
            this.saveButton.TabIndex = 25;
            this.saveButton.Text = Resources.StringTable.GetString(50470);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.UpdateFormState);

            this.confirmButton.Location = new Point(470, 652);
            this.confirmButton.Name = Resources.StringTable.GetString(85042);
            this.confirmButton.Size = new Size(75, 23);
            this.confirmButton.TabIndex = 26;
            this.confirmButton.Text = Resources.StringTable.GetString(50442);
            this.confirmButton.UseVisualStyleBackColor = true;
            this.confirmButton.Click += new EventHandler(this.OnCustomerChanged);

            this.dateLabel.AutoSize = true;
            this.dateLabel.Location = new Point(28, 33);
            this.dateLabel.Name = Resources.StringTable.GetString(8288);
            this.dateLabel.Size = new Size(31, 13);
            this.dateLabel.TabIndex = 1;
            this.dateLabel.Text = Resources.StringTable.GetString(14154);

            this.DueDatePicker.CustomFormat = Resources.StringTable.GetString(50504);
            this.DueDatePicker.Format = DateTimePickerFormat.Custom;
            this.DueDatePicker.Location = new Point(89, 29);
            this.DueDatePicker.Name = Resources.StringTable.GetString(53482);
            this.DueDatePicker.Size = new Size(130, 20);
            this.DueDatePicker.TabIndex = 1;

            this.unitLabel.AutoSize = true;
            this.unitLabel.Location = new Point(244, 33);
            this.unitLabel.Name = Resources.StringTable.GetString(8344);
            this.unitLabel.Size = new Size(55, 13);
            this.unitLabel.TabIndex = 3;
            this.unitLabel.Text = Resources.StringTable.GetString(41318);

            this.DirectionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DirectionCombo.FormattingEnabled = true;
            this.DirectionCombo.Location = new Point(305, 30);
            this.DirectionCombo.Name = Resources.StringTable.GetString(86732);
            this.DirectionCombo.Size = new Size(121, 21);
            this.DirectionCombo.TabIndex = 2;
            this.DirectionCombo.SelectedIndexChanged += new EventHandler(this.UpdateEmailFieldSafely);

            this.totalLabel.AutoSize = true;
            this.totalLabel.Location = new Point(319, 23);
            this.totalLabel.Name = Resources.StringTable.GetString(8458);
            this.totalLabel.Size = new Size(31, 13);
            this.totalLabel.TabIndex = 1;
            this.totalLabel.Text = Resources.StringTable.GetString(16660);

            this.categoryLabel.AutoSize = true;
            this.categoryLabel.Location = new Point(467, 33);
            this.categoryLabel.Name = Resources.StringTable.GetString(8530);
            this.categoryLabel.Size = new Size(55, 13);
            this.categoryLabel.TabIndex = 1;
            this.categoryLabel.Text = Resources.StringTable.GetString(41682);

            this.categoryCombo.FormattingEnabled = true;
            this.categoryCombo.Location = new Point(528, 30);
            this.categoryCombo.Name = Resources.StringTable.GetString(86760);
            this.categoryCombo.Size = new Size(121, 21);
            this.categoryCombo.TabIndex = 3;

            this.printCheckBox.AutoSize = true;
            this.printCheckBox.Location = new Point(528, 57);
            this.printCheckBox.Name = Resources.StringTable.GetString(86794);
            this.printCheckBox.Size = new Size(98, 17);
            this.printCheckBox.TabIndex = 4;
            this.printCheckBox.Text = Resources.StringTable.GetString(86824);
            this.printCheckBox.UseVisualStyleBackColor = true;
            this.printCheckBox.CheckedChanged += new EventHandler(this.OnCashTypeChanged);

            this.amountTextBox.ImeMode = ImeMode.Disable;
            this.amountTextBox.Location = new Point(380, 20);
            this.amountTextBox.Name = Resources.StringTable.GetString(65338);
            this.amountTextBox.Size = new Size(152, 20);
            this.amountTextBox.TabIndex = 2;
            this.amountTextBox.TextChanged += new EventHandler(this.OnAmountValidated);

            this.noteLabel.AutoSize = true;
            this.noteLabel.Location = new Point(28, 579);
            this.noteLabel.Name = Resources.StringTable.GetString(50650);
            this.noteLabel.Size = new Size(31, 13);
            this.noteLabel.TabIndex = 1;
            this.noteLabel.Text = Resources.StringTable.GetString(20656);

            this.AmountTextBox.Location = new Point(89, 576);
            this.AmountTextBox.Name = Resources.StringTable.GetString(65314);
            this.AmountTextBox.Size = new Size(560, 20);
            this.AmountTextBox.TabIndex = 20;

            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new Point(19, 22);
            this.typeLabel.Name = Resources.StringTable.GetString(50710);
            this.typeLabel.Size = new Size(55, 13);
            this.typeLabel.TabIndex = 1;
            this.typeLabel.Text = Resources.StringTable.GetString(41370);

            this.paymentMethodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.paymentMethodCombo.FormattingEnabled = true;
            this.paymentMethodCombo.Location = new Point(80, 19);
            this.paymentMethodCombo.Name = Resources.StringTable.GetString(85316);
            this.paymentMethodCombo.Size = new Size(130, 21);
            this.paymentMethodCombo.TabIndex = 5;

            this.browseButton.Location = new Point(217, 18);
            this.browseButton.Name = Resources.StringTable.GetString(85182);
            this.browseButton.Size = new Size(15, 23);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = Resources.StringTable.GetString(85222);
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new EventHandler(this.OnAddNewClicked);

            this.IncludeTaxCheck.AutoSize = true;
            this.IncludeTaxCheck.Enabled = false;
            this.IncludeTaxCheck.Location = new Point(202, 614);
            this.IncludeTaxCheck.Name = Resources.StringTable.GetString(75420);
            this.IncludeTaxCheck.Size = new Size(86, 17);
            this.IncludeTaxCheck.TabIndex = 22;
            this.IncludeTaxCheck.Text = Resources.StringTable.GetString(85830);
            this.IncludeTaxCheck.UseVisualStyleBackColor = true;

            this.ConfirmCheck.AutoSize = true;
            this.ConfirmCheck.Location = new Point(31, 614);
            this.ConfirmCheck.Name = Resources.StringTable.GetString(85772);
            this.ConfirmCheck.Size = new Size(110, 17);
            this.ConfirmCheck.TabIndex = 21;
            this.ConfirmCheck.Text = Resources.StringTable.GetString(86840);
            this.ConfirmCheck.UseVisualStyleBackColor = true;
            this.ConfirmCheck.CheckedChanged += new EventHandler(this.OnOptionsChanged);

            this.ApplyFeeCheck.AutoSize = true;
            this.ApplyFeeCheck.Enabled = false;
            this.ApplyFeeCheck.Location = new Point(321, 614);
            this.ApplyFeeCheck.Name = Resources.StringTable.GetString(85844);
            this.ApplyFeeCheck.Size = new Size(177, 17);
            this.ApplyFeeCheck.TabIndex = 23;
            this.ApplyFeeCheck.Text = Resources.StringTable.GetString(86858);
            this.ApplyFeeCheck.UseVisualStyleBackColor = true;
            this.ApplyFeeCheck.CheckedChanged += new EventHandler(this.ApplyFeeCheck_CheckedChanged);

            this.RepeatCheck.AutoSize = true;
            this.RepeatCheck.Location = new Point(12, 661);
            this.RepeatCheck.Name = Resources.StringTable.GetString(64612);
            this.RepeatCheck.Size = new Size(74, 17);
            this.RepeatCheck.TabIndex = 24;
            this.RepeatCheck.Text = Resources.StringTable.GetString(86898);
            this.RepeatCheck.UseVisualStyleBackColor = true;

            this.optionsGroupBox.Controls.Add(this.paymentMethodCombo);
            this.optionsGroupBox.Controls.Add(this.typeLabel);
            this.optionsGroupBox.Controls.Add(this.browseButton);
            this.optionsGroupBox.Controls.Add(this.amountTextBox);
            this.optionsGroupBox.Controls.Add(this.totalLabel);
            this.optionsGroupBox.Location = new Point(31, 88);
            this.optionsGroupBox.Name = Resources.StringTable.GetString(86910);
            this.optionsGroupBox.Size = new Size(618, 55);
            this.optionsGroupBox.TabIndex = 6;
            this.optionsGroupBox.TabStop = false;

            this.cashInRadio.AutoSize = true;
            this.cashInRadio.Checked = true;
            this.cashInRadio.Location = new Point(32, 65);
            this.cashInRadio.Name = Resources.StringTable.GetString(86946);
            this.cashInRadio.Size = new Size(97, 17);
            this.cashInRadio.TabIndex = 5;
            this.cashInRadio.TabStop = true;
            this.cashInRadio.Text = Resources.StringTable.GetString(86988);
            this.cashInRadio.UseVisualStyleBackColor = true;
            this.cashInRadio.CheckedChanged += new EventHandler(this.OnRadioSelectionChanged);

            this.cashOutRadio.AutoSize = true;
            this.cashOutRadio.Location = new Point(32, 149);
            this.cashOutRadio.Name = Resources.StringTable.GetString(87004);
            this.cashOutRadio.Size = new Size(73, 17);
            this.cashOutRadio.TabIndex = 7;
            this.cashOutRadio.Text = Resources.StringTable.GetString(87040);
            this.cashOutRadio.UseVisualStyleBackColor = true;

            this.detailGroupBox.Controls.Add(this.helpLinkLabel);
            this.detailGroupBox.Controls.Add(this.ItemCombo);
            this.detailGroupBox.Controls.Add(this.buttonPanel);
            this.detailGroupBox.Controls.Add(this.ReferenceTextBox);
            this.detailGroupBox.Controls.Add(this.NameTextBox);
            this.detailGroupBox.Controls.Add(this.ContactTextBox);
            this.detailGroupBox.Controls.Add(this.contactLabel);
            this.detailGroupBox.Controls.Add(this.nameLabel);
            this.detailGroupBox.Controls.Add(this.referenceLabel);
            this.detailGroupBox.Controls.Add(this.currencyLabel);
            this.detailGroupBox.Controls.Add(this.StartDatePicker);
            this.detailGroupBox.Controls.Add(this.timeLabel);
            this.detailGroupBox.Location = new Point(31, 173);
            this.detailGroupBox.Name = Resources.StringTable.GetString(87052);
            this.detailGroupBox.Size = new Size(618, 387);
            this.detailGroupBox.TabIndex = 8;
            this.detailGroupBox.TabStop = false;
            this.detailGroupBox.Text = Resources.StringTable.GetString(87082);

            this.helpLinkLabel.AutoSize = true;
            this.helpLinkLabel.Location = new Point(15, 111);
            this.helpLinkLabel.Name = Resources.StringTable.GetString(87100);
            this.helpLinkLabel.Size = new Size(218, 13);
            this.helpLinkLabel.TabIndex = 5;
            this.helpLinkLabel.TabStop = true;
            this.helpLinkLabel.Text = Resources.StringTable.GetString(87130);
            this.helpLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnBrowseLinkClicked);

            this.ItemCombo.DropDownStyle = ComboBoxStyle.Simple;
            this.ItemCombo.FormattingEnabled = true;
            this.ItemCombo.Location = new Point(77, 28);
            this.ItemCombo.Name = Resources.StringTable.GetString(87176);
            this.ItemCombo.Size = new Size(111, 21);
            this.ItemCombo.TabIndex = 0;
            this.ItemCombo.SelectedIndexChanged += new EventHandler(this.OnComboSelectionChanged);

            this.buttonPanel.Controls.Add(this.logoPictureBox);
            this.buttonPanel.Location = new Point(22, 137);
            this.buttonPanel.Name = Resources.StringTable.GetString(87214);
            this.buttonPanel.Size = new Size(573, 230);
            this.buttonPanel.TabIndex = 9;

            this.logoPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.logoPictureBox.Location = new Point(3, 3);
            this.logoPictureBox.Name = Resources.StringTable.GetString(8218);
            this.logoPictureBox.Size = new Size(567, 224);
            this.logoPictureBox.TabIndex = 0;
            this.logoPictureBox.TabStop = false;

            this.ReferenceTextBox.ImeMode = ImeMode.Disable;
            this.ReferenceTextBox.Location = new Point(507, 29);
            this.ReferenceTextBox.Name = Resources.StringTable.GetString(87234);
            this.ReferenceTextBox.Size = new Size(88, 20);
            this.ReferenceTextBox.TabIndex = 2;

            this.NameTextBox.ImeMode = ImeMode.Disable;
            this.NameTextBox.Location = new Point(265, 29);
            this.NameTextBox.Name = Resources.StringTable.GetString(87272);
            this.NameTextBox.Size = new Size(163, 20);
            this.NameTextBox.TabIndex = 1;

            this.ContactTextBox.Location = new Point(265, 70);
            this.ContactTextBox.Name = Resources.StringTable.GetString(87304);
            this.ContactTextBox.Size = new Size(330, 20);
            this.ContactTextBox.TabIndex = 4;

            this.contactLabel.AutoSize = true;
            this.contactLabel.Location = new Point(228, 74);
            this.contactLabel.Name = Resources.StringTable.GetString(62286);
            this.contactLabel.Size = new Size(31, 13);
            this.contactLabel.TabIndex = 1;
            this.contactLabel.Text = Resources.StringTable.GetString(54866);

            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(228, 31);
            this.nameLabel.Name = Resources.StringTable.GetString(62496);
            this.nameLabel.Size = new Size(31, 13);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = Resources.StringTable.GetString(87344);

            this.referenceLabel.AutoSize = true;
            this.referenceLabel.Location = new Point(456, 32);
            this.referenceLabel.Name = Resources.StringTable.GetString(62426);
            this.referenceLabel.Size = new Size(35, 13);
            this.referenceLabel.TabIndex = 1;
            this.referenceLabel.Text = Resources.StringTable.GetString(87352);

            this.currencyLabel.AutoSize = true;
            this.currencyLabel.Location = new Point(19, 32);
            this.currencyLabel.Name = Resources.StringTable.GetString(62568);
            this.currencyLabel.Size = new Size(35, 13);
            this.currencyLabel.TabIndex = 1;
            this.currencyLabel.Text = Resources.StringTable.GetString(87362);

            this.StartDatePicker.CustomFormat = Resources.StringTable.GetString(50504);
            this.StartDatePicker.Format = DateTimePickerFormat.Custom;
            this.StartDatePicker.Location = new Point(77, 67);
            this.StartDatePicker.Name = Resources.StringTable.GetString(87372);
            this.StartDatePicker.Size = new Size(130, 20);
            this.StartDatePicker.TabIndex = 3;

            this.timeLabel.AutoSize = true;
            this.timeLabel.Location = new Point(15, 73);
            this.timeLabel.Name = Resources.StringTable.GetString(62356);
            this.timeLabel.Size = new Size(47, 13);
            this.timeLabel.TabIndex = 1;
            this.timeLabel.Text = Resources.StringTable.GetString(87422);

            this.fileDialog.FileName = Resources.StringTable.GetString(70356);

            this.radioButtonHtmlJpeg.AutoSize = true;
            this.radioButtonHtmlJpeg.Checked = true;
            this.radioButtonHtmlJpeg.Enabled = false;
            this.radioButtonHtmlJpeg.Font = new Font(Resources.StringTable.GetString(8244), 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.radioButtonHtmlJpeg.Location = new Point(68, 3);
            this.radioButtonHtmlJpeg.Name = Resources.StringTable.GetString(85918);
            this.radioButtonHtmlJpeg.Size = new Size(86, 16);
            this.radioButtonHtmlJpeg.TabIndex = 45;
            this.radioButtonHtmlJpeg.TabStop = true;
            this.radioButtonHtmlJpeg.Text = Resources.StringTable.GetString(85960);
            this.radioButtonHtmlJpeg.UseVisualStyleBackColor = true;

            this.radioButtonHtml.AutoSize = true;
            this.radioButtonHtml.Enabled = false;
            this.radioButtonHtml.Font = new Font(Resources.StringTable.GetString(8244), 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.radioButtonHtml.Location = new Point(3, 3);
            this.radioButtonHtml.Name = Resources.StringTable.GetString(85978);
            this.radioButtonHtml.Size = new Size(59, 16);
            this.radioButtonHtml.TabIndex = 44;
            this.radioButtonHtml.Text = Resources.StringTable.GetString(86012);
            this.radioButtonHtml.UseVisualStyleBackColor = true;

            this.optionsPanel.Controls.Add(this.radioButtonHtmlJpeg);
            this.optionsPanel.Controls.Add(this.radioButtonHtml);
            this.optionsPanel.Location = new Point(32, 631);
            this.optionsPanel.Name = Resources.StringTable.GetString(52400);
            this.optionsPanel.Size = new Size(164, 22);
            this.optionsPanel.TabIndex = 1;

            this.PrintReceiptCheck.AutoSize = true;
            this.PrintReceiptCheck.Enabled = false;
            this.PrintReceiptCheck.Location = new Point(528, 614);
            this.PrintReceiptCheck.Name = Resources.StringTable.GetString(86024);
            this.PrintReceiptCheck.Size = new Size(98, 17);
            this.PrintReceiptCheck.TabIndex = 27;
            this.PrintReceiptCheck.Text = Resources.StringTable.GetString(86064);
            this.PrintReceiptCheck.UseVisualStyleBackColor = true;

            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(692, 692);
            this.Controls.Add(this.PrintReceiptCheck);
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.cashOutRadio);
            this.Controls.Add(this.detailGroupBox);
            this.Controls.Add(this.optionsGroupBox);
            this.Controls.Add(this.cashInRadio);
            this.Controls.Add(this.RepeatCheck);
            this.Controls.Add(this.ApplyFeeCheck);
            this.Controls.Add(this.IncludeTaxCheck);
            this.Controls.Add(this.ConfirmCheck);
            this.Controls.Add(this.AmountTextBox);
            this.Controls.Add(this.printCheckBox);
            this.Controls.Add(this.categoryCombo);
            this.Controls.Add(this.DirectionCombo);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.DueDatePicker);
            this.Controls.Add(this.categoryLabel);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.confirmButton);
            this.Controls.Add(this.saveButton);
            this.Name = Resources.StringTable.GetString(87434);
            this.Text = Resources.StringTable.GetString(87434);
            this.Load += new EventHandler(this.RefreshCashForm);
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            this.detailGroupBox.ResumeLayout(false);
            this.detailGroupBox.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            ((ISupportInitialize)this.logoPictureBox).EndInit();
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
