using System.Windows.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections.Generic;
using ReportExport;
using StartupMaintenance;
namespace IxneRen
{
    /// <summary>
    /// Export window for the cash transaction grid: writes the rows inside the chosen date range
    /// either as tab-separated text (.csv) or as an HTML table saved as .xls.
    /// </summary>
    public class FormExportCash : FormExportDateRangeBase
    {
        private DataGridView  dgvbase;
        private string fieldNames;
        private static string titleTemplate = "{shop}　　{name}　　{date}";
        private static string htmlTemplate = "<html xmlns:v=\"urn:schemas-microsoft-com:vml\""
            + "\n xmlns:o=\"urn:schemas-microsoft-com:office:office\""
            + "\n xmlns:x=\"urn:schemas-microsoft-com:office:excel\""
            + "\n xmlns=\"http://www.w3.org/TR/REC-html40\">"
            + "\n<head>"
            + "\n<meta http-equiv=Content-Type content=\"text/html; charset=utf-8\">"
            + "\n<meta name=ProgId content=Excel.Sheet>"
            + "\n<meta name=Generator content=\"Microsoft Excel 10\">"
            + "\n<!--[if gte mso 9]><xml><x:ExcelWorkbook><x:ExcelWorksheets>"
            + "\n<x:ExcelWorksheet><x:Name>工作表 1</x:Name>"
            + "\n<x:WorksheetOptions><x:DefaultRowHeight>285</x:DefaultRowHeight>"
            + "\n<x:Selected/><x:Panes><x:Pane><x:Number>3</x:Number>"
            + "\n<x:ActiveRow>8</x:ActiveRow><x:ActiveCol>2</x:ActiveCol>"
            + "\n</x:Pane></x:Panes><x:ProtectContents>False</x:ProtectContents>"
            + "\n<x:ProtectObjects>False</x:ProtectObjects>"
            + "\n<x:ProtectScenarios>False</x:ProtectScenarios>"
            + "\n</x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>"
            + "\n<x:WindowHeight>8760</x:WindowHeight><x:WindowWidth>14940</x:WindowWidth>"
            + "\n<x:WindowTopX>240</x:WindowTopX><x:WindowTopY>15</x:WindowTopY>"
            + "\n<x:ProtectStructure>False</x:ProtectStructure>"
            + "\n<x:ProtectWindows>False</x:ProtectWindows>"
            + "\n</x:ExcelWorkbook></xml><![endif]--></head><body>"
            + "\n<p>{title}</p>{quote}"
            + "\n<table>{rows}"
            + "\n</table></body>\n</html>";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Exports the rows of the cash book's entry grid; fieldNames is the account's path, which
        /// titles the file.
        /// </summary>
        public FormExportCash(DataGridView dgv, string fieldNames)
        {
            InitializeComponent();
            this.dgvbase = dgv;
            this.fieldNames = fieldNames;
        }
        private int count_affected_rows()
        {
            int j;
            int i=0;
            for(j=0;j<dgvbase.Rows.Count;j++)
                if(pass_tag(j))
                    i++;
            return i;
        }
        /// <summary>
        /// A row is exported only if it is visible and its "TheDate" value, parsed as a DateTime, lies
        /// within the pickers' range, with both ends inclusive. A null or unparsable value throws
        /// instead of skipping the row.
        /// </summary>
        private bool pass_tag(int j)
        {
            if(!dgvbase.Rows[j].Visible)
                return false;
            DateTime d = DateTime.Parse(dgvbase.Rows[j].Cells["TheDate"].Value.ToString());
            if(d<dateTimePickerStart.Value)
               return false;
            if(d>dateTimePickerEnd.Value)
               return false;
            return true;
        }
        private bool get_file_name(ref string ss)
        {
            string w = "(流水表)"+fieldNames+"_"+dateTimePickerStart.Value.ToString("yyyyMMdd");
            w = w+"_"+dateTimePickerEnd.Value.ToString("yyyyMMdd");
            if(this.radioButtonCSV.Checked)
            {
                w = w+".csv";
                this.saveFileDialog.Filter = "csv 文件(*.csv)|*.csv";
            }
            else
            {
                w = w+".xls";
                this.saveFileDialog.Filter = "xls 文件(*.xls)|*.xls";
            }
            this.saveFileDialog.FileName = w;
            this.saveFileDialog.InitialDirectory = AppMaintenance.StartupPath+"\\Export";
            this.saveFileDialog.RestoreDirectory = true;
            // On cancel, ss is left unchanged and the caller writes nothing.
            if(this.saveFileDialog.ShowDialog()== DialogResult.OK)
            {
                ss = this.saveFileDialog.FileName;
                // The extension is appended only when the chosen name lacks it, so a user who
                // deletes it still gets the format's suffix.
                if(this.radioButtonCSV.Checked)
                {
                    if(!ss.EndsWith(".csv"))
                        ss = ss + ".csv";
                }
                else if(!ss.EndsWith(".xls"))
                    ss = ss + ".xls";
                 return true;
            }
            else
            {
                return false;
            }
        }
        private void write_to_csv(string FileName)
        {
            string str,strs;
            int i;
            strs="";
            List<string> list=new List<string>();
            list.Add("TheDate");
            list.Add("Concerned");
            list.Add("OpName");
            list.Add("Comment");
            list.Add("AmountIn");
            list.Add("AmountOut");
            list.Add("Fee");
            // The first write holds two lines: the field name and date range, then CRLF, then the
            // tab-joined column names.
            strs= fieldNames+"　　";
            strs= strs+"　　"+dateTimePickerStart.Value.ToString("yyyyMMdd");
            strs= strs+"-"+dateTimePickerEnd.Value.ToString("yyyyMMdd")+"\r\n";
            foreach(string s in list)
                strs= strs+ s+"\t";
            // Drops the tab after the last column name. The list is never empty, so this never
            // cuts into real text.
            strs=strs.Substring(0,strs.Length-1);
            using(FileStream objfilestream = new FileStream(FileName, FileMode.Create))
            {
                using(StreamWriter objStreamWriter = new StreamWriter(objfilestream, Encoding.UTF8))
                {
                    objStreamWriter.WriteLine(strs);
                    int i1 = count_affected_rows();
                    int j=0;
                    for(i=0;i<dgvbase.Rows.Count;i++)
                    {
                        if(pass_tag(i))
                        {
                            j++;
                            // Percent done among exported rows, not grid rows. For example, the
                            // 3rd of 8 matching rows gives (int)37.5 = 37. i1 is at least 1
                            // because buttonOK_Click refuses an empty selection.
                            progressBar1.Value=(int)(100.0*j/i1);
                            strs="";
                            foreach(string s in list)
                            {
                                str= dgvbase.Rows[i].Cells[s].FormattedValue.ToString();
                                // Commas in cell text become full-width commas, so the file holds
                                // no ASCII comma from the grid data.
                                str= str.Replace(',','，');
                                strs= strs+ str+"\t";
                            }
                            strs=strs.Substring(0,strs.Length-1);
                            objStreamWriter.WriteLine(strs);
                        }
                    }
                    // The file always ends with one empty line.
                    strs ="";
                    objStreamWriter.WriteLine(strs);
                }
            }
        }
        private void write_to_excel(string FileName)
        {
            List<string> list=new List<string>();
            string str,strs,strs1;
            int i;
            list.Add("TheDate");
            list.Add("Concerned");
            list.Add("OpName");
            list.Add("Comment");
            list.Add("AmountIn");
            list.Add("AmountOut");
            list.Add("Fee");
            strs1="";
            strs1 =strs1 +"\n<tr>";
            foreach(string s in list)
                strs1 =strs1 +"\n<td>"+s+"</td>";
            strs1=strs1 +"\n</tr>";
            int i1 = count_affected_rows();
            int j=0;
            for(i=0;i<dgvbase.Rows.Count;i++)
            {
                if(pass_tag(i))
                {
                    j++;
                    progressBar1.Value=(int)(100.0*j/i1);
                    // The stripe class follows the row's grid index i, not its position among the
                    // exported rows.
                    if(i%2!=0)
                        strs1 =strs1 +"\n<tr class=\"odd\">";
                    else
                        strs1 =strs1 +"\n<tr class=\"even\">";
                    foreach(string s in list)
                    {
                        str= dgvbase.Rows[i].Cells[s].FormattedValue.ToString();
                        str= System.Net.WebUtility.HtmlEncode(str);
                        // An empty cell gets a non-breaking space so the cell is never written
                        // with no content.
                        if(str.Length==0)
                            str="&nbsp;";
                        if(dgvbase.Columns[s].DefaultCellStyle.Alignment==
                                DataGridViewContentAlignment.MiddleRight)
                            strs1 =strs1 +"\n<td align=right>"+str+"</td>";
                        else
                            strs1 =strs1 +"\n<td>"+str+"</td>";
                    }
                    strs1=strs1 +"\n</tr>";
                }
            }
            // Placeholders are replaced in order: title, then rows, then quote. Grid text
            // containing "{quote}" is therefore also replaced.
            strs = string.Copy(htmlTemplate);
            strs = strs.Replace("{title}", title_string());
            strs = strs.Replace("{rows}", strs1);
            strs = strs.Replace("{quote}", ReportBuilder.SaveScreenshot());
            using(FileStream objfilestream = new FileStream(FileName, FileMode.Create))
            {
                using(StreamWriter objStreamWriter = new StreamWriter(objfilestream, Encoding.UTF8))
                {
                    objStreamWriter.WriteLine(strs);
                }
            }
        }

        private string title_string()
        {
            string s=string.Copy(titleTemplate);
            string shop=AppMaintenance.Worker.BuildConnectionString();
            s=s.Replace("{shop}",shop).Replace("{name}",fieldNames);
            string d=dateTimePickerStart.Value.ToString("yyyyMMdd");
            d=d+"-"+dateTimePickerEnd.Value.ToString("yyyyMMdd");
            return s.Replace("{date}",d);
        }
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Both checks run before the save dialog, so an invalid or empty selection never
            // creates a file.
            if(this.dateTimePickerEnd.Value<this.dateTimePickerStart.Value)
            {
                MessageBox.Show("起始日期不能大于结束日期！","提示");
                return;
            }
            if(count_affected_rows()==0)
            {
                MessageBox.Show("没有选取任何记录！","提示");
                return;
            }
            string s="";
            if(get_file_name(ref s))
            {
                this.progressBar1.Visible=true;
                if(this.radioButtonCSV.Checked)
                    write_to_csv(s);
                else
                    write_to_excel(s);
                BaseClose(s);
            }
        }

        protected override void Dispose (bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            this.dateTimePickerEnd.Value = new DateTime(2017,2,5,0,0,0,0);
            this.dateTimePickerStart.Value = new DateTime(2017,2,5,0,0,0,0);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(506, 322);
            this.Name = "FormExportCash";
            this.Text = "FormExportCash";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
