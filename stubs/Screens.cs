// TEMPORARY stand-ins for windows and classes of later issues that are not yet in the build. The
// start (FormContainer, WorkspaceLauncher) creates and shows them and the data layer refreshes
// them; each holds only the members that the code in the build calls, and does nothing.
// - issue 9 (queries and exports) replaces FormQueryFlow, FormQueryResultBase and its three
//   results, FormQueryInputBase and its three inputs, and FormChild.ShowBill, which shows the bill
//   that ReportExport.ReportBuilder writes;
// Delete each stand-in when its real class comes into the build, and this file with the last.
using System;
using System.Collections.Generic;

namespace IxneRen
{
	class FormQueryFlow : FormChild { }

	class FormQueryResultBase : FormChild
	{
		public void SetOptionRange(DateTime start, DateTime end, Dictionary<string, string> items) { }
	}

	class FormQueryResultStock : FormQueryResultBase { }
	class FormQueryResultCash : FormQueryResultBase { }
	class FormQueryResultFee : FormQueryResultBase { }

	class FormQueryInputBase : FormDialog
	{
		public DateTime GetStartDate() { return DateTime.Today; }
		public DateTime GetEndDate() { return DateTime.Today; }
		public Dictionary<string, string> GetSelectedItems() { return new Dictionary<string, string>(); }
	}

	class FormQueryInputStock : FormQueryInputBase { }
	class FormQueryInputCash : FormQueryInputBase { }
	class FormQueryInputFee : FormQueryInputBase { }

	public partial class FormChild
	{
		public static void ShowBill(string id) { }
		public static void ShowBill(string id, bool first, bool second, bool generated) { }
	}
}
