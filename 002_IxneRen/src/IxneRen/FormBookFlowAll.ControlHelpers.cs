namespace IxneRen
{
    public partial class FormBookFlowAll : FormChildCat
    {
        internal static void InitializeBookFlow()
        {
            App.Startup.Initializer.Initialize();
        }

        internal static object GetControlChildren(object e)
        {
            return ((System.Windows.Forms.Control)e).Controls;
        }

        internal static void RemoveControlFromCollection(object e, object m)
        {
            ((System.Windows.Forms.Control.ControlCollection)e).Remove((System.Windows.Forms.Control)m);
        }

        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal static void SelectControl(object e)
        {
            ((System.Windows.Forms.Control)e).Select();
        }

        internal static object GetSharedInstance()
        {
            return DatabaseUpdater.DatabaseMigrator.GetSourcePath();
        }

        internal static object ConcatStrings(object e, object m)
        {
            return System.String.Concat((System.String)e, (System.String)m);
        }

        internal static void SetControlText(object e, object m)
        {
            ((System.Windows.Forms.Control)e).Text = (System.String)m;
        }

        internal static System.Drawing.Rectangle GetClientRectangle(object e)
        {
            return ((System.Windows.Forms.Control)e).ClientRectangle;
        }

        internal static void SetControlWidth(object e, System.Int32 m)
        {
            ((System.Windows.Forms.Control)e).Width = m;
        }

        internal static System.Int32 GetToolStripHeight2(object e)
        {
            return ((FormContainer)e).GetToolStripHeight();
        }

        internal static void SetControlHeight(object e, System.Int32 m)
        {
            ((System.Windows.Forms.Control)e).Height = m;
        }

        internal static System.Int32 GetSequenceValue(object e)
        {
            return ((DatabaseAccess.SettingsStore)e).GetWaitInterval();
        }

        internal static void SetSplitterDistance(object e, System.Int32 m)
        {
            ((System.Windows.Forms.SplitContainer)e).SplitterDistance = m;
        }

        internal static System.Drawing.Size GetControlSize(object e)
        {
            return ((System.Windows.Forms.Control)e).Size;
        }

        internal static void SetSplitterFixed(object e, System.Boolean m)
        {
            ((System.Windows.Forms.SplitContainer)e).IsSplitterFixed = m;
        }

        internal static void AddControlToCollection(object e, object m)
        {
            ((System.Windows.Forms.Control.ControlCollection)e).Add((System.Windows.Forms.Control)m);
        }

        internal static System.Boolean GetBoolState(object e)
        {
            return ((Categories.CategoryItem)e).GetState();
        }

        internal static void SetCheckBoxChecked(object e, System.Boolean m)
        {
            ((System.Windows.Forms.CheckBox)e).Checked = m;
        }

        internal static void ApplyFullGridLayout(object e)
        {
            FormBase.SetFullDataGridView((System.Windows.Forms.DataGridView)e);
        }

        internal static object GetDataSourceObject(object e)
        {
            return ((Data2.StoreHub)e).GetSettingsBindings();
        }

        internal static void SetGridDataSource(object e, object m)
        {
            ((System.Windows.Forms.DataGridView)e).DataSource = m;
        }

        internal static object GetGridColumns(object e)
        {
            return ((System.Windows.Forms.DataGridView)e).Columns;
        }

        internal static object GetCollectionEnumerator(object e)
        {
            return ((System.Windows.Forms.BaseCollection)e).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }

        internal static void SetColumnVisible(object e, System.Boolean m)
        {
            ((System.Windows.Forms.DataGridViewBand)e).Visible = m;
        }

        internal static System.Boolean MoveToNextItem(object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }

        internal static void DisposeResource(object e)
        {
            ((System.IDisposable)e).Dispose();
        }

        internal static object GetColumnByName(object e, object m)
        {
            return ((System.Windows.Forms.DataGridViewColumnCollection)e)[(System.String)m];
        }

        internal static object GetColumnHeaderCell(object e)
        {
            return ((System.Windows.Forms.DataGridViewColumn)e).HeaderCell;
        }

        internal static void SetColumnHeaderCell(object e, object m)
        {
            ((System.Windows.Forms.DataGridViewColumn)e).HeaderCell = (System.Windows.Forms.DataGridViewColumnHeaderCell)m;
        }

        internal static void ApplyMoneyColumnFormat(object e)
        {
            FormBase.SetColumnMoneyFmt((System.Windows.Forms.DataGridViewColumn)e);
        }

        internal static void ApplySumGridLayout(object e)
        {
            FormBase.SetSumDataGridView((System.Windows.Forms.DataGridView)e);
        }

        internal static object GetCurrentValue(object e)
        {
            return ((Data2.StoreHub)e).GetSiteCategoryBindings();
        }

        internal static void ApplyGridLayout(object e)
        {
            FormBase.SetDataGridView((System.Windows.Forms.DataGridView)e);
        }

        internal static System.Boolean IsAccessAllowed(object e)
        {
            return ((DatabaseAccess.SettingsStore)e).GetPreviewEnabled();
        }

        internal static System.Boolean IsConnectionReady(object e)
        {
            return ((Categories.CategoryItem)e).IsReady();
        }

        internal static object GetComboItems(object e)
        {
            return ((System.Windows.Forms.ComboBox)e).Items;
        }

        internal static void ClearComboItems(object e)
        {
            ((System.Windows.Forms.ComboBox.ObjectCollection)e).Clear();
        }

        internal static System.Int32 AddComboItem(object e, object m)
        {
            return ((System.Windows.Forms.ComboBox.ObjectCollection)e).Add(m);
        }

        internal static System.Int32 GetSplitterDistance(object e)
        {
            return ((System.Windows.Forms.SplitContainer)e).SplitterDistance;
        }

        internal static void ResetState(object e)
        {
            ((Configuration.ConfigDictionaryProvider)e).Reset();
        }

        internal static System.Int32 GetControlWidth(object e)
        {
            return ((System.Windows.Forms.Control)e).Width;
        }

        internal static System.Guid CreateNewGuid()
        {
            return System.Guid.NewGuid();
        }

        internal static System.Windows.Forms.DialogResult ShowDialogResult(object e)
        {
            return ((System.Windows.Forms.Form)e).ShowDialog();
        }

        internal static System.Boolean IsDialogActed(object e)
        {
            return ((FormDialog)e).Acted;
        }

        internal static void SelectFundaById(object e, object m)
        {
            FormChild.DoFundaSelectWithID((System.Windows.Forms.DataGridView)e, (System.String)m);
        }

        internal static System.Boolean IsAgainRequested(object e)
        {
            return ((FormDialog)e).Again;
        }

        internal static void DisposeComponent(object e)
        {
            ((System.ComponentModel.Component)e).Dispose();
        }

        internal static object GetGridRows(object e)
        {
            return ((System.Windows.Forms.DataGridView)e).Rows;
        }

        internal static System.Int32 GetRowCount(object e)
        {
            return ((System.Windows.Forms.DataGridViewRowCollection)e).Count;
        }

        internal static object GetSelectedRows(object e)
        {
            return ((System.Windows.Forms.DataGridView)e).SelectedRows;
        }

        internal static object GetSelectedRowAt(object e, System.Int32 m)
        {
            return ((System.Windows.Forms.DataGridViewSelectedRowCollection)e)[m];
        }

        internal static object GetRowCells(object e)
        {
            return ((System.Windows.Forms.DataGridViewRow)e).Cells;
        }

        internal static object GetCellByName(object e, object m)
        {
            return ((System.Windows.Forms.DataGridViewCellCollection)e)[(System.String)m];
        }

        internal static object GetCellValue(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).Value;
        }

        internal static System.Int32 GetMouseRowIndex(object e)
        {
            return ((System.Windows.Forms.DataGridViewCellMouseEventArgs)e).RowIndex;
        }

        internal static System.Int32 GetBaseCount(object e)
        {
            return ((System.Windows.Forms.BaseCollection)e).Count;
        }

        internal static void SetContextMenu(object e, object m)
        {
            ((System.Windows.Forms.Control)e).ContextMenuStrip = (System.Windows.Forms.ContextMenuStrip)m;
        }

        internal static object GetValueByName(object e, object m)
        {
            return ((CreditLedger.LedgerService)e).GetBindingSource((System.String)m);
        }

        internal static object GetBindingDataSource(object e)
        {
            return ((System.Windows.Forms.BindingSource)e).DataSource;
        }

        internal static System.Boolean IsRadioChecked(object e)
        {
            return ((System.Windows.Forms.RadioButton)e).Checked;
        }

        internal static System.Boolean GetSplitterFixed(object e)
        {
            return ((System.Windows.Forms.SplitContainer)e).IsSplitterFixed;
        }

        internal static System.Int32 GetItemCount(object e)
        {
            return ((DatabaseAccess.SettingsStore)e).GetPageSize();
        }

        internal static object GetSettingByName(object e, object m)
        {
            return ((CreditLedger.LedgerService)e).GetAccountBindingSource((System.String)m);
        }

        internal static void SetToolItemVisible(object e, System.Boolean m)
        {
            ((System.Windows.Forms.ToolStripItem)e).Visible = m;
        }

        internal static void SetColumnSortMode(object e, System.Windows.Forms.DataGridViewColumnSortMode m)
        {
            ((System.Windows.Forms.DataGridViewColumn)e).SortMode = m;
        }

        internal static System.Drawing.Color GetGoldenrodColor()
        {
            return System.Drawing.Color.Goldenrod;
        }

        internal static void SetCellBackColor(object e, System.Drawing.Color m)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)e).BackColor = m;
        }

        internal static System.Drawing.Color GetSilverColor()
        {
            return System.Drawing.Color.Silver;
        }

        internal static System.Boolean IsCheckBoxChecked(object e)
        {
            return ((System.Windows.Forms.CheckBox)e).Checked;
        }

        internal static object GetRowAt(object e, System.Int32 m)
        {
            return ((System.Windows.Forms.DataGridViewRowCollection)e)[m];
        }

        internal static System.Int32 FindSubstringIndex(object e, object m)
        {
            return ((System.String)e).IndexOf((System.String)m);
        }

        internal static void SetDefaultCellStyle(object e, object m)
        {
            ((System.Windows.Forms.DataGridViewBand)e).DefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)m;
        }

        internal static System.Boolean AreStringsEqual(object e, object m)
        {
            return (System.String)e == (System.String)m;
        }

        internal static object GetBindingContext(object e)
        {
            return ((System.Windows.Forms.Control)e).BindingContext;
        }

        internal static object GetGridDataSource(object e)
        {
            return ((System.Windows.Forms.DataGridView)e).DataSource;
        }

        internal static object GetBindingManager(object e, object m)
        {
            return ((System.Windows.Forms.BindingContext)e)[m];
        }

        internal static void PauseBinding(object e)
        {
            ((System.Windows.Forms.BindingManagerBase)e).SuspendBinding();
        }

        internal static void ResumeBindingUpdates(object e)
        {
            ((System.Windows.Forms.BindingManagerBase)e).ResumeBinding();
        }

        internal static void SetColumnWidth(object e, System.Int32 m)
        {
            ((System.Windows.Forms.DataGridViewColumn)e).Width = m;
        }

        internal static System.Drawing.Color GetLavenderColor()
        {
            return System.Drawing.Color.Lavender;
        }

        internal static System.Int32 GetStringLength(object e)
        {
            return ((System.String)e).Length;
        }

        internal static void TriggerBookRefresh()
        {
            SignedLauncher.Bootstrapper.ShowCountdown();
        }

        internal static System.Boolean IsSameUnit(object e, object m)
        {
            return ((FormFlowCash)e).SameUnitID((System.String)m);
        }

        internal static System.Boolean GenerateFlowBill(object e)
        {
            return ((FormFlowCash)e).GenerateBill();
        }

        internal static System.Boolean PrintFlowBill(object e)
        {
            return ((FormFlowCash)e).PrintBill();
        }

        internal static System.Boolean EmailFlowBill(object e)
        {
            return ((FormFlowCash)e).EmailBill();
        }

        internal static void SetContinueFlag(object e)
        {
            ((FormFlowCash)e).SetContinue();
        }

        internal static System.Windows.Forms.DialogResult ShowMessage(object e, object m)
        {
            return System.Windows.Forms.MessageBox.Show((System.String)e, (System.String)m);
        }

        internal static System.Boolean ParseBool(object e)
        {
            return System.Boolean.Parse((System.String)e);
        }

        internal static System.Boolean GenerateRevertBill(object e)
        {
            return ((FormFlowCreditRevert)e).GenerateBill();
        }

        internal static System.Boolean PrintRevertBill(object e)
        {
            return ((FormFlowCreditRevert)e).PrintBill();
        }

        internal static System.Boolean EmailRevertBill(object e)
        {
            return ((FormFlowCreditRevert)e).EmailBill();
        }

        internal static System.Boolean GenerateCreditBill(object e)
        {
            return ((FormFlowCredit)e).GenerateBill();
        }

        internal static System.Boolean PrintCreditBill(object e)
        {
            return ((FormFlowCredit)e).PrintBill();
        }

        internal static System.Boolean EmailCreditBill(object e)
        {
            return ((FormFlowCredit)e).EmailBill();
        }

        internal static System.Boolean IsCellVisible(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).Visible;
        }

        internal static object GetElementGrid(object e)
        {
            return ((System.Windows.Forms.DataGridViewElement)e).DataGridView;
        }

        internal static System.Int32 GetCellColumnIndex(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).ColumnIndex;
        }

        internal static object GetColumnAt(object e, System.Int32 m)
        {
            return ((System.Windows.Forms.DataGridViewColumnCollection)e)[m];
        }

        internal static object GetColumnHeaderText(object e)
        {
            return ((System.Windows.Forms.DataGridViewColumn)e).HeaderText;
        }

        internal static object ConcatThreeStrings(object e, object m, object o)
        {
            return System.String.Concat((System.String)e, (System.String)m, (System.String)o);
        }

        internal static object GetFormattedCellValue(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).FormattedValue;
        }

        internal static System.Windows.Forms.DialogResult ShowMessageWithButtons(object e, object m, System.Windows.Forms.MessageBoxButtons o)
        {
            return System.Windows.Forms.MessageBox.Show((System.String)e, (System.String)m, o);
        }

        internal static System.Boolean IsKeyPresent(object e, object m)
        {
            return ((CreditLedger.LedgerService)e).RemoveEntries((System.String)m);
        }

        internal static System.Boolean IsValueAllowed(object e, object m)
        {
            return ((CreditLedger.LedgerService)e).LoadLedgerTotals((System.String)m);
        }

        internal static System.Boolean IsValueValid(object e, object m)
        {
            return ((CreditLedger.LedgerService)e).LoadAccountTotals((System.String)m);
        }
    }
}
