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

namespace IxneRen
{
	// The program's resource texts that the query dialogs read by name; like the string table's,
	// their text is not part of these sources, so each reads as its own name. The nested class
	// keeps Resources.StringTable meaning the string table inside namespace IxneRen.
	public class Resources
	{
		public static string STR_WARNING { get { return "STR_WARNING"; } }
		public static string STR_WARNING_18 { get { return "STR_WARNING_18"; } }
		public static string STR_WARNING_19 { get { return "STR_WARNING_19"; } }
		public static string STR_WARNING_20 { get { return "STR_WARNING_20"; } }

		public class StringTable : global::Resources.StringTable { }
	}
}

namespace SqliteReports
{
	// The name under which the fee report reads the string table.
	class StringTable
	{
		public class ResourceStrings : Resources.StringTable
		{
			public static string iPCelpHHcp(int id) { return Get(id); }
		}
	}
}
