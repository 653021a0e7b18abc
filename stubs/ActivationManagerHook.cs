// Stand-in for the obfuscator's per-instance hook that ActivationManager's constructor calls
// (InitializeInstance(this)). Like the start-up hook in ObfuscatorRuntime.cs, its runtime is not part
// of these sources and nothing here needs it, so it does nothing.
namespace Licensing
{
	internal partial class ActivationManager
	{
		internal static void InitializeInstance(object instance) { }
	}
}
