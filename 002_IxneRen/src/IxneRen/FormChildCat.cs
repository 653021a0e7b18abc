using System.Collections.Generic;
using System.Windows.Forms;
using FundaBiz;

namespace IxneRen
{
    /// <summary>
    /// Base of the four book windows: a list of categories (accounts, fee classes, goods, units)
    /// on the left and the entries of the selected one in the detail grid, the first grid in the
    /// right panel of the window's splitter. The book remembers, per category, which entry row was
    /// selected, and selects it again when the category is shown again; an entry that a dialog
    /// has just saved (FormChild.SetDetailSelection) is selected instead.
    /// </summary>
    public class FormChildCat : FormChild
    {
        /// <summary>
        /// Set by each book once its Load has bound its grids; until then its handlers do nothing.
        /// </summary>
        protected bool loaded;

        readonly Dictionary<string, int> detailRows = new Dictionary<string, int>();
        readonly Dictionary<string, int> monthlyRows = new Dictionary<string, int>();
        readonly Dictionary<string, int> deeperRows = new Dictionary<string, int>();

        public FormChildCat()
        {
        }

        public FormChildCat(Studio studio, FundaTable table) : this()
        {
        }

        /// <summary>
        /// Called when the window is about to show; the books have nothing to prepare.
        /// </summary>
        public virtual void ReadToShown()
        {
        }

        /// <summary>
        /// The name under which the entry dialogs hand over the entry they saved.
        /// </summary>
        public void RefreshView(string funda, string detail)
        {
            SetDetailSelection(funda, detail);
        }

        public void SetDetailSelection(string funda, int row)
        {
            detailRows[funda] = row;
        }

        public void SetMonthlyDetailSelection(string funda, int row)
        {
            monthlyRows[funda] = row;
        }

        public void SetMonthlyDeeperSelection(string funda, int row)
        {
            deeperRows[funda] = row;
        }

        /// <summary>
        /// Selects, in the detail grid, the entry that a dialog saved for this category (found in
        /// the entries' id column), else the row last selected for it, else the last row.
        /// </summary>
        public void DoDetailSelectWithGivenFunda(string funda)
        {
            DoDetailSelectWithGivenFunda(funda, Resources.StringTable.Get(41220));
        }

        public void DoDetailSelectWithGivenFunda(string funda, string column)
        {
            DataGridView grid = GetDetailGrid();
            if (funda == selectedFunda && selectedDetail != null && grid.Columns.Contains(column))
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (row.Cells[column].Value != null && row.Cells[column].Value.ToString() == selectedDetail)
                        detailRows[funda] = row.Index;
                }
                selectedFunda = null;
                selectedDetail = null;
            }
            SelectRow(grid, detailRows, funda);
        }

        public void DoSelectionForMonthlyDetail(string funda)
        {
            SelectRow(GetDetailGrid(), monthlyRows, funda);
        }

        public void DoSelectionForMonthlyDeeper(DataGridView grid, string funda)
        {
            SelectRow(grid, deeperRows, funda);
        }

        /// <summary>
        /// Shares the width among the visible columns of the detail grid.
        /// </summary>
        public void SetDetailGridColumnWidth(int width, int columns)
        {
            SetGridColumnWidth(GetDetailGrid(), width, columns);
        }

        public void SetGridColumnWidth(DataGridView grid, int width, int columns)
        {
            if (columns <= 0)
                return;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible)
                    column.Width = System.Math.Max(width / columns, column.MinimumWidth);
            }
        }

        static void SelectRow(DataGridView grid, Dictionary<string, int> rows, string funda)
        {
            if (grid.Rows.Count == 0)
                return;
            int index = grid.Rows.Count - 1;
            if (rows.ContainsKey(funda) && rows[funda] < grid.Rows.Count)
                index = rows[funda];
            DataGridViewRow row = grid.Rows[index];
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Visible)
                {
                    grid.CurrentCell = cell;
                    break;
                }
            }
            row.Selected = true;
        }

        DataGridView GetDetailGrid()
        {
            foreach (Control control in Controls)
            {
                if (control is SplitContainer)
                    return FindGrid(((SplitContainer)control).Panel2);
            }
            return null;
        }

        static DataGridView FindGrid(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                DataGridView grid = control as DataGridView ?? FindGrid(control);
                if (grid != null)
                    return grid;
            }
            return null;
        }
    }
}

namespace FundaBiz
{
    /// <summary>
    /// The window and the table of the cash book, as it names itself to its base.
    /// </summary>
    public enum Studio
    {
        CashSummary
    }

    public enum FundaTable
    {
        Cash
    }
}
