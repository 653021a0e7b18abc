namespace IxneRen
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using CategoryItem = Categories.CategoryItem;

	public class FormQueryFlowInput : FormDialog
	{
		private DateTime optionStart;
		private DateTime optionEnd;
		private Dictionary<string, string> optionUnits;
		private bool optionQueryMargin;
		private bool optionsSet;
		private Dictionary<string, string> selectedUnits;
		private Dictionary<string, TreeNode> categoryNodes;
		private TreeNode rootNode;
		private IContainer components;
		private Button cancelButton;
		private Button queryButton;
		private GroupBox dateGroupBox;
		private Label endLabel;
		private Label startLabel;
		private DateTimePicker endDatePicker;
		private DateTimePicker startDatePicker;
		private GroupBox unitGroupBox;
		private My.Examples.UserControls.TriStateTreeView unitTreeView;
		private CheckBox queryMarginCheckBox;
		private ProgressBar progressBar;
		private Label hintLabel;
		private Label titleLabel;
		private RadioButton todayRadio;
		private RadioButton customRadio;
		private RadioButton thisYearRadio;
		private RadioButton thisQuarterRadio;
		private RadioButton thisMonthRadio;
		private RadioButton yesterdayRadio;
		private RadioButton lastYearRadio;
		private RadioButton lastQuarterRadio;
		private RadioButton lastMonthRadio;

		public FormQueryFlowInput()
		{
			InitializeComponent();
		}

		public void SetOptionRange(DateTime start, DateTime end, Dictionary<string, string> units, bool queryMargin)
		{
			this.optionStart = start;
			this.optionEnd = end;
			this.optionUnits = units;
			this.optionQueryMargin = queryMargin;
			this.optionsSet = true;
		}

		public DateTime GetStartDate()
		{
			return this.startDatePicker.Value;
		}

		public DateTime GetEndDate()
		{
			return this.endDatePicker.Value;
		}

		public bool QueryMargin()
		{
			return this.queryMarginCheckBox.Checked;
		}

		public Dictionary<string, string> GetSelectedUnits()
		{
			return this.selectedUnits;
		}

		public void CollectSelectedUnits()
		{
			this.selectedUnits = new Dictionary<string, string>();
			if (UsesCategories())
			{
				foreach (KeyValuePair<string, TreeNode> pair in this.categoryNodes)
				{
					foreach (TreeNode node in pair.Value.Nodes)
					{
						if (node.Checked)
						{
							this.selectedUnits[node.Name] = node.Text;
						}
					}
				}
			}
			else
			{
				foreach (TreeNode node in this.rootNode.Nodes)
				{
					if (node.Checked)
					{
						this.selectedUnits[node.Name] = node.Text;
					}
				}
			}
		}

		private static bool UsesCategories()
		{
			return DatabaseUpdater.DatabaseMigrator.BookFile.IsEnabled();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.customerTriggered = true;
			this.Close();
		}

		private void QueryButton_Click(object sender, EventArgs e)
		{
			string caption = Resources.StringTable.Get(41568);
			if (this.startDatePicker.Value > this.endDatePicker.Value)
			{
				MessageBox.Show(Resources.StringTable.Get(99448), caption);
				return;
			}

			if (!this.rootNode.Checked)
			{
				MessageBox.Show(Resources.StringTable.Get(99522), caption);
				return;
			}
			else if (this.rootNode.Nodes.Count == 0)
			{
				MessageBox.Show(Resources.StringTable.Get(99482), caption);
				return;
			}
			else
			{
				CollectSelectedUnits();
				DatabaseUpdater.DatabaseMigrator.FlowLedger.ProcessBatch(this.startDatePicker.Value, this.endDatePicker.Value, new List<string>(this.selectedUnits.Keys), this.queryMarginCheckBox.Checked, this.progressBar);
				this.acted = true;
			}

			this.customerTriggered = true;
			this.Close();
		}

		private void FormQueryFlowInput_Load(object sender, EventArgs e)
		{
			this.rootNode = this.unitTreeView.Nodes.Add(Resources.StringTable.Get(99560));
			this.categoryNodes = new Dictionary<string, TreeNode>();

			Data2.StoreHub store = (Data2.StoreHub)DatabaseUpdater.DatabaseMigrator.Stores;
			if (UsesCategories())
			{
				foreach (string category in store.GetSiteCategoryNames())
				{
					this.categoryNodes[category] = this.rootNode.Nodes.Add(category);
				}
			}

			DataTable settings = store.GetSettingTable();
			foreach (DataRow row in settings.Rows)
			{
				string text = row[Resources.StringTable.Get(16532)].ToString();
				string code = row[Resources.StringTable.Get(12384)].ToString();
				string category = row[Resources.StringTable.Get(49648)].ToString();

				TreeNode node;
				if (UsesCategories())
				{
					node = this.categoryNodes[category].Nodes.Add(code, text);
				}
				else
				{
					node = this.rootNode.Nodes.Add(code, text);
				}

				if (this.optionsSet && this.optionUnits.ContainsKey(code))
				{
					node.Checked = true;
				}
			}

			if (this.optionsSet)
			{
				this.endDatePicker.Value = this.optionEnd;
				this.startDatePicker.Value = this.optionStart;
				if (this.optionQueryMargin)
				{
					this.queryMarginCheckBox.Checked = true;
				}
			}
			else
			{
				this.rootNode.Checked = true;
				this.endDatePicker.Value = DateTime.Today;
				this.startDatePicker.Value = new DateTime(DateTime.Today.Year, 1, 1);
			}

			this.rootNode.Expand();
		}

		private void TodayRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.todayRadio.Checked)
			{
				this.endDatePicker.Value = DateTime.Today;
				this.startDatePicker.Value = DateTime.Today;
			}
		}

		private void ThisMonthRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.thisMonthRadio.Checked)
			{
				return;
			}
			DateTime today = DateTime.Today;
			DateTime first = new DateTime(today.Year, today.Month, 1);
			this.startDatePicker.Value = first;
			this.endDatePicker.Value = first.AddMonths(1).AddDays(-1.0);
		}

		private void ThisQuarterRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.thisQuarterRadio.Checked)
			{
				return;
			}
			DateTime today = DateTime.Today;
			int month = (today.Month - 1) / 3 * 3 + 1;
			DateTime first = new DateTime(today.Year, month, 1);
			this.startDatePicker.Value = first;
			this.endDatePicker.Value = first.AddMonths(3).AddDays(-1.0);
		}

		private void ThisYearRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.thisYearRadio.Checked)
			{
				return;
			}
			DateTime first = new DateTime(DateTime.Today.Year, 1, 1);
			this.startDatePicker.Value = first;
			this.endDatePicker.Value = first.AddMonths(12).AddDays(-1.0);
		}

		private void YesterdayRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				this.endDatePicker.Value = DateTime.Today.AddDays(-1.0);
				this.startDatePicker.Value = DateTime.Today.AddDays(-1.0);
			}
		}

		private void LastMonthRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked)
			{
				return;
			}
			DateTime today = DateTime.Today;
			DateTime first = new DateTime(today.Year, today.Month, 1).AddMonths(-1);
			this.startDatePicker.Value = first;
			this.endDatePicker.Value = first.AddMonths(1).AddDays(-1.0);
		}

		private void LastQuarterRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked)
			{
				return;
			}
			DateTime today = DateTime.Today;
			int month = (today.Month - 1) / 3 * 3 + 1;
			DateTime first = new DateTime(today.Year, month, 1).AddMonths(-3);
			this.startDatePicker.Value = first;
			this.endDatePicker.Value = first.AddMonths(3).AddDays(-1.0);
		}

		private void LastYearRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked)
			{
				return;
			}
			DateTime first = new DateTime(DateTime.Today.Year - 1, 1, 1);
			this.startDatePicker.Value = first;
			this.endDatePicker.Value = first.AddMonths(12).AddDays(-1.0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.cancelButton = new Button();
			this.queryButton = new Button();
			this.dateGroupBox = new GroupBox();
			this.customRadio = new RadioButton();
			this.lastYearRadio = new RadioButton();
			this.thisYearRadio = new RadioButton();
			this.lastQuarterRadio = new RadioButton();
			this.thisQuarterRadio = new RadioButton();
			this.lastMonthRadio = new RadioButton();
			this.thisMonthRadio = new RadioButton();
			this.yesterdayRadio = new RadioButton();
			this.todayRadio = new RadioButton();
			this.endDatePicker = new DateTimePicker();
			this.startDatePicker = new DateTimePicker();
			this.endLabel = new Label();
			this.startLabel = new Label();
			this.unitGroupBox = new GroupBox();
			this.unitTreeView = new My.Examples.UserControls.TriStateTreeView();
			this.queryMarginCheckBox = new CheckBox();
			this.progressBar = new ProgressBar();
			this.hintLabel = new Label();
			this.titleLabel = new Label();
			this.dateGroupBox.SuspendLayout();
			this.unitGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new Point(311, 549);
			this.cancelButton.Name = Resources.StringTable.Get(8414);
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = Resources.StringTable.Get(50442);
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
			// 
			// queryButton
			// 
			this.queryButton.Location = new Point(111, 549);
			this.queryButton.Name = Resources.StringTable.Get(50450);
			this.queryButton.Size = new Size(75, 23);
			this.queryButton.TabIndex = 7;
			this.queryButton.Text = Resources.StringTable.Get(50470);
			this.queryButton.UseVisualStyleBackColor = true;
			this.queryButton.Click += new EventHandler(this.QueryButton_Click);
			// 
			// dateGroupBox
			// 
			this.dateGroupBox.Controls.Add(this.customRadio);
			this.dateGroupBox.Controls.Add(this.lastYearRadio);
			this.dateGroupBox.Controls.Add(this.thisYearRadio);
			this.dateGroupBox.Controls.Add(this.lastQuarterRadio);
			this.dateGroupBox.Controls.Add(this.thisQuarterRadio);
			this.dateGroupBox.Controls.Add(this.lastMonthRadio);
			this.dateGroupBox.Controls.Add(this.thisMonthRadio);
			this.dateGroupBox.Controls.Add(this.yesterdayRadio);
			this.dateGroupBox.Controls.Add(this.todayRadio);
			this.dateGroupBox.Controls.Add(this.endDatePicker);
			this.dateGroupBox.Controls.Add(this.startDatePicker);
			this.dateGroupBox.Controls.Add(this.endLabel);
			this.dateGroupBox.Controls.Add(this.startLabel);
			this.dateGroupBox.Location = new Point(31, 37);
			this.dateGroupBox.Name = Resources.StringTable.Get(62748);
			this.dateGroupBox.Size = new Size(443, 139);
			this.dateGroupBox.TabIndex = 9;
			this.dateGroupBox.TabStop = false;
			this.dateGroupBox.Text = Resources.StringTable.Get(99576);
			// 
			// customRadio
			// 
			this.customRadio.AutoSize = true;
			this.customRadio.Checked = true;
			this.customRadio.Location = new Point(364, 31);
			this.customRadio.Name = Resources.StringTable.Get(64818);
			this.customRadio.Size = new Size(61, 17);
			this.customRadio.TabIndex = 9;
			this.customRadio.TabStop = true;
			this.customRadio.Text = Resources.StringTable.Get(99594);
			this.customRadio.UseVisualStyleBackColor = true;
			// 
			// lastYearRadio
			// 
			this.lastYearRadio.AutoSize = true;
			this.lastYearRadio.Location = new Point(272, 63);
			this.lastYearRadio.Name = Resources.StringTable.Get(78584);
			this.lastYearRadio.Size = new Size(49, 17);
			this.lastYearRadio.TabIndex = 8;
			this.lastYearRadio.Text = Resources.StringTable.Get(78626);
			this.lastYearRadio.UseVisualStyleBackColor = true;
			this.lastYearRadio.CheckedChanged += new EventHandler(this.LastYearRadio_CheckedChanged);
			// 
			// thisYearRadio
			// 
			this.thisYearRadio.AutoSize = true;
			this.thisYearRadio.Location = new Point(272, 31);
			this.thisYearRadio.Name = Resources.StringTable.Get(99604);
			this.thisYearRadio.Size = new Size(49, 17);
			this.thisYearRadio.TabIndex = 7;
			this.thisYearRadio.Text = Resources.StringTable.Get(78674);
			this.thisYearRadio.UseVisualStyleBackColor = true;
			this.thisYearRadio.CheckedChanged += new EventHandler(this.ThisYearRadio_CheckedChanged);
			// 
			// lastQuarterRadio
			// 
			this.lastQuarterRadio.AutoSize = true;
			this.lastQuarterRadio.Location = new Point(176, 63);
			this.lastQuarterRadio.Name = Resources.StringTable.Get(78682);
			this.lastQuarterRadio.Size = new Size(61, 17);
			this.lastQuarterRadio.TabIndex = 6;
			this.lastQuarterRadio.Text = Resources.StringTable.Get(78718);
			this.lastQuarterRadio.UseVisualStyleBackColor = true;
			this.lastQuarterRadio.CheckedChanged += new EventHandler(this.LastQuarterRadio_CheckedChanged);
			// 
			// thisQuarterRadio
			// 
			this.thisQuarterRadio.AutoSize = true;
			this.thisQuarterRadio.Location = new Point(176, 31);
			this.thisQuarterRadio.Name = Resources.StringTable.Get(99646);
			this.thisQuarterRadio.Size = new Size(61, 17);
			this.thisQuarterRadio.TabIndex = 5;
			this.thisQuarterRadio.Text = Resources.StringTable.Get(99682);
			this.thisQuarterRadio.UseVisualStyleBackColor = true;
			this.thisQuarterRadio.CheckedChanged += new EventHandler(this.ThisQuarterRadio_CheckedChanged);
			// 
			// lastMonthRadio
			// 
			this.lastMonthRadio.AutoSize = true;
			this.lastMonthRadio.Location = new Point(97, 63);
			this.lastMonthRadio.Name = Resources.StringTable.Get(78532);
			this.lastMonthRadio.Size = new Size(49, 17);
			this.lastMonthRadio.TabIndex = 4;
			this.lastMonthRadio.Text = Resources.StringTable.Get(78576);
			this.lastMonthRadio.UseVisualStyleBackColor = true;
			this.lastMonthRadio.CheckedChanged += new EventHandler(this.LastMonthRadio_CheckedChanged);
			// 
			// thisMonthRadio
			// 
			this.thisMonthRadio.AutoSize = true;
			this.thisMonthRadio.Location = new Point(97, 31);
			this.thisMonthRadio.Name = Resources.StringTable.Get(99692);
			this.thisMonthRadio.Size = new Size(49, 17);
			this.thisMonthRadio.TabIndex = 3;
			this.thisMonthRadio.Text = Resources.StringTable.Get(78810);
			this.thisMonthRadio.UseVisualStyleBackColor = true;
			this.thisMonthRadio.CheckedChanged += new EventHandler(this.ThisMonthRadio_CheckedChanged);
			// 
			// yesterdayRadio
			// 
			this.yesterdayRadio.AutoSize = true;
			this.yesterdayRadio.Location = new Point(22, 63);
			this.yesterdayRadio.Name = Resources.StringTable.Get(99736);
			this.yesterdayRadio.Size = new Size(49, 17);
			this.yesterdayRadio.TabIndex = 2;
			this.yesterdayRadio.Text = Resources.StringTable.Get(99780);
			this.yesterdayRadio.UseVisualStyleBackColor = true;
			this.yesterdayRadio.CheckedChanged += new EventHandler(this.YesterdayRadio_CheckedChanged);
			// 
			// todayRadio
			// 
			this.todayRadio.AutoSize = true;
			this.todayRadio.Location = new Point(23, 31);
			this.todayRadio.Name = Resources.StringTable.Get(99788);
			this.todayRadio.Size = new Size(49, 17);
			this.todayRadio.TabIndex = 1;
			this.todayRadio.Text = Resources.StringTable.Get(99824);
			this.todayRadio.UseVisualStyleBackColor = true;
			this.todayRadio.CheckedChanged += new EventHandler(this.TodayRadio_CheckedChanged);
			// 
			// endDatePicker
			// 
			this.endDatePicker.CustomFormat = Resources.StringTable.Get(50504);
			this.endDatePicker.Format = DateTimePickerFormat.Custom;
			this.endDatePicker.Location = new Point(295, 96);
			this.endDatePicker.Name = Resources.StringTable.Get(50574);
			this.endDatePicker.Size = new Size(130, 20);
			this.endDatePicker.TabIndex = 21;
			// 
			// startDatePicker
			// 
			this.startDatePicker.CustomFormat = Resources.StringTable.Get(50504);
			this.startDatePicker.Format = DateTimePickerFormat.Custom;
			this.startDatePicker.Location = new Point(80, 97);
			this.startDatePicker.Name = Resources.StringTable.Get(50532);
			this.startDatePicker.Size = new Size(130, 20);
			this.startDatePicker.TabIndex = 20;
			// 
			// endLabel
			// 
			this.endLabel.AutoSize = true;
			this.endLabel.Location = new Point(234, 102);
			this.endLabel.Name = Resources.StringTable.Get(8344);
			this.endLabel.Size = new Size(55, 13);
			this.endLabel.TabIndex = 0;
			this.endLabel.Text = Resources.StringTable.Get(41112);
			// 
			// startLabel
			// 
			this.startLabel.AutoSize = true;
			this.startLabel.Location = new Point(19, 103);
			this.startLabel.Name = Resources.StringTable.Get(8288);
			this.startLabel.Size = new Size(55, 13);
			this.startLabel.TabIndex = 0;
			this.startLabel.Text = Resources.StringTable.Get(99832);
			// 
			// unitGroupBox
			// 
			this.unitGroupBox.Controls.Add(this.unitTreeView);
			this.unitGroupBox.Location = new Point(32, 189);
			this.unitGroupBox.Name = Resources.StringTable.Get(62846);
			this.unitGroupBox.Size = new Size(441, 286);
			this.unitGroupBox.TabIndex = 10;
			this.unitGroupBox.TabStop = false;
			this.unitGroupBox.Text = Resources.StringTable.Get(99844);
			// 
			// unitTreeView
			// 
			this.unitTreeView.CheckBoxes = true;
			this.unitTreeView.Dock = DockStyle.Fill;
			this.unitTreeView.Location = new Point(3, 16);
			this.unitTreeView.Name = Resources.StringTable.Get(99862);
			this.unitTreeView.Size = new Size(435, 267);
			this.unitTreeView.TabIndex = 0;
			// 
			// queryMarginCheckBox
			// 
			this.queryMarginCheckBox.AutoSize = true;
			this.queryMarginCheckBox.Location = new Point(32, 493);
			this.queryMarginCheckBox.Name = Resources.StringTable.Get(99906);
			this.queryMarginCheckBox.Size = new Size(275, 17);
			this.queryMarginCheckBox.TabIndex = 13;
			this.queryMarginCheckBox.Text = Resources.StringTable.Get(99948);
			this.queryMarginCheckBox.UseVisualStyleBackColor = true;
			// 
			// progressBar
			// 
			this.progressBar.Dock = DockStyle.Bottom;
			this.progressBar.Location = new Point(0, 574);
			this.progressBar.Name = Resources.StringTable.Get(75466);
			this.progressBar.Size = new Size(519, 25);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 14;
			this.progressBar.Visible = false;
			// 
			// hintLabel
			// 
			this.hintLabel.AutoSize = true;
			this.hintLabel.Location = new Point(50, 513);
			this.hintLabel.Name = Resources.StringTable.Get(8458);
			this.hintLabel.Size = new Size(331, 13);
			this.hintLabel.TabIndex = 15;
			this.hintLabel.Text = Resources.StringTable.Get(99998);
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Location = new Point(29, 10);
			this.titleLabel.Name = Resources.StringTable.Get(8530);
			this.titleLabel.Size = new Size(187, 13);
			this.titleLabel.TabIndex = 16;
			this.titleLabel.Text = Resources.StringTable.Get(100056);
			// 
			// FormQueryFlowInput
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(519, 599);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.hintLabel);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.queryMarginCheckBox);
			this.Controls.Add(this.unitGroupBox);
			this.Controls.Add(this.dateGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.queryButton);
			this.Name = Resources.StringTable.Get(100090);
			this.Text = Resources.StringTable.Get(100130);
			this.Load += new EventHandler(this.FormQueryFlowInput_Load);
			this.dateGroupBox.ResumeLayout(false);
			this.dateGroupBox.PerformLayout();
			this.unitGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
