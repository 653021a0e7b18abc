/*
 * Keeps an event table and an occurrence table, both backed by SQLite, in step with each other. An
 * in-memory map from each event id to its occurrence ids ties the two together, and a cache holds
 * the occurrences whose reminder date has arrived. The constructor builds the map from the loaded
 * tables. Each public method that changes data writes to the stores, updates the map and then
 * calls RefreshDueEvents to rebuild the due cache. Several of them wrap their writes in a nested
 * transaction. ArchiveIfCompleted runs after an occurrence is closed or removed, and it archives
 * or deletes the parent event once no open occurrence is left. After ClearAll, the stores are null
 * and the instance can no longer be used.
 */
using Sqlite.TableStore.Alpha;
using Sqlite.TableStore.Beta;
using DatabaseUpdater;
using Resources;
using App.Startup;

using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RecurringEventStorage
{
    /// <summary>
    /// Wraps one event store and one occurrence store that share the connection and DataSet given
    /// to the constructor.
    /// </summary>
    class RecurringEventStore
    {
        AlphaTableStore eventStore;
        BetaTableStore occurrenceStore;
        DataTable eventTable;
        DataTable occurrenceTable;
        /// <summary>
        /// The key is an event id and the value is the ids of that event's occurrences.
        /// RefreshDueEvents, RescheduleGroup, DeleteEvent and ArchiveIfCompleted iterate this map
        /// instead of the table, so every insert or delete of an occurrence row must also update
        /// it.
        /// </summary>
        Dictionary<string, List<string>> occurrenceIdsByEvent;
        /// <summary>
        /// The key is an occurrence id. The value is that occurrence's date text, a StringTable
        /// separator and its label. The dictionary is rebuilt in full by RefreshDueEvents.
        /// </summary>
        Dictionary<string, string> dueEvents;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecurringEventStore(SQLiteConnection connection, DataSet dataSet)
        {
            Initializer.Initialize();
            occurrenceIdsByEvent = new Dictionary<string, List<string>>();
            dueEvents = new Dictionary<string, string>();

            occurrenceStore = new BetaTableStore(connection, dataSet);
            occurrenceTable = occurrenceStore.GetTable();
            eventStore = new AlphaTableStore(connection, dataSet);
            eventTable = eventStore.GetTable();

            // Gives every event an empty list first, so events without occurrences still get a map
            // entry and the second loop can index by event id without checking.
            for (int i = 0; i < eventTable.Rows.Count; i++)
            {
                string eventId = eventTable.Rows[i][StringTable.umiMnrVVBZ(12384)].ToString();
                occurrenceIdsByEvent[eventId] = new List<string>();
            }

            for (int i = 0; i < occurrenceTable.Rows.Count; i++)
            {
                DataRow row = occurrenceTable.Rows[i];
                string occurrenceId = row[StringTable.umiMnrVVBZ(12384)].ToString();
                string eventId = row[StringTable.umiMnrVVBZ(40912)].ToString();
                // Every occurrence row must reference an event loaded by the first loop; otherwise
                // the indexer throws KeyNotFoundException.
                occurrenceIdsByEvent[eventId].Add(occurrenceId);
            }

            RefreshDueEvents();
        }

        /// <summary>
        /// If the event has no occurrences left, deletes the event and its map entry. It does
        /// nothing while any occurrence still has the status value that GenerateRecurrences gives
        /// new occurrences, which is the same value RefreshDueEvents treats as open. Otherwise it
        /// marks the event and all of its occurrences and removes their rows from the in-memory
        /// tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ArchiveIfCompleted(string eventId)
        {
            List<string> occurrenceIds = occurrenceIdsByEvent[eventId];
            if (occurrenceIds.Count == 0)
            {
                eventStore.DeleteRow(eventId);
                occurrenceIdsByEvent.Remove(eventId);
                return;
            }

            bool completed = true;
            foreach (string occurrenceId in occurrenceIds)
            {
                if (occurrenceStore.GetRow(occurrenceId)[StringTable.umiMnrVVBZ(40922)].ToString() == StringTable.umiMnrVVBZ(40936))
                {
                    completed = false;
                    break;
                }
            }

            if (!completed)
                return;

            // Writes to the event's column the same value that RemoveGroup writes to an
            // occurrence's status column.
            Dictionary<string, string> values = new Dictionary<string, string>();
            values[StringTable.umiMnrVVBZ(12384)] = eventId;
            values[StringTable.umiMnrVVBZ(40942)] = StringTable.umiMnrVVBZ(40956);
            eventStore.UpdateRow(values);

            // Once the update is written, the row is dropped from the in-memory table so it leaves
            // bound views. AcceptChanges then commits the table's pending state.
            DataRow eventRow = eventStore.GetRow(eventId);
            eventTable.Rows.Remove(eventRow);
            eventTable.AcceptChanges();

            values.Remove(StringTable.umiMnrVVBZ(40912));
            // Reuses the same dictionary and swaps in each occurrence id, so every occurrence gets
            // the same column value as the event.
            foreach (string occurrenceId in occurrenceIds)
            {
                values[StringTable.umiMnrVVBZ(12384)] = occurrenceId;
                occurrenceStore.UpdateRow(values);
                DataRow occurrenceRow = occurrenceStore.GetRow(occurrenceId);
                occurrenceTable.Rows.Remove(occurrenceRow);
            }
            occurrenceTable.AcceptChanges();

            // Removing the entry stops RefreshDueEvents and the other group methods from visiting
            // this event again.
            occurrenceIdsByEvent.Remove(eventId);
        }

        /// <summary>
        /// Sets an existing occurrence's reminder date to today plus the given days. For example,
        /// days = 3 gives a date three days from today, and days = 0 or a negative number makes the
        /// occurrence due on the refresh that follows, if it is still open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOccurrenceInDays(string occurrenceId, int days)
        {
            Dictionary<string, string> values;
            values = new Dictionary<string, string>();
            values[StringTable.umiMnrVVBZ(12384)] = occurrenceId;

            DateTime reminder = DateTime.Today;
            reminder = reminder.AddDays(days);

            values[StringTable.umiMnrVVBZ(40962)] = reminder.ToString(DatabaseMigrator.DateFormat);
            occurrenceStore.UpdateRow(values);
            RefreshDueEvents();
        }

        /// <summary>
        /// Reads the parent event id before changing anything, then closes the occurrence. Because
        /// ArchiveIfCompleted runs in the same transaction, the status change and any archiving of
        /// the event commit together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveGroup(string occurrenceId)
        {
            string eventId = occurrenceStore.GetRow(occurrenceId)[StringTable.umiMnrVVBZ(40912)].ToString();
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                values[StringTable.umiMnrVVBZ(12384)] = occurrenceId;
                values[StringTable.umiMnrVVBZ(40922)] = StringTable.umiMnrVVBZ(40956);
                occurrenceStore.UpdateRow(values);
                ArchiveIfCompleted(eventId);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            RefreshDueEvents();
        }

        /// <summary>
        /// Deletes the occurrence row and its map entry. ArchiveIfCompleted then deletes the event
        /// if this was its last occurrence, or archives it if all remaining occurrences are closed.
        /// The caller must pass the occurrence's actual event id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveOccurrence(string eventId, string occurrenceId)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                occurrenceStore.DeleteRow(occurrenceId);
                occurrenceIdsByEvent[eventId].Remove(occurrenceId);
                ArchiveIfCompleted(eventId);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            RefreshDueEvents();
        }

        /// <summary>
        /// Computes the reminder as the given date minus the event's stored days-before value. For
        /// example, a date of the 10th with 3 days before gives a reminder on the 7th. The reminder
        /// is written into the caller's dictionary before the row is inserted, and the new id is
        /// added to the event's list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertShiftedOccurrence(Dictionary<string, string> values)
        {
            string eventId = values[StringTable.umiMnrVVBZ(40912)];
            string occurrenceId = values[StringTable.umiMnrVVBZ(12384)];
            int daysBefore = int.Parse(eventStore.GetRow(eventId)[StringTable.umiMnrVVBZ(40974)].ToString());
            DateTime reminder = DateTime.Parse(values[StringTable.umiMnrVVBZ(14154)]).AddDays(-1 * daysBefore);
            values[StringTable.umiMnrVVBZ(40962)] = reminder.ToString(DatabaseMigrator.DateFormat);
            occurrenceStore.InsertRow(values);
            occurrenceIdsByEvent[eventId].Add(occurrenceId);
            RefreshDueEvents();
        }

        /// <summary>
        /// Does the same reminder calculation as InsertShiftedOccurrence but updates the existing
        /// row. The map is left as it is because the id is already listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReplaceShiftedOccurrence(Dictionary<string, string> values)
        {
            string eventId = values[StringTable.umiMnrVVBZ(40912)];
            string occurrenceId = values[StringTable.umiMnrVVBZ(12384)];
            occurrenceStore.GetRow(occurrenceId);
            int daysBefore = int.Parse(eventStore.GetRow(eventId)[StringTable.umiMnrVVBZ(40974)].ToString());
            DateTime reminder = DateTime.Parse(values[StringTable.umiMnrVVBZ(14154)]).AddDays(-1 * daysBefore);
            values[StringTable.umiMnrVVBZ(40962)] = reminder.ToString(DatabaseMigrator.DateFormat);
            occurrenceStore.UpdateRow(values);
            RefreshDueEvents();
        }

        /// <summary>
        /// Creates one occurrence row per date from the start date through the end date, then
        /// inserts the event row, all inside one transaction. Any existing map entry for the event
        /// id is replaced with a fresh list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateRecurrences(Dictionary<string, string> eventValues)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                // This dictionary is reused on every pass. The event id, the column copied from
                // the event and the open status stay the same, while the id, label, date and
                // reminder are overwritten before each insert.
                Dictionary<string, string> values = new Dictionary<string, string>();

                string eventId = eventValues[StringTable.umiMnrVVBZ(12384)];
                values[StringTable.umiMnrVVBZ(40912)] = eventId;
                values[StringTable.umiMnrVVBZ(40990)] = eventValues[StringTable.umiMnrVVBZ(40990)];
                values[StringTable.umiMnrVVBZ(40922)] = StringTable.umiMnrVVBZ(40936);
                occurrenceIdsByEvent[eventId] = new List<string>();

                DateTime date = DateTime.Parse(eventValues[StringTable.umiMnrVVBZ(40998)]);
                DateTime startDate = date;
                // Stored as a negative number, so a days-before value of 2 puts each reminder two
                // days before its date.
                int reminderOffset = -1 * int.Parse(eventValues[StringTable.umiMnrVVBZ(40974)]);

                string frequency = eventValues[StringTable.umiMnrVVBZ(41010)];
                int count = 0;

                // The end date is parsed again on every pass. If the start is after the end, no
                // occurrences are created, but the event is still inserted.
                while (date <= DateTime.Parse(eventValues[StringTable.umiMnrVVBZ(41112)]))
                {
                    string occurrenceId = Guid.NewGuid().ToString();
                    occurrenceIdsByEvent[eventId].Add(occurrenceId);

                    count++;

                    values[StringTable.umiMnrVVBZ(12384)] = occurrenceId;
                    // Appends the running count with StringTable pieces on either side, so
                    // occurrences are numbered 1, 2, 3 in date order.
                    values[StringTable.umiMnrVVBZ(41018)] = eventValues[StringTable.umiMnrVVBZ(41018)] + StringTable.umiMnrVVBZ(22326) + count + StringTable.umiMnrVVBZ(22332);
                    values[StringTable.umiMnrVVBZ(14154)] = date.ToString(DatabaseMigrator.DateFormat);
                    values[StringTable.umiMnrVVBZ(40962)] = date.AddDays(reminderOffset).ToString(DatabaseMigrator.DateFormat);
                    occurrenceStore.InsertRow(values);

                    // This frequency value ends the loop after the first insert, which leaves a
                    // single occurrence on the start date.
                    if (frequency == StringTable.umiMnrVVBZ(41030))
                        break;
                    else if (frequency == StringTable.umiMnrVVBZ(41040))
                    {
                        date = date.AddDays(1);
                    }
                    else if (frequency == StringTable.umiMnrVVBZ(41048))
                        date = date.AddDays(7);
                    else if (frequency == StringTable.umiMnrVVBZ(41056))
                        date = date.AddDays(14);
                    else if (frequency == StringTable.umiMnrVVBZ(41066))
                        date = startDate.AddMonths(1 * count);
                    else if (frequency == StringTable.umiMnrVVBZ(41074))
                        date = startDate.AddMonths(2 * count);
                    else if (frequency == StringTable.umiMnrVVBZ(41084))
                        date = startDate.AddMonths(3 * count);
                    else if (frequency == StringTable.umiMnrVVBZ(41094))
                        date = startDate.AddMonths(6 * count);
                    else if (frequency == StringTable.umiMnrVVBZ(41104))
                        date = startDate.AddMonths(12 * count);
                }

                // Overwrites the event's end value with the loop's final date. That is the first
                // date past the limit, or the start date for the single-occurrence frequency.
                eventValues[StringTable.umiMnrVVBZ(41112)] = date.ToString(DatabaseMigrator.DateFormat);

                eventStore.InsertRow(eventValues);
                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            RefreshDueEvents();
        }

        /// <summary>
        /// Recomputes every occurrence's reminder from its own date minus daysBefore, closed
        /// occurrences included. It then stores daysBefore on the event, which
        /// InsertShiftedOccurrence and ReplaceShiftedOccurrence read later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RescheduleGroup(string eventId, int daysBefore)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                Dictionary<string, string> eventValues;
                DateTime date, reminder;
                Dictionary<string, string> values;

                foreach (string occurrenceId in occurrenceIdsByEvent[eventId])
                {
                    date = DateTime.Parse(occurrenceStore.GetRow(occurrenceId)[StringTable.umiMnrVVBZ(14154)].ToString());
                    reminder = date.AddDays(-1 * daysBefore);

                    values = new Dictionary<string, string>();
                    values[StringTable.umiMnrVVBZ(12384)] = occurrenceId;
                    values[StringTable.umiMnrVVBZ(40962)] = reminder.ToString(DatabaseMigrator.DateFormat);
                    occurrenceStore.UpdateRow(values);
                }

                eventValues = new Dictionary<string, string>();
                eventValues[StringTable.umiMnrVVBZ(12384)] = eventId;
                eventValues[StringTable.umiMnrVVBZ(40974)] = daysBefore.ToString();
                eventStore.UpdateRow(eventValues);

                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            RefreshDueEvents();
        }

        /// <summary>
        /// Deletes each occurrence row, then the event row, then the map entry, all in one
        /// transaction. An id missing from the map throws KeyNotFoundException before anything is
        /// deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteEvent(string eventId)
        {
            using (SQLiteTransaction transaction = DatabaseMigrator.BeginNestedTransaction())
            {
                foreach (string occurrenceId in occurrenceIdsByEvent[eventId])
                {
                    occurrenceStore.DeleteRow(occurrenceId);
                }

                eventStore.DeleteRow(eventId);
                occurrenceIdsByEvent.Remove(eventId);

                DatabaseMigrator.CommitNestedTransaction(transaction);
            }
            RefreshDueEvents();
        }

        /// <summary>
        /// Clears the cache and rebuilds it, calling GetRow once per mapped occurrence. Only open
        /// occurrences whose reminder date is today or earlier are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshDueEvents()
        {
            dueEvents.Clear();
            foreach (KeyValuePair<string, List<string>> group in occurrenceIdsByEvent)
            {
                foreach (string occurrenceId in group.Value)
                {
                    DataRow row = occurrenceStore.GetRow(occurrenceId);
                    if (row[StringTable.umiMnrVVBZ(40922)].ToString() != StringTable.umiMnrVVBZ(40936))
                        continue;
                    if (DateTime.Parse(row[StringTable.umiMnrVVBZ(40962)].ToString()) <= DateTime.Today)
                    {
                        dueEvents[row[StringTable.umiMnrVVBZ(12384)].ToString()] = row[StringTable.umiMnrVVBZ(14154)].ToString() + StringTable.umiMnrVVBZ(41124) + row[StringTable.umiMnrVVBZ(41018)].ToString();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetDueEventCount()
        {
            return dueEvents.Keys.Count;
        }

        /// <summary>
        /// Returns null rather than an empty source when nothing is due, so callers must check for
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindingSource CreateDueEventsBindingSource()
        {
            if (dueEvents.Count > 0)
            {
                return new BindingSource(dueEvents, null);
            }
            else return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindingSource GetEventBindingSource()
        {
            return eventStore.GetBindingSource();
        }

        /// <summary>
        /// Builds the filter by joining a StringTable prefix, the event id and a StringTable
        /// suffix, and sets it on the occurrence store's binding source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindingSource FilterOccurrences(string eventId)
        {
            BindingSource source = occurrenceStore.GetBindingSource();
            source.Filter = StringTable.umiMnrVVBZ(41132) + eventId + StringTable.umiMnrVVBZ(986);
            return source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRow GetEventRow(string eventId)
        {
            return eventStore.GetRow(eventId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRow GetOccurrenceRow(string occurrenceId)
        {
            return occurrenceStore.GetRow(occurrenceId);
        }

        /// <summary>
        /// Drops the map, the cache, the tables and both stores. Any later call to another member
        /// of this instance hits a null field and throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearAll()
        {
            occurrenceIdsByEvent.Clear();
            dueEvents.Clear();
            eventTable = null;
            eventStore.ResetStore();
            eventStore = null;
            occurrenceTable = null;
            occurrenceStore.ResetStore();
            occurrenceStore = null;
        }
    }
}
