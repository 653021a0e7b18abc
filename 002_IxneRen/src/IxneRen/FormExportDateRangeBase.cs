/*
 * Provides an export dialog that adds a start/end date range to the inherited export form. Six
 * preset radio buttons fill both pickers with calendar periods: this month, last month, this
 * quarter, last quarter, this year and last year. Each period is computed from DateTime.Today. The
 * pickers are protected, so derived forms read the chosen range from them. On load, both pickers
 * start at today.
 */
namespace IxneRen
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormExportDateRangeBase : FormExportBase
    {
        private IContainer components = null;
        private Label labelEnd;
        private Label labelStart;
        /// <summary>
        /// Protected so derived export forms can read the selected start and end dates.
        /// </summary>
        protected DateTimePicker dateTimePickerEnd;
        protected DateTimePicker dateTimePickerStart;
        protected GroupBox groupBox2;
        private RadioButton radioBtnThisYear;
        private RadioButton radioBtnLastMonth;
        private RadioButton radioBtnLastQuarter;
        private RadioButton radioBtnLastYear;
        private RadioButton radioBtnThisMonth;
        private RadioButton radioBtnThisQuarter;

        public FormExportDateRangeBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FormFlowStatement passes its function number, which it keeps itself.
        /// </summary>
        public FormExportDateRangeBase(string func)
            : this()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides building the date group, this moves controls inherited from FormExportBase
        /// (groupBox3, checkBoxPrint, progressBar1, buttonOK, buttonCancel) below the new group and
        /// enlarges the client area to fit.
        /// </summary>
        private void InitializeComponent()
        {
            this.dateTimePickerStart = new DateTimePicker();
            this.dateTimePickerEnd = new DateTimePicker();
            this.labelStart = new Label();
            this.labelEnd = new Label();
            this.groupBox2 = new GroupBox();
            this.radioBtnThisMonth = new RadioButton();
            this.radioBtnLastMonth = new RadioButton();
            this.radioBtnThisQuarter = new RadioButton();
            this.radioBtnLastQuarter = new RadioButton();
            this.radioBtnLastYear = new RadioButton();
            this.radioBtnThisYear = new RadioButton();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.dateTimePickerStart.CustomFormat = "yyyy年M月d日";
            this.dateTimePickerStart.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerStart.Location = new Point(0x4f, 60);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new Size(130, 20);
            this.dateTimePickerStart.TabIndex = 10;
            this.dateTimePickerEnd.CustomFormat = "yyyy年M月d日";
            this.dateTimePickerEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new Point(320, 60);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new Size(130, 20);
            this.dateTimePickerEnd.TabIndex = 11;
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new Point(18, 64);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new Size(0x37, 13);
            this.labelStart.TabIndex = 0;
            this.labelStart.Text = "起始日期:";
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new Point(0x103, 64);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new Size(0x37, 13);
            this.labelEnd.TabIndex = 0;
            this.labelEnd.Text = "终止日期:";
            this.groupBox2.Controls.Add(this.radioBtnLastMonth);
            this.groupBox2.Controls.Add(this.radioBtnLastYear);
            this.groupBox2.Controls.Add(this.radioBtnThisYear);
            this.groupBox2.Controls.Add(this.radioBtnLastQuarter);
            this.groupBox2.Controls.Add(this.radioBtnThisQuarter);
            this.groupBox2.Controls.Add(this.radioBtnThisMonth);
            this.groupBox2.Controls.Add(this.dateTimePickerEnd);
            this.groupBox2.Controls.Add(this.dateTimePickerStart);
            this.groupBox2.Controls.Add(this.labelEnd);
            this.groupBox2.Controls.Add(this.labelStart);
            this.groupBox2.Location = new Point(0x1a, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(460, 100);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "设置日期范围";
            this.radioBtnThisMonth.AutoSize = true;
            this.radioBtnThisMonth.Location = new Point(21, 0x1c);
            this.radioBtnThisMonth.Name = "radioBtnThisMonth";
            this.radioBtnThisMonth.Size = new Size(49, 17);
            this.radioBtnThisMonth.TabIndex = 2;
            this.radioBtnThisMonth.TabStop = true;
            this.radioBtnThisMonth.Text = "本月";
            this.radioBtnThisMonth.UseVisualStyleBackColor = true;
            this.radioBtnThisMonth.CheckedChanged += new EventHandler(this.radioBtnThisMonth_CheckedChanged);
            this.radioBtnLastMonth.AutoSize = true;
            this.radioBtnLastMonth.Location = new Point(93, 0x1c);
            this.radioBtnLastMonth.Name = "radioBtnLastMonth";
            this.radioBtnLastMonth.Size = new Size(49, 17);
            this.radioBtnLastMonth.TabIndex = 3;
            this.radioBtnLastMonth.TabStop = true;
            this.radioBtnLastMonth.Text = "上月";
            this.radioBtnLastMonth.UseVisualStyleBackColor = true;
            this.radioBtnLastMonth.CheckedChanged += new EventHandler(this.radioBtnLastMonth_CheckedChanged);
            this.radioBtnThisQuarter.AutoSize = true;
            this.radioBtnThisQuarter.Location = new Point(0xaa, 0x1c);
            this.radioBtnThisQuarter.Name = "radioBtnThisQuarter";
            this.radioBtnThisQuarter.Size = new Size(61, 17);
            this.radioBtnThisQuarter.TabIndex = 4;
            this.radioBtnThisQuarter.TabStop = true;
            this.radioBtnThisQuarter.Text = "本季";
            this.radioBtnThisQuarter.UseVisualStyleBackColor = true;
            this.radioBtnThisQuarter.CheckedChanged += new EventHandler(this.radioBtnThisQuarter_CheckedChanged);
            this.radioBtnLastQuarter.AutoSize = true;
            this.radioBtnLastQuarter.Location = new Point(0xf2, 0x1c);
            this.radioBtnLastQuarter.Name = "radioBtnLastQuarter";
            this.radioBtnLastQuarter.Size = new Size(61, 17);
            this.radioBtnLastQuarter.TabIndex = 5;
            this.radioBtnLastQuarter.TabStop = true;
            this.radioBtnLastQuarter.Text = "上季";
            this.radioBtnLastQuarter.UseVisualStyleBackColor = true;
            this.radioBtnLastQuarter.CheckedChanged += new EventHandler(this.radioBtnLastQuarter_CheckedChanged);
            this.radioBtnLastYear.AutoSize = true;
            this.radioBtnLastYear.Location = new Point(389, 0x1c);
            this.radioBtnLastYear.Name = "radioBtnLastYear";
            this.radioBtnLastYear.Size = new Size(49, 17);
            this.radioBtnLastYear.TabIndex = 7;
            this.radioBtnLastYear.TabStop = true;
            this.radioBtnLastYear.Text = "去年";
            this.radioBtnLastYear.UseVisualStyleBackColor = true;
            this.radioBtnLastYear.CheckedChanged += new EventHandler(this.radioBtnLastYear_CheckedChanged);
            this.radioBtnThisYear.AutoSize = true;
            this.radioBtnThisYear.Location = new Point(318, 0x1c);
            this.radioBtnThisYear.Name = "radioBtnThisYear";
            this.radioBtnThisYear.Size = new Size(49, 17);
            this.radioBtnThisYear.TabIndex = 6;
            this.radioBtnThisYear.TabStop = true;
            this.radioBtnThisYear.Text = "本年";
            this.radioBtnThisYear.UseVisualStyleBackColor = true;
            this.radioBtnThisYear.CheckedChanged += new EventHandler(this.radioBtnThisYear_CheckedChanged);
            this.groupBox3.Location = new Point(26, 144);
            this.checkBoxPrint.Location = new Point(378, 221);
            this.progressBar1.Location = new Point(0, 0x12b);
            this.progressBar1.Size = new Size(0x1fa, 0x17);
            this.buttonOK.Location = new Point(0x5d, 260);
            this.buttonCancel.Location = new Point(0x13b, 260);
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x1fa, 0x142);
            base.Controls.Add(this.groupBox2);
            base.Name = "FormExportDateRangeBase";
            this.Text = "FormExportDateRangeBase";
            base.Load += new EventHandler(this.FormExportDateRangeBase_Load);
            base.Controls.SetChildIndex(this.checkBoxPrint, 0);
            base.Controls.SetChildIndex(this.groupBox3, 0);
            base.Controls.SetChildIndex(this.buttonOK, 0);
            base.Controls.SetChildIndex(this.buttonCancel, 0);
            base.Controls.SetChildIndex(this.progressBar1, 0);
            base.Controls.SetChildIndex(this.groupBox2, 0);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Until a preset is chosen, the range is the single day today, in both pickers.
        /// </summary>
        private void FormExportDateRangeBase_Load(object sender, EventArgs e)
        {
            this.dateTimePickerStart.Value = DateTime.Today;
            this.dateTimePickerEnd.Value = DateTime.Today;
        }

        private void radioBtnThisMonth_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button being cleared as well as the one being selected,
            // so only the newly checked button sets the range.
            if (((RadioButton) sender).Checked)
            {
                int year = DateTime.Today.Year;
                int month = DateTime.Today.Month;
                DateTime time = new DateTime(year, month, 1);
                this.dateTimePickerStart.Value = time;
                // One month on, less one day, gives the month's last day: for February 2024,
                // 2024-03-01 minus one day is 2024-02-29.
                this.dateTimePickerEnd.Value = time.AddMonths(1).AddDays(-1.0);
            }
        }

        private void radioBtnLastMonth_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                int year = DateTime.Today.Year;
                int month = DateTime.Today.Month;
                // Stepping back from the first of the current month rolls across years: in January
                // this yields December 1 of the previous year.
                DateTime time = new DateTime(year, month, 1).AddMonths(-1);
                this.dateTimePickerStart.Value = time;
                this.dateTimePickerEnd.Value = time.AddMonths(1).AddDays(-1.0);
            }
        }

        private void radioBtnThisQuarter_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                int year = DateTime.Today.Year;
                int month = DateTime.Today.Month;
                // Integer division maps the month to its quarter's first month: for August,
                // (8-1)/3 = 2, then 2*3+1 = 7, so the quarter runs July 1 to September 30.
                month = ((((month - 1) / 3) + 1) - 1) * 3 + 1;
                DateTime time = new DateTime(year, month, 1);
                this.dateTimePickerStart.Value = time;
                this.dateTimePickerEnd.Value = time.AddMonths(3).AddDays(-1.0);
            }
        }

        private void radioBtnLastQuarter_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                int year = DateTime.Today.Year;
                int month = DateTime.Today.Month;
                month = ((((month - 1) / 3) + 1) - 1) * 3 + 1;
                // Three months back from the current quarter start; from January through March
                // this gives October 1 of the previous year.
                DateTime time = new DateTime(year, month, 1).AddMonths(-3);
                this.dateTimePickerStart.Value = time;
                this.dateTimePickerEnd.Value = time.AddMonths(3).AddDays(-1.0);
            }
        }

        private void radioBtnThisYear_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                int year = DateTime.Today.Year;
                DateTime time = new DateTime(year, 1, 1);
                this.dateTimePickerStart.Value = time;
                // Twelve months on, less one day, ends the range on December 31.
                this.dateTimePickerEnd.Value = time.AddMonths(12).AddDays(-1.0);
            }
        }

        private void radioBtnLastYear_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton) sender).Checked)
            {
                int year = DateTime.Today.Year;
                DateTime time = new DateTime(year - 1, 1, 1);
                this.dateTimePickerStart.Value = time;
                this.dateTimePickerEnd.Value = time.AddMonths(12).AddDays(-1.0);
            }
        }
    }
}
