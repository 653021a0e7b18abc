using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IxneRen.Extension
{
    /// <summary>
    /// The grids' export to a file that the query windows offer on their grids' menus.
    /// </summary>
    public static class DataGridViewExtension
    {
        /// <summary>
        /// Writes the shown columns of the grid to a comma-separated file: a line of column titles,
        /// then one line per row with the values as the grid shows them. A comma inside a value
        /// becomes a full-width comma, as the program's other exports do.
        /// </summary>
        public static void Export2Csv(this DataGridView grid, string path)
        {
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                StringBuilder line = new StringBuilder();
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    if (column.Visible)
                        line.Append(column.HeaderText.Replace(',', '，')).Append(',');
                }
                writer.WriteLine(line.ToString().TrimEnd(','));
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (row.IsNewRow || !row.Visible)
                        continue;
                    line.Length = 0;
                    foreach (DataGridViewColumn column in grid.Columns)
                    {
                        if (column.Visible)
                            line.Append(System.Convert.ToString(row.Cells[column.Index].FormattedValue).Replace(',', '，')).Append(',');
                    }
                    writer.WriteLine(line.ToString(0, line.Length - 1));
                }
            }
        }
    }
}
