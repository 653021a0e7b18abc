/*
 * Exports the visible rows of a caller-supplied grid whose date falls inside the chosen range,
 * either as a CSV file or as an HTML page built from string templates. The OK handler checks the
 * range and the row count, asks for a file name, then calls one of the two writers. Both writers
 * use the same column list and the same row filter, and advance the progress bar for each row
 * written. The HTML templates are loaded once in the static constructor and filled in by
 * placeholder replacement. The date pickers, radio buttons, save dialog and progress bar come from
 * the base form.
 */
namespace IxneRen
{
    using IxneRen;
    using System;
    using System.IO;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Collections.Generic;

    public class FormExportStock : FormExportDateRangeBase
    {
        /// <summary>
        /// The caller's grid. This form only reads its rows, cells and column styles.
        /// </summary>
        private DataGridView grid;
        /// <summary>
        /// Goes into the default file name, the CSV heading line and the HTML header.
        /// </summary>
        private string reportTitle;
        /// <summary>
        /// Shared by all instances. It is set once by the static constructor and copied before each
        /// fill, so the stored template keeps its placeholders.
        /// </summary>
        private static string headerTemplate;
        private static string pageTemplate;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Exports the rows of the stock book's entry grid under the goods' title.
        /// </summary>
        public FormExportStock(DataGridView grid, string reportTitle)
        {
            InitializeComponent();
            this.grid = grid;
            this.reportTitle = reportTitle;
        }

        /// <summary>
        /// Counts the rows that pass the same filter both writers use. A result of zero stops the
        /// export before any division by this count.
        /// </summary>
        private int CountExportRows()
        {
            int count = 0;
            for (int row = 0; row < grid.Rows.Count; row++)
            {
                if (IsRowInRange(row))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// A row passes only if it is visible and its date lies within the picker range. Both
        /// bounds are inclusive.
        /// </summary>
        private bool IsRowInRange(int row)
        {
            if (!grid.Rows[row].Visible)
            {
                return false;
            }
            // The date is read from the cell of the first export column. A null cell value throws
            // when ToString is called on it, and text that will not parse throws in Parse. Neither
            // exception is caught anywhere in this form.
            DateTime date = DateTime.Parse(grid.Rows[row].Cells[ResourceStrings.StringTable.GetString(14154)].Value.ToString());
            // This compares full DateTime values, so any time-of-day part of the picker values
            // also affects the result.
            if (date < dateTimePickerStart.Value)
            {
                return false;
            }
            if (date > dateTimePickerEnd.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled and leaves fileName untouched. On success it
        /// writes the chosen path back through the ref parameter.
        /// </summary>
        private bool SelectExportFile(ref string fileName)
        {
            // The default name joins the title and both dates, formatted the same way, and then
            // the extension for the selected format is appended.
            string defaultName = ResourceStrings.StringTable.GetString(82480) + reportTitle + ResourceStrings.StringTable.GetString(42060) + dateTimePickerStart.Value.ToString(ResourceStrings.StringTable.GetString(75078));
            defaultName = defaultName + ResourceStrings.StringTable.GetString(42060) + dateTimePickerEnd.Value.ToString(ResourceStrings.StringTable.GetString(75078));
            if (radioButtonCSV.Checked)
            {
                defaultName = defaultName + ResourceStrings.StringTable.GetString(75098);
                saveFileDialog.Filter = ResourceStrings.StringTable.GetString(75110);
            }
            else
            {
                defaultName = defaultName + ResourceStrings.StringTable.GetString(14162);
                saveFileDialog.Filter = ResourceStrings.StringTable.GetString(75176);
            }
            saveFileDialog.FileName = defaultName;
            saveFileDialog.InitialDirectory = StartupMaintenance.AppMaintenance.StartupPath + ResourceStrings.StringTable.GetString(75242);
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            fileName = saveFileDialog.FileName;
            // Adds the format's extension if the user typed a name without it, so the file always
            // ends with the expected extension.
            if (radioButtonCSV.Checked)
            {
                if (!fileName.EndsWith(ResourceStrings.StringTable.GetString(75098)))
                {
                    fileName = fileName + ResourceStrings.StringTable.GetString(75098);
                }
            }
            else
            {
                if (!fileName.EndsWith(ResourceStrings.StringTable.GetString(14162)))
                {
                    fileName = fileName + ResourceStrings.StringTable.GetString(14162);
                }
            }
            return true;
        }

        /// <summary>
        /// The list order sets the column order in both outputs. Each name must match a grid column
        /// name, because the Cells and Columns indexers throw on an unknown name.
        /// </summary>
        private static List<string> CreateExportColumns()
        {
            List<string> columns = new List<string>();
            columns.Add(ResourceStrings.StringTable.GetString(14154));
            columns.Add(ResourceStrings.StringTable.GetString(41682));
            columns.Add(ResourceStrings.StringTable.GetString(41318));
            columns.Add(ResourceStrings.StringTable.GetString(16548));
            columns.Add(ResourceStrings.StringTable.GetString(20656));
            columns.Add(ResourceStrings.StringTable.GetString(41886));
            columns.Add(ResourceStrings.StringTable.GetString(41806));
            columns.Add(ResourceStrings.StringTable.GetString(41818));
            columns.Add(ResourceStrings.StringTable.GetString(16660));
            columns.Add(ResourceStrings.StringTable.GetString(41762));
            return columns;
        }

        /// <summary>
        /// Writes one heading line (title and date range), then a line of column names, then one
        /// line per passing row, then a final line from the string table.
        /// </summary>
        private void ExportCsv(string fileName)
        {
            string line = "";
            List<string> columns = CreateExportColumns();
            line = ResourceStrings.StringTable.GetString(82490) + reportTitle + ResourceStrings.StringTable.GetString(66892);
            line = line + ResourceStrings.StringTable.GetString(75536) + dateTimePickerStart.Value.ToString(ResourceStrings.StringTable.GetString(49874));
            line = line + ResourceStrings.StringTable.GetString(75550) + dateTimePickerEnd.Value.ToString(ResourceStrings.StringTable.GetString(49874)) + ResourceStrings.StringTable.GetString(34);
            foreach (string column in columns)
            {
                line = line + column + ResourceStrings.StringTable.GetString(42);
            }
            // Cuts one character off the end, where the loop left the separator after the final
            // column.
            line = line.Substring(0, line.Length - 1);
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
            {
                writer.WriteLine(line);
                int total = CountExportRows();
                int exported = 0;
                for (int row = 0; row < grid.Rows.Count; row++)
                {
                    if (!IsRowInRange(row))
                    {
                        continue;
                    }
                    exported++;
                    // With total guaranteed above zero by the OK handler, three passing rows give
                    // 33, then 66, then 100.
                    progressBar1.Value = (int)(100.0 * exported / total);
                    line = "";
                    foreach (string column in columns)
                    {
                        string value = grid.Rows[row].Cells[column].FormattedValue.ToString();
                        // Swaps ASCII commas for full-width ones, so text inside a cell cannot be
                        // read as a field break by CSV readers.
                        value = value.Replace(',', '，');
                        line = line + value + ResourceStrings.StringTable.GetString(42);
                    }
                    line = line.Substring(0, line.Length - 1);
                    writer.WriteLine(line);
                }
                line = ResourceStrings.StringTable.GetString(48);
                writer.WriteLine(line);
            }
        }

        /// <summary>
        /// Builds all table rows as one string in memory, then puts the header, the rows and the
        /// screenshot text into the page template and writes the whole page at once.
        /// </summary>
        private void ExportHtml(string fileName)
        {
            List<string> columns = CreateExportColumns();
            string rows = "";
            rows = rows + ResourceStrings.StringTable.GetString(75562);
            foreach (string column in columns)
            {
                rows = rows + ResourceStrings.StringTable.GetString(75644) + column + ResourceStrings.StringTable.GetString(74440);
            }
            rows = rows + ResourceStrings.StringTable.GetString(75664);
            int total = CountExportRows();
            int exported = 0;
            for (int row = 0; row < grid.Rows.Count; row++)
            {
                if (!IsRowInRange(row))
                {
                    continue;
                }
                exported++;
                progressBar1.Value = (int)(100.0 * exported / total);
                // The row prefix depends on the parity of the grid row index, not on the exported
                // count. Grid row 0 takes the second prefix and row 1 the first.
                if (row % 2 != 0)
                {
                    rows = rows + ResourceStrings.StringTable.GetString(75762);
                }
                else
                {
                    rows = rows + ResourceStrings.StringTable.GetString(75680);
                }
                foreach (string column in columns)
                {
                    string value = grid.Rows[row].Cells[column].FormattedValue.ToString();
                    // Encodes the text before it is embedded, so characters such as less-than
                    // signs in cell text do not become markup.
                    value = System.Net.WebUtility.HtmlEncode(value);
                    // An empty cell gets placeholder content, so the table cell is not written
                    // empty.
                    if (value.Length == 0)
                    {
                        value = ResourceStrings.StringTable.GetString(20664);
                    }
                    // Columns that are right-aligned in the grid use a different cell opening, so
                    // the page can keep their alignment.
                    if (grid.Columns[column].DefaultCellStyle.Alignment != DataGridViewContentAlignment.MiddleRight)
                    {
                        rows = rows + ResourceStrings.StringTable.GetString(75644) + value + ResourceStrings.StringTable.GetString(74440);
                    }
                    else
                    {
                        rows = rows + ResourceStrings.StringTable.GetString(75844) + value + ResourceStrings.StringTable.GetString(74440);
                    }
                }
                rows = rows + ResourceStrings.StringTable.GetString(75664);
            }
            // The copy means the replacements never touch the shared static template.
            string page = string.Copy(pageTemplate);
            page = page.Replace(ResourceStrings.StringTable.GetString(75894), BuildHeader());
            page = page.Replace(ResourceStrings.StringTable.GetString(75908), rows);
            page = page.Replace(ResourceStrings.StringTable.GetString(14344), ReportExport.ReportBuilder.SaveScreenshot());
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
            {
                writer.WriteLine(page);
            }
        }

        /// <summary>
        /// Fills the header template with the connection string from the worker, the report title,
        /// and the two dates joined by the same separator as the CSV heading.
        /// </summary>
        private string BuildHeader()
        {
            string header = string.Copy(headerTemplate);
            string source = StartupMaintenance.AppMaintenance.Worker.BuildConnectionString();
            header = header.Replace(ResourceStrings.StringTable.GetString(14222), source).Replace(ResourceStrings.StringTable.GetString(82500), reportTitle);
            string period = dateTimePickerStart.Value.ToString(ResourceStrings.StringTable.GetString(49874));
            period = period + ResourceStrings.StringTable.GetString(75550) + dateTimePickerEnd.Value.ToString(ResourceStrings.StringTable.GetString(49874));
            return header.Replace(ResourceStrings.StringTable.GetString(75944), period);
        }

        /// <summary>
        /// The checks run in order: a reversed range, then an empty result, then a cancelled
        /// dialog. Each one returns without writing anything. Only after all three pass does the
        /// progress bar appear and the chosen writer run.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (dateTimePickerEnd.Value < dateTimePickerStart.Value)
            {
                MessageBox.Show(ResourceStrings.StringTable.GetString(75960), ResourceStrings.StringTable.GetString(52160));
                return;
            }
            // This check also ensures the writers never divide by zero when they compute progress.
            if (CountExportRows() == 0)
            {
                MessageBox.Show(ResourceStrings.StringTable.GetString(82516), ResourceStrings.StringTable.GetString(52160));
                return;
            }
            string fileName = "";
            if (!SelectExportFile(ref fileName))
            {
                return;
            }
            progressBar1.Visible = true;
            if (radioButtonCSV.Checked)
            {
                ExportCsv(fileName);
            }
            else
            {
                ExportHtml(fileName);
            }
            BaseClose(fileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the form is set up. This also attaches the OK handler to the
        /// base form's button.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            buttonOK.Click += new EventHandler(buttonOK_Click);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(506, 322);
            Name = ResourceStrings.StringTable.GetString(82576);
            Text = ResourceStrings.StringTable.GetString(82610);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Runs once per type, before first use, so every instance shares the same two templates.
        /// </summary>
        static FormExportStock()
        {
            headerTemplate = ResourceStrings.StringTable.GetString(82622);
            pageTemplate = ResourceStrings.StringTable.GetString(84118);
        }
    }
}
