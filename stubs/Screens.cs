// TEMPORARY stand-ins for windows and classes of later issues that are not yet in the build. The
// start (FormContainer, WorkspaceLauncher) creates and shows them and the data layer refreshes
// them; each holds only the members that the code in the build calls, and does nothing.
// - issue 6 (book windows) replaces FormBookCashAll, FormBookFeeAll, FormBookFlowAll and
//   FormBookStockAll with the real books;
// - FormChild.ShowBill, which shows a bill that ReportExport.ReportBuilder writes, is opened by the
//   book windows and bill dialogs (issues 6 and 8) and stays until they bring the bill's kind;
// - issue 10 (reminders and WeChat) replaces Integration.WxApi, the WeChat client.
// Delete each stand-in when its real class comes into the build, and this file with the last.
using System;
using System.Collections.Generic;

namespace IxneRen
{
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

	public partial class FormChild
	{
		public static void ShowBill(string id) { }
		public static void ShowBill(string id, bool first, bool second, bool generated) { }
	}
}

namespace Integration
{
	class WxApi
	{
		public void DogWatchingAsyn() { }
	}
}
