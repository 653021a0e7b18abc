/*
 * Opens a book file and loads six services, each of which shares one SQLite connection and one
 * DataSet held in static fields. RunSynchronization must run first: it opens the file, builds the
 * services in a fixed order and advances a progress bar after each stage. ReleaseResources tears
 * the services down in reverse order, closes the file, copies it into a day-numbered backup and
 * disposes the DataSet. ExecuteUpdateScripts and other callers use the nesting counter so that
 * only the outermost Begin/Commit/Rollback pair touches a real transaction.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;

namespace DatabaseUpdater
{

  partial class DatabaseMigrator
  {
    /// <summary>
    /// Number of open Begin calls not yet matched by Commit or Rollback; only the move from 0 and
    /// the return to 0 act on the database.
    /// </summary>
    static int transactionDepth;
    /// <summary>
    /// Shared by every service loaded in RunSynchronization and cleared last in ReleaseResources.
    /// </summary>
    static DataSet dataSet;
    /// <summary>
    /// Taken from BookFile after Open and set to null in ReleaseResources, so Connection() and the
    /// transaction helpers only work between those two calls.
    /// </summary>
    static SQLiteConnection connection;
    public static Categories.CategoryItem BookFile;
    public static Data2.StoreHub Stores;
    public static DataAccess.DataImporter FeeBook;
    public static Accounting.BalanceCalculator CashBook;
    public static Calculation.AppDataService StockBook;
    public static CreditLedger.LedgerService FlowLedger;
    public static RecurringEventStorage.RecurringEventStore EventStore;
    public static string DateTimeFormat;
    public static string DateFormat;
    public static string DescriptionText;
    public static string MonthFormat;
    public static string AmountFormat;
    public static string PathText;

    /// <summary>
    /// e is the book file path, m must be a ProgressBar and o is the total progress to add.
    /// </summary>
    public static void RunSynchronization( object e, object m, int o ) {
      ProgressBar progressBar = ( ProgressBar )m;
      // Seven stages each add o / 7, so the remainder is dropped. For o = 100, step is 14 and the
      // bar advances 98.
      int step = o / 7;
      dataSet = new DataSet();
      BookFile = new Categories.CategoryItem( ( string )e );
      BookFile.Open();
      progressBar.Value = progressBar.Value + step;
      connection = ( SQLiteConnection )( ( Categories.CategoryItem )BookFile ).GetConnection();
      Stores = new Data2.StoreHub();
      Stores.LoadAll( connection, dataSet );
      progressBar.Value = progressBar.Value + step;
      FeeBook = new DataAccess.DataImporter();
      FeeBook.Import( connection, dataSet );
      progressBar.Value = progressBar.Value + step;
      CashBook = new Accounting.BalanceCalculator();
      CashBook.Calculate( connection, dataSet );
      progressBar.Value = progressBar.Value + step;
      StockBook = new Calculation.AppDataService();
      StockBook.InitializeData( connection, dataSet );
      progressBar.Value = progressBar.Value + step;
      FlowLedger = new CreditLedger.LedgerService();
      FlowLedger.Initialize( connection, dataSet );
      progressBar.Value = progressBar.Value + step;
      EventStore = new RecurringEventStorage.RecurringEventStore( connection, dataSet );
      progressBar.Value = progressBar.Value + step;
      // Marks everything the services loaded as unchanged, so later edits are the only pending
      // changes in the DataSet.
      dataSet.AcceptChanges();
      // When the limit is zero or less, loading ends normally. A positive limit shows a message
      // with the limit placed between two resource strings, then restarts the application and
      // kills this process.
      int limit = SignedLauncher.Bootstrapper.GetCountLimit();
      if( limit <= 0 )
        return;
      MessageBox.Show( Resources.StringTable.GetString( 105634 ) + limit + Resources.StringTable.GetString( 105654 ) );
      Application.Restart();
      StartupMaintenance.AppMaintenance.KillCurrentProcess();
    }

    /// <summary>
    /// Releases the services in the reverse of their creation order, and each step is skipped when
    /// its field is already null, so a second call is harmless.
    /// </summary>
    public static void ReleaseResources() {
      if( EventStore != null ) {
        EventStore.ClearAll();
        EventStore = null;
      }
      if( FlowLedger != null ) {
        FlowLedger.ReleaseResources();
        FlowLedger = null;
      }
      if( StockBook != null ) {
        StockBook.ReleaseResources();
        StockBook = null;
      }
      if( CashBook != null ) {
        CashBook.ReleaseResources();
        CashBook = null;
      }
      if( FeeBook != null ) {
        FeeBook.ReleaseResources();
        FeeBook = null;
      }
      if( Stores != null ) {
        Stores.ReleaseStores();
        Stores = null;
      }
      connection = null;
      if( BookFile != null ) {
        // The path and the name setting are read before Close and before BookFile is set to null,
        // because the backup needs both. The copy runs only after the file is closed.
        object databasePath = BookFile.GetDatabasePath();
        string name = ( ( Configuration.ConfigDictionaryProvider )BookFile ).GetSettings()[Resources.StringTable.GetString( 49362 )];
        ( ( Configuration.ConfigDictionaryProvider )BookFile ).Close();
        BookFile = null;
        BackupDatabase( databasePath, name );
      }
      if( dataSet != null ) {
        dataSet.Clear();
        dataSet.Dispose();
        dataSet = null;
      }
    }

    static void BackupDatabase( object sourcePath, object name ) {
      // If a plain file sits where the backup directory should be, it is deleted first so the
      // directory can be created.
      string backupDirectory = StartupMaintenance.AppMaintenance.StartupPath + Resources.StringTable.GetString( 66364 );
      if( File.Exists( backupDirectory ) )
        File.Delete( backupDirectory );
      if( !Directory.Exists( backupDirectory ) )
        Directory.CreateDirectory( backupDirectory );
      // The name carries only the day of the month, and File.Copy overwrites. A backup made on the
      // 5th therefore replaces the one from the 5th of the previous month.
      int day = DateTime.Today.Day;
      string backupPath = backupDirectory + Resources.StringTable.GetString( 23830 ) + ( string )name + Resources.StringTable.GetString( 105714 ) + day.ToString() + Resources.StringTable.GetString( 105730 );
      File.Copy( ( string )sourcePath, backupPath, true );
    }

    /// <summary>
    /// Valid only between RunSynchronization and ReleaseResources, while BookFile is set.
    /// </summary>
    public static string GetSourcePath()
    {
      // Reads the same setting key that ReleaseResources uses as the backup name.
      return ( ( Configuration.ConfigDictionaryProvider )BookFile ).GetSettings()[Resources.StringTable.GetString( 49362 )];
    }

    public static bool ExecuteUpdateScripts() {
      // Joins with any transaction the caller already opened. On failure it undoes the nesting
      // level and rethrows, so a true result only comes back when both commands ran.
      using( SQLiteTransaction transaction = BeginNestedTransaction() ) {
        try {
          using( SQLiteCommand command = connection.CreateCommand() ) {
            command.CommandText = Resources.StringTable.GetString( 105744 );
            command.CommandText = command.CommandText + Resources.StringTable.GetString( 105788 );
            command.CommandText = command.CommandText + Resources.StringTable.GetString( 105830 );
            command.CommandText = command.CommandText + Resources.StringTable.GetString( 105872 );
            command.CommandText = command.CommandText + Resources.StringTable.GetString( 105914 );
            command.CommandText = command.CommandText + Resources.StringTable.GetString( 105956 );
            command.CommandText = command.CommandText + Resources.StringTable.GetString( 105994 );
            command.ExecuteNonQuery();
          }
        } catch {
          RollbackNestedTransaction( transaction );
          throw;
        }
        CommitNestedTransaction( transaction );
      }
      // Runs after the nested commit, outside the transaction block.
      using( SQLiteCommand command = connection.CreateCommand() ) {
        command.CommandText = Resources.StringTable.GetString( 106036 );
        command.ExecuteNonQuery();
      }
      return true;
    }

    /// <summary>
    /// Only the outermost call returns a real transaction, and nested calls return null. For
    /// example, an outer Begin sets depth to 1 and returns the transaction. An inner Begin sets
    /// depth to 2 and returns null. The inner Commit drops depth to 1 and does nothing. The outer
    /// Commit drops depth to 0 and commits.
    /// </summary>
    public static SQLiteTransaction BeginNestedTransaction() {
      SQLiteTransaction transaction = null;
      if( transactionDepth == 0 )
        transaction = connection.BeginTransaction();
      transactionDepth++;
      return transaction;
    }

    /// <summary>
    /// The argument is used only when depth reaches 0, so it must be the transaction returned by
    /// the outermost Begin.
    /// </summary>
    public static void CommitNestedTransaction( object e ) {
      transactionDepth--;
      if( transactionDepth == 0 )
        ( ( DbTransaction )e ).Commit();
    }

    /// <summary>
    /// A nested rollback only lowers the depth. The actual Rollback happens only on the call that
    /// brings depth back to 0.
    /// </summary>
    public static void RollbackNestedTransaction( object e ) {
      transactionDepth--;
      if( transactionDepth == 0 )
        ( ( DbTransaction )e ).Rollback();
    }

    public static SQLiteConnection Connection()
    {
      return connection;
    }

    public DatabaseMigrator() {
      App.Startup.Initializer.Initialize();
      InitializeInstance( this );
    }

    /// <summary>
    /// Resets all shared state and loads the format and text fields from the resource string table.
    /// </summary>
    static DatabaseMigrator() {
      App.Startup.Initializer.Initialize();
      transactionDepth = 0;
      dataSet = null;
      connection = null;
      BookFile = null;
      Stores = null;
      FeeBook = null;
      CashBook = null;
      StockBook = null;
      FlowLedger = null;
      EventStore = null;
      DateTimeFormat = Resources.StringTable.GetString( 106054 );
      DateFormat = Resources.StringTable.GetString( 106078 );
      DescriptionText = Resources.StringTable.GetString( 106102 );
      MonthFormat = Resources.StringTable.GetString( 106144 );
      AmountFormat = Resources.StringTable.GetString( 49624 );
      PathText = Resources.StringTable.GetString( 106162 );
    }
  }

}
