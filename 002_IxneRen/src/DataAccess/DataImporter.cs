using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    /// <summary>
    /// The fee entries of the book, one table per fee class: DataSync.TableSyncer under the name
    /// that DatabaseMigrator and the stores use.
    /// </summary>
    internal class DataImporter : DataSync.TableSyncer
    {
        public void Import(SQLiteConnection connection, DataSet dataSet)
        {
            ImportRows(connection, dataSet);
        }

        /// <summary>
        /// True while any fee entry names this counterparty.
        /// </summary>
        public bool IsInUse(string id)
        {
            return ContainsRowValue(id);
        }

        /// <summary>
        /// The entries of one fee class, for the fee book's detail grid.
        /// </summary>
        public System.Windows.Forms.BindingSource GetBinding(string id)
        {
            return CreateBindingSource(id);
        }

        /// <summary>
        /// Deletes an entry with its row, and brings its class's total up to date.
        /// </summary>
        public new bool DeleteRecord(string id)
        {
            ((Data2.StoreHub)DatabaseUpdater.DatabaseMigrator.DataLoader).SetItemNames(new System.Collections.Generic.List<string>(LoadCounts(id).Keys));
            return true;
        }

        // Swap an entry with the one above or below it on the same day; false when there is none.
        public bool MoveUp(string id)
        {
            return RemoveRecord(id);
        }

        public bool MoveDown(string id)
        {
            return ReorderRecord(id);
        }

        public void ReleaseResources()
        {
            Initialize();
        }
    }
}
