/*
 * Static helpers that give the credit dialog object-typed access to WinForms controls, ADO.NET
 * tables and rows, decimal and date arithmetic, and the application's store, ledger and accounting
 * services. Each helper casts its object arguments to one concrete type and makes a single call or
 * property access, so an argument of the wrong type throws InvalidCastException at the cast
 * instead of being converted. Every helper is marked NoInlining, so the runtime keeps each one as
 * a separate call. The helpers fit together in sequences: fill a table, then count its rows and
 * read them by index, then bind it to a grid and format its columns; or walk a control's children
 * with the enumerator helpers. The static constructor runs once, before the type is first used,
 * and builds the two option lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using DataHelper;
using DataHelper.DataGridViewSummary;
using System.Runtime.CompilerServices;

namespace IxneRen
{
  public partial class FormFlowCredit : FormDialog
  {
    /// <summary>
    /// Runs once per application domain, before the first static member access or instance
    /// creation. IsStartupAllowed returns true, so startup initialization runs and the first option
    /// list is built. The second list is built outside the if, so it is set whether or not that
    /// branch runs. Each list holds one entry, read from the resource string table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static FormFlowCredit()
    {
      if (IsStartupAllowed())
      {
        InitializeStartup();
        FirstOptionList = new List<string>
                {
                    ResourceStrings.StringTable.umiMnrVVBZ(87554)
                };
      }
      SecondOptionList = new List<string>
            {
                ResourceStrings.StringTable.umiMnrVVBZ(87562)
            };
    }

    /// <summary>
    /// Runs the application's startup initializer. The static constructor calls it only when
    /// IsStartupAllowed returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeStartup()
    {
      App.Startup.Initializer.Initialize();
    }

    /// <summary>
    /// Returns true as a constant, so the startup branch in the static constructor is taken on
    /// every run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsStartupAllowed()
    {
      return true;
    }

    /// <summary>
    /// Returns false as a constant.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsLegacyModeActive()
    {
      return false;
    }

    /// <summary>
    /// Casts both values to string and compares them by value, ordinally and case-sensitively. For
    /// example, "abc" and "ABC" are not equal, while two nulls are equal. A non-string argument
    /// throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AreStringsEqual(object left, object right)
    {

            return (string)left == (string)right;

 }

    /// <summary>
    /// Returns whatever the category item reports from IsSelected. SetStateFlag is the matching
    /// setter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsStateFlagSet(object target)
    {
      return ((Categories.CategoryItem) target).IsSelected();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRadioChecked(object target, bool value)
    {
      ((RadioButton) target).Checked = value;
    }

    /// <summary>
    /// Returns the store hub's setting table as an object, for use as a combo box data source.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentValue(object target)
    {
      return ((Data2.StoreHub) target).GetSettingTable();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboDataSource(object target, object value)
    {
      ((ComboBox) target).DataSource = value;
    }

    /// <summary>
    /// Sets the property name shown for each item of a list control. A name that the bound data
    /// source does not have makes the control throw ArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDisplayMember(object target, object value)
    {
      ((ListControl) target).DisplayMember = (string) value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetValueMember(object target, object value)
    {
      ((ListControl) target).ValueMember = (string) value;
    }

    /// <summary>
    /// Returns the tag bindings that the store hub creates, as an object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSourceData(object target)
    {
      return ((Data2.StoreHub) target).CreateTagBindings();
    }

    /// <summary>
    /// Selects the item whose ValueMember value equals the given value. ListControl throws
    /// InvalidOperationException when ValueMember is empty, so SetValueMember has to run first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSelectedValue(object target, object value)
    {
      ((ListControl) target).SelectedValue = value;
    }

    /// <summary>
    /// Returns the current local date with the time at midnight. GetNow keeps the time of day.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime GetToday()
    {
      return DateTime.Today;
    }

    /// <summary>
    /// Sets the picker's value. A date outside the picker's MinDate to MaxDate range throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPickerDate(object target, DateTime value)
    {
      ((DateTimePicker) target).Value = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlText(object target, object value)
    {
      ((Control) target).Text = (string) value;
    }

    /// <summary>
    /// Asks the ledger service for a record by name, passing the key as a string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FindItemByKey(object target, object key)
    {
      return ((CreditLedger.LedgerService) target).ReadRecordByName((string) key);
    }

    /// <summary>
    /// Reads a column of a row by name. A column name the table lacks throws ArgumentException, and
    /// a null field comes back as DBNull.Value, not null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRowValue(object row, object column)
    {
      return ((DataRow) row)[(string) column];
    }

    /// <summary>
    /// Parses text with the current culture's number format. Bad text throws FormatException and
    /// null throws ArgumentNullException, so callers should validate first, for example with
    /// IsValidMoneyOrEmpty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal ParseDecimal(object text)
    {
      return decimal.Parse((string) text);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsGreaterThan(decimal left, decimal right)
    {
      return left > right;
    }

    /// <summary>
    /// Drops the sign of the amount, so -12.50 becomes 12.50 and the scale is kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal GetAbsoluteAmount(decimal amount)
    {
      return Math.Abs(amount);
    }

    /// <summary>
    /// Parses text as a date with the current culture. It throws on null or on text that is not a
    /// date.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime ParseDate(object text)
    {
      return DateTime.Parse((string) text);
    }

    /// <summary>
    /// Looks up a row in the balance calculator by string key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object LookupCode(object target, object key)
    {
      return ((Accounting.BalanceCalculator) target).GetRow((string) key);
    }

    /// <summary>
    /// Reads a date setting from the store hub by string key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime GetDateByKey(object target, object key)
    {
      return ((Data2.StoreHub) target).GetSettingDate((string) key);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime GetPickerDate(object target)
    {
      return ((DateTimePicker) target).Value;
    }

    /// <summary>
    /// Compares the full DateTime values, time included. A picker value of today at 10:30 is not on
    /// or before GetToday's midnight value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsOnOrBefore(DateTime first, DateTime second)
    {
      return first <= second;
    }

    /// <summary>
    /// Shows a modal message box with only an OK button. The returned DialogResult is therefore OK
    /// once the user closes it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DialogResult ShowMessage(object text, object caption)
    {
      return MessageBox.Show((string) text, (string) caption);
    }

    /// <summary>
    /// Returns the control's child collection. A Control.ControlCollection derives from
    /// ArrangedElementCollection, so it can be passed straight to GetLayoutEnumerator.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetChildControls2(object target)
    {
      return ((Control) target).Controls;
    }

    /// <summary>
    /// Starts a walk over a layout element collection. AdvanceEnumerator has to return true before
    /// GetCurrentItem gives a valid item.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLayoutEnumerator(object target)
    {
      return ((System.Windows.Forms.Layout.ArrangedElementCollection) target).GetEnumerator();
    }

    /// <summary>
    /// Reads the enumerator's current item. It is valid only after a MoveNext call that returned
    /// true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentItem(object enumerator)
    {
      return ((System.Collections.IEnumerator) enumerator).Current;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlEnabled(object target, bool enabled)
    {
      ((Control) target).Enabled = enabled;
    }

    /// <summary>
    /// Moves to the next item. It returns false once the collection is used up, which ends a walk
    /// over the children.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AdvanceEnumerator(object enumerator)
    {
      return ((System.Collections.IEnumerator) enumerator).MoveNext();
    }

    /// <summary>
    /// Disposes any object that implements IDisposable. Any other type throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisposeObject(object target)
    {
      ((IDisposable) target).Dispose();
    }

    /// <summary>
    /// Returns the store hub's enabled flag for the named setting. SetValueLocked writes the same
    /// flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool HasKey(object target, object key)
    {
      return ((Data2.StoreHub) target).IsSettingEnabled((string) key);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCheckBoxChecked(object target, bool value)
    {
      ((CheckBox) target).Checked = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyFullGridFormat(object grid)
    {
      FormBase.SetFullDataGridView((DataGridView) grid);
    }

    /// <summary>
    /// Joins three strings and treats null as empty, so "A", null and "C" give "AC".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object first, object second, object third)
    {
      return string.Concat((string) first, (string) second, (string) third);
    }

    /// <summary>
    /// Returns, as an object, whatever the migrator's Connection call produces.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetNewCode()
    {
      return DatabaseUpdater.DatabaseMigrator.Connection();
    }

    /// <summary>
    /// Fills the table from the adapter and returns the number of rows added or refreshed. The
    /// adapter opens a closed connection for the fill and closes it again afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int FillTable(object adapter, object table)
    {
      return ((DbDataAdapter) adapter).Fill((DataTable) table);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisposeComponent(object target)
    {
      ((Component) target).Dispose();
    }

    /// <summary>
    /// Returns the table's row collection. GetCollectionCount, GetRowAt and AddRow all work on this
    /// collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRows(object table)
    {
      return ((DataTable) table).Rows;
    }

    /// <summary>
    /// Reads a row by zero-based index. An index at or past the count throws
    /// IndexOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRowAt(object rows, int index)
    {
      return ((DataRowCollection) rows)[index];
    }

    /// <summary>
    /// Passes a string key and two amounts, in that order, to the store hub's page amount
    /// computation and returns its decimal result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal CalculateAmount(object target, object key, decimal first, decimal second)
    {
      return ((Data2.StoreHub) target).ComputePageAmount((string) key, first, second);
    }

    /// <summary>
    /// Writes a column of a row by name. A value the column type cannot take throws
    /// ArgumentException, and writing to an unchanged row sets its state to Modified.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRowValue(object row, object column, object value)
    {
      ((DataRow) row)[(string) column] = value;
    }

    /// <summary>
    /// Counts any ADO.NET collection built on InternalDataCollectionBase, such as a table's rows or
    /// columns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCollectionCount(object collection)
    {
      return ((InternalDataCollectionBase) collection).Count;
    }

    /// <summary>
    /// Hands the grid summary the names of the columns to total. The value has to be a string
    /// array.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSummaryColumns(object summary, object columns)
    {
      ((DataGridViewSummary) summary).SummaryColumns = (string[]) columns;
    }

    /// <summary>
    /// Binds data to the grid. Column lookups by name only find the columns once the grid has
    /// columns for that data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetGridDataSource(object grid, object value)
    {
      ((DataGridView) grid).DataSource = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetGridColumns(object grid)
    {
      return ((DataGridView) grid).Columns;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetColumnByName(object columns, object name)
    {
      return ((DataGridViewColumnCollection) columns)[(string) name];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetColumnVisible(object band, bool visible)
    {
      ((DataGridViewBand) band).Visible = visible;
    }

    /// <summary>
    /// Applies the shared money display format to one grid column. The quantity and price helpers
    /// below do the same with their own formats.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyMoneyColumnFormat(object column)
    {
      FormBase.SetColumnMoneyFmt((DataGridViewColumn) column);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyQuantityColumnFormat(object column)
    {
      FormBase.SetColumnQuanFmt((DataGridViewColumn) column);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyPriceColumnFormat(object column)
    {
      FormBase.SetColumnPriceFmt((DataGridViewColumn) column);
    }

    /// <summary>
    /// Returns what the category item's UidIsEmpty check reports.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsSecondaryFlagSet(object target)
    {
      return ((Categories.CategoryItem) target).UidIsEmpty();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CloseForm(object form)
    {
      ((Form) form).Close();
    }

    /// <summary>
    /// Calls the shared check that the control's trimmed text is not empty and passes the message
    /// through for it to use.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsTextNotEmpty(object control, object message)
    {
      return FormBase.TrimNotEmpty((Control) control, (string) message);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetGridRows(object grid)
    {
      return ((DataGridView) grid).Rows;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetRowCount2(object rows)
    {
      return ((DataGridViewRowCollection) rows).Count;
    }

    /// <summary>
    /// Calls the shared money check for a text box, which allows empty text, and returns its
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsValidMoneyOrEmpty(object textBox, object message)
    {
      return FormBase.ValidMoneyWithEmptyOK((TextBox) textBox, (string) message);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetControlText(object control)
    {
      return ((Control) control).Text;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsLessThan(decimal left, decimal right)
    {
      return left < right;
    }

    /// <summary>
    /// Shows a message box with the given buttons. Callers compare the returned DialogResult with
    /// the button that was pressed, for example Yes or No.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DialogResult ShowMessageWithButtons(object text, object caption, MessageBoxButtons buttons)
    {
      return MessageBox.Show((string) text, (string) caption, buttons);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSelectedValue(object control)
    {
      return ((ListControl) control).SelectedValue;
    }

    /// <summary>
    /// Runs the shared date check on the text against the given date and returns its result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsValidDate(object text, DateTime date)
    {
      return FormBase.ValidDate((string) text, date);
    }

    /// <summary>
    /// Trims white space from both ends. Null text throws NullReferenceException, and GetTextLength
    /// does the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object TrimText(object text)
    {
      return ((string) text).Trim();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetTextLength(object text)
    {
      return ((string) text).Length;
    }

    /// <summary>
    /// Multiplies exactly in decimal, so 3 times 2.50 gives 7.50. A result beyond decimal's range
    /// throws OverflowException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal MultiplyDecimals(decimal left, decimal right)
    {
      return left * right;
    }

    /// <summary>
    /// Compares by value and ignores trailing zeros, so 1.0 and 1.00 count as equal and this
    /// returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsNotEqualDecimal(decimal left, decimal right)
    {
      return left != right;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime GetNow()
    {
      return DateTime.Now;
    }

    /// <summary>
    /// Reads a setting row from the store hub by string key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStoredValue(object target, object key)
    {
      return ((Data2.StoreHub) target).GetSettingRow((string) key);
    }

    /// <summary>
    /// Passes both arguments unchanged to the report builder's DeleteExistingReport.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void BindValue(object first, object second)
    {
      ReportExport.ReportBuilder.DeleteExistingReport(first, second);
    }

    /// <summary>
    /// Calls the ledger service's RemoveBinding with the key as a string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCurrentKey(object target, object key)
    {
      ((CreditLedger.LedgerService) target).RemoveBinding((string) key);
    }

    /// <summary>
    /// Passes two strings, in order, to the child form's detail selection.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SelectDetailRow(object form, object first, object second)
    {
      ((FormChild) form).SetDetailSelection((string) first, (string) second);
    }

    /// <summary>
    /// Returns an enumerator over an ADO.NET collection, such as a table's rows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDataEnumerator(object collection)
    {
      return ((InternalDataCollectionBase) collection).GetEnumerator();
    }

    /// <summary>
    /// Reports a row's state: Detached after CreateNewRow, Added after AddRow, and Deleted after
    /// DeleteRow on a row that was already saved.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DataRowState GetRowState(object row)
    {
      return ((DataRow) row).RowState;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsCheckBoxChecked(object checkBox)
    {
      return ((CheckBox) checkBox).Checked;
    }

    /// <summary>
    /// Passes the four flags to SaveLayoutState in the order given. Swapping arguments stores a
    /// different layout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAccessFlags(
      object target,
      bool first,
      bool second,
      bool third,
      bool fourth)
    {
      ((DatabaseAccess.SettingsStore) target).SaveLayoutState(first, second, third, fourth);
    }

    /// <summary>
    /// Writes the store hub's enabled flag for the named setting. HasKey reads it back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetValueLocked(object target, object key, bool enabled)
    {
      ((Data2.StoreHub) target).SetSettingEnabled((string) key, enabled);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsControlEnabled(object control)
    {
      return ((Control) control).Enabled;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsRadioChecked(object radioButton)
    {
      return ((RadioButton) radioButton).Checked;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetStateFlag(object target, bool enabled)
    {
      ((Categories.CategoryItem) target).SetSelected(enabled);
    }

    /// <summary>
    /// Creates a detached row with the table's columns. The row is not part of the table until
    /// AddRow adds it to the table's rows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CreateNewRow(object table)
    {
      return ((DataTable) table).NewRow();
    }

    /// <summary>
    /// Shows the form modally and blocks until it closes. Acted and Again are read from the form
    /// after that.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DialogResult ShowDialogForm(object form)
    {
      return ((Form) form).ShowDialog();
    }

    /// <summary>
    /// Reads the dialog's Acted flag, usually after ShowDialogForm has returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsActionTaken(object form)
    {
      return ((FormDialog) form).Acted;
    }

    /// <summary>
    /// Adds a row that was made by NewRow on the same table. A row that already belongs to a table
    /// throws ArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddRow(object rows, object row)
    {
      ((DataRowCollection) rows).Add((DataRow) row);
    }

    /// <summary>
    /// Reads a grid row by index. An index outside the row collection throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetGridRowAt(object rows, int index)
    {
      return ((DataGridViewRowCollection) rows)[index];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRowCells(object row)
    {
      return ((DataGridViewRow) row).Cells;
    }

    /// <summary>
    /// Reads a cell by column name. A name that is not a grid column throws ArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCellByName(object cells, object name)
    {
      return ((DataGridViewCellCollection) cells)[(string) name];
    }

    /// <summary>
    /// Moves the grid's current cell. A cell in a hidden column throws InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCurrentCell(object grid, object cell)
    {
      ((DataGridView) grid).CurrentCell = (DataGridViewCell) cell;
    }

    /// <summary>
    /// Adds exactly in decimal. An overflow throws OverflowException and is never wrapped, because
    /// decimal arithmetic is always checked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal AddDecimals(decimal left, decimal right)
    {
      return left + right;
    }

    /// <summary>
    /// Reads the dialog's Again flag after it has closed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsAgainRequested(object form)
    {
      return ((FormDialog) form).Again;
    }

    /// <summary>
    /// Returns only the rows the user has selected, in selection order and not in display order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSelectedRows(object grid)
    {
      return ((DataGridView) grid).SelectedRows;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSelectedRowAt(object rows, int index)
    {
      return ((DataGridViewSelectedRowCollection) rows)[index];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCellValue(object cell)
    {
      return ((DataGridViewCell) cell).Value;
    }

    /// <summary>
    /// Compares the two strings with ordinal, case-sensitive inequality, the opposite of
    /// AreStringsEqual.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AreStringsDifferent(object left, object right)
    {
      return (string) left != (string) right;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal SubtractDecimals(decimal left, decimal right)
    {
      return left - right;
    }

    /// <summary>
    /// Recomputes the summary totals for the columns set through SetSummaryColumns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RefreshGridSummary(object summary)
    {
      ((DataGridViewSummary) summary).RefreshSummary();
    }

    /// <summary>
    /// Counts a WinForms BaseCollection, such as the grid's selected rows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetBaseCount(object collection)
    {
      return ((BaseCollection) collection).Count;
    }

    /// <summary>
    /// Removes a row that was only added and not yet saved. A saved row is only marked Deleted
    /// until changes are accepted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DeleteRow(object row)
    {
      ((DataRow) row).Delete();
    }

    /// <summary>
    /// Returns the clicked row's index, which is -1 when the column header was clicked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetRowIndex(object args)
    {
      return ((DataGridViewCellMouseEventArgs) args).RowIndex;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Guid CreateNewGuid()
    {
      return Guid.NewGuid();
    }

    /// <summary>
    /// Calls the cash-class form to clear its continue check box.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void UncheckContinueOption(object form)
    {
      ((FormCashClass) form).UncheckContinueBox();
    }

    /// <summary>
    /// Returns the ID that the cash-class form reports for the record it created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCreatedId(object form)
    {
      return ((FormCashClass) form).GetCreatedID();
    }

    /// <summary>
    /// Runs the shared email check with the check box and the text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ValidateEmail(object checkBox, object value)
    {
      FormBase.CheckEmail((CheckBox) checkBox, (string) value);
    }

    /// <summary>
    /// Returns the column header height in pixels.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetHeaderHeight(object grid)
    {
      return ((DataGridView) grid).ColumnHeadersHeight;
    }

    /// <summary>
    /// Returns one grid row's height in pixels.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetRowHeight(object row)
    {
      return ((DataGridViewRow) row).Height;
    }

  }
}
