using System.Linq;
using System.Reflection;
using System.Data.SQLite;
using System.Windows.Forms;
using DatabaseUpdater;
using MdiWorkspace;

namespace Tests
{
	// The program keeps its windows and its book in static fields; every window test class puts
	// them back with this as it ends, so that no window, timer or book reaches the next test.
	static class ProgramState
	{
		public static void Reset()
		{
			// Lets a window that failed as it loaded finish closing.
			Application.DoEvents();
			WorkspaceLauncher.CloseAllForms();
			foreach (Form form in Application.OpenForms.Cast<Form>().Concat(new Form[] { WorkspaceLauncher.MdiParentForm,
				WorkspaceLauncher.FeeBookForm, WorkspaceLauncher.CashBookForm, WorkspaceLauncher.StockBookForm, WorkspaceLauncher.FlowBookForm }).ToList())
				form?.Dispose();
			WorkspaceLauncher.MdiParentForm = null;
			WorkspaceLauncher.FeeBookForm = null;
			WorkspaceLauncher.CashBookForm = null;
			WorkspaceLauncher.StockBookForm = null;
			WorkspaceLauncher.FlowBookForm = null;
			DatabaseMigrator.BookFile?.Close();
			DatabaseMigrator.BookFile = null;
			DatabaseMigrator.Stores = null;
			DatabaseMigrator.FeeBook = null;
			DatabaseMigrator.CashBook = null;
			DatabaseMigrator.StockBook = null;
			DatabaseMigrator.FlowLedger = null;
			DatabaseMigrator.EventStore = null;
			StartupMaintenance.AppMaintenance.Worker?.Close();
			StartupMaintenance.AppMaintenance.Worker = null;
			// A write that stopped at its hidden SQL leaves its nested transaction counted.
			typeof(DatabaseMigrator).GetField("transactionDepth", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
			SQLiteConnection.ClearAllPools();
		}
	}
}
