using System.Windows.Forms;

namespace RenewalDialogs
{
	// The renewal prompt that follows the trial warning. It shows the licence summary (the version and the two
	// registration fields that the user sends to have the copy signed) and takes the signed code. A code whose
	// signature does not verify is refused and the prompt stays open; closing it leaves the copy as it was.
	public class RenewalPrompt
	{
		public static void Show()
		{
			if (!((RecordChecking.RecordValidator)ConfigKeys.AppSettings.LicenseStore).HasRecords())
				StartupHelpers.StartupTasks.Run();

			using (Form form = new Form())
			{
				TextBox summary = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Text = Licensing.ActivationManager.BuildLicenseSummary() };
				TextBox code = new TextBox { Dock = DockStyle.Bottom };
				Button confirm = new Button { Text = "确认", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
				form.Text = Localization.Messages.GetString(96704);
				form.Controls.AddRange(new Control[] { summary, code, confirm, cancel });
				form.AcceptButton = confirm;
				form.CancelButton = cancel;
				form.FormClosing += (sender, e) =>
				{
					if (form.DialogResult == DialogResult.OK && !Licensing.ActivationManager.VerifyLicenseSignature(code.Text.Trim()))
						e.Cancel = true;
				};
				form.ShowDialog();
			}
		}
	}
}
