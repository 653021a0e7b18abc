/*
 * Exports the totals grid and, when a required item is ticked, the fee grid to a file chosen
 * through the inherited export dialog. The output is either CSV or a table markup built from
 * resource strings. The OK handler builds one StringBuilder: the base class writes the head, the
 * summary grid and the tail, and ExportFee adds the fee rows in between. Both fee writers pick the
 * same columns: two fixed names if ticked, plus a leading column when the book-file feature is on
 * and another item is ticked. With that feature on, every fee row is written; otherwise only the
 * grid's last row is.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace IxneRen
{
    public class FormExportFundaFee : FormExportFunda
    {
        private DataGridView dgvSummary;
        private DataGridView dgvFee;
        private IContainer components;

        /// <summary>
        /// Offers the shown columns of the fee class grid, all ticked; the totals grid below it
        /// shares its columns.
        /// </summary>
        public FormExportFundaFee(DataGridView dgvSummary, DataGridView dgvFee)
        {
            InitializeComponent();
            this.dgvSummary = dgvSummary;
            this.dgvFee = dgvFee;
            SetVariedItems(GetShownColumns(dgvSummary), GetShownColumns(dgvSummary));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string fileName = CheckItemsAndGetFileName();
            // An empty name means no file should be written, so the handler stops before building
            // any output.
            if (fileName.Length == 0)
            {
                return;
            }

            // Order matters here: the head must come before both grids, and the tail must close
            // the buffer before it is written to disk and the form is closed.
            StringBuilder sb = AddFileHead();
            ExportFromDgv(sb, dgvSummary);
            ExportFee(sb);
            AddFileTail(sb);
            Write2File(fileName, sb);
            BaseClose(fileName);
        }

        private void ExportFee(StringBuilder sb)
        {
            // The format radio button from the base form picks the writer; any state other than
            // CSV produces the table format.
            if (radioButtonCSV.Checked)
            {
                ExportFeeCsv(sb);
            }
            else
            {
                ExportFeeTable(sb);
            }
        }

        private void ExportFeeTable(StringBuilder sb)
        {
            List<string> checkedItems = GetCheckedItems();
            List<string> columns = new List<string>();
            // Without this item ticked, the whole fee section is skipped, heading included.
            if (!checkedItems.Contains(ResourceStrings.StringTable.GetString(50128)))
            {
                return;
            }

            sb.Append(ResourceStrings.StringTable.GetString(81542));
            // The header announces checkedItems.Count as a span, so every row below must emit
            // exactly that many cells.
            sb.Append(ResourceStrings.StringTable.GetString(81626) + checkedItems.Count.ToString() + ResourceStrings.StringTable.GetString(81654));
            sb.Append(ResourceStrings.StringTable.GetString(74456));

            string[] fixedColumns = new string[] { ResourceStrings.StringTable.GetString(16532), ResourceStrings.StringTable.GetString(50128) };
            foreach (string name in fixedColumns)
            {
                if (checkedItems.Contains(name))
                {
                    columns.Add(name);
                }
            }

            if (DatabaseUpdater.DatabaseMigrator.BookFile.IsEnabled())
            {
                if (checkedItems.Contains(ResourceStrings.StringTable.GetString(49648)))
                {
                    // Inserted at index 0 so this column leads each row, ahead of the fixed
                    // columns.
                    columns.Insert(0, ResourceStrings.StringTable.GetString(16532));
                }

                // Empty names pad each row up to the announced cell count. For example, 5 ticked
                // items with 2 fixed columns present gives 3 blank cells.
                int padding = checkedItems.Count - columns.Count;
                for (int i = 0; i < padding; i++)
                {
                    columns.Add("");
                }

                int rowIndex = 0;
                foreach (DataGridViewRow row in dgvFee.Rows)
                {
                    rowIndex++;
                    // Odd rows (1, 3, …) open with one resource string and even rows with another,
                    // so consecutive rows alternate between the two openings.
                    if (rowIndex % 2 == 1)
                    {
                        sb.Append(ResourceStrings.StringTable.GetString(74474));
                    }
                    else
                    {
                        sb.Append(ResourceStrings.StringTable.GetString(74584));
                    }

                    foreach (string column in columns)
                    {
                        AppendTableCell(sb, row, column);
                    }
                    sb.Append(ResourceStrings.StringTable.GetString(74456));
                }
            }
            else
            {
                int padding = checkedItems.Count - columns.Count;
                for (int i = 0; i < padding; i++)
                {
                    columns.Add("");
                }

                // Only the last fee row is exported here, so the grid must hold at least one row
                // or the index becomes -1.
                DataGridViewRow lastRow = dgvFee.Rows[dgvFee.Rows.Count - 1];
                sb.Append(ResourceStrings.StringTable.GetString(74474));
                foreach (string column in columns)
                {
                    AppendTableCell(sb, lastRow, column);
                }
                sb.Append(ResourceStrings.StringTable.GetString(74456));
            }
        }

        private void AppendTableCell(StringBuilder sb, DataGridViewRow row, string column)
        {
            // A blank column name marks a padding cell, which writes a fixed empty-cell string
            // without reading the row.
            if (column.Length == 0)
            {
                sb.Append(ResourceStrings.StringTable.GetString(81684));
                return;
            }

            string value = row.Cells[column].FormattedValue.ToString();
            // Encoding keeps characters such as < or & in cell text from being read as markup.
            value = System.Net.WebUtility.HtmlEncode(value);
            // The cell opening follows the fee grid column's alignment, so right-aligned cells get
            // a different opening from other cells.
            if (dgvFee.Columns[column].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
            {
                sb.Append(ResourceStrings.StringTable.GetString(74694) + value + ResourceStrings.StringTable.GetString(74440));
            }
            else
            {
                sb.Append(ResourceStrings.StringTable.GetString(74424) + value + ResourceStrings.StringTable.GetString(74440));
            }
        }

        private void ExportFeeCsv(StringBuilder sb)
        {
            List<string> checkedItems = GetCheckedItems();
            List<string> columns = new List<string>();
            if (!checkedItems.Contains(ResourceStrings.StringTable.GetString(50128)))
            {
                return;
            }

            // Written before the rows; it is the same string AppendCsvLine ends each line with.
            sb.Append(ResourceStrings.StringTable.GetString(66892));

            string[] fixedColumns = new string[] { ResourceStrings.StringTable.GetString(16532), ResourceStrings.StringTable.GetString(50128) };
            foreach (string name in fixedColumns)
            {
                if (checkedItems.Contains(name))
                {
                    columns.Add(name);
                }
            }

            if (DatabaseUpdater.DatabaseMigrator.BookFile.IsEnabled())
            {
                if (checkedItems.Contains(ResourceStrings.StringTable.GetString(49648)))
                {
                    columns.Insert(0, ResourceStrings.StringTable.GetString(16532));
                }

                foreach (DataGridViewRow row in dgvFee.Rows)
                {
                    AppendCsvLine(sb, row, columns);
                }
            }
            else
            {
                // As in the table writer, this needs at least one row in the fee grid.
                DataGridViewRow lastRow = dgvFee.Rows[dgvFee.Rows.Count - 1];
                AppendCsvLine(sb, lastRow, columns);
            }
        }

        private void AppendCsvLine(StringBuilder sb, DataGridViewRow row, List<string> columns)
        {
            foreach (string column in columns)
            {
                string value = row.Cells[column].FormattedValue.ToString();
                // Commas inside a value become full-width commas, so a comma in the data cannot be
                // read as a field boundary.
                value = value.Replace(',', '，');
                sb.Append(value + ResourceStrings.StringTable.GetString(42));
            }
            // Removes the final character so the line does not end with the separator added after
            // its last value, then ends the line.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(ResourceStrings.StringTable.GetString(66892));
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing from code and only if it exists; base
            // disposal runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reuses the controls inherited from the base form, only moving and resizing them and
        /// wiring the OK button. Layout is suspended so these changes apply in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            this.SuspendLayout();
            groupBox1.Size = new Size(460, 63);
            groupBox3.Location = new Point(40, 116);
            buttonCancel.Location = new Point(330, 237);
            buttonOK.Location = new Point(108, 237);
            buttonOK.Click += new EventHandler(buttonOK_Click);
            checkBoxPrint.Location = new Point(393, 198);
            progressBar1.Location = new Point(0, 277);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(566, 300);
            this.Name = ResourceStrings.StringTable.GetString(81814);
            this.Text = ResourceStrings.StringTable.GetString(81854);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
