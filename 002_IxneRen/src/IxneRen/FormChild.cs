using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DatabaseUpdater;
using ReportExport;

namespace IxneRen
{
    /// <summary>
    /// The child window inside the main window. WorkspaceLauncher creates each one once at the
    /// start and the main window shows it again when asked, so closing one only hides it; it is
    /// disposed when the main window closes.
    /// </summary>
    public partial class FormChild : FormBase
    {
        /// <summary>
        /// The entry that a dialog has just saved, by its category and its id: the book selects it
        /// when it next shows that category.
        /// </summary>
        protected string selectedFunda;
        protected string selectedDetail;

        /// <summary>
        /// A hook that the child windows override; here it does nothing.
        /// </summary>
        public virtual void ReadToShown()
        {
        }

        public void SetDetailSelection(string funda, string detail)
        {
            selectedFunda = funda;
            selectedDetail = detail;
        }

        /// <summary>
        /// Selects the row of the grid whose id column holds the id.
        /// </summary>
        public static void DoFundaSelectWithID(DataGridView grid, string id)
        {
            SelectRow(grid, Resources.StringTable.Get(12384), id);
        }

        /// <summary>
        /// Selects the row of the grid whose name column holds the name.
        /// </summary>
        public static void DoFundaSelectWithName(DataGridView grid, string name)
        {
            SelectRow(grid, Resources.StringTable.Get(16532), name);
        }

        static void SelectRow(DataGridView grid, string column, string value)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[column].Value == null || row.Cells[column].Value.ToString() != value)
                    continue;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Visible)
                    {
                        grid.CurrentCell = cell;
                        break;
                    }
                }
                row.Selected = true;
                return;
            }
        }

        /// <summary>
        /// Shows the bill of an entry as the book's view-bill item does: neither printed nor sent.
        /// </summary>
        public static void ShowBill(string id)
        {
            ShowBill(id, false, false, false);
        }

        /// <summary>
        /// Shows the bill of an entry: its report file in the folder of its unit, built again when
        /// the entry has just been saved (the save deletes the old one) or when there is none. The
        /// kind of entry, read from the id as the book's view-bill items read it, picks the report:
        /// the cash entry's receipt, the credit's list of goods, the revert's list beside its
        /// credit's, the month's bill's account listing. With the JPEG choice the bill is its
        /// picture. It is printed when asked, else opened, and handed to Outlook for the unit's
        /// address when e-mail is asked.
        /// </summary>
        public static void ShowBill(string id, bool print, bool email, bool generated)
        {
            Func<object, object, string> build;
            if (id.StartsWith(Resources.StringTable.Get(54066)))
                build = ReportBuilder.BuildDetailReport;
            else if (id.StartsWith(Resources.StringTable.Get(41538)))
                build = ReportBuilder.BuildAccountReport;
            else if (id.StartsWith(Resources.StringTable.Get(21024)))
                build = ReportBuilder.BuildSummaryReport;
            else if (id.StartsWith(Resources.StringTable.Get(54088)))
                build = null;
            else
                return;
            DataRow record = DatabaseMigrator.FlowLedger.ReadRecordByName(id);
            if (build == null)
                build = bool.Parse(record[Resources.StringTable.Get(22346)].ToString()) ? (Func<object, object, string>)ReportBuilder.BuildSummaryReport : ReportBuilder.BuildSimpleReport;
            DataRow unit = DatabaseMigrator.Stores.GetSettingRow(record[Resources.StringTable.Get(41618)].ToString());
            string group = unit[Resources.StringTable.Get(16532)].ToString();
            string file = "";
            if (generated || !ReportBuilder.FindReportFile(group, id, ref file))
                file = build(group, id);
            if (DatabaseMigrator.BookFile.IsSelected())
                file = HtmlToImg.GetHtmlToImg(file);
            if (print)
                Process.Start(new ProcessStartInfo(file) { Verb = "print" });
            else
                Process.Start(file);
            string outlook = "";
            if (email && FormBase.OutlookFound(ref outlook))
                Process.Start(outlook, "/c ipm.note /m \"" + unit["cs02200A1"] + "\" /a \"" + file + "\"");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
