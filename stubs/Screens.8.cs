// TEMPORARY stand-ins for classes of other issues that the flow dialogs (issue 8) call and that are
// not yet in this branch; each holds only the members that the flow dialogs use and does nothing.
// - issue 7 (entry dialogs) replaces FormCashClass and FormGoodsInfo;
// - issue 9 (queries and exports) replaces FormExportDateRangeBase (with FormExportBase) and
//   ReportExport.ReportBuilder;
// - issue 10 (reminders and WeChat) replaces FormWxSendMsg.
// Delete each stand-in when its real class comes in.
using System;
using System.Windows.Forms;

namespace IxneRen
{

	public class FormExportDateRangeBase : FormDialog
	{
		protected DateTimePicker dateTimePickerStart = new DateTimePicker();
		protected DateTimePicker dateTimePickerEnd = new DateTimePicker();
		protected GroupBox groupBox2 = new GroupBox();
		protected GroupBox groupBox3 = new GroupBox();
		protected RadioButton radioButtonHTM = new RadioButton();
		protected RadioButton radioButtonCSV = new RadioButton();
		protected CheckBox checkBoxPrint = new CheckBox();
		protected Button buttonOK = new Button();
		protected Button buttonCancel = new Button();
		protected ProgressBar progressBar1 = new ProgressBar();
		protected bool showHtml = true;

		public FormExportDateRangeBase(string func)
		{
			Controls.AddRange(new Control[] { dateTimePickerStart, dateTimePickerEnd, groupBox2, groupBox3,
				checkBoxPrint, buttonOK, buttonCancel, progressBar1 });
			groupBox3.Controls.AddRange(new Control[] { radioButtonHTM, radioButtonCSV });
		}

		protected void BaseClose(string path) { }
	}
}

namespace ReportExport
{
	class ReportBuilder
	{
		public static void DeleteExistingReport(object group, object recordName) { }
		public static string BuildPeriodReport(object accountName, DateTime from, DateTime to, object progressBar) { return ""; }
	}
}
