using System.Reflection;
using System.Windows.Forms;

namespace ConfigKeys
{
	// Where the program keeps its licence: the data folder is the folder it starts from, as for its books.
	public class AppSettings
	{
		public static string DataFolder = Application.StartupPath;

		// The licence dictionary at the path that ActivationManager.ValidateLicenseFile opens.
		public static object LicenseStore = new LicenseStoring.LicenseDictionarySource(
			DataFolder + Localization.Messages.GetString(11738) + Localization.Messages.GetString(98520));

		public static System.Version AppVersion = Assembly.GetExecutingAssembly().GetName().Version;
	}
}
