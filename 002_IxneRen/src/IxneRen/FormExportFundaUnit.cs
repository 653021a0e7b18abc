/*
 * Builds an export file from two grids, as CSV or HTML, using export steps inherited from
 * FormExportFunda. The OK handler runs a fixed sequence: base head, the source grid through
 * ExportFromDgv, a body taken from the target grid, base tail, then writing and closing. The body
 * uses only the ticked columns among ID, ReportGuid, Type and CreateTime, always in that order.
 * When the book-file check is set, every target row is written; otherwise only the target grid's
 * last row is. The grids are handed in at construction and kept in fields that both writers read.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using DatabaseUpdater;

namespace IxneRen
{
    public partial class FormExportFundaUnit : FormExportFunda
    {
        /// <summary>
        /// Offers the shown columns of the unit grid, all ticked; the totals grid below it shares
        /// its columns.
        /// </summary>
        public FormExportFundaUnit(DataGridView dgvSource, DataGridView dgvTarget)
        {
            InitializeComponent();
            // The grids come from the caller rather than from InitializeComponent, so these
            // assignments are the only link the writers have to them.
            this.dgvSource = dgvSource;
            this.dgvTarget = dgvTarget;
            SetVariedItems(GetShownColumns(dgvSource), GetShownColumns(dgvSource));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty name ends the handler before any text is built or written.
            string fileName = CheckItemsAndGetFileName();
            if (fileName.Length == 0)
                return;
            // The order matters: the body is appended after the source grid's export and before
            // the tail, so the target data lands inside the same document.
            StringBuilder builder = AddFileHead();
            ExportFromDgv(builder, dgvSource);
            WriteBody(builder);
            AddFileTail(builder);
            Write2File(fileName, builder);
            BaseClose(fileName);
        }

        private void WriteBody(StringBuilder builder)
        {
            // The radio button picks the format, and the same builder gets either CSV lines or
            // HTML table rows.
            if (radioButtonCSV.Checked)
                WriteCsv(builder);
            else
                WriteHtml(builder);
        }

        private void WriteHtml(StringBuilder builder)
        {
            List<string> checkedItems = GetCheckedItems();
            List<string> columns = new List<string>();
            // The whole body is skipped unless ReportGuid, Type or CreateTime is ticked; a tick on
            // ID alone writes nothing here.
            if (!checkedItems.Contains("ReportGuid") && !checkedItems.Contains("Type") && !checkedItems.Contains("CreateTime"))
                return;
            builder.Append("<table border='1' class='excelTable'>");
            // An empty row spanning one cell per ticked item sits between the earlier output and
            // this table.
            builder.Append("<tr><td colspan='" + checkedItems.Count.ToString() + "'></td>");
            builder.Append("</tr>");
            // This array fixes the output order, so columns appear in this sequence whatever order
            // they were ticked in.
            string[] fixedColumns = { "ID", "ReportGuid", "Type", "CreateTime" };
            foreach (string column in fixedColumns)
            {
                if (checkedItems.Contains(column))
                {
                    columns.Add(column);
                }
            }
            if (DatabaseMigrator.BookFile.IsChecked())
            {
                // A ticked ReportFile puts an ID column at the front of the list.
                if (checkedItems.Contains("ReportFile"))
                    columns.Insert(0, "ID");
                // Empty names pad each row to the ticked count; with 5 ticked and 3 matched, 2
                // empty cells follow. If the list is already longer, the loop does not run.
                int missing = checkedItems.Count - columns.Count;
                for (int i = 0; i < missing; i++)
                {
                    columns.Add("");
                }
                int rowIndex = 0;
                foreach (DataGridViewRow row in dgvTarget.Rows)
                {
                    rowIndex++;
                    // rowIndex is 1 for the first row, so odd rows are plain and even rows get the
                    // blue background.
                    if (rowIndex % 2 == 1)
                        builder.Append("<tr>");
                    else
                        builder.Append("<tr bgcolor='#B8CCEC'>");
                    foreach (string column in columns)
                    {
                        if (column.Length == 0)
                        {
                            builder.Append("<td></td>");
                            continue;
                        }
                        // FormattedValue gives the text as the grid displays it, and encoding
                        // keeps characters such as < from breaking the HTML.
                        string value = row.Cells[column].FormattedValue.ToString();
                        value = System.Net.WebUtility.HtmlEncode(value);
                        // Right alignment is copied from the grid column's default style.
                        if (dgvTarget.Columns[column].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                        {
                            builder.Append("<td align='right'>" + value + "</td>");
                        }
                        else
                        {
                            builder.Append("<td>" + value + "</td>");
                        }
                    }
                    builder.Append("</tr>");
                }
            }
            else
            {
                int missing = checkedItems.Count - columns.Count;
                for (int i = 0; i < missing; i++)
                {
                    columns.Add("");
                }
                // Only the target grid's last row is written in this branch.
                DataGridViewRow lastRow = dgvTarget.Rows[dgvTarget.Rows.Count - 1];
                builder.Append("<tr>");
                foreach (string column in columns)
                {
                    if (column.Length == 0)
                    {
                        builder.Append("<td></td>");
                        continue;
                    }
                    string value = lastRow.Cells[column].FormattedValue.ToString();
                    value = System.Net.WebUtility.HtmlEncode(value);
                    if (dgvTarget.Columns[column].DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                    {
                        builder.Append("<td align='right'>" + value + "</td>");
                    }
                    else
                    {
                        builder.Append("<td>" + value + "</td>");
                    }
                }
                builder.Append("</tr>");
            }
        }

        private void WriteCsv(StringBuilder builder)
        {
            List<string> checkedItems = GetCheckedItems();
            List<string> columns = new List<string>();
            if (!checkedItems.Contains("ReportGuid") && !checkedItems.Contains("Type") && !checkedItems.Contains("CreateTime"))
                return;
            // The line break separates this block from the text already in the builder.
            builder.Append("\r\n");
            string[] fixedColumns = { "ID", "ReportGuid", "Type", "CreateTime" };
            foreach (string column in fixedColumns)
            {
                if (checkedItems.Contains(column))
                {
                    columns.Add(column);
                }
            }
            if (DatabaseMigrator.BookFile.IsChecked())
            {
                if (checkedItems.Contains("ReportFile"))
                    columns.Insert(0, "ID");
                foreach (DataGridViewRow row in dgvTarget.Rows)
                {
                    foreach (string column in columns)
                    {
                        string value = row.Cells[column].FormattedValue.ToString();
                        // Commas become full-width commas so a value cannot split into extra CSV
                        // fields.
                        value = value.Replace(',', '，');
                        builder.Append(value + ",");
                    }
                    // Drops the comma left after the last value in the row.
                    builder.Remove(builder.Length - 1, 1);
                    builder.Append("\r\n");
                }
            }
            else
            {
                DataGridViewRow lastRow = dgvTarget.Rows[dgvTarget.Rows.Count - 1];
                foreach (string column in columns)
                {
                    string value = lastRow.Cells[column].FormattedValue.ToString();
                    value = value.Replace(',', '，');
                    builder.Append(value + ",");
                }
                builder.Remove(builder.Length - 1, 1);
                builder.Append("\r\n");
            }
        }

        /// <summary>
        /// Empty handler, wired to Load in InitializeComponent.
        /// </summary>
        private void FormExportFundaUnit_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves and resizes controls inherited from the base form and hooks the OK and Load
        /// handlers, with layout suspended until all changes are made.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            groupBox1.Size = new System.Drawing.Size(460, 165);
            groupBox1.TabIndex = 1;
            checkBoxSelectAll.Location = new System.Drawing.Point(166, 0);
            groupBox3.Location = new System.Drawing.Point(40, 219);
            buttonCancel.Location = new System.Drawing.Point(329, 335);
            buttonOK.Location = new System.Drawing.Point(107, 335);
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            checkBoxPrint.Location = new System.Drawing.Point(392, 296);
            progressBar1.Location = new System.Drawing.Point(0, 380);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(566, 403);
            Name = "FormExportFunda";
            Text = "Export";
            Load += new System.EventHandler(FormExportFundaUnit_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
