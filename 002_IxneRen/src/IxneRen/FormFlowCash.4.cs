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
            this.SaveButton = new Button();
            this.CloseButton = new Button();
            this.DueDateLabel = new Label();
            this.DueDatePicker = new DateTimePicker();
            this.DirectionLabel = new Label();
            this.DirectionCombo = new ComboBox();
            this.FilterLabel = new Label();
            this.CategoryLabel = new Label();
            this.CategoryCombo = new ComboBox();
            this.OptionCheck = new CheckBox();
            this.FilterTextBox = new TextBox();
            this.AmountLabel = new Label();
            this.AmountTextBox = new TextBox();
            this.AccountLabel = new Label();
            this.AccountCombo = new ComboBox();
            this.AccountButton = new Button();
            this.IncludeTaxCheck = new CheckBox();
            this.ConfirmCheck = new CheckBox();
            this.ApplyFeeCheck = new CheckBox();
            this.RepeatCheck = new CheckBox();
            this.OptionsGroupBox = new GroupBox();
            this.OptionsRadio = new RadioButton();
            this.DetailsRadio = new RadioButton();
            this.DetailsGroupBox = new GroupBox();
            this.ImageLinkLabel = new LinkLabel();
            this.ItemCombo = new ComboBox();
            this.ImagePanel = new Panel();
            this.ImagePictureBox = new PictureBox();
            this.ReferenceTextBox = new TextBox();
            this.NameTextBox = new TextBox();
            this.ContactTextBox = new TextBox();
            this.ContactLabel = new Label();
            this.NameLabel = new Label();
            this.ReferenceLabel = new Label();
            this.ItemLabel = new Label();
            this.StartDatePicker = new DateTimePicker();
            this.StartDateLabel = new Label();
            this.OpenImageDialog = new OpenFileDialog();
            this.radioButtonHtmlJpeg = new RadioButton();
            this.radioButtonHtml = new RadioButton();
            this.FormatPanel = new Panel();
            this.PrintReceiptCheck = new CheckBox();
            this.OptionsGroupBox.SuspendLayout();
            this.DetailsGroupBox.SuspendLayout();
            this.ImagePanel.SuspendLayout();
            ((ISupportInitialize)this.ImagePictureBox).BeginInit();
            this.FormatPanel.SuspendLayout();
            this.SuspendLayout();

            this.SaveButton.Location = new Point(213, 652);
            this.SaveButton.Name = Resources.StringTable.GetString(50450);
            this.SaveButton.Size = new Size(75, 23);
            this.SaveButton.TabIndex = 25;
            this.SaveButton.Text = Resources.StringTable.GetString(50470);
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new EventHandler(this.SaveButton_Click);

            this.CloseButton.Location = new Point(470, 652);
            this.CloseButton.Name = Resources.StringTable.GetString(85042);
            this.CloseButton.Size = new Size(75, 23);
            this.CloseButton.TabIndex = 26;
            this.CloseButton.Text = Resources.StringTable.GetString(50442);
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);

            this.DueDateLabel.AutoSize = true;
            this.DueDateLabel.Location = new Point(28, 33);
            this.DueDateLabel.Name = Resources.StringTable.GetString(8288);
            this.DueDateLabel.Size = new Size(31, 13);
            this.DueDateLabel.TabIndex = 1;
            this.DueDateLabel.Text = Resources.StringTable.GetString(14154);

            this.DueDatePicker.CustomFormat = Resources.StringTable.GetString(50504);
            this.DueDatePicker.Format = DateTimePickerFormat.Custom;
            this.DueDatePicker.Location = new Point(89, 29);
            this.DueDatePicker.Name = Resources.StringTable.GetString(53482);
            this.DueDatePicker.Size = new Size(130, 20);
            this.DueDatePicker.TabIndex = 1;

            this.DirectionLabel.AutoSize = true;
            this.DirectionLabel.Location = new Point(244, 33);
            this.DirectionLabel.Name = Resources.StringTable.GetString(8344);
            this.DirectionLabel.Size = new Size(55, 13);
            this.DirectionLabel.TabIndex = 3;
            this.DirectionLabel.Text = Resources.StringTable.GetString(41318);

            this.DirectionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DirectionCombo.FormattingEnabled = true;
            this.DirectionCombo.Location = new Point(305, 30);
            this.DirectionCombo.Name = Resources.StringTable.GetString(86732);
            this.DirectionCombo.Size = new Size(121, 21);
            this.DirectionCombo.TabIndex = 2;
            this.DirectionCombo.SelectedIndexChanged += new EventHandler(this.DirectionCombo_SelectedIndexChanged);

            this.FilterLabel.AutoSize = true;
            this.FilterLabel.Location = new Point(319, 23);
            this.FilterLabel.Name = Resources.StringTable.GetString(8458);
            this.FilterLabel.Size = new Size(31, 13);
            this.FilterLabel.TabIndex = 1;
            this.FilterLabel.Text = Resources.StringTable.GetString(16660);

            this.CategoryLabel.AutoSize = true;
            this.CategoryLabel.Location = new Point(467, 33);
            this.CategoryLabel.Name = Resources.StringTable.GetString(8530);
            this.CategoryLabel.Size = new Size(55, 13);
            this.CategoryLabel.TabIndex = 1;
            this.CategoryLabel.Text = Resources.StringTable.GetString(41682);

            this.CategoryCombo.FormattingEnabled = true;
            this.CategoryCombo.Location = new Point(528, 30);
            this.CategoryCombo.Name = Resources.StringTable.GetString(86760);
            this.CategoryCombo.Size = new Size(121, 21);
            this.CategoryCombo.TabIndex = 3;

            this.OptionCheck.AutoSize = true;
            this.OptionCheck.Location = new Point(528, 57);
            this.OptionCheck.Name = Resources.StringTable.GetString(86794);
            this.OptionCheck.Size = new Size(98, 17);
            this.OptionCheck.TabIndex = 4;
            this.OptionCheck.Text = Resources.StringTable.GetString(86824);
            this.OptionCheck.UseVisualStyleBackColor = true;
            this.OptionCheck.CheckedChanged += new EventHandler(this.OptionCheck_CheckedChanged);

            this.FilterTextBox.ImeMode = ImeMode.Disable;
            this.FilterTextBox.Location = new Point(380, 20);
            this.FilterTextBox.Name = Resources.StringTable.GetString(65338);
            this.FilterTextBox.Size = new Size(152, 20);
            this.FilterTextBox.TabIndex = 2;
            this.FilterTextBox.TextChanged += new EventHandler(this.FilterTextBox_TextChanged);

            this.AmountLabel.AutoSize = true;
            this.AmountLabel.Location = new Point(28, 579);
            this.AmountLabel.Name = Resources.StringTable.GetString(50650);
            this.AmountLabel.Size = new Size(31, 13);
            this.AmountLabel.TabIndex = 1;
            this.AmountLabel.Text = Resources.StringTable.GetString(20656);

            this.AmountTextBox.Location = new Point(89, 576);
            this.AmountTextBox.Name = Resources.StringTable.GetString(65314);
            this.AmountTextBox.Size = new Size(560, 20);
            this.AmountTextBox.TabIndex = 20;

            this.AccountLabel.AutoSize = true;
            this.AccountLabel.Location = new Point(19, 22);
            this.AccountLabel.Name = Resources.StringTable.GetString(50710);
            this.AccountLabel.Size = new Size(55, 13);
            this.AccountLabel.TabIndex = 1;
            this.AccountLabel.Text = Resources.StringTable.GetString(41370);

            this.AccountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AccountCombo.FormattingEnabled = true;
            this.AccountCombo.Location = new Point(80, 19);
            this.AccountCombo.Name = Resources.StringTable.GetString(85316);
            this.AccountCombo.Size = new Size(130, 21);
            this.AccountCombo.TabIndex = 5;

            this.AccountButton.Location = new Point(217, 18);
            this.AccountButton.Name = Resources.StringTable.GetString(85182);
            this.AccountButton.Size = new Size(15, 23);
            this.AccountButton.TabIndex = 6;
            this.AccountButton.Text = Resources.StringTable.GetString(85222);
            this.AccountButton.UseVisualStyleBackColor = true;
            this.AccountButton.Click += new EventHandler(this.AccountButton_Click);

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
            this.ConfirmCheck.CheckedChanged += new EventHandler(this.ConfirmCheck_CheckedChanged);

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

            this.OptionsGroupBox.Controls.Add(this.AccountCombo);
            this.OptionsGroupBox.Controls.Add(this.AccountLabel);
            this.OptionsGroupBox.Controls.Add(this.AccountButton);
            this.OptionsGroupBox.Controls.Add(this.FilterTextBox);
            this.OptionsGroupBox.Controls.Add(this.FilterLabel);
            this.OptionsGroupBox.Location = new Point(31, 88);
            this.OptionsGroupBox.Name = Resources.StringTable.GetString(86910);
            this.OptionsGroupBox.Size = new Size(618, 55);
            this.OptionsGroupBox.TabIndex = 6;
            this.OptionsGroupBox.TabStop = false;

            this.OptionsRadio.AutoSize = true;
            this.OptionsRadio.Checked = true;
            this.OptionsRadio.Location = new Point(32, 65);
            this.OptionsRadio.Name = Resources.StringTable.GetString(86946);
            this.OptionsRadio.Size = new Size(97, 17);
            this.OptionsRadio.TabIndex = 5;
            this.OptionsRadio.TabStop = true;
            this.OptionsRadio.Text = Resources.StringTable.GetString(86988);
            this.OptionsRadio.UseVisualStyleBackColor = true;
            this.OptionsRadio.CheckedChanged += new EventHandler(this.OptionsRadio_CheckedChanged);

            this.DetailsRadio.AutoSize = true;
            this.DetailsRadio.Location = new Point(32, 149);
            this.DetailsRadio.Name = Resources.StringTable.GetString(87004);
            this.DetailsRadio.Size = new Size(73, 17);
            this.DetailsRadio.TabIndex = 7;
            this.DetailsRadio.Text = Resources.StringTable.GetString(87040);
            this.DetailsRadio.UseVisualStyleBackColor = true;

            this.DetailsGroupBox.Controls.Add(this.ImageLinkLabel);
            this.DetailsGroupBox.Controls.Add(this.ItemCombo);
            this.DetailsGroupBox.Controls.Add(this.ImagePanel);
            this.DetailsGroupBox.Controls.Add(this.ReferenceTextBox);
            this.DetailsGroupBox.Controls.Add(this.NameTextBox);
            this.DetailsGroupBox.Controls.Add(this.ContactTextBox);
            this.DetailsGroupBox.Controls.Add(this.ContactLabel);
            this.DetailsGroupBox.Controls.Add(this.NameLabel);
            this.DetailsGroupBox.Controls.Add(this.ReferenceLabel);
            this.DetailsGroupBox.Controls.Add(this.ItemLabel);
            this.DetailsGroupBox.Controls.Add(this.StartDatePicker);
            this.DetailsGroupBox.Controls.Add(this.StartDateLabel);
            this.DetailsGroupBox.Location = new Point(31, 173);
            this.DetailsGroupBox.Name = Resources.StringTable.GetString(87052);
            this.DetailsGroupBox.Size = new Size(618, 387);
            this.DetailsGroupBox.TabIndex = 8;
            this.DetailsGroupBox.TabStop = false;
            this.DetailsGroupBox.Text = Resources.StringTable.GetString(87082);

            this.ImageLinkLabel.AutoSize = true;
            this.ImageLinkLabel.Location = new Point(15, 111);
            this.ImageLinkLabel.Name = Resources.StringTable.GetString(87100);
            this.ImageLinkLabel.Size = new Size(218, 13);
            this.ImageLinkLabel.TabIndex = 5;
            this.ImageLinkLabel.TabStop = true;
            this.ImageLinkLabel.Text = Resources.StringTable.GetString(87130);
            this.ImageLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ImageLinkLabel_LinkClicked);

            this.ItemCombo.DropDownStyle = ComboBoxStyle.Simple;
            this.ItemCombo.FormattingEnabled = true;
            this.ItemCombo.Location = new Point(77, 28);
            this.ItemCombo.Name = Resources.StringTable.GetString(87176);
            this.ItemCombo.Size = new Size(111, 21);
            this.ItemCombo.TabIndex = 0;
            this.ItemCombo.TextUpdate += new EventHandler(this.ItemCombo_TextUpdate);

            this.ImagePanel.Controls.Add(this.ImagePictureBox);
            this.ImagePanel.Location = new Point(22, 137);
            this.ImagePanel.Name = Resources.StringTable.GetString(87214);
            this.ImagePanel.Size = new Size(573, 230);
            this.ImagePanel.TabIndex = 9;

            this.ImagePictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.ImagePictureBox.Location = new Point(3, 3);
            this.ImagePictureBox.Name = Resources.StringTable.GetString(8218);
            this.ImagePictureBox.Size = new Size(567, 224);
            this.ImagePictureBox.TabIndex = 0;
            this.ImagePictureBox.TabStop = false;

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

            this.ContactLabel.AutoSize = true;
            this.ContactLabel.Location = new Point(228, 74);
            this.ContactLabel.Name = Resources.StringTable.GetString(62286);
            this.ContactLabel.Size = new Size(31, 13);
            this.ContactLabel.TabIndex = 1;
            this.ContactLabel.Text = Resources.StringTable.GetString(54866);

            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new Point(228, 31);
            this.NameLabel.Name = Resources.StringTable.GetString(62496);
            this.NameLabel.Size = new Size(31, 13);
            this.NameLabel.TabIndex = 1;
            this.NameLabel.Text = Resources.StringTable.GetString(87344);

            this.ReferenceLabel.AutoSize = true;
            this.ReferenceLabel.Location = new Point(456, 32);
            this.ReferenceLabel.Name = Resources.StringTable.GetString(62426);
            this.ReferenceLabel.Size = new Size(35, 13);
            this.ReferenceLabel.TabIndex = 1;
            this.ReferenceLabel.Text = Resources.StringTable.GetString(87352);

            this.ItemLabel.AutoSize = true;
            this.ItemLabel.Location = new Point(19, 32);
            this.ItemLabel.Name = Resources.StringTable.GetString(62568);
            this.ItemLabel.Size = new Size(35, 13);
            this.ItemLabel.TabIndex = 1;
            this.ItemLabel.Text = Resources.StringTable.GetString(87362);

            this.StartDatePicker.CustomFormat = Resources.StringTable.GetString(50504);
            this.StartDatePicker.Format = DateTimePickerFormat.Custom;
            this.StartDatePicker.Location = new Point(77, 67);
            this.StartDatePicker.Name = Resources.StringTable.GetString(87372);
            this.StartDatePicker.Size = new Size(130, 20);
            this.StartDatePicker.TabIndex = 3;

            this.StartDateLabel.AutoSize = true;
            this.StartDateLabel.Location = new Point(15, 73);
            this.StartDateLabel.Name = Resources.StringTable.GetString(62356);
            this.StartDateLabel.Size = new Size(47, 13);
            this.StartDateLabel.TabIndex = 1;
            this.StartDateLabel.Text = Resources.StringTable.GetString(87422);

            this.OpenImageDialog.FileName = Resources.StringTable.GetString(70356);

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

            this.FormatPanel.Controls.Add(this.radioButtonHtmlJpeg);
            this.FormatPanel.Controls.Add(this.radioButtonHtml);
            this.FormatPanel.Location = new Point(32, 631);
            this.FormatPanel.Name = Resources.StringTable.GetString(52400);
            this.FormatPanel.Size = new Size(164, 22);
            this.FormatPanel.TabIndex = 1;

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
            this.Controls.Add(this.FormatPanel);
            this.Controls.Add(this.DetailsRadio);
            this.Controls.Add(this.DetailsGroupBox);
            this.Controls.Add(this.OptionsGroupBox);
            this.Controls.Add(this.OptionsRadio);
            this.Controls.Add(this.RepeatCheck);
            this.Controls.Add(this.ApplyFeeCheck);
            this.Controls.Add(this.IncludeTaxCheck);
            this.Controls.Add(this.ConfirmCheck);
            this.Controls.Add(this.AmountTextBox);
            this.Controls.Add(this.OptionCheck);
            this.Controls.Add(this.CategoryCombo);
            this.Controls.Add(this.DirectionCombo);
            this.Controls.Add(this.DirectionLabel);
            this.Controls.Add(this.DueDatePicker);
            this.Controls.Add(this.CategoryLabel);
            this.Controls.Add(this.AmountLabel);
            this.Controls.Add(this.DueDateLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SaveButton);
            this.Name = Resources.StringTable.GetString(87434);
            this.Text = Resources.StringTable.GetString(87434);
            this.Load += new EventHandler(this.FormFlowCash_Load);
            this.OptionsGroupBox.ResumeLayout(false);
            this.OptionsGroupBox.PerformLayout();
            this.DetailsGroupBox.ResumeLayout(false);
            this.DetailsGroupBox.PerformLayout();
            this.ImagePanel.ResumeLayout(false);
            ((ISupportInitialize)this.ImagePictureBox).EndInit();
            this.FormatPanel.ResumeLayout(false);
            this.FormatPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
