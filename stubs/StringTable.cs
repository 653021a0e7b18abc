// Stand-in for the program's string table. The string data that the obfuscated
// names below read is not part of these sources: for id n every name returns
// the text "S" + n. It decodes nothing and holds no text of the program.
namespace Resources
{
	public class StringTable
	{
		public static string Get(int id)
		{
			return "S" + id;
		}

		public static string GetString(int id) { return Get(id); }

		public static string umiMnrVVBZ(int id) { return Get(id); }

		public static string Translate(int id) { return Get(id); }
	}
}

namespace ResourceStrings
{
	public class StringTable : Resources.StringTable { }
}

namespace IjthYiEkjDRBbKsUjSW
{
	public class StringTable : Resources.StringTable { }
}

namespace Localization
{
	public class Messages : Resources.StringTable
	{
		public static string zYGrmrbLRK(int id) { return Get(id); }
	}
}

namespace StringPool
{
	public class StringLookup : Resources.StringTable
	{
		public static string DYoi8VSuZg(int id) { return Get(id); }
	}
}
