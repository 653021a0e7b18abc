/*
 * Shows a book view in which picking a unit in DetailGrid rebinds SummaryGrid through
 * RefreshFlowGrid, either with every flow entry or with monthly figures. OnDataBindingComplete
 * then hides, formats, sizes and colours the columns and rows, and restores the unit selection.
 * Two flags link these steps. loaded stays false until OnFormLoad has bound every grid, and
 * isInitializing is set before each rebinding and cleared when binding completes. The cash-in and
 * cash-out buttons open repeated add dialogs for the selected unit and then refresh the book.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRen {
  public partial class FormBookFlowAll : FormChildCat {
    
    void OnDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
      // Cleared first, so every branch below ends the state that RefreshFlowGrid set, including
      // the early returns.
      isInitializing = false;
      // The unit key is read before any rebinding or reselection, so the detail selection can be
      // restored at the end. When no detail row is selected, the key is null and no reselection is made.
      string funda = DetailGrid.SelectedRows.Count > 0 ? DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString() : null;
      DataGridViewColumnCollection columns = SummaryGrid.Columns;
      // Only the all-entries view reaches the column setup after this chain, because the monthly
      // branch and the else branch both return.
      if (radioAll.Checked) {
        SummaryGrid.ContextMenuStrip = gridContextMenu;
        // The select item is shown only when the book connection is ready, which is the same test
        // that adds a ninth column further down.
        selectMenuItem.Visible = IsConnectionReady(DatabaseUpdater.DatabaseMigrator.BookFile);
      } else if (radioCashIn.Checked) {
        ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(14770)]);
        ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(14098)]);
        ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(56910)]);
        // Every column gets a quarter of the splitter width less 20 pixels, whatever the column
        // count. For example, a width of 820 gives (820 - 20) / 4 = 200.
        int w = (mainSplitter.Width - 20) / 4;
        foreach (DataGridViewColumn c in columns) {
          c.Width = w;
        }
        DataGridViewCellStyle emptyStyle = new DataGridViewCellStyle();
        emptyStyle.BackColor = Color.Lavender;
        // A row is shaded lavender when the cells of its first two formatted columns both read as
        // empty text.
        for (int i = 0; i < SummaryGrid.Rows.Count; i++ ) {
          DataGridViewRow r = SummaryGrid.Rows[i];
          if (r.Cells[Resources.StringTable.umiMnrVVBZ(14770)].Value.ToString().Length == 0
              && r.Cells[Resources.StringTable.umiMnrVVBZ(14098)].Value.ToString().Length == 0) {
            r.DefaultCellStyle = emptyStyle;
          }
        }
        // With exactly one row, the detail grid is refreshed directly and no reselection is made.
        // With several rows, the earlier unit key is reselected if one was read. With no rows,
        // detailGrid is unbound and the select item is hidden.
        if (SummaryGrid.Rows.Count != 0) {
          if (SummaryGrid.Rows.Count == 1) {
            RefreshDetailGrid(null, null);
            return;
          }
          if (funda != null) {
            DoSelectionForMonthlyDetail(funda);
          }
          return;
        }
        detailGrid.DataSource = null;
        selectMenuItem.Visible = false;
        return;
      } else {
        return;
      }
      // Every column is hidden and made unsortable, and then eight are shown by name. columnCount
      // tracks how many are visible so that SetDetailGridColumnWidth can share the splitter width
      // among them.
      foreach (DataGridViewColumn c in columns) {
        c.SortMode = DataGridViewColumnSortMode.NotSortable;
        c.Visible = false;
      }
      columns[Resources.StringTable.umiMnrVVBZ(14154)].Visible = true;
      columns[Resources.StringTable.umiMnrVVBZ(41682)].Visible = true;
      columns[Resources.StringTable.umiMnrVVBZ(20656)].Visible = true;
      columns[Resources.StringTable.umiMnrVVBZ(14770)].Visible = true;
      columns[Resources.StringTable.umiMnrVVBZ(56878)].Visible = true;
      columns[Resources.StringTable.umiMnrVVBZ(14098)].Visible = true;
      columns[Resources.StringTable.umiMnrVVBZ(56894)].Visible = true;
      columns[Resources.StringTable.umiMnrVVBZ(56840)].Visible = true;
      ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(14770)]);
      ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(56878)]);
      ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(14098)]);
      ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(56894)]);
      ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(56840)]);
      int columnCount = 8;
      // When the book connection is ready, one more column is shown and formatted, and the count
      // becomes 9.
      if (IsConnectionReady(DatabaseUpdater.DatabaseMigrator.BookFile)) {
        columns[Resources.StringTable.umiMnrVVBZ(17846)].Visible = true;
        ApplyMoneyColumnFormat(columns[Resources.StringTable.umiMnrVVBZ(17846)]);
        columnCount++;
      }
      SetDetailGridColumnWidth(mainSplitter.Width, columnCount);
      DataGridViewCellStyle highlightStyle = new DataGridViewCellStyle();
      highlightStyle.BackColor = Color.Goldenrod;
      DataGridViewCellStyle grayStyle = new DataGridViewCellStyle();
      grayStyle.BackColor = Color.Silver;
      // With optionCheck on, every row stays visible. A row whose first tested cell starts with
      // the given text turns goldenrod, and a row matching the other value turns silver. The
      // prefix test wins when both hold.
      if (optionCheck.Checked) {
        for (int i = 0; i < SummaryGrid.Rows.Count; i++ ) {
          DataGridViewRow r = SummaryGrid.Rows[i];
          if (r.Cells[Resources.StringTable.umiMnrVVBZ(41220)].Value.ToString().IndexOf(Resources.StringTable.umiMnrVVBZ(41538)) == 0) {
            r.DefaultCellStyle = highlightStyle;
          } else if (r.Cells[Resources.StringTable.umiMnrVVBZ(41580)].Value.ToString() == Resources.StringTable.umiMnrVVBZ(44038)) {
            r.DefaultCellStyle = grayStyle;
          }
        }
      } else {
        // Binding is suspended while rows are hidden, because a bound DataGridView refuses to hide
        // the row at the currency manager's position.
        CurrencyManager cm = (CurrencyManager)BindingContext[SummaryGrid.DataSource];
        cm.SuspendBinding();
        for (int i = 0; i < SummaryGrid.Rows.Count; i++ ) {
          DataGridViewRow r = SummaryGrid.Rows[i];
          // With optionCheck off, the rows that would be silver are hidden instead. The hide test
          // runs before the highlight, so a row matching both is hidden.
          if (r.Cells[Resources.StringTable.umiMnrVVBZ(41580)].Value.ToString() == Resources.StringTable.umiMnrVVBZ(44038)) {
            r.Visible = false;
          } else if (r.Cells[Resources.StringTable.umiMnrVVBZ(41220)].Value.ToString().IndexOf(Resources.StringTable.umiMnrVVBZ(41538)) == 0) {
            r.DefaultCellStyle = highlightStyle;
          }
        }
        cm.ResumeBinding();
      }
      // Restores the unit selection that was read at the start.
      if (funda != null) {
        DoDetailSelectWithGivenFunda(funda);
      }
    }
    
    void OnCashInClick(object sender, EventArgs e) {
      ShowCashFlow(CashType.CASH_IN);
      TriggerBookRefresh();
    }
    
    void OnCashOutClick(object sender, EventArgs e) {
      ShowCashFlow(CashType.CASH_OUT);
      TriggerBookRefresh();
    }
    
    void ShowCashFlow(CashType ct) {
      string funda;
      string itemcode;
      FormFlowCash f;
      // Each dialog gets its own key, made from a prefix from the string table joined with a new
      // GUID.
      funda = Resources.StringTable.umiMnrVVBZ(54066) + Guid.NewGuid().ToString();
      // A unit row must be selected, since SelectedRows[0] has no fallback.
      itemcode = DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString();
      f = new FormFlowCash(OpType.OT_ADD, funda, itemcode, ct);
      ShowDialogResult(f);
      // While the dialog asks for another entry, the finished entry is handled first: its unit is
      // reselected if it is unchanged, and its bill is shown if one is requested. Only then is a
      // new dialog opened with the continue flag set.
      while (IsAgainRequested(f)) {
        if (IsSameUnit(f, itemcode)) {
          DoDetailSelectWithGivenFunda(itemcode);
        }
        if (GenerateFlowBill(f)) {
          FormChild.ShowBill(funda, PrintFlowBill(f), EmailFlowBill(f), true);
        }
        // The key is replaced only after the previous entry's bill is shown, because ShowBill
        // takes that key.
        funda = Resources.StringTable.umiMnrVVBZ(54066) + Guid.NewGuid().ToString();
        f = new FormFlowCash(OpType.OT_ADD, funda, itemcode, ct);
        SetContinueFlag(f);
        ShowDialogResult(f);
      }
      // The last dialog is handled the same way, but only when it was acted on. Cancelling it
      // skips the reselection and the bill.
      if (!IsDialogActed(f)) { return; }
      if (IsSameUnit(f, itemcode)) {
        DoDetailSelectWithGivenFunda(itemcode);
      }
      if (GenerateFlowBill(f)) {
        FormChild.ShowBill(funda, PrintFlowBill(f), EmailFlowBill(f), true);
      }
    }
    /// <summary>
    /// Title, splitters from the program's settings, the units with their category totals, the
    /// view options, then the flows of the selected unit.
    /// </summary>
    void OnFormLoad(object sender, EventArgs e) {
      SetControlText(this, ConcatStrings(GetSharedInstance(), Resources.StringTable.GetString(60948)));
      SetControlWidth(outerSplitter, GetClientRectangle(this).Width);
      SetControlHeight(outerSplitter, GetClientRectangle(this).Height);
      // The main splitter's stored value is measured from the bottom. For example, a height of 600
      // and a stored 150 give a distance of 450.
      outerSplitter.SplitterDistance = GetSequenceValue(StartupMaintenance.AppMaintenance.Worker);
      mainSplitter.SplitterDistance = mainSplitter.Height - GetItemCount(StartupMaintenance.AppMaintenance.Worker);
      ApplyFullGridLayout(DetailGrid);
      DetailGrid.DataSource = GetDataSourceObject(DatabaseUpdater.DatabaseMigrator.Stores);
      // The unit key column stays hidden but is still read for selection and for the dialogs.
      DetailGrid.Columns[Resources.StringTable.umiMnrVVBZ(12384)].Visible = false;
      ApplySumGridLayout(detailGrid2);
      detailGrid2.DataSource = GetCurrentValue(DatabaseUpdater.DatabaseMigrator.Stores);
      ApplyGridLayout(SummaryGrid);
      ApplyGridLayout(detailGrid);
      showDetailCheck.Checked = IsAccessAllowed(StartupMaintenance.AppMaintenance.Worker);
      optionCheck.Checked = DatabaseUpdater.DatabaseMigrator.BookFile.ShowClosedFlows;
      FillSearchCombo();
      // Set only after the grids and the combo are bound, so selection changes raised while
      // binding do not reach RefreshFlowGrid, and splitter moves during setup are not saved.
      loaded = true;
      RefreshCatUI();
      RefreshFlowGrid();
    }

    void OnOuterSplitterMoved(object sender, SplitterEventArgs e) {
      // Splitter moves made before loading finishes are ignored. After that, the distance is
      // passed to the settings store.
      if (!loaded) { return; }
      ((DatabaseAccess.SettingsStore)StartupMaintenance.AppMaintenance.Worker).SetWaitInterval(outerSplitter.SplitterDistance);
    }

    /// <summary>
    /// A right click selects the unit under the mouse, so its menu acts on it.
    /// </summary>
    void OnDetailGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
      if (e.Button == MouseButtons.Right && e.RowIndex >= 0) {
        SelectFundaById(DetailGrid, DetailGrid.Rows[e.RowIndex].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value);
      }
    }

    void OnDetailGridSelectionChanged(object sender, EventArgs e) {
      RefreshFlowGrid();
    }

    /// <summary>
    /// Lists the flows of the selected unit: every entry, or its months in the monthly view.
    /// </summary>
    void RefreshFlowGrid() {
      if (!loaded || DetailGrid.SelectedRows.Count == 0) { return; }
      string funda = DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString();
      // Stays true until OnDataBindingComplete clears it after this rebinding.
      isInitializing = true;
      // radioAll picks the list of every entry. Otherwise the grid is bound to the unit's monthly
      // figures, which the radioCashIn branch formats.
      SummaryGrid.DataSource = radioAll.Checked
        ? GetValueByName(DatabaseUpdater.DatabaseMigrator.FlowLedger, funda)
        : GetSettingByName(DatabaseUpdater.DatabaseMigrator.FlowLedger, funda);
    }

    void OnDetailFirstMenuItemClick(object sender, EventArgs e) {
      FormUnitAdd f;
      // Each dialog gets a new unit key, and the loop repeats while the dialog asks for another
      // unit.
      do {
        f = new FormUnitAdd(CreateNewGuid().ToString());
        ShowDialogResult(f);
      } while (IsAgainRequested(f));
      DisposeComponent(f);
      // Refilled after adding, so the search combo lists the new names.
      FillSearchCombo();
    }

    /// <summary>
    /// Edits the selected unit.
    /// </summary>
    void OnDetailSecondMenuItemClick(object sender, EventArgs e) {
      if (DetailGrid.SelectedRows.Count == 0) { return; }
      FormUnitAdd f = new FormUnitAdd(OpType.OT_UP, DetailGrid.SelectedRows[0].Cells[Resources.StringTable.umiMnrVVBZ(12384)].Value.ToString());
      ShowDialogResult(f);
      DisposeComponent(f);
      FillSearchCombo();
    }

    void FillSearchCombo() {
      // Clears the combo and refills it from the Stores list, whose result is cast to
      // List<string>.
      ClearComboItems(GetComboItems(searchCombo));
      foreach (string name in (System.Collections.Generic.List<string>)GetPanel(DatabaseUpdater.DatabaseMigrator.Stores)) {
        AddComboItem(GetComboItems(searchCombo), name);
      }
    }
  }
}
