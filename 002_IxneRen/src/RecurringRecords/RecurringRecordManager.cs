/*
 * Keeps groups of recurring entries in step across two SQLite-backed table caches: the primary
 * store holds one row per group, and the secondary store holds that group's dated member rows,
 * each linked back through ParentID. The constructor builds an in-memory map from each group ID to
 * its member IDs, and every mutating method updates the stores and that map together, usually
 * inside a nested transaction. Each public change ends with RefreshLookupCache, which rebuilds the
 * due-entry dictionary that the binding-source methods expose to the UI. ClearAll tears down both
 * stores and must be the last call made on an instance.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace RecurringRecords
{
	class RecurringRecordManager
	{
		object primaryStore
		{
			get;
			set;
		}
		object secondaryStore
		{
			get;
			set;
		}
		object primaryTable
		{
			get;
			set;
		}
		object secondaryTable
		{
			get;
			set;
		}
		/// <summary>
		/// Group ID to member IDs, mirroring the ParentID links in the secondary table; most
		/// methods index it directly, so a group ID missing from it throws KeyNotFoundException.
		/// </summary>
		Dictionary<string, List<string>> groupMembers
		{
			get;
			set;
		}
		/// <summary>
		/// Member ID to "StartDate: TaskName" for each entry whose PostDate has been reached;
		/// rebuilt from scratch on every refresh.
		/// </summary>
		Dictionary<string, string> dueEntries
		{
			get;
			set;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RecurringRecordManager(SQLiteConnection connection, DataSet dataSet)
		{
			// Every group row gets an entry first, so the second loop can append members; a
			// secondary row whose ParentID has no group row throws here.
			groupMembers = new Dictionary<string, List<string>>();
			dueEntries = new Dictionary<string, string>();
			secondaryStore = new SecondaryRecordStore(connection, dataSet);
			secondaryTable = ((SqliteCache.SqliteTableCache)(secondaryStore)).GetTable();
			primaryStore = new PrimaryRecordStore(connection, dataSet);
			primaryTable = ((SqliteCache.SqliteTableCache)(primaryStore)).GetTable();
			for (int i = 0; i < ((DataTable)(primaryTable)).Rows.Count; i++)
			{
				var groupId = ((DataRowCollection)(((DataTable)(primaryTable)).Rows))[i]["ID"].ToString();
				groupMembers[groupId] = new List<string>();
			}
			for (int i = 0; i < ((DataRowCollection)(((DataTable)(secondaryTable)).Rows)).Count; i++)
			{
				var row = ((DataRowCollection)(((DataTable)(secondaryTable)).Rows))[i];
				var memberId = row["ID"].ToString();
				var parentId = row["ParentID"].ToString();
				groupMembers[parentId].Add(memberId);
			}
			// Fills dueEntries once the map is complete, since the refresh walks groupMembers
			// rather than the tables.
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void CloseGroupIfFinished(string groupId)
		{
			// An empty group has nothing left to close, so its row is deleted outright instead of
			// being marked.
			List<string> members = groupMembers[groupId];
			if (members.Count == 0)
			{
				((SqliteCache.SqliteTableCache)(primaryStore)).Delete(groupId);
				groupMembers.Remove(groupId);
				return;
			}
			bool finished = true;
			// A single member still carrying TableName "DataDictionary" keeps the group open; the
			// scan stops at the first such member.
			foreach (var memberId in members)
			{
				if (((DataRow)(((SqliteCache.SqliteTableCache)(secondaryStore)).GetRow(memberId)))["TableName"].ToString() == "DataDictionary")
				{
					finished = false;
					break;
				}
			}
			if (finished == true)
			{
				// Only ID and TableName are passed, so the update touches just that column of the
				// group row, and the same dictionary is reused for every member by swapping the
				// ID.
				var values = new Dictionary<string, string>();
				values["ID"] = groupId;
				values["TableName"] = "DataDictionary";
				((SqliteCache.SqliteTableCache)(primaryStore)).Update(values);
				// After marking, the group and member rows are dropped from the cached DataTables
				// and AcceptChanges commits the removal locally, so they vanish from bound views.
				var groupRow = (DataRow)((SqliteCache.SqliteTableCache)(primaryStore)).GetRow(groupId);
				((DataRowCollection)(((DataTable)(primaryTable)).Rows)).Remove(groupRow);
				((DataTable)(primaryTable)).AcceptChanges();
				values.Remove("ParentID");
				foreach (var memberId in members)
				{
					values["ID"] = memberId;
					((SqliteCache.SqliteTableCache)(secondaryStore)).Update(values);
					var memberRow = (DataRow)((SqliteCache.SqliteTableCache)(secondaryStore)).GetRow(memberId);
					((DataRowCollection)(((DataTable)(secondaryTable)).Rows)).Remove(memberRow);
				}
				((DataTable)(secondaryTable)).AcceptChanges();
				groupMembers.Remove(groupId);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDatedEntry(string id, int days)
		{
			var values = new Dictionary<string, string>();
			values["ID"] = id;
			// PostDate is counted from today, not from the entry's StartDate: days = 3 sets it
			// three days ahead and days = -2 two days back.
			values["PostDate"] = GetToday().AddDays(days).ToString((string)AppConfig.ConfigKeys.DateFormat);
			((SqliteCache.SqliteTableCache)(secondaryStore)).Update(values);
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteEntry(string id)
		{
			// ParentID is read before the update, so the owning group can be re-checked for
			// closing inside the same transaction.
			string parentId = ((DataRow)(((SqliteCache.SqliteTableCache)(secondaryStore)).GetRow(id)))["ParentID"].ToString();
			SQLiteTransaction transaction = AppConfig.ConfigKeys.BeginNestedTransaction();
			try
			{
				var values = new Dictionary<string, string>();
				values["ID"] = id;
				values["TableName"] = "DataDictionary";
				((SqliteCache.SqliteTableCache)(secondaryStore)).Update(values);
				CloseGroupIfFinished(parentId);
				AppConfig.ConfigKeys.CommitNestedTransaction(transaction);
			}
			finally
			{
				// Reaching finally without the commit call leaves the nested transaction
				// uncommitted before it is disposed.
				if ((object)(transaction) != null)
				{
					transaction.Dispose();
				}
			}
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveGroupMember(string groupId, string memberId)
		{
			SQLiteTransaction transaction = AppConfig.ConfigKeys.BeginNestedTransaction();
			try
			{
				((SqliteCache.SqliteTableCache)(secondaryStore)).Delete(memberId);
				// The member leaves the in-memory list before the close check, so removing the
				// last member drives CloseGroupIfFinished into its empty-group branch.
				groupMembers[groupId].Remove(memberId);
				CloseGroupIfFinished(groupId);
				AppConfig.ConfigKeys.CommitNestedTransaction(transaction);
			}
			finally
			{
				if ((object)(transaction) != null)
				{
					transaction.Dispose();
				}
			}
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertRecord(Dictionary<string, string> record)
		{
			var parentId = record["ParentID"];
			var id = record["ID"];
			// The group's PostPone sets how many days before StartDate the entry posts: StartDate
			// minus PostPone 4 gives a PostDate four days earlier.
			var postpone = int.Parse(((SqliteCache.SqliteTableCache)(primaryStore)).GetRow(parentId)["PostPone"].ToString());
			var postDate = DateTime.Parse(record["StartDate"]).AddDays(-1 * postpone);
			record["PostDate"] = postDate.ToString((string)AppConfig.ConfigKeys.DateFormat);
			((SqliteCache.SqliteTableCache)(secondaryStore)).Insert(record);
			// The parent must already be in groupMembers, or the insert reaches the store but the
			// add throws.
			groupMembers[parentId].Add(id);
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateRecord(Dictionary<string, string> record)
		{
			var parentId = record["ParentID"];
			var id = record["ID"];
			((SqliteCache.SqliteTableCache)(secondaryStore)).GetRow(id);
			// The same PostDate rule as InsertRecord is applied again, so a changed StartDate
			// moves the post date with it.
			var postpone = int.Parse(((SqliteCache.SqliteTableCache)(primaryStore)).GetRow(parentId)["PostPone"].ToString());
			var postDate = DateTime.Parse(record["StartDate"]).AddDays(-1 * postpone);
			record["PostDate"] = postDate.ToString((string)AppConfig.ConfigKeys.DateFormat);
			((SqliteCache.SqliteTableCache)(secondaryStore)).Update(record);
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GenerateRecurringRecords(Dictionary<string, string> record)
		{
			// The using block disposes the transaction whether or not the commit below is reached.
			using (var transaction = AppConfig.ConfigKeys.BeginNestedTransaction())
			{
				var entry = new Dictionary<string, string>();
				var groupId = record["ID"];
				entry["ParentID"] = groupId;
				entry["Priority"] = record["Priority"];
				entry["TableName"] = "DataDictionary";
				// Any earlier member list for this ID is replaced by a fresh one.
				groupMembers[groupId] = new List<string>();
				var date = DateTime.Parse(record["StartDate"]);
				var startDate = date;
				// PostPone is negated once, so each PostDate is its StartDate shifted back that
				// many days.
				var offset = -1 * int.Parse(record["PostPone"]);
				var frequency = record["Frequency"];
				var counter = 0;
				// The end bound is inclusive: Weekly with EndDate exactly 14 days after StartDate
				// yields three entries, on days 0, 7 and 14.
				while (date <= DateTime.Parse(record["EndDate"]))
				{
					var entryId = System.Guid.NewGuid().ToString();
					groupMembers[groupId].Add(entryId);
					counter++;
					entry["ID"] = entryId;
					// Occurrences are numbered from 1, so the first TaskName reads "Name#1/".
					entry["TaskName"] = string.Concat(record["TaskName"], "#", counter.ToString(), "/");
					entry["StartDate"] = date.ToString((string)AppConfig.ConfigKeys.DateFormat);
					entry["PostDate"] = date.AddDays(offset).ToString((string)AppConfig.ConfigKeys.DateFormat);
					((SqliteCache.SqliteTableCache)(secondaryStore)).Insert(entry);
					// "None" stops after one entry, leaving date at StartDate.
					if (frequency == "None")
					{
						break;
					}
					if (frequency == "Daily")
					{
						date = date.AddDays(1);
					}
					else if (frequency == "Weekly")
					{
						date = date.AddDays(7);
					}
					else if (frequency == "Bi-Weekly")
					{
						date = date.AddDays(14);
					}
					else if (frequency == "Monthly")
					{
						// AddMonths clamps to the month's last day, but each occurrence is counted
						// from StartDate, so a day-31 start falls to 30 or 28 only in shorter
						// months.
						date = startDate.AddMonths(counter);
					}
					else if (frequency == "Bi-Monthly")
					{
						// Like Monthly, these steps use the already incremented counter from
						// StartDate: after the first entry, Bi-Monthly moves to StartDate plus 2
						// months, then plus 4.
						date = startDate.AddMonths(2 * counter);
					}
					else if (frequency == "Quarterly")
					{
						date = startDate.AddMonths(3 * counter);
					}
					else if (frequency == "Half Yearly")
					{
						date = startDate.AddMonths(6 * counter);
					}
					else if (frequency == "Yearly")
					{
						date = startDate.AddMonths(12 * counter);
					}
				}
				// EndDate is overwritten with the date the loop ended on: for Weekly over days 0
				// to 20 that is day 21, the first date past the range, and for "None" it equals
				// StartDate.
				record["EndDate"] = date.ToString((string)AppConfig.ConfigKeys.DateFormat);
				((SqliteCache.SqliteTableCache)(primaryStore)).Insert(record);
				AppConfig.ConfigKeys.CommitNestedTransaction(transaction);
			}
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ArchiveGroup(string groupId, int days)
		{
			SQLiteTransaction transaction = AppConfig.ConfigKeys.BeginNestedTransaction();
			try
			{
				// Each member's PostDate is rebuilt from its own StartDate, not shifted from its
				// old PostDate: days = 5 puts every member five days before its start.
				foreach (var memberId in groupMembers[groupId])
				{
					Dictionary<string, string> values;
					var startDate = DateTime.Parse(((DataRow)(((SqliteCache.SqliteTableCache)(secondaryStore)).GetRow(memberId)))["StartDate"].ToString());
					var postDate = startDate.AddDays(-1 * days);
					values = new Dictionary<string, string>();
					values["ID"] = memberId;
					values["PostDate"] = postDate.ToString((string)AppConfig.ConfigKeys.DateFormat);
					((SqliteCache.SqliteTableCache)(secondaryStore)).Update(values);
				}
				var groupValues = new Dictionary<string, string>();
				groupValues["ID"] = groupId;
				// Storing days as PostPone keeps entries added or edited later on the same offset.
				groupValues["PostPone"] = days.ToString();
				((SqliteCache.SqliteTableCache)(primaryStore)).Update(groupValues);
				AppConfig.ConfigKeys.CommitNestedTransaction(transaction);
			}
			finally
			{
				if ((object)(transaction) != null)
				{
					transaction.Dispose();
				}
			}
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteGroup(string groupId)
		{
			SQLiteTransaction transaction = AppConfig.ConfigKeys.BeginNestedTransaction();
			try
			{
				// Members are deleted before their group row, and the map entry goes only after
				// both deletes run.
				foreach (var memberId in groupMembers[groupId])
				{
					((SqliteCache.SqliteTableCache)(secondaryStore)).Delete(memberId);
				}
				((SqliteCache.SqliteTableCache)(primaryStore)).Delete(groupId);
				groupMembers.Remove(groupId);
				AppConfig.ConfigKeys.CommitNestedTransaction(transaction);
			}
			finally
			{
				if ((object)(transaction) != null)
				{
					transaction.Dispose();
				}
			}
			RefreshLookupCache();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshLookupCache()
		{
			dueEntries.Clear();
			foreach (var group in groupMembers)
			{
				foreach (var memberId in group.Value)
				{
					// Only members still marked "DataDictionary" can be listed as due.
					if (((DataRow)(((SqliteCache.SqliteTableCache)(secondaryStore)).GetRow(memberId)))["TableName"].ToString() != "DataDictionary")
					{
						continue;
					}
					var row = ((SqliteCache.SqliteTableCache)(secondaryStore)).GetRow(memberId);
					// An entry is due once PostDate is on or before today; a PostDate of tomorrow
					// is skipped.
					if (DateTime.Parse(row["PostDate"].ToString()) > GetToday())
					{
						continue;
					}
					dueEntries[row["ID"].ToString()] = row["StartDate"].ToString() + ": " + row["TaskName"].ToString();
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CachedKeyCount()
		{
			return dueEntries.Keys.Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BindingSource CreateCacheBindingSource()
		{
			BindingSource source = null;
			// Returns null when nothing is due, so callers must check before binding.
			if (dueEntries.Count > 0)
			{
				source = new BindingSource(dueEntries, null);
			}
			return source;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BindingSource GetPrimaryBindingSource()
		{
			return (BindingSource)(((SqliteCache.SqliteTableCache)(primaryStore)).GetBindingSource());
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BindingSource SetBindingFilter(string parentId)
		{
			object source = ((SqliteCache.SqliteTableCache)(secondaryStore)).GetBindingSource();
			((BindingSource)(source)).Filter = "TableName='DataDictionary' and ParentID='" + parentId + "'";
			return (BindingSource)(source);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataRow GetPrimaryRow(string id)
		{
			return (DataRow)(((SqliteCache.SqliteTableCache)(primaryStore)).GetRow(id));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataRow GetSecondaryRow(string id)
		{
			return (DataRow)(((SqliteCache.SqliteTableCache)(secondaryStore)).GetRow(id));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearAll()
		{
			groupMembers.Clear();
			dueEntries.Clear();
			// Both stores are reset and then nulled, so no other member can be called on this
			// instance after this.
			primaryTable = null;
			((PrimaryRecordStore)(primaryStore)).ResetStore();
			primaryStore = null;
			secondaryTable = null;
			((SecondaryRecordStore)(secondaryStore)).ResetStore();
			secondaryStore = null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static DateTime GetToday()
		{
			// Every check of "today" in this class reads the date through this method.
			return DateTime.Today;
		}
	}
}
