/*
 * Exports a goods grid through the inherited export dialog. The constructor keeps the grid and
 * offers its shown columns as choices, all preselected, and the layout code only moves inherited
 * controls. Pressing OK gets a file name, builds the text from head, grid rows and tail, writes
 * it, then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace IxneRen
{
    public class FormExportFundaGoods : FormExportFunda
    {
        /// <summary>
        /// Kept from the constructor so the OK handler exports this grid.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;
        private IContainer components = null;

        /// <summary>
        /// Offers the shown columns of the goods category grid, all ticked.
        /// </summary>
        public FormExportFundaGoods(DataGridView dataGridView)
        {
            InitializeComponent();
            this.dataGridView = dataGridView;
            // The same column list goes in twice, once as the items offered and once as the items
            // ticked.
            SetVariedItems(GetShownColumns(dataGridView), GetShownColumns(dataGridView));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            base.SuspendLayout();

            this.groupBox1.Size = new Size(460, 112);
            this.groupBox3.Location = new Point(40, 170);
            this.buttonCancel.Location = new Point(325, 286);
            this.buttonOK.Location = new Point(103, 286);
            this.buttonOK.Click += new EventHandler(buttonOK_Click);
            this.checkBoxPrint.Location = new Point(388, 247);
            this.progressBar1.Location = new Point(0, 317);

            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.ClientSize = new Size(566, 340);
            this.Name = "FormExportFundaGoods";
            this.Text = "导出资源";
            this.Load += new EventHandler(FormExportFundaGoods_Load);

            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void FormExportFundaGoods_Load(object sender, EventArgs e) { }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string fileName = CheckItemsAndGetFileName();
            // A null or empty name ends the export before anything is built or written.
            if (string.IsNullOrEmpty(fileName))
                return;
            // The head must come before the rows and the tail after them, in the one builder.
            StringBuilder o = AddFileHead();
            ExportFromDgv(o, this.dataGridView);
            AddFileTail(o);
            Write2File(fileName, o);
            BaseClose(fileName);
        }
    }
}
