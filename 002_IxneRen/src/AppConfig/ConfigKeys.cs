using System.IO;

namespace AppConfig
{
	public partial class ConfigKeys
	{
		// The trial's day counter, with its first-run date in the data folder.
		public static object TrialCounter = new DayCounting.DayCounter(Path.Combine(global::ConfigKeys.AppSettings.DataFolder, "firstrun"));
	}
}
