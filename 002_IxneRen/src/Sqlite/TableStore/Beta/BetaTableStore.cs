using System.Data.SQLite;
using System.Windows.Forms;
using Sqlite.TableStore;

namespace Sqlite.TableStore.Beta
{
    class BetaTableStore : SqliteTableStore
    {
        /// <summary>
        /// Loads the dated occurrences of the recurring events of the book.
        /// </summary>
        public BetaTableStore(SQLiteConnection connection, System.Data.DataSet dataSet)
        {
            LoadTable(connection, dataSet, "occurrences", "select * from occurrences");
        }

        /// <summary>
        /// Forwards to Reset. The store must be loaded again before it is used after this.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetStore()
        {
            Reset();
        }
    }
}
