// Stand-in for the obfuscator's runtime start-up hook. The obfuscated classes call it from their
// constructors and static constructors before they read the string table. The runtime that it
// prepared is not part of these sources, and the string-table stand-in needs no preparation, so
// the hook has nothing to do; it may be called any number of times.
namespace App.Startup
{
	public class Initializer
	{
		public static void Initialize() { }
	}
}

namespace Bootstrap
{
	public class Bootstrapper : App.Startup.Initializer
	{
	}
}

// The same runtime's lookup of a type by its metadata token, which the designer code hands to the
// resource manager: it resolves the token in this assembly's own module.
namespace App.Metadata
{
	public class MetadataResolver
	{
		public static System.RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return typeof(MetadataResolver).Module.ResolveType(token).TypeHandle;
		}
	}
}
