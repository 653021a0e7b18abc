namespace IxneRen
{
    partial class FormFlowCreditRevert
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunDeferredAction()
        {
            global::App.Startup.Initializer.Initialize();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatText(object e, object m)
        {
            return (string)e + (string)m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object e, object m)
        {
            return ((string)e).IndexOf((string)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object e, int m)
        {
            return ((string)e).Substring(m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormTopLevel(object e, bool m)
        {
            ((global::System.Windows.Forms.Form)e).TopLevel = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object e)
        {
            return ((global::System.Windows.Forms.Control)e).Controls;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlToCollection(object e, object m)
        {
            ((global::System.Windows.Forms.Control.ControlCollection)e).Add((global::System.Windows.Forms.Control)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowControl(object e)
        {
            ((global::System.Windows.Forms.Control)e).Show();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasPendingFlag(object e)
        {
            return ((global::Categories.CategoryItem)e).IsSelected();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioChecked(object e, bool m)
        {
            ((global::System.Windows.Forms.RadioButton)e).Checked = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static CreditType GetCreditTypeOf(object e)
        {
            return ((FormFlowCreditShrink)e).GetCreditType();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemSource(object e)
        {
            return ((global::Data2.StoreHub)e).CreateTagBindings();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDataSource(object e, object m)
        {
            ((global::System.Windows.Forms.ComboBox)e).DataSource = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDisplayMember(object e, object m)
        {
            ((global::System.Windows.Forms.ListControl)e).DisplayMember = (string)m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboValueMember(object e, object m)
        {
            ((global::System.Windows.Forms.ListControl)e).ValueMember = (string)m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOriginalText(object e)
        {
            return ((FormFlowCreditShrink)e).GetOriText();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object e, object m)
        {
            ((global::System.Windows.Forms.Control)e).Text = (string)m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.DateTime GetToday()
        {
            return global::System.DateTime.Today;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPickerValue(object e, global::System.DateTime m)
        {
            ((global::System.Windows.Forms.DateTimePicker)e).Value = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCashClassValue(object e)
        {
            return ((FormFlowCreditShrink)e).GetCashClassValue();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectedValue(object e, object m)
        {
            ((global::System.Windows.Forms.ListControl)e).SelectedValue = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.DateTime GetDateValue(object e)
        {
            return ((FormFlowCreditShrink)e).GetDateTime();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThreeTexts(object e, object m, object o)
        {
            return (string)e + (string)m + (string)o;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ResolveByName(object e, object m)
        {
            return ((global::CreditLedger.LedgerService)e).ReadRecordByName((string)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowField(object e, object m)
        {
            return ((global::System.Data.DataRow)e)[(string)m];
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object e, object m)
        {
            return (string)e == (string)m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Windows.Forms.DialogResult ShowMessage(object e, object m)
        {
            return global::System.Windows.Forms.MessageBox.Show((string)e, (string)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.DateTime ParseDate(object e)
        {
            return global::System.DateTime.Parse((string)e);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal ParseDecimal(object e)
        {
            return decimal.Parse((string)e);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal AbsDecimal(decimal e)
        {
            return global::System.Math.Abs(e);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsGreaterDecimal(decimal e, decimal m)
        {
            return e > m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindByKey(object e, object m)
        {
            return ((global::Accounting.BalanceCalculator)e).GetRow((string)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.DateTime ParseStoredDate(object e, object m)
        {
            return ((global::Data2.StoreHub)e).GetSettingDate((string)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.DateTime GetPickerValue(object e)
        {
            return ((global::System.Windows.Forms.DateTimePicker)e).Value;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDateOnOrBefore(global::System.DateTime e, global::System.DateTime m)
        {
            return e <= m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlCollection(object e)
        {
            return ((global::System.Windows.Forms.Control)e).Controls;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLayoutEnumerator(object e)
        {
            return ((global::System.Windows.Forms.Layout.ArrangedElementCollection)e).GetEnumerator();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object e)
        {
            return ((global::System.Collections.IEnumerator)e).Current;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object e, bool m)
        {
            ((global::System.Windows.Forms.Control)e).Enabled = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object e)
        {
            return ((global::System.Collections.IEnumerator)e).MoveNext();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object e)
        {
            ((global::System.IDisposable)e).Dispose();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableControls(object e)
        {
            return ((global::System.Windows.Forms.TableLayoutPanel)e).Controls;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUnitId(object e)
        {
            return ((FormFlowCreditShrink)e).GetUnitID();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckItemExists(object e, object m)
        {
            return ((global::Data2.StoreHub)e).IsSettingEnabled((string)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(object e, bool m)
        {
            ((global::System.Windows.Forms.CheckBox)e).Checked = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridRows(object e)
        {
            return ((global::System.Windows.Forms.DataGridView)e).Rows;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGridRowCount2(object e)
        {
            return ((global::System.Windows.Forms.DataGridViewRowCollection)e).Count;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsValidMoneyOrEmpty(object e, object m)
        {
            return FormBase.ValidMoneyWithEmptyOK((global::System.Windows.Forms.TextBox)e, (string)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlText(object e)
        {
            return ((global::System.Windows.Forms.Control)e).Text;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLessDecimal(decimal e, decimal m)
        {
            return e < m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Windows.Forms.DialogResult ShowMessageWithButtons(object e, object m, global::System.Windows.Forms.MessageBoxButtons o)
        {
            return global::System.Windows.Forms.MessageBox.Show((string)e, (string)m, o);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsValidDate(object e, global::System.DateTime date)
        {
            return FormBase.ValidDate((string)e, date);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEarlierDate(global::System.DateTime e, global::System.DateTime m)
        {
            return e < m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimText(object e)
        {
            return ((string)e).Trim();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object e)
        {
            return ((string)e).Length;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal MultiplyDecimal(decimal e, decimal m)
        {
            return e * m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUnitName2(object e)
        {
            return ((FormFlowCreditShrink)e).GetUnitName();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNotEqualDecimal(decimal e, decimal m)
        {
            return e != m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComboSelectedValue(object e)
        {
            return ((global::System.Windows.Forms.ListControl)e).SelectedValue;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.DateTime GetNow()
        {
            return global::System.DateTime.Now;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyBinding(object e, object m)
        {
            global::ReportExport.ReportBuilder.DeleteExistingReport(e, m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLookupName(object e, object m)
        {
            ((global::CreditLedger.LedgerService)e).RemoveBinding((string)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetCashValue2(object e)
        {
            return ((FormFlowCreditShrink)e).GetCashValue();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyDetailSelection(object e, object m, object o)
        {
            ((FormChild)e).SetDetailSelection((string)m, (string)o);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object e)
        {
            return ((global::System.Data.DataTable)e).Rows;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataCollectionEnumerator(object e)
        {
            return ((global::System.Data.InternalDataCollectionBase)e).GetEnumerator();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.DataRowState GetRowState(object e)
        {
            return ((global::System.Data.DataRow)e).RowState;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsCheckBoxChecked(object e)
        {
            return ((global::System.Windows.Forms.CheckBox)e).Checked;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyFlags(object e, bool m, bool o, bool y, bool z)
        {
            ((global::DatabaseAccess.SettingsStore)e).SaveFilterState(m, o, y, z);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemFlag(object e, object m, bool o)
        {
            ((global::Data2.StoreHub)e).SetSettingEnabled((string)m, o);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsControlEnabled(object e)
        {
            return ((global::System.Windows.Forms.Control)e).Enabled;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsRadioChecked(object e)
        {
            return ((global::System.Windows.Forms.RadioButton)e).Checked;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetActedFlag(object e, bool m)
        {
            ((global::Categories.CategoryItem)e).SetSelected(m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseForm(object e)
        {
            ((global::System.Windows.Forms.Form)e).Close();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDictionaryCount(object e)
        {
            return ((global::System.Collections.Generic.Dictionary<string, global::System.Data.DataRow>)e).Count;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NewDataRow(object e)
        {
            return ((global::System.Data.DataTable)e).NewRow();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Windows.Forms.DialogResult ShowDialogForm(object e)
        {
            return ((global::System.Windows.Forms.Form)e).ShowDialog();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetActed(object e)
        {
            return ((FormDialog)e).Acted;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDataRow(object e, object m)
        {
            ((global::System.Data.DataRowCollection)e).Add((global::System.Data.DataRow)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal AddDecimal(decimal e, decimal m)
        {
            return e + m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal DivideDecimal(decimal e, decimal m)
        {
            return e / m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowField(object e, object m, object o)
        {
            ((global::System.Data.DataRow)e)[(string)m] = o;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RefreshSummary2(object e)
        {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)e).RefreshSummary();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRows(object e)
        {
            return ((global::System.Windows.Forms.DataGridView)e).SelectedRows;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBaseCollectionCount(object e)
        {
            return ((global::System.Windows.Forms.BaseCollection)e).Count;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRowAt(object e, int m)
        {
            return ((global::System.Windows.Forms.DataGridViewSelectedRowCollection)e)[m];
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object e)
        {
            return ((global::System.Windows.Forms.DataGridViewRow)e).Cells;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object e, object m)
        {
            return ((global::System.Windows.Forms.DataGridViewCellCollection)e)[(string)m];
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object e)
        {
            return ((global::System.Windows.Forms.DataGridViewCell)e).Value;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal SubtractDecimal(decimal e, decimal m)
        {
            return e - m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DeleteRow(object e)
        {
            ((global::System.Data.DataRow)e).Delete();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object e, int m)
        {
            return ((global::System.Data.DataRowCollection)e)[m];
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDialogValue(object e)
        {
            return ((global::Categories.CategoryItem)e).GetFormat();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDataCollectionCount(object e)
        {
            return ((global::System.Data.InternalDataCollectionBase)e).Count;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearRowDictionary(object e)
        {
            ((global::System.Collections.Generic.Dictionary<string, global::System.Data.DataRow>)e).Clear();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearRows(object e)
        {
            ((global::System.Data.DataRowCollection)e).Clear();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFullGridView(object e)
        {
            FormBase.SetFullDataGridView((global::System.Windows.Forms.DataGridView)e);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadDefaultData()
        {
            return global::DatabaseUpdater.DatabaseMigrator.Connection();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int FillTable(object e, object m)
        {
            return ((global::System.Data.Common.DbDataAdapter)e).Fill((global::System.Data.DataTable)m);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object e)
        {
            ((global::System.ComponentModel.Component)e).Dispose();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSummaryColumns(object e, object m)
        {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)e).SummaryColumns = (string[])m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridDataSource(object e, object m)
        {
            ((global::System.Windows.Forms.DataGridView)e).DataSource = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object e)
        {
            return ((global::System.Windows.Forms.DataGridView)e).Columns;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnByName(object e, object m)
        {
            return ((global::System.Windows.Forms.DataGridViewColumnCollection)e)[(string)m];
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBandVisible(object e, bool m)
        {
            ((global::System.Windows.Forms.DataGridViewBand)e).Visible = m;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnMoneyFormat(object e)
        {
            FormBase.SetColumnMoneyFmt((global::System.Windows.Forms.DataGridViewColumn)e);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnQuantityFormat(object e)
        {
            FormBase.SetColumnQuanFmt((global::System.Windows.Forms.DataGridViewColumn)e);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseRowIndex(object e)
        {
            return ((global::System.Windows.Forms.DataGridViewCellMouseEventArgs)e).RowIndex;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetColumnHeadersHeight(object e)
        {
            return ((global::System.Windows.Forms.DataGridView)e).ColumnHeadersHeight;
        }
    }
}
