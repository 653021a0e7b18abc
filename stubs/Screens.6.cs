// TEMPORARY stand-ins for the dialogs that the four book windows (issue 6) open and that other
// issues bring into the build: the entry dialogs of issue 7, the flow dialogs of issue 8 and the
// export windows of issue 9. Each holds only the members that the books call and does nothing;
// the coordinator deletes each one when its real class lands.
using System.Windows.Forms;

namespace IxneRen
{
	// issue 7
	class FormCashClass : FormDialog
	{
		public FormCashClass(OpType type, string id) { }
	}

	class FormCashIO : FormDialog
	{
		public FormCashIO(OpType type, string id, string account) { }
	}

	class FormCashTransfer : FormDialog
	{
		public FormCashTransfer(OpType type, string id, string account) { }
	}

	class FormFeeClass : FormDialog
	{
		public FormFeeClass(OpType type, string id) { }
	}

	class FormFeeRunning : FormDialog
	{
		public FormFeeRunning(OpType type, string id, string funda) { }
	}

	class FormGoodsInfo : FormDialog
	{
		public FormGoodsInfo(OpType type, string id) { }
	}

	class FormStockIO : FormDialog
	{
		public FormStockIO(OpType type, string id, string goods) { }
	}

	class FormStockExchange : FormDialog
	{
		public FormStockExchange(OpType type, string id, string goods) { }
	}

	// issue 8
	class FormFlowCash : FormDialog
	{
		public FormFlowCash(OpType type, string id, string unit, CashType cash) { }
		public bool GenerateBill() { return false; }
		public bool PrintBill() { return false; }
		public bool EmailBill() { return false; }
	}

	class FormFlowCredit : FormDialog
	{
		public FormFlowCredit(OpType type, string id, string unit, CreditType credit) { }
		public bool GenerateBill() { return false; }
		public bool PrintBill() { return false; }
		public bool EmailBill() { return false; }
	}

	class FormFlowCreditRevert : FormDialog
	{
		public FormFlowCreditRevert(OpType type, string id) { }
		public bool GenerateBill() { return false; }
		public bool PrintBill() { return false; }
		public bool EmailBill() { return false; }
	}

	// issue 9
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
}
