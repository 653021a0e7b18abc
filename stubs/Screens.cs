// Temporary stand-in for the windows that the data layer refreshes. The real ones
// (MdiWorkspace/WorkspaceLauncher.cs, IxneRen.FormChild, FormContainer and the four book windows)
// belong to the window issues and are not yet in the build; the category tables, the ledger, the
// balance calculator and the stock warning list call the members below after a change. Only those
// members stand here, and they do nothing: no window is built, so there is nothing to refresh.
// Delete this file when the real windows come into the build.
using System.Windows.Forms;

namespace MdiWorkspace
{
	internal partial class WorkspaceLauncher
	{
		public static object MainForm;
		public static IxneRen.FormBookCashAll CashBookForm;
		public static IxneRen.FormBookFeeAll FeeBookForm;
		public static object StockBookForm;
		public static object MdiParentForm;
	}
}

namespace IxneRen
{
	class FormChild : Form
	{
		public void SetDetailSelection(string category, string id) { }
	}

	class FormBookCashAll : FormChild
	{
		public void RefreshCatUI() { }
		public void RefreshDraftStatusAndUI() { }
	}

	class FormBookFeeAll : FormChild
	{
		public void RefreshCatUI() { }
	}

	class FormBookFlowAll : FormChild
	{
		public void RefreshCatUI() { }
	}

	class FormBookStockAll : FormChild
	{
		public void RefreshCatUI() { }
		public void SetStockWarningFlag(string id) { }
		public void ClearStockWarningFlag(string id) { }
	}

	class FormContainer : Form
	{
		public void TrigTimer() { }
	}
}
