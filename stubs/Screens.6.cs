// TEMPORARY stand-ins for the dialogs that the four book windows (issue 6) open and that other
// issues bring into the build: the entry dialogs of issue 7, the flow dialogs of issue 8 and the
// export windows of issue 9 with their base FormExportBase, on which FormExportFlow (issue 6)
// stands. Each holds only the members that the books call and does nothing;
// the coordinator deletes each one when its real class lands.
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace IxneRen
{

	// issue 9
	class FormExportBase : Form
	{
		protected Button buttonOK = new Button();
		protected string GetFileName(string title) { return ""; }
		protected StringBuilder AddFileHead() { return new StringBuilder(); }
		protected void ExportFromDgv(StringBuilder builder, DataGridView grid, List<string> columns) { }
		protected void AddFileTail(StringBuilder builder) { }
		protected void Write2File(string fileName, StringBuilder builder) { }
		protected void BaseClose(string fileName) { }
	}

	class FormExportFundaCash : Form
	{
		public FormExportFundaCash(DataGridView accounts, DataGridView sum) { }
	}

	class FormExportCash : Form
	{
		public FormExportCash(DataGridView detail, string name) { }
	}

	class FormExportFundaFee : Form
	{
		public FormExportFundaFee(DataGridView funda, DataGridView sum) { }
	}

	class FormExportFee : Form
	{
		public FormExportFee(DataGridView detail, string name) { }
	}

	class FormExportFundaGoods : Form
	{
		public FormExportFundaGoods(DataGridView goods) { }
	}

	class FormExportStock : Form
	{
		public FormExportStock(DataGridView detail, string name) { }
	}

	class FormExportFundaUnit : Form
	{
		public FormExportFundaUnit(DataGridView units, DataGridView sum) { }
	}
}

