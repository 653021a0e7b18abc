using System.Data.SQLite;
using System.Windows.Forms;
using Sqlite.TableStore;

namespace Sqlite.TableStore.Beta
{
    class BetaTableStore : SqliteTableStore
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetStore()
        {
            Reset();
        }
    }
}
