/*
 * Keeps one database table in memory, as rows from the base table store reached by key through
 * RowsByKey, plus a second index, idsByPath, from each row's path column to its id column.
 * LoadFromDatabase has to run first: it loads the rows through the base class and builds the
 * index, which the path lookups and the insert, update and delete overrides then keep in step with
 * the rows. Single-column getters find a row by id, and setters send a two-entry property map
 * straight to base.UpdateRow. RecalculateTotals copies amounts from the ledger into three columns,
 * and DeleteRow refuses rows that the ledger or fee book still use. Reset2 drops the index, so it
 * must be loaded again before any further use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using DataAccess;

namespace Records {

		class RecordStore : Sqlite.TableStore.SqliteTableStore {

				/// <summary>
				/// Maps the path-column value of each row to that row's id, the key used with
				/// RowsByKey; it stays null until LoadFromDatabase runs and again after Reset2.
				/// </summary>
				Dictionary<string,string> idsByPath;

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public void LoadFromDatabase(SQLiteConnection connection, DataSet dataSet) {
						string table = Resources.StringTable.GetString(112482);
						// The query is built from a prefix, the table name and a suffix, so the
						// table name appears in exactly one place.
						string query = (string)JoinStrings(Resources.StringTable.GetString(119744), table, Resources.StringTable.GetString(113948));

						LoadTable(connection, dataSet, table, query);

						// A fresh map on every load, so rows from an earlier load cannot stay in
						// the index.
						idsByPath = new Dictionary<string,string>();

						for (int i = 0; i < GetCount(GetRows2(Table)); i++) {
								string code = GetColumn(GetRow(GetRows2(Table),i),Resources.StringTable.GetString(16532)).ToString();
								string mapToCode = GetColumn(GetRow(GetRows2(Table),i),Resources.StringTable.GetString(12384)).ToString();
								// If two rows share a path value, the later row overwrites the
								// earlier one, so only one of them can be found by path.
								idsByPath[code] = mapToCode;
						}
				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public DateTime GetDate 
						(string path){
						
						{

				// DateTime.Parse reads the stored text using the current culture and throws if the
				// column is not a readable date.
				return   ParseDate(GetColumn(RowsByKey[path],Resources.StringTable.GetString(41926)).ToString());
						}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public List<string> 
						GetKeys
				(){
						
						{

				// Copies the keys into a new list, so callers can change it without touching the
				// index; these are path values rather than ids, and their order is not defined.
				return   new List<string>(idsByPath.Keys);
						}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public string 
						GetRowText
						 (string property){
						
						{

				// Turns a path into an id first; a path missing from the index makes the
				// Dictionary indexer throw KeyNotFoundException.
				string mappedPath =   idsByPath[property];

				DataRow foundRow =   RowsByKey[mappedPath];

				  // Joins five columns of the row, with the same separator string between each
				  // pair, for example "a", "b", "c", "d", "e" become a, separator, b, separator, c
				  // and so on.
				  return    (string)ConcatAll(new string[]{GetColumn(foundRow,Resources.StringTable.GetString(16532)).ToString(),Resources.StringTable.GetString(41124), GetColumn(foundRow,Resources.StringTable.GetString(102184)).ToString(), Resources.StringTable.GetString(41124),GetColumn(foundRow,Resources.StringTable.GetString(71082)).ToString(),Resources.StringTable.GetString(41124),GetColumn(foundRow,Resources.StringTable.GetString(102878)).ToString(),Resources.StringTable.GetString(41124),GetColumn(foundRow,
Resources.StringTable.GetString(71070)).ToString()});

						}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public string 
						GetValue
						 (string key){
						{
					// The reverse of the idsByPath lookup: from an id back to the row's path
					// value.
					return    GetColumn(RowsByKey[key],Resources.StringTable.GetString(16532)).ToString();

				}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public bool 
						GetFlag
						 (string key){
				
						{
						// Boolean.Parse accepts "True" or "False" in any case, which is what
						// SetFlag writes with bool.ToString.
						return    ParseBool(GetColumn(RowsByKey[key],Resources.StringTable.GetString(101426)).ToString());
						}}


				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public void 
						SetFlag(string directoryName,bool disable){
						
						{
								Dictionary<string,string> properties = new Dictionary<string,string>();
								properties[Resources.StringTable.GetString(101426)] = disable.ToString();
								properties[Resources.StringTable.GetString(12384)] = directoryName;
								// Calls base.UpdateRow directly because the override below reads
								// the path entry, which this map does not contain, so going
								// through the override would throw.
								base.UpdateRow(properties);
						}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public bool 
						IsActive
						 (string key){
				
						{
						// Reads the same way as GetFlag, but from the column that SetActive
						// writes.
						return    ParseBool(GetColumn(RowsByKey[key],Resources.StringTable.GetString(120232)).ToString());
						}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public void 
						SetActive
						(string key,bool value){
						{
						Dictionary<string,string> properties = new Dictionary<string,string>();
						
						
						
						properties[Resources.StringTable.GetString(120232)] = value.ToString();
						
						
						
						properties[Resources.StringTable.GetString(12384)] = key;
						
						// As in SetFlag, the map holds only the changed column and the id, so the
						// path index is left alone.
						base.UpdateRow(properties);

				}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public string 
						GetDescription
						 (string key){
						{

				return    GetColumn(RowsByKey[key],Resources.StringTable.GetString(102340)).ToString();


				}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public void 
						SetDescription
						 (string key,string value){

						{
						Dictionary<string,string> properties = new Dictionary<string,string>();
						properties[Resources.StringTable.GetString(102340)] = value;
						properties[Resources.StringTable.GetString(12384)] = key;
						
						// Goes to the base update for the same reason as SetFlag: no path entry is
						// supplied.
						base.UpdateRow(properties);}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public void 
						RecalculateTotals
						 (List<string> uids){
						{
						// Each id must already be in RowsByKey. After the loop, AcceptChanges
						// marks the rows as unchanged, so these computed amounts are not left as
						// pending edits.
						foreach(string uid in uids){

						DataRow data = RowsByKey[uid];

						DataRow accessData = DatabaseUpdater.DatabaseMigrator.FlowLedger.
                                ReadRecordByCode(uid);


		// With no ledger record, all three amount columns get the same fixed text instead of
		// numbers.
		if (accessData == null) {
			data[Resources.StringTable.GetString(14098)] = Resources.StringTable.GetString(49624);
			
			data[Resources.StringTable.GetString(14770)] = Resources.StringTable.GetString(49624);
			data[Resources.StringTable.GetString(56840)] = Resources.StringTable.GetString(49624);

		}

		else {

		 decimal totalFilesSize;
		 decimal filesSizeDifference;
		 decimal storageSize;


		  // Decimal.Parse uses the current culture; an empty or DBNull column reads as an empty
		  // string here and makes it throw FormatException.
		  totalFilesSize = Decimal.Parse(accessData[Resources.StringTable.GetString(56840)].ToString());

				filesSizeDifference = new Decimal();
				storageSize = new Decimal();
			

		// Only one of the two columns needs to be present: a stored size wins, and the difference
		// is then derived from it.
		if(accessData[Resources.StringTable.GetString(56878)].ToString().Length > 0) {

			storageSize = Decimal.Parse(accessData[Resources.StringTable.GetString(56878)].ToString());


			// For example, a total of 100 and a stored size of 150 give a difference of 50.
			filesSizeDifference = storageSize - totalFilesSize;
		}

		else {



			// With no stored size, the difference is taken as stored and the size is rebuilt from
			// it, for example a total of 100 and a difference of -20 give a size of 80.
			filesSizeDifference = Decimal.Parse(accessData[Resources.StringTable.GetString(56894)].ToString());

			storageSize = filesSizeDifference + totalFilesSize;
		 }

		// All three amounts are written with the same shared format, so they look alike in the
		// table.
		data[Resources.StringTable.GetString(14098)] = filesSizeDifference.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);


		

		data[Resources.StringTable.GetString(14770)] = storageSize.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);




		data[Resources.StringTable.GetString(56840)] = totalFilesSize.ToString(DatabaseUpdater.DatabaseMigrator.AmountFormat);

		}




						}((DataTable)Table).AcceptChanges(); }}


				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public override bool InsertRow(Dictionary<string,string> properties) {
						{
						string newId = properties[Resources.StringTable.GetString(12384)];
						string path = properties[Resources.StringTable.GetString(16532)];
						      
						// A path already in the index is rejected with a message box, and nothing
						// is inserted.
						if (idsByPath.ContainsKey(path)) {
							MessageBox.Show(Resources.StringTable.GetString(120252)+path+Resources.StringTable.GetString(111446),Resources.StringTable.GetString(97446));
							return false;
						}

						
						// The index is updated before the base insert, so the new path is reserved
						// by the time the row is added.
						idsByPath[path] = newId;
						
						
						base.InsertRow(properties);
						return true;
						}}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public override bool UpdateRow(Dictionary<string,string> properties) {


						// Both the id entry and the path entry must be present in properties; the
						// old path is read from the row currently held under that id.
						string id = properties[Resources.StringTable.GetString(12384)];
						string oldPath = RowsByKey[id][Resources.StringTable.GetString(16532)].ToString();
						string newPath = properties[Resources.StringTable.GetString(16532)];
						// Only a changed path is checked, so saving a row with its own unchanged
						// path does not count as a duplicate.
						if (newPath != oldPath) {
							if (idsByPath.ContainsKey(newPath)) {
							MessageBox.Show(Resources.StringTable.GetString(120252)+newPath+Resources.StringTable.GetString(111446),Resources.StringTable.GetString(97446));
								return false;
							}

							idsByPath[newPath] = id;
							// The old path is removed after the new one is added; since the two
							// differ, the row stays in the index under exactly one path.
							idsByPath.Remove(oldPath);
						
						}
						return base.UpdateRow(properties);
				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public override bool DeleteRow(string id) {

					string path;	

					// The path is read before the checks, both for the messages and to remove it
					// from the index later.
					path = GetColumn(RowsByKey[id],Resources.StringTable.GetString(16532)).ToString();

					// A row that still has a record in the ledger cannot be deleted.
					if (LookupRecord(DatabaseUpdater.DatabaseMigrator.FlowLedger, id) != null) {
						ShowMessage(JoinStrings(Resources.StringTable.GetString(120252),path,Resources.StringTable.GetString(120268)),Resources.StringTable.GetString(97446));
						return false;
					}

					// Neither can a row the fee book reports as in use; both refusals show a
					// message and return false without touching the index.
					if (IsAllowed(DatabaseUpdater.DatabaseMigrator.FeeBook, id)) {
						ShowMessage(JoinStrings(Resources.StringTable.GetString(120252),path,Resources.StringTable.GetString(120298)),Resources.StringTable.GetString(97446));
						return false;
					}
			
					// The index entry goes first, then the base delete decides the returned
					// result.
					idsByPath.Remove(path);
					return base.DeleteRow(id);
				}


						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						public void Reset2() {
								ClearMap(idsByPath);
								// Setting the map to null after clearing means any path lookup
								// fails until LoadFromDatabase builds it again.
								idsByPath = null;
								Reset();
						}

						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						public RecordStore() {
								InitializeComponent();
						}




				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static object 
						JoinStrings	
						 (object e0,object e1,object e2){
							
							// The arguments are cast to string, so each must be a string or null;
							// null parts add nothing.
							return string.Concat((string)e0, (string)e1, (string)e2);
				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static object 
						GetRows2	
						 (object tableObj){
							
							return ((DataTable)tableObj).Rows;

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static object 
						GetRow	
						 (object dr,int i){
							return ((DataRowCollection) dr )[i];

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static object 
						GetColumn	
						 (object row,object val){
							
							return ((DataRow)row)[(string)val];

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static int 
						GetCount	
						 (object obj){
							
							// DataRowCollection derives from InternalDataCollectionBase, so the
							// row count comes through the base type.
							return ((InternalDataCollectionBase)obj).Count;

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static DateTime 
						ParseDate	
						 (object item){
							
							return DateTime.Parse((string)item);

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static object 
						ConcatAll	
						 (object item){
							
							// The argument must be a string array; the parts are joined with no
							// separator added.
							return string.Concat((string[])item);

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static bool 
						ParseBool	
						 (object item) {
							
							return Boolean.Parse((string)item);

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static object 
						LookupRecord	
						 (object ledger,object id){
							
							// The ledger object must be a CreditLedger.LedgerService, or the cast
							// throws InvalidCastException.
							return ((CreditLedger.LedgerService)ledger).ReadRecordByCode((string)id);

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static DialogResult 
						ShowMessage	
						 (object msg,object caption){
							
							return MessageBox.Show((string)msg,(string)caption);

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static bool 
						IsAllowed	
						 (object importer,object id){
							
							// Returns the importer's IsInUse answer, and DeleteRow refuses to
							// delete when it is true.
							return ((DataImporter)importer).IsInUse((string)id);

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static void 
						ClearMap	
						 (object properties){
							
							((Dictionary<string,string>)properties).Clear();

				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				internal
						static void 
						InitializeComponent	
						() {
							
							// Run once for each new instance, from the constructor.
							App.Startup.Initializer.Initialize();
				}
		}
}
