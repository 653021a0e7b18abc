using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LicenseStoring
{
	// The licence dictionary, kept in the program's data folder as one "key=value" line per field (UTF-8).
	public class LicenseDictionarySource : RecordChecking.RecordValidator
	{
		Dictionary<string, string> values = new Dictionary<string, string>();

		public LicenseDictionarySource(string path) : base(path)
		{
		}

		// Reads the file again; the dictionary returned is the one that Save writes.
		public Dictionary<string, string> Load()
		{
			values = new Dictionary<string, string>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					int split = line.IndexOf('=');
					if (split > 0)
						values[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
			return values;
		}

		public void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> entry in values)
				lines.Add(entry.Key + "=" + entry.Value);
			File.WriteAllLines(path, lines, Encoding.UTF8);
		}
	}
}
