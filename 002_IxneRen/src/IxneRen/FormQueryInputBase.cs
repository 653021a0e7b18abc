/*
 * A dialog for choosing a date range and a set of leaf nodes in a tri-state tree, then closing
 * with either a plain confirm or a validated select. Callers may first pass a range and item keys
 * through SetOptionRange; a subclass then calls CheckGivenOptions, which ticks the matching leaves
 * and loads those dates into the pickers, or ticks every leaf and uses the current year when
 * nothing was given. The radio buttons overwrite both pickers with a preset period.
 * ButtonSelect_Click checks the range and the tree root, runs the DoSelect hook, and closes;
 * callers then read the results through the Get methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using My.Examples.UserControls;

namespace IxneRen
{
    /// <summary>
    /// Subclasses fill triStateTreeViewUnit and override DoSelect; both depend on the tree having a
    /// root node at index 0.
    /// </summary>
    public class FormQueryInputBase : FormDialog
    {
        private DateTime givenStartDate;
        private DateTime givenEndDate;

        /// <summary>
        /// Only the keys are read here, matched against TreeNode.Name; the values are never used.
        /// </summary>
        protected Dictionary<String, String> givenItems;
        /// <summary>
        /// Set by SetOptionRange and never cleared, so once given, the stored options apply to
        /// every later CheckGivenOptions call.
        /// </summary>
        private Boolean hasGivenOptions;

        /// <summary>
        /// Created in the constructor, so GetSelectedItems never returns null, though it stays
        /// empty unless an override of DoSelect adds entries.
        /// </summary>
        protected Dictionary<String, String> selectedItems;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private GroupBox groupBoxUnit;
        private GroupBox groupBox1;
        private RadioButton radioButtonCustom;
        private RadioButton radioButtonLastYear;
        private RadioButton radioButtonYear;
        private RadioButton radioButtonLastQuarter;
        private RadioButton radioButtonQuarter;
        private RadioButton radioButtonLastMonth;
        private RadioButton radioButtonMonth;
        private RadioButton radioButtonYesterday;
        private RadioButton radioButtonToday;
        private DateTimePicker dateTimePickerEnd;
        private DateTimePicker dateTimePickerStart;
        private Label label2;
        private Label label1;
        private Button buttonConfirm;
        private Button buttonSelect;
        protected TriStateTreeView triStateTreeViewUnit;
        protected ProgressBar progressBar1;

        public FormQueryInputBase()
        {
            InitializeComponent();
            selectedItems = new Dictionary<String, String>();
        }

        /// <summary>
        /// Recurses depth-first and ticks only leaves; a node with children is never set directly.
        /// It only ever checks nodes, never unchecks them, and does nothing when the node has no
        /// children.
        /// </summary>
        private void CheckTreeNodes(TreeNode node)
        {
            foreach (TreeNode node2 in node.Nodes)
            {
                if (node2.Nodes.Count != 0)
                {
                    CheckTreeNodes(node2);
                    continue;
                }
                // With no given options every leaf is ticked; otherwise a null givenItems would
                // throw here.
                if (!hasGivenOptions || givenItems.ContainsKey(node2.Name))
                    node2.Checked = true;
            }
        }

        /// <summary>
        /// Must run after the tree is filled and after the form's Load event, because
        /// FormQueryInput_Load resets both pickers and would replace the given dates.
        /// </summary>
        protected void CheckGivenOptions()
        {
            CheckTreeNodes(triStateTreeViewUnit.Nodes[0]);
            if (hasGivenOptions)
            {
                dateTimePickerEnd.Value = givenEndDate;
                dateTimePickerStart.Value = givenStartDate;
            }
            else
            {
                dateTimePickerEnd.Value = DateTime.Today;
                dateTimePickerStart.Value = new DateTime(DateTime.Today.Year, 1, 1);
            }
        }

        /// <summary>
        /// Closes without validating the range or the tree and without calling DoSelect or setting
        /// acted.
        /// </summary>
        private void ButtonConfirm_Click(object sender, EventArgs e)
        {
            customerTriggered = true;
            this.Close();
        }

        /// <summary>
        /// Default range is the first day of the current year through today.
        /// </summary>
        private void FormQueryInput_Load(object sender, EventArgs e)
        {
            dateTimePickerEnd.Value = DateTime.Today;
            dateTimePickerStart.Value = new DateTime(DateTime.Today.Year, 1, 1);
        }

        /// <summary>
        /// Runs only after the range and root checks in ButtonSelect_Click pass; the base version
        /// does nothing.
        /// </summary>
        protected virtual void DoSelect()
        {
        }

        private void ButtonSelect_Click(object sender, EventArgs e)
        {
            // Compares full DateTime values, including the day, even though the pickers display
            // only year and month.
            if (dateTimePickerStart.Value > dateTimePickerEnd.Value)
            {
                MessageBox.Show(Resources.STR_WARNING_18, Resources.STR_WARNING);
                return;
            }
            TreeNode rootNode = this.triStateTreeViewUnit.Nodes[0];
            // The root reads unchecked when nothing is selected under it.
            if (!rootNode.Checked)
            {
                MessageBox.Show(Resources.STR_WARNING_19, Resources.STR_WARNING);
                return;
            }
            else if (rootNode.Nodes.Count == 0)
            {
                MessageBox.Show(Resources.STR_WARNING_20, Resources.STR_WARNING);
                return;
            }
            else
            {
                DoSelect();
                // Only this path sets acted. The other warnings return above and keep the
                // dialog open.
                acted = true;
            }
            customerTriggered = true;
            base.Close();
        }

        /// <summary>
        /// The pickers hold full dates; only their display is trimmed to year and month.
        /// </summary>
        public DateTime GetStartDate()
        {
            return this.dateTimePickerStart.Value;
        }
        public DateTime GetEndDate()
        {
            return this.dateTimePickerEnd.Value;
        }
        /// <summary>
        /// Returns the field itself, so changes a caller makes are seen by this form.
        /// </summary>
        public Dictionary<String, String> GetSelectedItems()
        {
            return this.selectedItems;
        }

        /// <summary>
        /// Takes effect only through a later call to CheckGivenOptions; the pickers and tree are
        /// not touched here.
        /// </summary>
        public void SetOptionRange(DateTime start, DateTime end, Dictionary<String, String> items)
        {
            this.givenStartDate = start;
            this.givenEndDate = end;
            this.givenItems = items;
            this.hasGivenOptions = true;
        }

        /// <summary>
        /// Each CheckedChanged handler also fires when its button is unchecked, so the Checked
        /// guard keeps only the newly selected preset acting. radioButtonCustom has no handler, so
        /// selecting it keeps the current dates.
        /// </summary>
        private void radioButtonToday_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonToday.Checked)
            {
                this.dateTimePickerEnd.Value = DateTime.Today;
                this.dateTimePickerStart.Value = DateTime.Today;
            }
        }

        private void radioButtonMonth_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonMonth.Checked)
            {
                return;
            }
            DateTime currentTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            this.dateTimePickerStart.Value = currentTime;
            // First of next month minus one day gives the last day, e.g. a 30-day month ends on
            // the 30th.
            this.dateTimePickerEnd.Value = currentTime.AddMonths(1).AddDays(-1);
        }

        private void radioButtonQuarter_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonQuarter.Checked)
            {
                return;
            }
            DateTime currentTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            int month = currentTime.Month;
            // Reduces to ((month - 1) / 3) * 3 + 1 with integer division, e.g. month 8 gives 7/3 =
            // 2, so 7, and the range runs from the first of month 7 through the last day of month
            // 9.
            month = ((month - 1) / 3 + 1 - 1) * 3 + 1;
            currentTime = new DateTime(DateTime.Today.Year, month, 1);
            this.dateTimePickerStart.Value = currentTime;
            this.dateTimePickerEnd.Value = currentTime.AddMonths(3).AddDays(-1);
        }

        private void radioButtonYear_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonYear.Checked)
            {
                return;
            }
            DateTime currentTime = DateTime.Today;
            int year = currentTime.Year;
            currentTime = new DateTime(year, 1, 1);
            this.dateTimePickerStart.Value = currentTime;
            // Adding twelve months and subtracting a day lands on the last day of month 12.
            this.dateTimePickerEnd.Value = currentTime.AddMonths(12).AddDays(-1);
        }

        private void radioButtonYesterday_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                this.dateTimePickerEnd.Value = DateTime.Today.AddDays(-1);
                this.dateTimePickerStart.Value = DateTime.Today.AddDays(-1);
            }
        }

        private void radioButtonLastMonth_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            // AddMonths(-1) on the first of month 1 moves to month 12 of the previous year.
            DateTime currentTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            currentTime = currentTime.AddMonths(-1);
            this.dateTimePickerStart.Value = currentTime;
            this.dateTimePickerEnd.Value = currentTime.AddMonths(1).AddDays(-1);
        }

        private void radioButtonLastQuarter_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            int month = DateTime.Today.Month;
            // Same quarter-start formula as the current quarter; e.g. month 2 gives month 1, and
            // AddMonths(-3) moves to month 10 of the previous year.
            month = ((month - 1) / 3 + 1 - 1) * 3 + 1;
            DateTime currentTime = new DateTime(DateTime.Today.Year, month, 1);
            currentTime = currentTime.AddMonths(-3);
            this.dateTimePickerStart.Value = currentTime;
            this.dateTimePickerEnd.Value = currentTime.AddMonths(3).AddDays(-1);
        }

        private void radioButtonLastYear_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            DateTime currentTime = DateTime.Today;
            int year = currentTime.Year;
            currentTime = new DateTime(year - 1, 1, 1);
            this.dateTimePickerStart.Value = currentTime;
            this.dateTimePickerEnd.Value = currentTime.AddMonths(12).AddDays(-1);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            // components is created in InitializeComponent, so it is null only if disposal happens
            // before initialization finishes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBoxUnit = new System.Windows.Forms.GroupBox();
            this.triStateTreeViewUnit = new My.Examples.UserControls.TriStateTreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonCustom = new System.Windows.Forms.RadioButton();
            this.radioButtonLastYear = new System.Windows.Forms.RadioButton();
            this.radioButtonYear = new System.Windows.Forms.RadioButton();
            this.radioButtonLastQuarter = new System.Windows.Forms.RadioButton();
            this.radioButtonQuarter = new System.Windows.Forms.RadioButton();
            this.radioButtonLastMonth = new System.Windows.Forms.RadioButton();
            this.radioButtonMonth = new System.Windows.Forms.RadioButton();
            this.radioButtonYesterday = new System.Windows.Forms.RadioButton();
            this.radioButtonToday = new System.Windows.Forms.RadioButton();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonConfirm = new System.Windows.Forms.Button();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.groupBoxUnit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 532);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(504, 25);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 19;
            this.progressBar1.Visible = false;
            // 
            // groupBoxUnit
            // 
            this.groupBoxUnit.Controls.Add(this.triStateTreeViewUnit);
            this.groupBoxUnit.Location = new System.Drawing.Point(22, 164);
            this.groupBoxUnit.Name = "groupBoxUnit";
            this.groupBoxUnit.Size = new System.Drawing.Size(441, 286);
            this.groupBoxUnit.TabIndex = 18;
            this.groupBoxUnit.TabStop = false;
            this.groupBoxUnit.Text = "单位";
            // 
            // triStateTreeViewUnit
            // 
            this.triStateTreeViewUnit.CheckBoxes = true;
            this.triStateTreeViewUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.triStateTreeViewUnit.Location = new System.Drawing.Point(3, 16);
            this.triStateTreeViewUnit.Name = "triStateTreeViewUnit";
            this.triStateTreeViewUnit.Size = new System.Drawing.Size(435, 267);
            this.triStateTreeViewUnit.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonCustom);
            this.groupBox1.Controls.Add(this.radioButtonLastYear);
            this.groupBox1.Controls.Add(this.radioButtonYear);
            this.groupBox1.Controls.Add(this.radioButtonLastQuarter);
            this.groupBox1.Controls.Add(this.radioButtonQuarter);
            this.groupBox1.Controls.Add(this.radioButtonLastMonth);
            this.groupBox1.Controls.Add(this.radioButtonMonth);
            this.groupBox1.Controls.Add(this.radioButtonYesterday);
            this.groupBox1.Controls.Add(this.radioButtonToday);
            this.groupBox1.Controls.Add(this.dateTimePickerEnd);
            this.groupBox1.Controls.Add(this.dateTimePickerStart);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(21, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(443, 139);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选项";
            // 
            // radioButtonCustom
            // 
            this.radioButtonCustom.AutoSize = true;
            this.radioButtonCustom.Checked = true;
            this.radioButtonCustom.Location = new System.Drawing.Point(364, 31);
            this.radioButtonCustom.Name = "radioButtonCustom";
            this.radioButtonCustom.Size = new System.Drawing.Size(61, 17);
            this.radioButtonCustom.TabIndex = 9;
            this.radioButtonCustom.TabStop = true;
            this.radioButtonCustom.Text = "自定义";
            this.radioButtonCustom.UseVisualStyleBackColor = true;
            // 
            // radioButtonLastYear
            // 
            this.radioButtonLastYear.AutoSize = true;
            this.radioButtonLastYear.Location = new System.Drawing.Point(272, 63);
            this.radioButtonLastYear.Name = "radioButtonLastYear";
            this.radioButtonLastYear.Size = new System.Drawing.Size(49, 17);
            this.radioButtonLastYear.TabIndex = 8;
            this.radioButtonLastYear.Text = "上年";
            this.radioButtonLastYear.UseVisualStyleBackColor = true;
            this.radioButtonLastYear.CheckedChanged += new System.EventHandler(this.radioButtonLastYear_CheckedChanged);
            // 
            // radioButtonYear
            // 
            this.radioButtonYear.AutoSize = true;
            this.radioButtonYear.Location = new System.Drawing.Point(272, 31);
            this.radioButtonYear.Name = "radioButtonYear";
            this.radioButtonYear.Size = new System.Drawing.Size(49, 17);
            this.radioButtonYear.TabIndex = 7;
            this.radioButtonYear.Text = "本年";
            this.radioButtonYear.UseVisualStyleBackColor = true;
            this.radioButtonYear.CheckedChanged += new System.EventHandler(this.radioButtonYear_CheckedChanged);
            // 
            // radioButtonLastQuarter
            // 
            this.radioButtonLastQuarter.AutoSize = true;
            this.radioButtonLastQuarter.Location = new System.Drawing.Point(176, 63);
            this.radioButtonLastQuarter.Name = "radioButtonLastQuarter";
            this.radioButtonLastQuarter.Size = new System.Drawing.Size(61, 17);
            this.radioButtonLastQuarter.TabIndex = 6;
            this.radioButtonLastQuarter.Text = "上季度";
            this.radioButtonLastQuarter.UseVisualStyleBackColor = true;
            this.radioButtonLastQuarter.CheckedChanged += new System.EventHandler(this.radioButtonLastQuarter_CheckedChanged);
            // 
            // radioButtonQuarter
            // 
            this.radioButtonQuarter.AutoSize = true;
            this.radioButtonQuarter.Location = new System.Drawing.Point(176, 31);
            this.radioButtonQuarter.Name = "radioButtonQuarter";
            this.radioButtonQuarter.Size = new System.Drawing.Size(61, 17);
            this.radioButtonQuarter.TabIndex = 5;
            this.radioButtonQuarter.Text = "本季度";
            this.radioButtonQuarter.UseVisualStyleBackColor = true;
            this.radioButtonQuarter.CheckedChanged += new System.EventHandler(this.radioButtonQuarter_CheckedChanged);
            // 
            // radioButtonLastMonth
            // 
            this.radioButtonLastMonth.AutoSize = true;
            this.radioButtonLastMonth.Location = new System.Drawing.Point(97, 63);
            this.radioButtonLastMonth.Name = "radioButtonLastMonth";
            this.radioButtonLastMonth.Size = new System.Drawing.Size(49, 17);
            this.radioButtonLastMonth.TabIndex = 4;
            this.radioButtonLastMonth.Text = "上月";
            this.radioButtonLastMonth.UseVisualStyleBackColor = true;
            this.radioButtonLastMonth.CheckedChanged += new System.EventHandler(this.radioButtonLastMonth_CheckedChanged);
            // 
            // radioButtonMonth
            // 
            this.radioButtonMonth.AutoSize = true;
            this.radioButtonMonth.Location = new System.Drawing.Point(97, 31);
            this.radioButtonMonth.Name = "radioButtonMonth";
            this.radioButtonMonth.Size = new System.Drawing.Size(49, 17);
            this.radioButtonMonth.TabIndex = 3;
            this.radioButtonMonth.Text = "本月";
            this.radioButtonMonth.UseVisualStyleBackColor = true;
            this.radioButtonMonth.CheckedChanged += new System.EventHandler(this.radioButtonMonth_CheckedChanged);
            // 
            // radioButtonYesterday
            // 
            this.radioButtonYesterday.AutoSize = true;
            this.radioButtonYesterday.Location = new System.Drawing.Point(22, 63);
            this.radioButtonYesterday.Name = "radioButtonYesterday";
            this.radioButtonYesterday.Size = new System.Drawing.Size(49, 17);
            this.radioButtonYesterday.TabIndex = 2;
            this.radioButtonYesterday.Text = "昨天";
            this.radioButtonYesterday.UseVisualStyleBackColor = true;
            this.radioButtonYesterday.CheckedChanged += new System.EventHandler(this.radioButtonYesterday_CheckedChanged);
            // 
            // radioButtonToday
            // 
            this.radioButtonToday.AutoSize = true;
            this.radioButtonToday.Location = new System.Drawing.Point(23, 31);
            this.radioButtonToday.Name = "radioButtonToday";
            this.radioButtonToday.Size = new System.Drawing.Size(49, 17);
            this.radioButtonToday.TabIndex = 1;
            this.radioButtonToday.Text = "今天";
            this.radioButtonToday.UseVisualStyleBackColor = true;
            this.radioButtonToday.CheckedChanged += new System.EventHandler(this.radioButtonToday_CheckedChanged);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.CustomFormat = "yyyy年MM月";
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(295, 96);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(130, 20);
            this.dateTimePickerEnd.TabIndex = 21;
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.CustomFormat = "yyyy年MM月";
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStart.Location = new System.Drawing.Point(80, 97);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(130, 20);
            this.dateTimePickerStart.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "结束日期";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "开始日期";
            // 
            // buttonConfirm
            // 
            this.buttonConfirm.Location = new System.Drawing.Point(303, 483);
            this.buttonConfirm.Name = "buttonConfirm";
            this.buttonConfirm.Size = new System.Drawing.Size(75, 23);
            this.buttonConfirm.TabIndex = 16;
            this.buttonConfirm.Text = "确定";
            this.buttonConfirm.UseVisualStyleBackColor = true;
            this.buttonConfirm.Click += new System.EventHandler(this.ButtonConfirm_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(101, 483);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelect.TabIndex = 15;
            this.buttonSelect.Text = "自选...";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.ButtonSelect_Click);
            // 
            // FormQueryInput
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(504, 557);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.groupBoxUnit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonConfirm);
            this.Controls.Add(this.buttonSelect);
            this.Name = "FormQueryInput";
            this.Text = "FormQueryInput";
            this.Load += new System.EventHandler(this.FormQueryInput_Load);
            this.groupBoxUnit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
