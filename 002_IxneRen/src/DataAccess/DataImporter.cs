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

        public void ReleaseResources()
        {
            Initialize();
        }
    }
}
