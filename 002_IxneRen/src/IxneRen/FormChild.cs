using System.Windows.Forms;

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
