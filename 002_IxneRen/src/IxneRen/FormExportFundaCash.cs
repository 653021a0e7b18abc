/*
 * Exports an account grid and the totals grid beneath it to a file, as CSV or as table markup,
 * using helpers from the base export dialog. A click on OK first asks the base class for a file
 * name. It then writes the file head, the account grid's rows, a section built from the totals
 * grid, and the file tail into one StringBuilder, saves it and closes. The totals section is added
 * only when one particular column is ticked. When BookFile.IsEnabled() is true, every totals row
 * is exported; otherwise only the totals grid's last row is.
 */
namespace IxneRen
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using CategoryItem = Categories.CategoryItem;

    /// <summary>
    /// Reuses the base dialog's controls and adds a second grid whose rows follow the first grid's
    /// export.
    /// </summary>
    public class FormExportFundaCash : FormExportFunda
    {
        /// <summary>
        /// Read at export time by the base class's ExportFromDgv; the constructor sets it and
        /// nothing else does.
        /// </summary>
        private DataGridView dataGridViewMain;
        /// <summary>
        /// Looked up by the same column names as the main grid, so its columns must share those
        /// names.
        /// </summary>
        private DataGridView dataGridViewDetail;
        private IContainer components;

        /// <summary>
        /// Offers the shown columns of the account grid, all ticked; the totals grid below it
        /// shares its columns.
        /// </summary>
        public FormExportFundaCash(DataGridView dataGridViewMain, DataGridView dataGridViewDetail)
        {
            InitializeComponent();
            this.dataGridViewMain = dataGridViewMain;
            this.dataGridViewDetail = dataGridViewDetail;
            // Both lists come from the main grid, so only column names that the main grid shows
            // can be ticked for the totals rows.
            SetVariedItems(GetShownColumns(dataGridViewMain), GetShownColumns(dataGridViewMain));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty name stops the export before anything is built or written.
            string fileName = CheckItemsAndGetFileName();
            if (fileName.Length == 0)
            {
                return;
            }

            // Everything lands in one builder in this fixed order; moving AddData would put the
            // totals outside the head and tail.
            StringBuilder builder = AddFileHead();
            ExportFromDgv(builder, this.dataGridViewMain);
            AddData(builder);
            AddFileTail(builder);
            Write2File(fileName, builder);
            BaseClose(fileName);
        }

        private void AddData(StringBuilder builder)
        {
            // The CSV radio button picks the CSV layout; any other choice falls through to table
            // markup.
            if (this.radioButtonCSV.Checked)
            {
                AddDataCsv(builder);
            }
            else
            {
                AddDataTable(builder);
            }
        }

        private void AddDataTable(StringBuilder builder)
        {
            List<string> checkedItems = this.GetCheckedItems();
            List<string> columnNames = new List<string>();
            // The totals section depends on this one ticked item; without it nothing is appended.
            if (!checkedItems.Contains(Resources.StringTable.umiMnrVVBZ(49612)))
            {
                return;
            }

            builder.Append(Resources.StringTable.umiMnrVVBZ(81542));
            // The number of ticked items is placed between two fixed strings, so the header tracks
            // the dialog's selection.
            builder.Append(Resources.StringTable.umiMnrVVBZ(81626) + checkedItems.Count.ToString() + Resources.StringTable.umiMnrVVBZ(81654));
            builder.Append(Resources.StringTable.umiMnrVVBZ(74456));

            // Keeps these two candidates in the listed order, but only those that are ticked.
            string[] amountColumns = new string[] { Resources.StringTable.umiMnrVVBZ(16532), Resources.StringTable.umiMnrVVBZ(49612) };
            for (int index = 0; index < amountColumns.Length; index++)
            {
                string columnName = amountColumns[index];
                if (checkedItems.Contains(columnName))
                {
                    columnNames.Add(columnName);
                }
            }

            // Decides whether all totals rows are written or only the last one.
            if (DatabaseUpdater.DatabaseMigrator.BookFile.IsEnabled())
            {
                if (checkedItems.Contains(Resources.StringTable.umiMnrVVBZ(49648)))
                {
                    // Puts this column first when a different item is ticked, even if that
                    // column's own tick was not set.
                    columnNames.Insert(0, Resources.StringTable.umiMnrVVBZ(16532));
                }

                // Pads the row with empty cells up to the ticked-item count. For example, 5 ticked
                // items and 2 names give 3 empty cells. A negative result leaves the loop unrun.
                int padding = checkedItems.Count - columnNames.Count;
                for (int i = 0; i < padding; i++)
                {
                    columnNames.Add("");
                }

                int rowIndex = 0;
                foreach (DataGridViewRow row in this.dataGridViewDetail.Rows)
                {
                    rowIndex++;
                    // The first, third and later odd rows open with one string, and even rows open
                    // with another, so rows alternate.
                    if (rowIndex % 2 == 1)
                    {
                        builder.Append(Resources.StringTable.umiMnrVVBZ(74474));
                    }
                    else
                    {
                        builder.Append(Resources.StringTable.umiMnrVVBZ(74584));
                    }

                    foreach (string columnName in columnNames)
                    {
                        if (columnName.Length == 0)
                        {
                            builder.Append(Resources.StringTable.umiMnrVVBZ(81684));
                            continue;
                        }

                        // Uses the grid's displayed text, HTML-encoded so that characters such as
                        // < or & stay literal inside the markup.
                        string value = row.Cells[columnName].FormattedValue.ToString();
                        value = System.Net.WebUtility.HtmlEncode(value);
                        // Right-aligned grid columns get a different cell opening, so the export
                        // keeps the grid's alignment.
                        if (this.dataGridViewDetail.Columns[columnName].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                        {
                            builder.Append(Resources.StringTable.umiMnrVVBZ(74694) + value + Resources.StringTable.umiMnrVVBZ(74440));
                        }
                        else
                        {
                            builder.Append(Resources.StringTable.umiMnrVVBZ(74424) + value + Resources.StringTable.umiMnrVVBZ(74440));
                        }
                    }

                    builder.Append(Resources.StringTable.umiMnrVVBZ(74456));
                }
            }
            else
            {
                int padding = checkedItems.Count - columnNames.Count;
                for (int i = 0; i < padding; i++)
                {
                    columnNames.Add("");
                }

                // Indexes Rows.Count - 1, so the totals grid must hold at least one row here.
                DataGridViewRow lastRow = this.dataGridViewDetail.Rows[this.dataGridViewDetail.Rows.Count - 1];
                builder.Append(Resources.StringTable.umiMnrVVBZ(74474));
                foreach (string columnName in columnNames)
                {
                    if (columnName.Length == 0)
                    {
                        builder.Append(Resources.StringTable.umiMnrVVBZ(81684));
                        continue;
                    }

                    string value = lastRow.Cells[columnName].FormattedValue.ToString();
                    value = System.Net.WebUtility.HtmlEncode(value);
                    if (this.dataGridViewDetail.Columns[columnName].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                    {
                        builder.Append(Resources.StringTable.umiMnrVVBZ(74694) + value + Resources.StringTable.umiMnrVVBZ(74440));
                    }
                    else
                    {
                        builder.Append(Resources.StringTable.umiMnrVVBZ(74424) + value + Resources.StringTable.umiMnrVVBZ(74440));
                    }
                }

                builder.Append(Resources.StringTable.umiMnrVVBZ(74456));
            }
        }

        private void AddDataCsv(StringBuilder builder)
        {
            List<string> checkedItems = this.GetCheckedItems();
            List<string> columnNames = new List<string>();
            if (!checkedItems.Contains(Resources.StringTable.umiMnrVVBZ(49612)))
            {
                return;
            }

            // This same fixed string also ends every exported row below.
            builder.Append(Resources.StringTable.umiMnrVVBZ(66892));

            string[] amountColumns = new string[] { Resources.StringTable.umiMnrVVBZ(16532), Resources.StringTable.umiMnrVVBZ(49612) };
            for (int index = 0; index < amountColumns.Length; index++)
            {
                string columnName = amountColumns[index];
                if (checkedItems.Contains(columnName))
                {
                    columnNames.Add(columnName);
                }
            }

            if (DatabaseUpdater.DatabaseMigrator.BookFile.IsEnabled())
            {
                if (checkedItems.Contains(Resources.StringTable.umiMnrVVBZ(49648)))
                {
                    columnNames.Insert(0, Resources.StringTable.umiMnrVVBZ(16532));
                }

                foreach (DataGridViewRow row in this.dataGridViewDetail.Rows)
                {
                    foreach (string columnName in columnNames)
                    {
                        string value = row.Cells[columnName].FormattedValue.ToString();
                        // ASCII commas become full-width commas, so a value's own commas cannot be
                        // read as extra CSV fields.
                        value = value.Replace(',', '，');
                        builder.Append(value + Resources.StringTable.umiMnrVVBZ(42));
                    }

                    // Trims one character from the end, the separator left after the row's last
                    // value. columnNames always holds the required item here, so a separator is
                    // always present.
                    builder.Remove(builder.Length - 1, 1);
                    builder.Append(Resources.StringTable.umiMnrVVBZ(66892));
                }
            }
            else
            {
                // Like the table branch, this needs at least one totals row, or Rows.Count - 1 is
                // -1.
                DataGridViewRow lastRow = this.dataGridViewDetail.Rows[this.dataGridViewDetail.Rows.Count - 1];
                foreach (string columnName in columnNames)
                {
                    string value = lastRow.Cells[columnName].FormattedValue.ToString();
                    value = value.Replace(',', '，');
                    builder.Append(value + Resources.StringTable.umiMnrVVBZ(42));
                }

                builder.Remove(builder.Length - 1, 1);
                builder.Append(Resources.StringTable.umiMnrVVBZ(66892));
            }
        }

        /// <summary>
        /// Frees this form's components container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Repositions controls inherited from the base dialog and wires the OK click. Layout is
        /// suspended during the changes and then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            this.groupBox1.Size = new Size(460, 61);
            this.groupBox3.Location = new Point(40, 118);
            this.buttonCancel.Location = new Point(329, 234);
            this.buttonOK.Location = new Point(107, 234);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.checkBoxPrint.Location = new Point(392, 195);
            this.progressBar1.Location = new Point(0, 264);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(566, 287);
            this.Name = Resources.StringTable.umiMnrVVBZ(81724);
            this.Text = Resources.StringTable.umiMnrVVBZ(81766);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
