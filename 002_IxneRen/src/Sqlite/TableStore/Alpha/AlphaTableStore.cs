/*
 * Binds the shared SQLite table store to one table, loading every row of it by name when
 * constructed and letting callers release it through ResetStore.
 */
using System.Data.SQLite;
using System.Windows.Forms;
using Sqlite.TableStore;

namespace Sqlite.TableStore.Alpha
{
    class AlphaTableStore : SqliteTableStore
    {
        /// <summary>
        /// Loads the recurring events of the book.
        /// </summary>
        public AlphaTableStore(SQLiteConnection connection, System.Data.DataSet dataSet)
        {
            LoadTable(connection, dataSet, "events", "select * from events");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetStore()
        {
            Reset();
        }
    }
}
