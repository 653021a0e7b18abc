/*
 * Exports rows from a caller-supplied DataGridView to a CSV file or to a report written with an
 * .xls name. A row is exported only if it is visible and the date in its 出水日期 column lies within
 * the start and end pickers. buttonOK_Click validates the range and refuses an empty export, then
 * asks for a path and hands off to ExportCsv or ExportExcel according to radioButtonCSV. Both
 * exporters use IsRowInRange to walk the grid, and use CountRowsInRange as the denominator that
 * drives progressBar1. The HTML-encoded report path fills templates that the static constructor
 * reads once from the string table.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using Resources;
using StartupMaintenance;
using ReportExport;
using App.Startup;

namespace IxneRen
{
    /// <summary>
    /// The date pickers, radio button, save dialog, progress bar, group boxes and BaseClose are
    /// used here but declared in FormExportDateRangeBase.
    /// </summary>
    public class FormExportFee : FormExportDateRangeBase
    {

        /// <summary>
        /// Both templates are shared by every instance and are set once by the static constructor
        /// before any instance can be created.
        /// </summary>
        private static string titleTemplate;
        private static string reportTemplate;
        /// <summary>
        /// Holds the caller's grid itself, so rows are read at export time and the grid's current
        /// Visible filtering applies.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewData;
        /// <summary>
        /// Used in the suggested file name, in the report title and at the start of the CSV text.
        /// </summary>
        string period;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Exports the rows of the fee book's entry grid; period names the fee class in the title.
        /// </summary>
        public FormExportFee(DataGridView dataGridViewData, string period)
        {
            InitializeComponent();
            this.dataGridViewData = dataGridViewData;
            this.period = period;
        }

        /// <summary>
        /// ConfigureLogger runs before the two templates are read from the string table.
        /// </summary>
        static FormExportFee()
        {
            ConfigureLogger();
            titleTemplate = StringTable.umiMnrVVBZ(78924);
            reportTemplate = StringTable.umiMnrVVBZ(80414);
        }

        /// <summary>
        /// Counts every row that passes IsRowInRange; for example, 10 rows with 3 hidden and 2 out
        /// of range gives 5.
        /// </summary>
        private int CountRowsInRange()
        {
            int y = 0;
            for (int i = 0; i < dataGridViewData.Rows.Count; i++)
            {
               if( IsRowInRange(i))
               {
                   y++;
               }
            }
            return y;
        }
        /// <summary>
        /// Hidden rows are rejected before their date is parsed. Every visible row needs a value
        /// that DateTime.Parse accepts, because Parse throws otherwise. Both ends of the range are
        /// inclusive, and the comparison uses the picker values including their time part.
        /// </summary>
        bool IsRowInRange(int x)
        {
            DateTime tim;
            if (!dataGridViewData.Rows[x].Visible)
            {
                return false;
            }
            // The parsed date is kept in tim so the end check does not parse it again.
            if ((tim = DateTime.Parse((dataGridViewData.Rows[x].Cells["出水日期"].Value).ToString())) < dateTimePickerStart.Value)
            {
                return false;
            }
        
            if (tim > dateTimePickerEnd.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false on cancel and leaves filepath unchanged. For a start of 2017-02-05 and an
        /// end of 2017-02-28, the suggested name ends with period从20170205到20170228.
        /// </summary>
        bool SelectFilePath(ref string filepath)
        {
            if (radioButtonCSV.Checked)
            {
                saveFileDialog.Filter = "CSV文件(*.csv)|*.csv";
                saveFileDialog.FileName = ("温雷销售数量统计" + period + "从" + dateTimePickerStart.Value.ToString("yyyyMMdd") + "到" + dateTimePickerEnd.Value.ToString("yyyyMMdd"));
            }
            else
            {
                saveFileDialog.Filter = "excel文件(*.xls)|*.xls";
                saveFileDialog.FileName = ("温雷销售数量统计" + period + "从" + dateTimePickerStart.Value.ToString("yyyyMMdd") + "到" + dateTimePickerEnd.Value.ToString("yyyyMMdd"));
            }
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                filepath = saveFileDialog.FileName;
                // The extension is appended only when it is missing, using a case-sensitive
                // EndsWith, so a name ending in .CSV still gets .csv added.
                if (radioButtonCSV.Checked)
                {
                    if (!filepath.EndsWith(".csv"))
                    {
                        filepath += ".csv";
                    }
                }
                else
                {
                    if (!filepath.EndsWith(".xls"))
                    {
                        filepath += ".xls";
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a header row and then one row per in-range grid row, substitutes the title, the
        /// rows and a screenshot into reportTemplate, and writes the result as UTF-8.
        /// </summary>
        void ExportExcel(string filepath)
        {
            string rowstr;
            string content;
            // Cells and columns are looked up by these names, so the grid must contain all five
            // columns.
            List<string> list = new List<string>();
            list.Add("出水日期");
            list.Add(StringTable.umiMnrVVBZ(20656));
            list.Add(StringTable.umiMnrVVBZ(16660));
            list.Add(StringTable.umiMnrVVBZ(41370));
            list.Add(StringTable.umiMnrVVBZ(41330));
            rowstr = "";
            rowstr += StringTable.umiMnrVVBZ(75562);
            foreach (string item in list)
            {
                rowstr += StringTable.umiMnrVVBZ(75644) + item + StringTable.umiMnrVVBZ(74440);
            }
            rowstr += StringTable.umiMnrVVBZ(75664);
            int rowcount = CountRowsInRange();
            int xuhao = 0;
            for (int i = 0; i < dataGridViewData.Rows.Count; i++)
            {
                if (!IsRowInRange(i))
                {
                    continue;
                }
                xuhao++;
                // The third of 8 rows gives (int)37.5 = 37. rowcount is nonzero because
                // buttonOK_Click returns early when it would be zero.
                progressBar1.Value = (int)((100.0 * xuhao) / rowcount);
                // The alternating fragment is chosen by grid index i, not by the exported count.
                if (i % 2 != 0)
                {
                    rowstr += StringTable.umiMnrVVBZ(75762);
                }
                else
                {
                    rowstr += StringTable.umiMnrVVBZ(75680);
                }
                foreach (string item in list)
                {
                    string value = dataGridViewData.Rows[i].Cells[item].FormattedValue.ToString();
                    // Each value is HTML-encoded, and an empty value is replaced by a string-table
                    // placeholder.
                    value = System.Net.WebUtility.HtmlEncode(value);
                    if (value.Length == 0)
                    {
                        value = StringTable.umiMnrVVBZ(20664);
                    }
                    // The grid's right alignment is carried into the report by choosing a
                    // different opening fragment.
                    if (dataGridViewData.Columns[item].DefaultCellStyle.Alignment != DataGridViewContentAlignment.MiddleRight)
                    {
                        rowstr += StringTable.umiMnrVVBZ(75644) + value + StringTable.umiMnrVVBZ(74440);
                    }
                    else
                    {
                        rowstr += StringTable.umiMnrVVBZ(75844) + value + StringTable.umiMnrVVBZ(74440);
                    }
                }
                rowstr += StringTable.umiMnrVVBZ(75664);
            }
            content = string.Copy(reportTemplate);
            content = content.Replace(StringTable.umiMnrVVBZ(75894), BuildTitle());
            content = content.Replace(StringTable.umiMnrVVBZ(75908), rowstr);
            content = content.Replace(StringTable.umiMnrVVBZ(14344), ReportBuilder.SaveScreenshot());
            // FileMode.Create overwrites any existing file, and closing the writer flushes the
            // content.
            FileStream fs = new FileStream(filepath, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            sw.WriteLine(content);
            sw.Close();
            fs.Close();
        }

       

        /// <summary>
        /// Fills titleTemplate with the text from AppMaintenance.Worker.BuildConnectionString, the
        /// period, and a "start到: end" range formatted yyyy/MM/dd.
        /// </summary>
        string BuildTitle()
        {
            string title = string.Copy(titleTemplate);
            string text = AppMaintenance.Worker.BuildConnectionString();
            title = title.Replace(StringTable.umiMnrVVBZ(14222), text).Replace(StringTable.umiMnrVVBZ(78878), period);
            string range = dateTimePickerStart.Value.ToString("yyyy/MM/dd") + "到: " + dateTimePickerEnd.Value.ToString("yyyy/MM/dd");
            return title.Replace(StringTable.umiMnrVVBZ(75944), range);
        }

        void ExportCsv(string filepath)
        {
            List<string> list;
            list = new List<string>();
            list.Add("出水日期");
            list.Add(StringTable.umiMnrVVBZ(20656));
            list.Add(StringTable.umiMnrVVBZ(16660));
            list.Add(StringTable.umiMnrVVBZ(41370));
            list.Add(StringTable.umiMnrVVBZ(41330));

            // The period-and-range text and the column names are built into one string and written
            // by a single WriteLine.
            string str = period + StringTable.umiMnrVVBZ(66892);
            str += StringTable.umiMnrVVBZ(75536) + dateTimePickerStart.Value.ToString("yyyy/MM/dd");
            str += "到: " + dateTimePickerEnd.Value.ToString("yyyy/MM/dd") + StringTable.umiMnrVVBZ(34);
            foreach (var item in list)
            {
                str += item+",";
            }
            // The list always has five entries, so str always ends with a comma to remove.
            str = str.Substring(0, str.Length - 1);

            FileStream fs = new FileStream(filepath, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            sw.WriteLine(str);
            int rowcount = CountRowsInRange();
            int xuhao = 0;
            for (int i = 0; i < dataGridViewData.Rows.Count; i++)
            {
                if (IsRowInRange(i))
                {
                    xuhao++;
                    progressBar1.Value = (int)( (100.0*xuhao) / rowcount);
                    str = "";
                    foreach (var del in list)
                    {
                        string value = dataGridViewData.Rows[i].Cells[del].FormattedValue.ToString();
                        // ASCII commas become full-width commas, so each line keeps five fields,
                        // since no quoting is done.
                        value = value.Replace(',', '，');
                        {
                            str +=  value + ",";
                        }
                    }
                    str = str.Substring(0, str.Length - 1);
                    sw.WriteLine(str);
                }
            }
            // An empty line is written after the data rows.
            str = "";
            sw.WriteLine(str);
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Runs in order: reject end before start, reject zero matching rows, choose a path, show
        /// the progress bar, export, then BaseClose(filepath). Exceptions from the exporters are
        /// not caught here.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string filepath;
            if (dateTimePickerEnd.Value < dateTimePickerStart.Value)
            {
                MessageBox.Show("日期选择有误", StringTable.umiMnrVVBZ(52160));
                return;
            }
            if (CountRowsInRange() == 0)
            {
                MessageBox.Show("导出数据为空！", StringTable.umiMnrVVBZ(52160));
                return;
            }
            filepath = "";
            if (!SelectFilePath(ref filepath))
            {
                return;
            }
            progressBar1.Visible = true;
            if (radioButtonCSV.Checked)
            {
                ExportCsv(filepath);
            }else
            {
                ExportExcel(filepath);
            }
            BaseClose(filepath);
        }

        /// <summary>
        /// components is disposed only when disposing is true, while base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives both pickers the same initial value, wires buttonOK to buttonOK_Click, and takes
        /// the form's name and caption from the string table.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            this.dateTimePickerEnd.Value = new System.DateTime(2017, 2, 5, 0, 0, 0, 0);
            this.dateTimePickerStart.Value = new System.DateTime(2017, 2, 5, 0, 0, 0, 0);
            this.buttonOK.Click +=new EventHandler(buttonOK_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 322);
            this.Name = StringTable.umiMnrVVBZ(78894);
            this.Text = StringTable.umiMnrVVBZ(78894);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Only calls Initializer.Initialize, and is invoked from the static constructor.
        /// </summary>
        internal static void ConfigureLogger()
        {
            Initializer.Initialize();
        }

    }
}
