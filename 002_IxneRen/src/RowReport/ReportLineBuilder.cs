/*
 * Builds a list of text lines, one for each qualifying row of a table obtained from
 * AppConfig.ConfigKeys.Stores, where a cash book balance at a computed date is negative and later
 * amounts do not cover it. BuildLines walks the rows, uses GetPeriod to derive a start and end
 * date from each row's day numbers, and queries AppConfig.ConfigKeys.CashBook twice: once for the
 * balance as of that date and once for the sum of amounts since it. Each call to BuildLines
 * empties the shared lines list first, and GetLines, GetLineCount and ClearLines read or reset
 * that same list. The small static methods each wrap a single cast, comparison or library call
 * that BuildLines and GetPeriod are built from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data;

namespace RowReport
{
    internal partial class ReportLineBuilder
    {
        /// <summary>
        /// Holds the lines from the latest BuildLines call; GetLines hands out this same list
        /// object, so callers see later rebuilds and clears.
        /// </summary>
        private List<string> lines;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildLines()
        {
            // Emptying first means repeated calls replace the previous lines rather than appending
            // to them.
            ClearList(lines);

            foreach (DataRow drItem in (DataRowCollection)GetRows(ResolveTableSource(AppConfig.ConfigKeys.Stores)))
            {
                // Only rows whose column text equals this fetched string exactly (ordinal string
                // ==) are processed; all others are passed over.
                if (AreEqual(GetColumnValue(drItem, Localization.Messages.zYGrmrbLRK(41952)).ToString(), Localization.Messages.zYGrmrbLRK(41964)))
                {
                    GetPeriod(drItem, out DateTime drDateStart, out DateTime drDateEnd);

                    // int.Parse throws on empty or non-numeric text, which would abort the whole
                    // build.
                    int drDaysBefore = ParseInt(GetColumnValue(drItem, Localization.Messages.zYGrmrbLRK(41974)).ToString());
                    // For example, an end date of the 20th with a value of 3 gives a check date of
                    // the 17th.
                    DateTime drDateCheck = drDateEnd.AddDays(-drDaysBefore);

                    // Rows are skipped until today reaches the check date, so a line can only
                    // appear from that day up to and past the period end.
                    if (IsBefore(GetToday(), drDateCheck))
                    {
                        continue;
                    }

                    DateTime drDateCounter = drDateStart;
                    decimal drValCounter = 0;

                    // bool.Parse accepts only "True" or "False" in any letter case and throws on
                    // anything else.
                    if (!ParseBool(GetColumnValue(drItem, Localization.Messages.zYGrmrbLRK(41988)).ToString()))
                    {
                        // When the flag is false, the balance is taken as of the day before the
                        // period start instead of the start itself.
                        drDateCounter = drDateCounter.AddDays(-1);
                    }

                    // The row's key column selects the account; a balance of zero or more means
                    // nothing is owed, so the row is skipped.
                    drValCounter = CalculateAmount(AppConfig.ConfigKeys.CashBook, GetColumnValue(drItem, Localization.Messages.zYGrmrbLRK(27274)).ToString(), drDateCounter);

                    if (IsAtLeast(drValCounter, 0))
                    {
                        continue;
                    }

                    // A balance of -150 becomes 150, the amount that has to be covered.
                    drValCounter = GetAbsolute(drValCounter);

                    // Amounts recorded from the same date onward count as available; if they reach
                    // the owed amount the row is skipped.
                    decimal drValAvailable = CalculateBalance(AppConfig.ConfigKeys.CashBook, GetColumnValue(drItem, Localization.Messages.zYGrmrbLRK(27274)).ToString(), drDateCounter);

                    if (IsAtLeast(drValAvailable, drValCounter))
                    {
                        continue;
                    }

                    String outMessage;

                    // The message joins the row's column value, fetched text pieces, the start
                    // date, the owed amount in AppConfig.ConfigKeys.AmountFormat, and the end
                    // date.
                    outMessage = (string)ConcatObjects(
                                                    new object[] {
                                                                GetColumnValue(drItem, Localization.Messages.zYGrmrbLRK(4434)),
                                                                Localization.Messages.zYGrmrbLRK(42010),
                                                                drDateStart.ToString(Localization.Messages.zYGrmrbLRK(42016)),
                                                                Localization.Messages.zYGrmrbLRK(42042),
                                                                drValCounter.ToString((string)AppConfig.ConfigKeys.AmountFormat),
                                                                Localization.Messages.zYGrmrbLRK(42058),
                                                                drDateEnd.ToString(Localization.Messages.zYGrmrbLRK(42016)),
                                                                Localization.Messages.zYGrmrbLRK(42074)
                                                });
                    // Only a positive available sum adds the partial-cover detail; for example,
                    // owed 150 and available 40 appends 40 and the remaining 110.
                    if (IsGreaterThan(drValAvailable, 0))
                    {
                        outMessage = (string)ConcatStrings(
                                                                new string[] {
                                                        outMessage,
                                                        Localization.Messages.zYGrmrbLRK(42080),
                                                        drValAvailable.ToString((string)AppConfig.ConfigKeys.AmountFormat),
                                                        Localization.Messages.zYGrmrbLRK(42100),
                                                        Subtract(drValCounter, drValAvailable).ToString((string)AppConfig.ConfigKeys.AmountFormat),
                                                        Localization.Messages.zYGrmrbLRK(42112)
                                                            });
                    }
                    lines.Add(outMessage);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GetPeriod(object row, out DateTime dateStart, out DateTime dateEnd)
        {
            // This day number must be at least 1, or the DateTime constructors below throw.
            int startDateValue = ParseInt(GetColumnValue(row, Localization.Messages.zYGrmrbLRK(42120)).ToString());

            // A start day before today's day puts the period start in this month; an equal or
            // later day puts it in the previous month. For example, on the 20th a start day of 5
            // gives the 5th of this month, and a start day of 25 gives the 25th of last month. If
            // that month has fewer days, its last day is used.
            if (startDateValue < GetNow().Day)
            {
                // This branch runs only when the day is below today's day, so it always exists in
                // the current month and needs no clamping.
                dateStart = new DateTime(GetNow().Year, GetNow().Month, startDateValue);
            }
            else
            {
                DateTime endDateDateL = GetToday().AddMonths(-1);
                dateStart = new DateTime(endDateDateL.Year, endDateDateL.Month, Math.Min(startDateValue, DateTime.DaysInMonth(endDateDateL.Year, endDateDateL.Month)));
            }

            // A non-empty value in this column sets the end as a day count after the start;
            // otherwise an end day number is used.
            if (GetLength(GetColumnValue(row, Localization.Messages.zYGrmrbLRK(42130)).ToString()) > 0)
            {
                // For example, a start of the 25th of March plus 10 days ends on the 4th of April.
                dateEnd = dateStart.AddDays(ParseInt(GetColumnValue(row, Localization.Messages.zYGrmrbLRK(42130)).ToString()));
            }
            else
            {
                int endDateValue = ParseInt(GetColumnValue(row, Localization.Messages.zYGrmrbLRK(42144)).ToString());

                // An end day greater than the start day keeps the end in the same month as the
                // start.
                if (endDateValue > startDateValue)
                {
                    dateEnd = new DateTime(dateStart.Year, dateStart.Month, 1);
                    // This adds days to the 1st, so the day is not clamped: an end day of 31 in
                    // April gives the 1st of May.
                    dateEnd = dateEnd.AddDays(endDateValue - 1);
                }
                else
                {
                    // This end date is based on the month after the start; if that month lacks
                    // the day, its last day is used.
                    DateTime endDateDateH = dateStart.AddMonths(1);
                    dateEnd = new DateTime(endDateDateH.Year, endDateDateH.Month, Math.Min(endDateValue, DateTime.DaysInMonth(endDateDateH.Year, endDateDateH.Month)));
                }
            }

            // Every path returns true, and BuildLines ignores the result.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetLines() { return lines; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetLineCount() { return lines.Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearLines() { lines.Clear(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportLineBuilder()
        {
            // Bootstrap.Bootstrapper.Initialize runs before the list is created, on every
            // construction.
            InvokeSharedReset();
            lines = new List<string>();

            // The list is already assigned when InitializeInstance receives this instance.
            InitializeInstance(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearList(Object list) { ((List<string>)list).Clear(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object ResolveTableSource(Object database) { return ((DataAccess.IRowDatabase)database).GetTagTable(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetRows(Object table) { return ((DataTable)table).Rows; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetRowEnumerator(Object collection) { return ((InternalDataCollectionBase)collection).GetEnumerator(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetCurrent(Object enumerator) { return ((System.Collections.IEnumerator)enumerator).Current; }
        /// <summary>
        /// Reads the row's value by column name; BuildLines calls ToString on the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetColumnValue(Object row, Object column) { return ((DataRow)row)[(string)column]; }
        /// <summary>
        /// Both arguments are cast to string, so anything other than a string or null throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreEqual(Object left, Object right) { return ((string)left) == ((string)right); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(Object value) { return int.Parse(((string)value)); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetToday() { return DateTime.Today; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBefore(DateTime left, DateTime right) { return left < right; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParseBool(Object value) { return bool.Parse(((string)value)); }
        /// <summary>
        /// Maps to GetBalanceAsOf, which BuildLines treats as owing when the result is negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal CalculateAmount(Object calculator, Object key, DateTime date) { return ((Accounting.AmountCalculator)calculator).GetBalanceAsOf((string)key, date); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAtLeast(decimal left, decimal right) { return left >= right; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetAbsolute(decimal value) { return System.Math.Abs(value); }
        /// <summary>
        /// Maps to SumAmountsSince, which BuildLines compares with the owed amount to decide
        /// whether a row is listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal CalculateBalance(Object calculator, Object key, DateTime date) { return ((Accounting.AmountCalculator)calculator).SumAmountsSince((string)key, date); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object ConcatObjects(Object values) { return string.Concat((Object[])values); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGreaterThan(decimal left, decimal right) { return left > right; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal Subtract(decimal left, decimal right) { return left - right; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object ConcatStrings(Object values) { return string.Concat((string[])values); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AdvanceEnumerator(Object enumerator) { return ((System.Collections.IEnumerator)enumerator).MoveNext(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeResource(Object resource) { ((IDisposable)resource).Dispose(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTrue() { return true; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFalse() { return false; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow() { return DateTime.Now; }
        /// <summary>
        /// Casts to string, so a null value would throw here rather than return zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLength(Object value) { return ((string)value).Length; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(Object list) { return ((List<string>)list).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeSharedReset() { Bootstrap.Bootstrapper.Initialize(); }
    }
}
