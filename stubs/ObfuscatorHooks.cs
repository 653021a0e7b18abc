// Stand-in for the obfuscator's per-instance hooks: the obfuscated classes hand each new instance
// to a runtime hook from their constructors, under a name of their own. That runtime is not part of
// these sources and nothing here needs it, so each hook does nothing.
namespace DatabaseUpdater { partial class DatabaseMigrator { static void InitializeInstance(object instance) { } } }
namespace SettingsLoader { partial class SettingsStore { static void InitializeInstance(object instance) { } } }
namespace SqliteDataStore { partial class DataSetCache { static void InitializeInstance(object instance) { } } }
namespace Data2 { partial class StoreHub { static void AttachInstance(object instance) { } } }
namespace Calculation { partial class AppDataService { static void RegisterInstance(object instance) { } } }
namespace CreditLedger { partial class LedgerService { static void InitializeInstance(object instance) { } } }
namespace Ledger { partial class BalanceBook { static void InitializeInstance(object instance) { } } }
namespace RateStore { partial class SqliteRateCache { static void InitializeInstance(object instance) { } } }
namespace Reporting.Periods { partial class PeriodBuilder { static void InitializeInstance(object instance) { } } }
namespace Reporting { partial class ReportLoader { static void InitializeBase(object instance) { } } }
namespace ReportGeneration { partial class LineCollector { static void InitializeInstance(object instance) { } } }
namespace Sqlite.TableStore { partial class SqliteTableStore { static void InitializeInstance(object instance) { } } }
namespace SqliteDataSetBinding { partial class DataSetBinder { static void InitializeInstance(object instance) { } } }
namespace MdiWorkspace { partial class WorkspaceLauncher { static void InitializeInstance(object instance) { } } }
namespace Brarafen { partial class ChineseToPinYin { static void ConstructInstance(object instance) { } } }
namespace Brarafen { partial class FormWxLogin { static void PrepareForm(object instance) { } } }
