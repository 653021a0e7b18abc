using System.Collections.Generic;

namespace StartupHelpers
{
	public class StartupTasks
	{
		// Writes the licence file when it is missing: the fields that ActivationManager reads, empty, for the
		// user to fill in the two registration fields.
		public static void Run()
		{
			LicenseStoring.LicenseDictionarySource store = (LicenseStoring.LicenseDictionarySource)ConfigKeys.AppSettings.LicenseStore;
			Dictionary<string, string> license = store.Load();
			foreach (int field in new[] { 58510, 59322, 59334, 64510 })
			{
				string key = Localization.Messages.GetString(field);
				if (!license.ContainsKey(key))
					license[key] = "";
			}
			store.Save();
		}
	}
}
