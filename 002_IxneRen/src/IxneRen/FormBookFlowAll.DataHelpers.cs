/*
 * Static helpers for the form that mostly take loosely typed object arguments, cast them to a
 * concrete type (WinForms controls and collections, an ADO.NET adapter, or the program's ledger,
 * settings, category, bill and config types) and then read one property, set one property,
 * subscribe one handler or call one method. Every method carries NoInlining, so the JIT keeps each
 * one as its own call frame. The helpers share no state and do not depend on one another, so the
 * caller decides the order of calls. A few WinForms calls made here, such as BeginInit and
 * SuspendLayout, have to be balanced by the caller. An argument of the wrong runtime type fails
 * with InvalidCastException at the cast, before any member is called; a null reference passes the
 * cast and fails only when a member is accessed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CategoryItem = Categories.CategoryItem;

namespace IxneRen
{
    public partial class FormBookFlowAll : FormChildCat
    {
        /// <summary>
        /// Returns the bool from LedgerService.ResetLedger for the string in m. A null m is passed
        /// on unchanged, because casting null to string succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsFieldSet(object e, object m)
		{
			return ((CreditLedger.LedgerService)e).ResetLedger((string)m);
		}

		/// <summary>
		/// Returns the result of LedgerService.DeleteLedger for the string in m.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool ProcessCreditEntry(object e, object m)
		{
			return ((CreditLedger.LedgerService)e).DeleteLedger((string)m);
		}

		/// <summary>
		/// Returns the result of LedgerService.ValidateEntry for the string in m.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsFieldValid(object e, object m)
		{
			return ((CreditLedger.LedgerService)e).ValidateEntry((string)m);
		}

		/// <summary>
		/// Calls LedgerService.RemoveBinding with m and discards nothing, since that call returns
		/// no value here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void RemoveField(object e, object m)
		{
			((CreditLedger.LedgerService)e).RemoveBinding((string)m);
		}

		/// <summary>
		/// Passes both arguments on uncast, so any type checking is left to
		/// ReportBuilder.DeleteExistingReport.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void BindValue(object e, object m)
		{
			ReportExport.ReportBuilder.DeleteExistingReport(e, m);
		}

		/// <summary>
		/// A band's Index is -1 while the row or column is not yet in a grid's collection, so a
		/// caller can get -1 instead of a position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetBandIndex(object e)
		{
			return ((DataGridViewBand)e).Index;
		}

		/// <summary>
		/// Concatenates the array elements with no separator; for example, {"a", null, "b"} gives
		/// "ab", because null elements count as empty. A null array throws ArgumentNullException.
		/// The result comes back boxed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object JoinStrings(object e)
		{
			return string.Concat((string[])e);
		}

		/// <summary>
		/// Takes no argument and returns whatever DatabaseMigrator.Connection() yields, typed as
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetCurrentContext()
		{
			return DatabaseUpdater.DatabaseMigrator.Connection();
		}

		/// <summary>
		/// Returns the number of rows the adapter added or refreshed in the table. Fill opens the
		/// adapter's connection when it is closed and closes it again afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int FillTable(object e, object m)
		{
			return ((DbDataAdapter)e).Fill((DataTable)m);
		}

		/// <summary>
		/// Returns FormFlowCredit.SameUnitID for the string in m.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsSameUnit2(object e, object m)
		{
			return ((FormFlowCredit)e).SameUnitID((string)m);
		}

		/// <summary>
		/// Returns StoreHub.IsSettingPresent for the string in m.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool HasEntry(object e, object m)
		{
			return ((Data2.StoreHub)e).IsSettingPresent((string)m);
		}

		/// <summary>
		/// Header height is in pixels; it can change on its own when the header size mode is set to
		/// AutoSize.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetColumnHeaderHeight(object e)
		{
			return ((DataGridView)e).ColumnHeadersHeight;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetRowHeight(object e)
		{
			return ((DataGridViewRow)e).Height;
		}

		/// <summary>
		/// RowCount includes the placeholder new row while AllowUserToAddRows is true, so a grid
		/// with 3 data rows reports 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetRowCount2(object e)
		{
			return ((DataGridView)e).RowCount;
		}

		/// <summary>
		/// Y is in client coordinates of the control that raised the event, not screen coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetMouseY(object e)
		{
			return ((MouseEventArgs)e).Y;
		}

		/// <summary>
		/// Each bill helper returns the bool reported by the FormFlowBill method it calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool TryGenerateBill(object e)
		{
			return ((FormFlowBill)e).GenerateBill();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool TryPrintBill(object e)
		{
			return ((FormFlowBill)e).PrintBill();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool TryEmailBill(object e)
		{
			return ((FormFlowBill)e).EmailBill();
		}

		/// <summary>
		/// Calls LedgerService.ImportRecords with m as the first string and o as the second, in
		/// that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AssignField(object e, object m, object o)
		{
			((CreditLedger.LedgerService)e).ImportRecords((string)m, (string)o);
		}

		/// <summary>
		/// Passes m to SettingsStore.SetPageSize without any range check at this level.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SelectIndex(object e, int m)
		{
			((DatabaseAccess.SettingsStore)e).SetPageSize(m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlVisible(object e, bool m)
		{
			((Control)e).Visible = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlEnabled(object e, bool m)
		{
			((Control)e).Enabled = m;
		}

		/// <summary>
		/// Looks up a column by its Name and returns whether it exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool HasColumn(object e, object m)
		{
			return ((DataGridViewColumnCollection)e).Contains((string)m);
		}

		/// <summary>
		/// Passes m to SettingsStore.SetPreviewEnabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetFlowFlag(object e, bool m)
		{
			((DatabaseAccess.SettingsStore)e).SetPreviewEnabled(m);
		}

		/// <summary>
		/// Calls ConfigDictionaryProvider.SetValue with m as the name and o as the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetNamedValue(object e, object m, object o)
		{
			((Configuration.ConfigDictionaryProvider)e).SetValue((string)m, (string)o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetItemText(object e)
		{
			return ((ToolStripItem)e).Text;
		}

		/// <summary>
		/// Calls LedgerService.TransferEntry with the two strings in the order m, then o.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetFieldText(object e, object m, object o)
		{
			((CreditLedger.LedgerService)e).TransferEntry((string)m, (string)o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsFlowReady(object e)
		{
			return ((CategoryItem)e).IsReady();
		}

		/// <summary>
		/// The indexer throws ArgumentOutOfRangeException when m is negative or not less than the
		/// number of cells.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetCellAt(object e, int m)
		{
			return ((DataGridViewCellCollection)e)[m];
		}

		/// <summary>
		/// A null cell clears the current cell; the grid throws if the cell belongs to another grid
		/// or cannot be shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetCurrentCell(object e, object m)
		{
			((DataGridView)e).CurrentCell = (DataGridViewCell)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetRowStyles(object e)
		{
			return ((TableLayoutPanel)e).RowStyles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetRowStyleAt(object e, int m)
		{
			return ((TableLayoutRowStyleCollection)e)[m];
		}

		/// <summary>
		/// The height is used only when the style's SizeType is Absolute (pixels) or Percent; a
		/// negative value throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetRowHeight(object e, float m)
		{
			((RowStyle)e).Height = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetDropDownItems(object e)
		{
			return ((ToolStripDropDownItem)e).DropDownItems;
		}

		/// <summary>
		/// Clearing drops the items from the collection but does not dispose them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void ClearItems(object e)
		{
			((ToolStripItemCollection)e).Clear();
		}

		/// <summary>
		/// Each call adds another subscription, so registering the same handler twice makes it run
		/// twice per click. m must be exactly an EventHandler, or the cast fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddItemClickHandler(object e, object m)
		{
			((ToolStripItem)e).Click += (EventHandler)m;
		}

		/// <summary>
		/// Returns the index at which the item was placed in the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int AddMenuItem(object e, object m)
		{
			return ((ToolStripItemCollection)e).Add((ToolStripItem)m);
		}

		/// <summary>
		/// Compares the two strings by value with ordinal rules: null against null gives false,
		/// null against "" gives true, and "A" against "a" gives true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsTextDifferent(object e, object m)
		{
			return (string)e != (string)m;
		}

		/// <summary>
		/// Returns the result of StoreHub.GetPanel, typed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetPanel(object e)
		{
			return ((Data2.StoreHub)e).GetPanel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetFlowEnabled(object e, bool m)
		{
			((CategoryItem)e).SetEnabled(m);
		}

		/// <summary>
		/// Enabling the timer starts its Tick events and disabling it stops them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTimerEnabled(object e, bool m)
		{
			((Timer)e).Enabled = m;
		}

		/// <summary>
		/// Today is the local date with the time set to midnight, for example 00:00 on the current
		/// day.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static DateTime GetToday()
		{
			return DateTime.Today;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static DateTime GetFlowDate(object e)
		{
			return ((CategoryItem)e).GetDate();
		}

		/// <summary>
		/// DateTime equality compares ticks only and ignores Kind, so a date carrying any time of
		/// day is never equal to the midnight value from GetToday.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsSameDate(DateTime e, DateTime m)
		{
			return e == m;
		}

		/// <summary>
		/// The comparison is strict, so two equal dates give false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsBeforeDate(DateTime e, DateTime m)
		{
			return e < m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void RefreshFlow(object e)
		{
			((CategoryItem)e).Refresh();
		}

		/// <summary>
		/// Returns the result of SettingsStore.LoadImage, typed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetSelectedItem(object e)
		{
			return ((DatabaseAccess.SettingsStore)e).LoadImage();
		}

		/// <summary>
		/// Returns LedgerService.HasAccount for the string in m; the helper after it returns
		/// HasCashAccount in the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool HasField(object e, object m)
		{
			return ((CreditLedger.LedgerService)e).HasAccount((string)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool CanEditField(object e, object m)
		{
			return ((CreditLedger.LedgerService)e).HasCashAccount((string)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetControlText(object e)
		{
			return ((Control)e).Text;
		}

		/// <summary>
		/// A null string throws NullReferenceException, and an all-whitespace string becomes "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object TrimText(object e)
		{
			return ((string)e).Trim();
		}

		/// <summary>
		/// Contains uses Equals, so a string item matches any other string with the same
		/// characters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool HasComboItem(object e, object m)
		{
			return ((ComboBox.ObjectCollection)e).Contains(m);
		}

		/// <summary>
		/// Hands the grid and the string on to FormChild.DoFundaSelectWithName.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SelectFundaByName(object e, object m)
		{
			FormChild.DoFundaSelectWithName((DataGridView)e, (string)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void OpenBill(object e)
		{
			FormChild.ShowBill((string)e);
		}

		/// <summary>
		/// A control put into initialization mode expects a matching EndInit call once setup is
		/// finished.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void BeginInitialize(object e)
		{
			((ISupportInitialize)e).BeginInit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetLeftPanel(object e)
		{
			return ((SplitContainer)e).Panel1;
		}

		/// <summary>
		/// Layout stays suspended until a matching ResumeLayout call; nested suspends are counted,
		/// so each one needs its own resume.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SuspendControlLayout(object e)
		{
			((Control)e).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetRightPanel(object e)
		{
			return ((SplitContainer)e).Panel2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SuspendPanelLayout(object e)
		{
			((Control)e).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetSplitBorderStyle(object e, BorderStyle m)
		{
			((SplitContainer)e).BorderStyle = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlLocation(object e, Point m)
		{
			((Control)e).Location = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlName2(object e, object m)
		{
			((Control)e).Name = (string)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetControls(object e)
		{
			return ((Control)e).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlSize(object e, Size m)
		{
			((Control)e).Size = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetSplitterWidth(object e, int m)
		{
			((SplitContainer)e).SplitterWidth = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetTabIndex(object e, int m)
		{
			((Control)e).TabIndex = m;
		}

		/// <summary>
		/// m must be exactly a SplitterEventHandler, or the cast throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddSplitterMovedHandler(object e, object m)
		{
			((SplitContainer)e).SplitterMoved += (SplitterEventHandler)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetColumnCount(object e, int m)
		{
			((TableLayoutPanel)e).ColumnCount = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetColumnStyles(object e)
		{
			return ((TableLayoutPanel)e).ColumnStyles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int AddColumnStyle(object e, object m)
		{
			return ((TableLayoutColumnStyleCollection)e).Add((ColumnStyle)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetTableControls(object e)
		{
			return ((TableLayoutPanel)e).Controls;
		}

		/// <summary>
		/// Places the control at column o and row y of the table layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddTableControl(object e, object m, int o, int y)
		{
			((TableLayoutControlCollection)e).Add((Control)m, o, y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlDock(object e, DockStyle m)
		{
			((Control)e).Dock = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlMargin(object e, Padding m)
		{
			((Control)e).Margin = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetRowCount(object e, int m)
		{
			((TableLayoutPanel)e).RowCount = m;
		}

		/// <summary>
		/// Returns the index of the added style; a style instance that is already in the collection
		/// is rejected with an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static int AddRowStyle(object e, object m)
		{
			return ((TableLayoutRowStyleCollection)e).Add((RowStyle)m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetAllowAddRows(object e, bool m)
		{
			((DataGridView)e).AllowUserToAddRows = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetAllowDeleteRows(object e, bool m)
		{
			((DataGridView)e).AllowUserToDeleteRows = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetColumnHeaderSizeMode(object e, DataGridViewColumnHeadersHeightSizeMode m)
		{
			((DataGridView)e).ColumnHeadersHeightSizeMode = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetGridReadOnly(object e, bool m)
		{
			((DataGridView)e).ReadOnly = m;
		}

		/// <summary>
		/// Subscriptions accumulate across calls, as with every handler adder in this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddCellDoubleClickHandler(object e, object m)
		{
			((DataGridView)e).CellMouseDoubleClick += (DataGridViewCellMouseEventHandler)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddSelectionChangedHandler(object e, object m)
		{
			((DataGridView)e).SelectionChanged += (EventHandler)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddMouseDoubleClickHandler(object e, object m)
		{
			((Control)e).MouseDoubleClick += (MouseEventHandler)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetToolStripItems(object e)
		{
			return ((ToolStrip)e).Items;
		}

		/// <summary>
		/// Adds the items in array order; a null array throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddItemRange(object e, object m)
		{
			((ToolStripItemCollection)e).AddRange((ToolStripItem[])m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetItemName(object e, object m)
		{
			((ToolStripItem)e).Name = (string)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetItemSize(object e, Size m)
		{
			((ToolStripItem)e).Size = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetItemText(object e, object m)
		{
			((ToolStripItem)e).Text = (string)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddDataBindingCompleteHandler(object e, object m)
		{
			((DataGridView)e).DataBindingComplete += (DataGridViewBindingCompleteEventHandler)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetFormattingEnabled(object e, bool m)
		{
			((ListControl)e).FormattingEnabled = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddSelectedIndexChangedHandler(object e, object m)
		{
			((ComboBox)e).SelectedIndexChanged += (EventHandler)m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetAutoSize(object e, bool m)
		{
			((Control)e).AutoSize = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetSplitDock(object e, DockStyle m)
		{
			((SplitContainer)e).Dock = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetSplitOrientation(object e, Orientation m)
		{
			((SplitContainer)e).Orientation = m;
		}

		/// <summary>
		/// The minimum size is checked against the container, so a value that cannot fit next to
		/// the splitter and the first panel throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetPanel2MinSize(object e, int m)
		{
			((SplitContainer)e).Panel2MinSize = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetPanelBorderStyle(object e, BorderStyle m)
		{
			((Panel)e).BorderStyle = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlAnchor(object e, AnchorStyles m)
		{
			((Control)e).Anchor = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetUseVisualStyle(object e, bool m)
		{
			((ButtonBase)e).UseVisualStyleBackColor = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddCheckedChangedHandler(object e, object m)
		{
			((CheckBox)e).CheckedChanged += (EventHandler)m;
		}

		/// <summary>
		/// Setting the check state also updates Checked, which raises CheckedChanged when that
		/// value changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetCheckState(object e, CheckState m)
		{
			((CheckBox)e).CheckState = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void AddRadioCheckedHandler(object e, object m)
		{
			((RadioButton)e).CheckedChanged += (EventHandler)m;
		}

		/// <summary>
		/// With AutoCheck on, checking one radio button clears the others in the same container.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetRadioChecked(object e, bool m)
		{
			((RadioButton)e).Checked = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetRadioTabStop(object e, bool m)
		{
			((RadioButton)e).TabStop = m;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetControlFont(object e, object m)
		{
			((Control)e).Font = (Font)m;
		}

		/// <summary>
		/// ShortcutKeys rejects a key combination that is not a valid shortcut by throwing
		/// InvalidEnumArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetShortcutKeys(object e, Keys m)
		{
			((ToolStripMenuItem)e).ShortcutKeys = m;
		}
    }
}
