using System.IO;

namespace RecordChecking
{
	// A store kept in one file: it holds records once that file exists and is not empty.
	public class RecordValidator
	{
		protected readonly string path;

		public RecordValidator(string path)
		{
			this.path = path;
		}

		public bool HasRecords()
		{
			return File.Exists(path) && new FileInfo(path).Length > 0;
		}
	}
}
