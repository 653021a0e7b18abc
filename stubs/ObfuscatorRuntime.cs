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
		public static void m7CncA4zbGNr8() { Initialize(); }
	}
}
