using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace IxneRen
{
    /// <summary>
    /// Export window of the unit book: writes the flows of one unit, the columns the flow grid
    /// shows, through the export base (as text or as a table, as chosen there).
    /// </summary>
    class FormExportFlow : FormExportBase
    {
        readonly DataGridView flows;

        public FormExportFlow(DataGridView flows, string unit)
        {
            this.flows = flows;
            Text = unit;
            buttonOK.Click += buttonOK_Click;
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            string fileName = GetFileName(Text);
            if (fileName.Length == 0)
                return;
            List<string> columns = new List<string>();
            foreach (DataGridViewColumn column in flows.Columns)
            {
                if (column.Visible)
                    columns.Add(column.Name);
            }
            StringBuilder builder = AddFileHead();
            ExportFromDgv(builder, flows, columns);
            AddFileTail(builder);
            Write2File(fileName, builder);
            BaseClose(fileName);
        }
    }
}
