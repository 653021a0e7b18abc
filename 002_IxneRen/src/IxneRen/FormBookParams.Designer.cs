namespace IxneRen
{
    partial class FormBookParams
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFirstValue = new System.Windows.Forms.Label();
            this.labelSecondValue = new System.Windows.Forms.Label();
            this.tableLayoutValues = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxFirstValue = new System.Windows.Forms.TextBox();
            this.textBoxSecondValue = new System.Windows.Forms.TextBox();
            this.groupBoxValues = new System.Windows.Forms.GroupBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxName = new System.Windows.Forms.GroupBox();
            this.buttonCustom = new System.Windows.Forms.Button();
            this.groupBoxCategories = new System.Windows.Forms.GroupBox();
            this.labelCategories = new System.Windows.Forms.Label();
            this.checkBoxCashCategory = new System.Windows.Forms.CheckBox();
            this.checkBoxFeeCategory = new System.Windows.Forms.CheckBox();
            this.checkBoxStockCategory = new System.Windows.Forms.CheckBox();
            this.checkBoxFlowCategory = new System.Windows.Forms.CheckBox();
            this.checkBoxRestartSetting = new System.Windows.Forms.CheckBox();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.labelNote1 = new System.Windows.Forms.Label();
            this.labelNote2 = new System.Windows.Forms.Label();
            this.labelNote3 = new System.Windows.Forms.Label();
            this.labelNote4 = new System.Windows.Forms.Label();
            this.labelNote5 = new System.Windows.Forms.Label();
            this.labelNote6 = new System.Windows.Forms.Label();
            this.labelNote7 = new System.Windows.Forms.Label();
            this.labelNote8 = new System.Windows.Forms.Label();
            this.labelNote9 = new System.Windows.Forms.Label();
            this.groupBoxStockWarning = new System.Windows.Forms.GroupBox();
            this.checkBoxStockWarning = new System.Windows.Forms.CheckBox();
            this.groupBoxDraft = new System.Windows.Forms.GroupBox();
            this.numericDraftLimit = new System.Windows.Forms.NumericUpDown();
            this.labelDraftUnit = new System.Windows.Forms.Label();
            this.labelDraftLimit = new System.Windows.Forms.Label();
            this.checkBoxDraft = new System.Windows.Forms.CheckBox();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxOption3 = new System.Windows.Forms.CheckBox();
            this.checkBoxOption2 = new System.Windows.Forms.CheckBox();
            this.checkBoxOption1 = new System.Windows.Forms.CheckBox();
            this.groupBoxPageMode = new System.Windows.Forms.GroupBox();
            this.radioPageModeSecond = new System.Windows.Forms.RadioButton();
            this.radioPageModeFirst = new System.Windows.Forms.RadioButton();
            this.tableLayoutValues.SuspendLayout();
            this.groupBoxValues.SuspendLayout();
            this.groupBoxName.SuspendLayout();
            this.groupBoxCategories.SuspendLayout();
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxStockWarning.SuspendLayout();
            this.groupBoxDraft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDraftLimit)).BeginInit();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxPageMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFirstValue
            // 
            this.labelFirstValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelFirstValue.AutoSize = true;
            this.labelFirstValue.Location = new System.Drawing.Point(16, 7);
            this.labelFirstValue.Name = Resources.StringTable.Get(50650);
            this.labelFirstValue.Size = new System.Drawing.Size(67, 13);
            this.labelFirstValue.TabIndex = 1;
            this.labelFirstValue.Text = Resources.StringTable.Get(49402);
            this.labelFirstValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSecondValue
            // 
            this.labelSecondValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSecondValue.AutoSize = true;
            this.labelSecondValue.Location = new System.Drawing.Point(16, 34);
            this.labelSecondValue.Name = Resources.StringTable.Get(50710);
            this.labelSecondValue.Size = new System.Drawing.Size(67, 13);
            this.labelSecondValue.TabIndex = 2;
            this.labelSecondValue.Text = Resources.StringTable.Get(49374);
            this.labelSecondValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutValues
            // 
            this.tableLayoutValues.ColumnCount = 2;
            this.tableLayoutValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.89362F));
            this.tableLayoutValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.10638F));
            this.tableLayoutValues.Controls.Add(this.labelFirstValue, 0, 0);
            this.tableLayoutValues.Controls.Add(this.labelSecondValue, 0, 1);
            this.tableLayoutValues.Controls.Add(this.textBoxFirstValue, 1, 0);
            this.tableLayoutValues.Controls.Add(this.textBoxSecondValue, 1, 1);
            this.tableLayoutValues.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutValues.Name = Resources.StringTable.Get(52844);
            this.tableLayoutValues.RowCount = 2;
            this.tableLayoutValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutValues.Size = new System.Drawing.Size(253, 55);
            this.tableLayoutValues.TabIndex = 1;
            // 
            // textBoxFirstValue
            // 
            this.textBoxFirstValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxFirstValue.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxFirstValue.Location = new System.Drawing.Point(127, 3);
            this.textBoxFirstValue.Name = Resources.StringTable.Get(61440);
            this.textBoxFirstValue.Size = new System.Drawing.Size(98, 20);
            this.textBoxFirstValue.TabIndex = 3;
            this.textBoxFirstValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxSecondValue
            // 
            this.textBoxSecondValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxSecondValue.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSecondValue.Location = new System.Drawing.Point(127, 31);
            this.textBoxSecondValue.Name = Resources.StringTable.Get(61474);
            this.textBoxSecondValue.Size = new System.Drawing.Size(98, 20);
            this.textBoxSecondValue.TabIndex = 4;
            this.textBoxSecondValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBoxValues
            // 
            this.groupBoxValues.Controls.Add(this.tableLayoutValues);
            this.groupBoxValues.Location = new System.Drawing.Point(40, 92);
            this.groupBoxValues.Name = Resources.StringTable.Get(61512);
            this.groupBoxValues.Size = new System.Drawing.Size(302, 89);
            this.groupBoxValues.TabIndex = 1;
            this.groupBoxValues.TabStop = false;
            this.groupBoxValues.Text = Resources.StringTable.Get(61542);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(22, 25);
            this.labelName.Name = Resources.StringTable.Get(8288);
            this.labelName.Size = new System.Drawing.Size(55, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = Resources.StringTable.Get(49362);
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(133, 22);
            this.textBoxName.Name = Resources.StringTable.Get(61258);
            this.textBoxName.Size = new System.Drawing.Size(98, 20);
            this.textBoxName.TabIndex = 0;
            this.textBoxName.Text = Resources.StringTable.Get(61292);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(196, 502);
            this.buttonOk.Name = Resources.StringTable.Get(50450);
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 101;
            this.buttonOk.Text = Resources.StringTable.Get(50470);
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxName
            // 
            this.groupBoxName.Controls.Add(this.labelName);
            this.groupBoxName.Controls.Add(this.textBoxName);
            this.groupBoxName.Location = new System.Drawing.Point(40, 13);
            this.groupBoxName.Name = Resources.StringTable.Get(61114);
            this.groupBoxName.Size = new System.Drawing.Size(302, 61);
            this.groupBoxName.TabIndex = 0;
            this.groupBoxName.TabStop = false;
            this.groupBoxName.Text = Resources.StringTable.Get(61144);
            // 
            // buttonCustom
            // 
            this.buttonCustom.Location = new System.Drawing.Point(526, 502);
            this.buttonCustom.Name = Resources.StringTable.Get(8414);
            this.buttonCustom.Size = new System.Drawing.Size(75, 23);
            this.buttonCustom.TabIndex = 102;
            this.buttonCustom.Text = Resources.StringTable.Get(50442);
            this.buttonCustom.UseVisualStyleBackColor = true;
            this.buttonCustom.Click += new System.EventHandler(this.buttonCustom_Click);
            // 
            // groupBoxCategories
            // 
            this.groupBoxCategories.Controls.Add(this.labelCategories);
            this.groupBoxCategories.Controls.Add(this.checkBoxCashCategory);
            this.groupBoxCategories.Controls.Add(this.checkBoxFeeCategory);
            this.groupBoxCategories.Controls.Add(this.checkBoxStockCategory);
            this.groupBoxCategories.Controls.Add(this.checkBoxFlowCategory);
            this.groupBoxCategories.Location = new System.Drawing.Point(40, 194);
            this.groupBoxCategories.Name = Resources.StringTable.Get(61554);
            this.groupBoxCategories.Size = new System.Drawing.Size(302, 151);
            this.groupBoxCategories.TabIndex = 2;
            this.groupBoxCategories.TabStop = false;
            this.groupBoxCategories.Text = Resources.StringTable.Get(61588);
            // 
            // labelCategories
            // 
            this.labelCategories.Location = new System.Drawing.Point(20, 92);
            this.labelCategories.Name = Resources.StringTable.Get(61600);
            this.labelCategories.Size = new System.Drawing.Size(260, 55);
            this.labelCategories.TabIndex = 0;
            this.labelCategories.Text = Resources.StringTable.Get(61618);
            // 
            // checkBoxCashCategory
            // 
            this.checkBoxCashCategory.AutoSize = true;
            this.checkBoxCashCategory.Location = new System.Drawing.Point(25, 63);
            this.checkBoxCashCategory.Name = Resources.StringTable.Get(61734);
            this.checkBoxCashCategory.Size = new System.Drawing.Size(122, 17);
            this.checkBoxCashCategory.TabIndex = 2;
            this.checkBoxCashCategory.Text = Resources.StringTable.Get(61782);
            this.checkBoxCashCategory.UseVisualStyleBackColor = true;
            // 
            // checkBoxFeeCategory
            // 
            this.checkBoxFeeCategory.AutoSize = true;
            this.checkBoxFeeCategory.Location = new System.Drawing.Point(174, 63);
            this.checkBoxFeeCategory.Name = Resources.StringTable.Get(61802);
            this.checkBoxFeeCategory.Size = new System.Drawing.Size(122, 17);
            this.checkBoxFeeCategory.TabIndex = 3;
            this.checkBoxFeeCategory.Text = Resources.StringTable.Get(61848);
            this.checkBoxFeeCategory.UseVisualStyleBackColor = true;
            // 
            // checkBoxStockCategory
            // 
            this.checkBoxStockCategory.AutoSize = true;
            this.checkBoxStockCategory.Location = new System.Drawing.Point(174, 28);
            this.checkBoxStockCategory.Name = Resources.StringTable.Get(61868);
            this.checkBoxStockCategory.Size = new System.Drawing.Size(122, 17);
            this.checkBoxStockCategory.TabIndex = 1;
            this.checkBoxStockCategory.Text = Resources.StringTable.Get(61908);
            this.checkBoxStockCategory.UseVisualStyleBackColor = true;
            // 
            // checkBoxFlowCategory
            // 
            this.checkBoxFlowCategory.AutoSize = true;
            this.checkBoxFlowCategory.Location = new System.Drawing.Point(25, 28);
            this.checkBoxFlowCategory.Name = Resources.StringTable.Get(61928);
            this.checkBoxFlowCategory.Size = new System.Drawing.Size(122, 17);
            this.checkBoxFlowCategory.TabIndex = 0;
            this.checkBoxFlowCategory.Text = Resources.StringTable.Get(61966);
            this.checkBoxFlowCategory.UseVisualStyleBackColor = true;
            // 
            // checkBoxRestartSetting
            // 
            this.checkBoxRestartSetting.AutoSize = true;
            this.checkBoxRestartSetting.Location = new System.Drawing.Point(12, 30);
            this.checkBoxRestartSetting.Name = Resources.StringTable.Get(61986);
            this.checkBoxRestartSetting.Size = new System.Drawing.Size(278, 17);
            this.checkBoxRestartSetting.TabIndex = 104;
            this.checkBoxRestartSetting.Text = Resources.StringTable.Get(62044);
            this.checkBoxRestartSetting.UseVisualStyleBackColor = true;
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.labelNote1);
            this.groupBoxGeneral.Controls.Add(this.labelNote2);
            this.groupBoxGeneral.Controls.Add(this.labelNote3);
            this.groupBoxGeneral.Controls.Add(this.labelNote4);
            this.groupBoxGeneral.Controls.Add(this.labelNote5);
            this.groupBoxGeneral.Controls.Add(this.labelNote6);
            this.groupBoxGeneral.Controls.Add(this.labelNote7);
            this.groupBoxGeneral.Controls.Add(this.labelNote8);
            this.groupBoxGeneral.Controls.Add(this.labelNote9);
            this.groupBoxGeneral.Controls.Add(this.checkBoxRestartSetting);
            this.groupBoxGeneral.Location = new System.Drawing.Point(389, 13);
            this.groupBoxGeneral.Name = Resources.StringTable.Get(62090);
            this.groupBoxGeneral.Size = new System.Drawing.Size(343, 301);
            this.groupBoxGeneral.TabIndex = 3;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = Resources.StringTable.Get(62128);
            // 
            // labelNote1
            // 
            this.labelNote1.AutoSize = true;
            this.labelNote1.Location = new System.Drawing.Point(10, 243);
            this.labelNote1.Name = Resources.StringTable.Get(8344);
            this.labelNote1.Size = new System.Drawing.Size(235, 13);
            this.labelNote1.TabIndex = 105;
            this.labelNote1.Text = Resources.StringTable.Get(62172);
            // 
            // labelNote2
            // 
            this.labelNote2.AutoSize = true;
            this.labelNote2.Location = new System.Drawing.Point(11, 272);
            this.labelNote2.Name = Resources.StringTable.Get(62214);
            this.labelNote2.Size = new System.Drawing.Size(307, 13);
            this.labelNote2.TabIndex = 105;
            this.labelNote2.Text = Resources.StringTable.Get(62232);
            // 
            // labelNote3
            // 
            this.labelNote3.AutoSize = true;
            this.labelNote3.Location = new System.Drawing.Point(9, 221);
            this.labelNote3.Name = Resources.StringTable.Get(62286);
            this.labelNote3.Size = new System.Drawing.Size(295, 13);
            this.labelNote3.TabIndex = 105;
            this.labelNote3.Text = Resources.StringTable.Get(62304);
            // 
            // labelNote4
            // 
            this.labelNote4.AutoSize = true;
            this.labelNote4.Location = new System.Drawing.Point(9, 201);
            this.labelNote4.Name = Resources.StringTable.Get(62356);
            this.labelNote4.Size = new System.Drawing.Size(295, 13);
            this.labelNote4.TabIndex = 105;
            this.labelNote4.Text = Resources.StringTable.Get(62374);
            // 
            // labelNote5
            // 
            this.labelNote5.AutoSize = true;
            this.labelNote5.Location = new System.Drawing.Point(6, 162);
            this.labelNote5.Name = Resources.StringTable.Get(62426);
            this.labelNote5.Size = new System.Drawing.Size(307, 13);
            this.labelNote5.TabIndex = 105;
            this.labelNote5.Text = Resources.StringTable.Get(62442);
            // 
            // labelNote6
            // 
            this.labelNote6.AutoSize = true;
            this.labelNote6.Location = new System.Drawing.Point(6, 141);
            this.labelNote6.Name = Resources.StringTable.Get(62496);
            this.labelNote6.Size = new System.Drawing.Size(319, 13);
            this.labelNote6.TabIndex = 105;
            this.labelNote6.Text = Resources.StringTable.Get(62512);
            // 
            // labelNote7
            // 
            this.labelNote7.AutoSize = true;
            this.labelNote7.Location = new System.Drawing.Point(6, 119);
            this.labelNote7.Name = Resources.StringTable.Get(62568);
            this.labelNote7.Size = new System.Drawing.Size(307, 13);
            this.labelNote7.TabIndex = 105;
            this.labelNote7.Text = Resources.StringTable.Get(62584);
            // 
            // labelNote8
            // 
            this.labelNote8.AutoSize = true;
            this.labelNote8.Location = new System.Drawing.Point(6, 89);
            this.labelNote8.Name = Resources.StringTable.Get(8530);
            this.labelNote8.Size = new System.Drawing.Size(319, 13);
            this.labelNote8.TabIndex = 105;
            this.labelNote8.Text = Resources.StringTable.Get(62638);
            // 
            // labelNote9
            // 
            this.labelNote9.AutoSize = true;
            this.labelNote9.Location = new System.Drawing.Point(6, 66);
            this.labelNote9.Name = Resources.StringTable.Get(8458);
            this.labelNote9.Size = new System.Drawing.Size(307, 13);
            this.labelNote9.TabIndex = 105;
            this.labelNote9.Text = Resources.StringTable.Get(62694);
            // 
            // groupBoxStockWarning
            // 
            this.groupBoxStockWarning.Controls.Add(this.checkBoxStockWarning);
            this.groupBoxStockWarning.Location = new System.Drawing.Point(389, 389);
            this.groupBoxStockWarning.Name = Resources.StringTable.Get(62748);
            this.groupBoxStockWarning.Size = new System.Drawing.Size(343, 26);
            this.groupBoxStockWarning.TabIndex = 103;
            this.groupBoxStockWarning.TabStop = false;
            // 
            // checkBoxStockWarning
            // 
            this.checkBoxStockWarning.AutoSize = true;
            this.checkBoxStockWarning.Location = new System.Drawing.Point(0, 0);
            this.checkBoxStockWarning.Name = Resources.StringTable.Get(62770);
            this.checkBoxStockWarning.Size = new System.Drawing.Size(122, 17);
            this.checkBoxStockWarning.TabIndex = 0;
            this.checkBoxStockWarning.Text = Resources.StringTable.Get(62826);
            this.checkBoxStockWarning.UseVisualStyleBackColor = true;
            // 
            // groupBoxDraft
            // 
            this.groupBoxDraft.Controls.Add(this.numericDraftLimit);
            this.groupBoxDraft.Controls.Add(this.labelDraftUnit);
            this.groupBoxDraft.Controls.Add(this.labelDraftLimit);
            this.groupBoxDraft.Controls.Add(this.checkBoxDraft);
            this.groupBoxDraft.Location = new System.Drawing.Point(389, 427);
            this.groupBoxDraft.Name = Resources.StringTable.Get(62846);
            this.groupBoxDraft.Size = new System.Drawing.Size(343, 53);
            this.groupBoxDraft.TabIndex = 104;
            this.groupBoxDraft.TabStop = false;
            // 
            // numericDraftLimit
            // 
            this.numericDraftLimit.Enabled = false;
            this.numericDraftLimit.Location = new System.Drawing.Point(88, 25);
            this.numericDraftLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericDraftLimit.Name = Resources.StringTable.Get(62868);
            this.numericDraftLimit.Size = new System.Drawing.Size(40, 20);
            this.numericDraftLimit.TabIndex = 104;
            this.numericDraftLimit.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // labelDraftUnit
            // 
            this.labelDraftUnit.AutoSize = true;
            this.labelDraftUnit.Location = new System.Drawing.Point(134, 27);
            this.labelDraftUnit.Name = Resources.StringTable.Get(62908);
            this.labelDraftUnit.Size = new System.Drawing.Size(79, 13);
            this.labelDraftUnit.TabIndex = 1;
            this.labelDraftUnit.Text = Resources.StringTable.Get(62926);
            // 
            // labelDraftLimit
            // 
            this.labelDraftLimit.AutoSize = true;
            this.labelDraftLimit.Location = new System.Drawing.Point(19, 27);
            this.labelDraftLimit.Name = Resources.StringTable.Get(62942);
            this.labelDraftLimit.Size = new System.Drawing.Size(67, 13);
            this.labelDraftLimit.TabIndex = 1;
            this.labelDraftLimit.Text = Resources.StringTable.Get(62960);
            // 
            // checkBoxDraft
            // 
            this.checkBoxDraft.AutoSize = true;
            this.checkBoxDraft.Location = new System.Drawing.Point(12, 0);
            this.checkBoxDraft.Name = Resources.StringTable.Get(62974);
            this.checkBoxDraft.Size = new System.Drawing.Size(74, 17);
            this.checkBoxDraft.TabIndex = 104;
            this.checkBoxDraft.Text = Resources.StringTable.Get(44874);
            this.checkBoxDraft.UseVisualStyleBackColor = true;
            this.checkBoxDraft.CheckedChanged += new System.EventHandler(this.checkBoxDraft_CheckedChanged);
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.checkBoxOption3);
            this.groupBoxOptions.Controls.Add(this.checkBoxOption2);
            this.groupBoxOptions.Controls.Add(this.checkBoxOption1);
            this.groupBoxOptions.Location = new System.Drawing.Point(40, 375);
            this.groupBoxOptions.Name = Resources.StringTable.Get(63018);
            this.groupBoxOptions.Size = new System.Drawing.Size(302, 105);
            this.groupBoxOptions.TabIndex = 103;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = Resources.StringTable.Get(63040);
            // 
            // checkBoxOption3
            // 
            this.checkBoxOption3.AutoSize = true;
            this.checkBoxOption3.Checked = true;
            this.checkBoxOption3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOption3.Location = new System.Drawing.Point(12, 74);
            this.checkBoxOption3.Name = Resources.StringTable.Get(63056);
            this.checkBoxOption3.Size = new System.Drawing.Size(166, 17);
            this.checkBoxOption3.TabIndex = 0;
            this.checkBoxOption3.Text = Resources.StringTable.Get(63104);
            this.checkBoxOption3.UseVisualStyleBackColor = true;
            // 
            // checkBoxOption2
            // 
            this.checkBoxOption2.AutoSize = true;
            this.checkBoxOption2.Checked = true;
            this.checkBoxOption2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOption2.Location = new System.Drawing.Point(12, 49);
            this.checkBoxOption2.Name = Resources.StringTable.Get(63134);
            this.checkBoxOption2.Size = new System.Drawing.Size(238, 17);
            this.checkBoxOption2.TabIndex = 0;
            this.checkBoxOption2.Text = Resources.StringTable.Get(63186);
            this.checkBoxOption2.UseVisualStyleBackColor = true;
            // 
            // checkBoxOption1
            // 
            this.checkBoxOption1.AutoSize = true;
            this.checkBoxOption1.Checked = true;
            this.checkBoxOption1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOption1.Location = new System.Drawing.Point(12, 23);
            this.checkBoxOption1.Name = Resources.StringTable.Get(63228);
            this.checkBoxOption1.Size = new System.Drawing.Size(238, 17);
            this.checkBoxOption1.TabIndex = 0;
            this.checkBoxOption1.Text = Resources.StringTable.Get(63276);
            this.checkBoxOption1.UseVisualStyleBackColor = true;
            // 
            // groupBoxPageMode
            // 
            this.groupBoxPageMode.Controls.Add(this.radioPageModeSecond);
            this.groupBoxPageMode.Controls.Add(this.radioPageModeFirst);
            this.groupBoxPageMode.Location = new System.Drawing.Point(389, 325);
            this.groupBoxPageMode.Name = Resources.StringTable.Get(63318);
            this.groupBoxPageMode.Size = new System.Drawing.Size(343, 55);
            this.groupBoxPageMode.TabIndex = 105;
            this.groupBoxPageMode.TabStop = false;
            this.groupBoxPageMode.Text = Resources.StringTable.Get(63340);
            // 
            // radioPageModeSecond
            // 
            this.radioPageModeSecond.AutoSize = true;
            this.radioPageModeSecond.Location = new System.Drawing.Point(179, 24);
            this.radioPageModeSecond.Name = Resources.StringTable.Get(63366);
            this.radioPageModeSecond.Size = new System.Drawing.Size(157, 17);
            this.radioPageModeSecond.TabIndex = 0;
            this.radioPageModeSecond.Text = Resources.StringTable.Get(63416);
            this.radioPageModeSecond.UseVisualStyleBackColor = true;
            // 
            // radioPageModeFirst
            // 
            this.radioPageModeFirst.AutoSize = true;
            this.radioPageModeFirst.Checked = true;
            this.radioPageModeFirst.Location = new System.Drawing.Point(16, 24);
            this.radioPageModeFirst.Name = Resources.StringTable.Get(63442);
            this.radioPageModeFirst.Size = new System.Drawing.Size(157, 17);
            this.radioPageModeFirst.TabIndex = 0;
            this.radioPageModeFirst.TabStop = true;
            this.radioPageModeFirst.Text = Resources.StringTable.Get(63488);
            this.radioPageModeFirst.UseVisualStyleBackColor = true;
            // 
            // FormBookParams
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(779, 540);
            this.Controls.Add(this.groupBoxPageMode);
            this.Controls.Add(this.groupBoxDraft);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.groupBoxStockWarning);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.buttonCustom);
            this.Controls.Add(this.groupBoxValues);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxCategories);
            this.Controls.Add(this.groupBoxName);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = Resources.StringTable.Get(63514);
            this.Text = Resources.StringTable.Get(63546);
            this.Load += new System.EventHandler(this.FormBookParams_Load);
            this.tableLayoutValues.ResumeLayout(false);
            this.tableLayoutValues.PerformLayout();
            this.groupBoxValues.ResumeLayout(false);
            this.groupBoxName.ResumeLayout(false);
            this.groupBoxName.PerformLayout();
            this.groupBoxCategories.ResumeLayout(false);
            this.groupBoxCategories.PerformLayout();
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxStockWarning.ResumeLayout(false);
            this.groupBoxStockWarning.PerformLayout();
            this.groupBoxDraft.ResumeLayout(false);
            this.groupBoxDraft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDraftLimit)).EndInit();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxPageMode.ResumeLayout(false);
            this.groupBoxPageMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelFirstValue;
        private System.Windows.Forms.Label labelSecondValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutValues;
        private System.Windows.Forms.TextBox textBoxFirstValue;
        private System.Windows.Forms.TextBox textBoxSecondValue;
        private System.Windows.Forms.GroupBox groupBoxValues;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.GroupBox groupBoxName;
        private System.Windows.Forms.Button buttonCustom;
        private System.Windows.Forms.GroupBox groupBoxCategories;
        private System.Windows.Forms.CheckBox checkBoxFlowCategory;
        private System.Windows.Forms.CheckBox checkBoxStockCategory;
        private System.Windows.Forms.CheckBox checkBoxCashCategory;
        private System.Windows.Forms.CheckBox checkBoxFeeCategory;
        private System.Windows.Forms.CheckBox checkBoxRestartSetting;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.Label labelNote9;
        private System.Windows.Forms.Label labelNote8;
        private System.Windows.Forms.Label labelNote7;
        private System.Windows.Forms.Label labelNote6;
        private System.Windows.Forms.Label labelNote5;
        private System.Windows.Forms.Label labelNote4;
        private System.Windows.Forms.Label labelNote3;
        private System.Windows.Forms.Label labelNote2;
        private System.Windows.Forms.GroupBox groupBoxStockWarning;
        private System.Windows.Forms.CheckBox checkBoxStockWarning;
        private System.Windows.Forms.Label labelCategories;
        private System.Windows.Forms.GroupBox groupBoxDraft;
        private System.Windows.Forms.CheckBox checkBoxDraft;
        private System.Windows.Forms.Label labelDraftLimit;
        private System.Windows.Forms.NumericUpDown numericDraftLimit;
        private System.Windows.Forms.Label labelDraftUnit;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.CheckBox checkBoxOption1;
        private System.Windows.Forms.CheckBox checkBoxOption2;
        private System.Windows.Forms.CheckBox checkBoxOption3;
        private System.Windows.Forms.GroupBox groupBoxPageMode;
        private System.Windows.Forms.RadioButton radioPageModeFirst;
        private System.Windows.Forms.RadioButton radioPageModeSecond;
        private System.Windows.Forms.Label labelNote1;
    }
}
