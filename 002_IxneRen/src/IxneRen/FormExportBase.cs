using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using StartupMaintenance;

namespace IxneRen
{
    /// <summary>
    /// The export dialog under the book windows' exports: the file format (comma-separated text or
    /// an HTML table), the choice to print the file instead of showing it, the save dialog, and the
    /// file's head, grid rows and tail. The subclasses add what they export and hook buttonOK.
    /// </summary>
    public class FormExportBase : FormBase
    {
        /// <summary>
        /// Cleared by a subclass that shows the written file itself.
        /// </summary>
        protected bool showHtml = true;

        protected GroupBox groupBox3;
        protected RadioButton radioButtonCSV;
        protected RadioButton radioButtonHTM;
        protected CheckBox checkBoxPrint;
        protected ProgressBar progressBar1;
        protected Button buttonOK;
        protected Button buttonCancel;
        protected SaveFileDialog saveFileDialog;

        public FormExportBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks where to save the file, named after title with the chosen format's extension.
        /// Returns "" when the user cancels.
        /// </summary>
        protected string GetFileName(string title)
        {
            string extension = radioButtonCSV.Checked ? ".csv" : ".htm";
            saveFileDialog.Filter = radioButtonCSV.Checked ? "CSV (*.csv)|*.csv" : "HTML (*.htm)|*.htm";
            saveFileDialog.FileName = title + extension;
            saveFileDialog.InitialDirectory = AppMaintenance.StartupPath + ResourceStrings.StringTable.GetString(75242);
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return "";
            }
            string fileName = saveFileDialog.FileName;
            return fileName.EndsWith(extension) ? fileName : fileName + extension;
        }

        /// <summary>
        /// The title line of the file, or the start of the page with its title.
        /// </summary>
        protected StringBuilder AddFileHead()
        {
            StringBuilder builder = new StringBuilder();
            if (radioButtonCSV.Checked)
            {
                builder.Append(Text + "\r\n");
            }
            else
            {
                builder.Append("<html><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8'><title>" + Text + "</title></head><body>\r\n");
                builder.Append("<p>" + Text + "</p>\r\n");
            }
            return builder;
        }

        protected void AddFileTail(StringBuilder builder)
        {
            if (!radioButtonCSV.Checked)
            {
                builder.Append("</body></html>\r\n");
            }
        }

        /// <summary>
        /// The grid's columns that are named in columns, in that order, as a header and one line
        /// or table row per grid row, with the values as the grid shows them. A comma inside a
        /// value becomes a full-width comma; right-aligned columns stay right-aligned in the table.
        /// </summary>
        protected void ExportFromDgv(StringBuilder builder, DataGridView dgv, List<string> columns)
        {
            List<DataGridViewColumn> shown = new List<DataGridViewColumn>();
            foreach (string name in columns)
            {
                if (dgv.Columns.Contains(name))
                {
                    shown.Add(dgv.Columns[name]);
                }
            }
            bool csv = radioButtonCSV.Checked;
            List<string> cells = new List<string>();
            foreach (DataGridViewColumn column in shown)
            {
                cells.Add(csv ? column.HeaderText.Replace(',', '，') : "<td>" + column.HeaderText + "</td>");
            }
            builder.Append(csv ? string.Join(",", cells.ToArray()) + "\r\n" : "<table border='1' class='excelTable'><tr>" + string.Concat(cells.ToArray()) + "</tr>");
            int rowIndex = 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                rowIndex++;
                cells.Clear();
                foreach (DataGridViewColumn column in shown)
                {
                    string value = Convert.ToString(row.Cells[column.Index].FormattedValue);
                    if (csv)
                    {
                        cells.Add(value.Replace(',', '，'));
                    }
                    else
                    {
                        cells.Add((column.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? "<td align='right'>" : "<td>") + value + "</td>");
                    }
                }
                if (csv)
                {
                    builder.Append(string.Join(",", cells.ToArray()) + "\r\n");
                }
                else
                {
                    builder.Append((rowIndex % 2 == 1 ? "<tr>" : "<tr bgcolor='#B8CCEC'>") + string.Concat(cells.ToArray()) + "</tr>");
                }
            }
            if (!csv)
            {
                builder.Append("</table>\r\n");
            }
        }

        protected void Write2File(string fileName, StringBuilder builder)
        {
            File.WriteAllText(fileName, builder.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Ends the export once the file is written: prints the file when asked to, or else shows
        /// it, then closes the dialog.
        /// </summary>
        protected void BaseClose(string fileName)
        {
            progressBar1.Visible = false;
            if (checkBoxPrint.Checked)
            {
                ProcessStartInfo print = new ProcessStartInfo(fileName);
                print.Verb = "print";
                Process.Start(print);
            }
            else if (showHtml)
            {
                Process.Start(fileName);
            }
            Close();
        }

        /// <summary>
        /// The visible columns of a grid, the items that the column exports offer.
        /// </summary>
        protected static List<string> GetShownColumns(DataGridView grid)
        {
            List<string> names = new List<string>();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible)
                {
                    names.Add(column.Name);
                }
            }
            return names;
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void InitializeComponent()
        {
            groupBox3 = new GroupBox();
            radioButtonCSV = new RadioButton();
            radioButtonHTM = new RadioButton();
            checkBoxPrint = new CheckBox();
            progressBar1 = new ProgressBar();
            buttonOK = new Button();
            buttonCancel = new Button();
            saveFileDialog = new SaveFileDialog();
            groupBox3.SuspendLayout();
            SuspendLayout();
            groupBox3.Controls.Add(radioButtonHTM);
            groupBox3.Controls.Add(radioButtonCSV);
            groupBox3.Location = new Point(26, 120);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(460, 58);
            groupBox3.TabIndex = 23;
            groupBox3.TabStop = false;
            groupBox3.Text = "导出格式";
            radioButtonCSV.AutoSize = true;
            radioButtonCSV.Checked = true;
            radioButtonCSV.Location = new Point(51, 26);
            radioButtonCSV.Name = "radioButtonCSV";
            radioButtonCSV.TabIndex = 0;
            radioButtonCSV.TabStop = true;
            radioButtonCSV.Text = "CSV";
            radioButtonCSV.UseVisualStyleBackColor = true;
            radioButtonHTM.AutoSize = true;
            radioButtonHTM.Location = new Point(194, 26);
            radioButtonHTM.Name = "radioButtonHTM";
            radioButtonHTM.TabIndex = 1;
            radioButtonHTM.Text = "HTML";
            radioButtonHTM.UseVisualStyleBackColor = true;
            checkBoxPrint.AutoSize = true;
            checkBoxPrint.Location = new Point(378, 190);
            checkBoxPrint.Name = "checkBoxPrint";
            checkBoxPrint.TabIndex = 24;
            checkBoxPrint.Text = "直接打印";
            checkBoxPrint.UseVisualStyleBackColor = true;
            progressBar1.Location = new Point(0, 250);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(506, 23);
            progressBar1.Visible = false;
            buttonOK.Location = new Point(93, 215);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 25;
            buttonOK.Text = "确定";
            buttonOK.UseVisualStyleBackColor = true;
            buttonCancel.Location = new Point(315, 215);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 26;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(506, 273);
            Controls.Add(groupBox3);
            Controls.Add(checkBoxPrint);
            Controls.Add(progressBar1);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
