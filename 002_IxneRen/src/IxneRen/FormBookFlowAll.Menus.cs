/*
 * Drives the menus, timer and export actions of the flow book form. InitExtraMenu shows or hides
 * the column keyed by StringTable.umiMnrVVBZ(49648) and two menu items according to
 * BookFile.SiteCategoryEnabled, then rebuilds a drop-down whose items all route to
 * SiteCategoryMenuItem_Click. Most handlers read the first selected row of DetailGrid or
 * SummaryGrid and pass its cell values to DatabaseMigrator.Stores, FlowLedger or a modal dialog.
 * Several then refresh the form through DoDetailSelectWithGivenFunda or InitExtraMenu. The shared
 * loaded flag makes InitExtraMenu and the closed-flows handler do nothing until it is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Data2;
using DatabaseUpdater;
using StartupMaintenance;
using StringTable = Resources.StringTable;


namespace IxneRen
{
    public partial class FormBookFlowAll : FormChildCat
    {
        /// <summary>
        /// Syncs the category column, the two detail menu items and the third item's drop-down with
        /// the current BookFile setting, so it can be called again after any change to category
        /// names.
        /// </summary>
        private void InitExtraMenu()
        {
            if (!loaded)
            {
                return;
            }

            if (!DatabaseMigrator.BookFile.SiteCategoryEnabled)
            {
                DetailGrid.Columns[StringTable.umiMnrVVBZ(49648)].Visible = false;
                detailThirdMenuItem.Visible = false;
                detailFourthMenuItem.Visible = false;
                return;
            }

            DetailGrid.Columns[StringTable.umiMnrVVBZ(49648)].Visible = true;
            detailThirdMenuItem.Visible = true;
            detailFourthMenuItem.Visible = true;

            List<string> siteNames = DatabaseMigrator.Stores.GetSiteCategoryNames();
            // Clearing first keeps repeated calls from piling up duplicate entries, one per name
            // returned by GetSiteCategoryNames.
            detailThirdMenuItem.DropDownItems.Clear();
            foreach (string siteName in siteNames)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(siteName);
                item.Click += new EventHandler(SiteCategoryMenuItem_Click);
                detailThirdMenuItem.DropDownItems.Add(item);
            }
        }
        /// <summary>
        /// Rebuilds the detail rows before the menu, so the column that InitExtraMenu shows or
        /// hides belongs to the freshly built rows.
        /// </summary>
        public void RefreshCatUI()
        {
            RebuildDetailRows();
            InitExtraMenu();
        }

        /// <summary>
        /// Applies the chosen drop-down entry to the first selected detail row and writes it
        /// through Stores.UpdateSiteCategory.
        /// </summary>
        private void SiteCategoryMenuItem_Click(object sender, EventArgs e)
        {
            if (DetailGrid.Rows.Count == 0)
            {
                return;
            }

            DataGridViewRow row = DetailGrid.SelectedRows[0];
            string oldSite = row.Cells[StringTable.umiMnrVVBZ(49648)].Value.ToString();
            // For a ToolStripMenuItem, ToString returns its Text, which InitExtraMenu set to the
            // category name.
            string newSite = sender.ToString();
            // Picking the value the row already holds skips the update.
            if (oldSite == newSite)
            {
                return;
            }

            // The update gets three keys: the row's 12384 and 16532 cells copied as they are, and
            // the new name under the 49648 key.
            var vargs = new Dictionary<string, string>();
            vargs[StringTable.umiMnrVVBZ(12384)] = row.Cells[StringTable.umiMnrVVBZ(12384)].Value.ToString();
            vargs[StringTable.umiMnrVVBZ(49648)] = newSite;
            vargs[StringTable.umiMnrVVBZ(16532)] = row.Cells[StringTable.umiMnrVVBZ(16532)].Value.ToString();

            DatabaseMigrator.Stores.UpdateSiteCategory(vargs);
        }

        private void AddFlow_Click(object sender, EventArgs e)
        {
            // Appending a new GUID gives every added flow a distinct id under the same prefix.
            string flowId = StringTable.umiMnrVVBZ(22826) + Guid.NewGuid().ToString();
            string fundaCode = DetailGrid.SelectedRows[0].Cells[StringTable.umiMnrVVBZ(12384)].Value.ToString();

            FormFlowSellDiscount chlFrm = new FormFlowSellDiscount(OpType.OT_ADD, flowId, fundaCode);
            chlFrm.ShowDialog();
            // The detail view is reloaded for the same funda only when the dialog reports that it
            // acted; a cancelled dialog leaves the grids untouched.
            if (chlFrm.Acted)
            {
                DoDetailSelectWithGivenFunda(fundaCode);
            }
        }

        private void UpdataTimer_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes this check run once each time the timer is enabled,
            // even though it may show message boxes.
            refreshTimer.Enabled = false;

            // Only the date part is kept, so the equality test matches an ExportTime stored as a
            // midnight value.
            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime time = DatabaseMigrator.BookFile.ExportTime;
            if (today == time)
            {
                return;
            }

            string msg = "";
            if (today.Day == 1)
            {
                msg = StringTable.umiMnrVVBZ(57976);
            }
            else
            {
                // Example: today March 15 gives February 1 here and February 12 from AddDays(-32);
                // because the test is an OR, the later bound wins, so any ExportTime before
                // February 12 triggers the message.
                DateTime day1InLastMonth = today.AddMonths(-1);
                day1InLastMonth = new DateTime(day1InLastMonth.Year, day1InLastMonth.Month, 1);

                if (time < day1InLastMonth || time < today.AddDays(-32))
                {
                    msg = StringTable.umiMnrVVBZ(57992);
                }
            }

            // No message means the export is recent enough, so nothing is shown or saved.
            if (msg.Length <= 0)
            {
                return;
            }

            msg = msg + StringTable.umiMnrVVBZ(58012);
            msg = msg + StringTable.umiMnrVVBZ(58082);
            msg = msg + StringTable.umiMnrVVBZ(58150);
            MessageBox.Show(msg, StringTable.umiMnrVVBZ(58202));
            // BookFile is saved only after the reminder has been shown.
            DatabaseMigrator.BookFile.Save();

            if (AppMaintenance.Worker.Current == null)
            {
                msg = StringTable.umiMnrVVBZ(58214);
                MessageBox.Show(msg, StringTable.umiMnrVVBZ(58334));
            }
        }

        private void renameCatTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DetailGrid.Rows.Count == 0)
            {
                return;
            }

            string catName = DetailGrid.SelectedRows[0].Cells[StringTable.umiMnrVVBZ(49648)].Value.ToString();
            FormCatRename frm = new FormCatRename(DatabaseMigrator.Stores.CurrentCat, catName);

            frm.ShowDialog();
            // The drop-down is rebuilt whatever the dialog did, so a renamed category shows up
            // without reopening the form.
            InitExtraMenu();
        }

        private void ExportExcel_Click(object sender, EventArgs e)
        {
            if (SummaryGrid.Rows.Count == 0)
            {
                return;
            }

            // The guard checks SummaryGrid, but the name passed to the dialog comes from the 16532
            // cell of the selected DetailGrid row.
            string catName = DetailGrid.SelectedRows[0].Cells[StringTable.umiMnrVVBZ(16532)].Value.ToString();
            FormExportFlow frm = new FormExportFlow(SummaryGrid, catName);
            frm.ShowDialog();
        }

        private void exportUnitBtn_Click(object sender, EventArgs e)
        {
            FormExportFundaUnit frm = new FormExportFundaUnit(DetailGrid, detailGrid2);
            frm.ShowDialog();
        }

        private void showClosedFlowsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!loaded)
            {
                return;
            }

            // The option is stored before the row check, so it persists even when the grid is
            // empty.
            DatabaseMigrator.BookFile.ShowClosedFlows = optionCheck.Checked;

            if (DetailGrid.Rows.Count == 0)
            {
                return;
            }

            DataGridViewCellStyle markStyle = new DataGridViewCellStyle();
            markStyle.BackColor = Color.Goldenrod;
            DataGridViewCellStyle defStyle = new DataGridViewCellStyle();
            defStyle.BackColor = Color.Silver;

            // Binding is suspended because a bound row at the CurrencyManager's current position
            // cannot be hidden; ResumeBinding below restores it.
            CurrencyManager cm = (CurrencyManager)BindingContext[SummaryGrid.DataSource];
            cm.SuspendBinding();

            int i;
            DataGridViewRow ro2;
            if (optionCheck.Checked)
            {
                for (i = 0; i < SummaryGrid.Rows.Count; i++)
                {
                    ro2 = SummaryGrid.Rows[i];
                    // IndexOf(...) == 0 works as a starts-with test; matching rows are shown and
                    // highlighted goldenrod.
                    if (ro2.Cells[StringTable.umiMnrVVBZ(41220)].Value.ToString().IndexOf(StringTable.umiMnrVVBZ(41538)) == 0)
                    {
                        ro2.Visible = true;
                        ro2.DefaultCellStyle = markStyle;
                    }
                    else if (ro2.Cells[StringTable.umiMnrVVBZ(41580)].Value.ToString() == StringTable.umiMnrVVBZ(44038))
                    {
                        ro2.Visible = true;
                        ro2.DefaultCellStyle = defStyle;
                    }

                    // Scanning stops at the first row whose 41580 cell equals the 42474 value,
                    // after that row itself has been styled.
                    if (ro2.Cells[StringTable.umiMnrVVBZ(41580)].Value.ToString() == StringTable.umiMnrVVBZ(42474))
                    {
                        break;
                    }
                }
            }
            else
            {
                // With the option off, rows whose 41580 cell matches 44038 are hidden, while
                // prefix-matched rows keep their highlight.
                for (i = 0; i < SummaryGrid.Rows.Count; i++)
                {
                    ro2 = SummaryGrid.Rows[i];
                    if (ro2.Cells[StringTable.umiMnrVVBZ(41580)].Value.ToString() == StringTable.umiMnrVVBZ(44038))
                    {
                        ro2.Visible = false;
                    }
                    else if (ro2.Cells[StringTable.umiMnrVVBZ(41220)].Value.ToString().IndexOf(StringTable.umiMnrVVBZ(41538)) == 0)
                    {
                        ro2.DefaultCellStyle = markStyle;
                    }

                    if (ro2.Cells[StringTable.umiMnrVVBZ(41580)].Value.ToString() == StringTable.umiMnrVVBZ(42474))
                    {
                        break;
                    }
                }
            }

            cm.ResumeBinding();

            // Reselecting the same funda reloads the detail view with the new visibility applied.
            string fundaCode = DetailGrid.SelectedRows[0].Cells[StringTable.umiMnrVVBZ(12384)].Value.ToString();
            DoDetailSelectWithGivenFunda(fundaCode);
        }

        private void deleteFlowRecord_Click(object sender, EventArgs e)
        {
            // At least two summary rows are required, so a previous row can exist to move to.
            if (SummaryGrid.Rows.Count < 2)
            {
                return;
            }

            DataGridViewRow row = SummaryGrid.SelectedRows[0];
            string flowId = row.Cells[StringTable.umiMnrVVBZ(41220)].Value.ToString();
            int rowIndex = row.Index;

            // When the ledger has an account for this flow and the row is not the first, the
            // current cell moves to the 14154 cell of the row above.
            if (DatabaseMigrator.FlowLedger.HasAccount(flowId) && rowIndex > 0)
            {
                SummaryGrid.CurrentCell = SummaryGrid.Rows[rowIndex - 1].Cells[StringTable.umiMnrVVBZ(14154)];
            }
        }
    }
}
