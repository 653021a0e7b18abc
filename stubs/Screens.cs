// Stand-in for FormChild.ShowBill, the bill viewer that the book windows and the flow dialogs call
// after saving an entry. The bills are the report files that ReportExport.ReportBuilder writes, but
// nothing in these sources says which of its reports belongs to each kind of bill, so it does nothing
// until that is known.
using System;
using System.Collections.Generic;

namespace IxneRen
{
	public partial class FormChild
	{
		public static void ShowBill(string id) { }
		public static void ShowBill(string id, bool first, bool second, bool generated) { }
	}
}
