using System;
using System.Globalization;
using System.IO;

namespace DayCounting
{
	// Counts the days since the first run. The first count stores today's date in its file as the first-run date.
	public class DayCounter
	{
		const string DateFormat = "yyyy-MM-dd";
		readonly string path;

		public DayCounter(string path)
		{
			this.path = path;
		}

		public int CountDays()
		{
			DateTime today = DateTime.Today;
			if (!File.Exists(path))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
				File.WriteAllText(path, today.ToString(DateFormat, CultureInfo.InvariantCulture));
			}
			DateTime firstRun = DateTime.ParseExact(File.ReadAllText(path).Trim(), DateFormat, CultureInfo.InvariantCulture);
			// A first-run date after today counts as a trial that has run out.
			return firstRun > today ? int.MaxValue : (today - firstRun).Days;
		}
	}
}
