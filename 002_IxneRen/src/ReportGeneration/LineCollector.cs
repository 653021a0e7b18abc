/*
 * Builds a list of text lines, one for each qualifying row of the tag table from
 * DatabaseMigrator.Stores. BuildReportLines filters the rows, works out each row's current period
 * with GetPeriod, and compares cash book figures from DatabaseMigrator.CashBook before adding a
 * line. The list is held in the lines field. It is emptied at the start of every build and read
 * through GetLines and GetLineCount. The small static helpers wrap single framework or library
 * calls that the build steps go through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using App.Startup;
using DatabaseUpdater;
using Accounting;
using Data2;
using Resources;

namespace ReportGeneration
{
	internal partial class LineCollector
	{
		/// <summary>
		/// Created in the constructor and never replaced, so the list GetLines hands out keeps
		/// reflecting later builds and clears.
		/// </summary>
		private List<string> lines;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BuildReportLines()
		{
			IEnumerator rows;
			DateTime periodStart, periodEnd;
			int strikeInDays;
			DateTime warnDate, balanceDate;
			decimal balance, delta;
			string line;
			// Without this, a second build would append its lines after the first build's lines.
			ClearList(lines);
			rows = (IEnumerator)GetRowEnumerator(GetRows(GetSourceTable(DatabaseMigrator.Stores)));
			try
			{
				while (AdvanceEnumerator(rows))
				{
					DataRow row = (DataRow)GetCurrent(rows);
					// Only rows whose column text exactly matches this StringTable entry go on;
					// the == comparison is ordinal and case-sensitive.
					if (!IsSameText(GetColumnValue(row, StringTable.umiMnrVVBZ(49810)).ToString(), StringTable.umiMnrVVBZ(49822)))
					{
						continue;
					}
					GetPeriod(row, out periodStart, out periodEnd);
					strikeInDays = ParseInt(GetColumnValue(row, "t_befstrikein").ToString());
					// The row is reported only from this many days before the period end. For
					// example, an end on the 20th with 5 days gives a warning date of the 15th,
					// and on the 14th the row is skipped.
					warnDate = periodEnd.AddDays(-strikeInDays);
					if (IsBefore(GetToday(), warnDate))
					{
						continue;
					}
					bool isVariable = ParseBool(GetColumnValue(row, "t_isvariable").ToString());
					// Variable rows measure the balance at the period start; other rows measure it
					// at the day before.
					balanceDate = periodStart;
					if (!isVariable)
					{
						balanceDate = balanceDate.AddDays(-1);
					}
					balance = GetOpeningBalance(DatabaseMigrator.CashBook, GetColumnValue(row, "t_fromdate").ToString(), balanceDate);
					// The constant is decimal zero with scale 1, so zero and positive balances are
					// skipped and only negative ones go on.
					if (IsAtLeast(balance, new decimal(0, 0, 0, false, 1)))
					{
						continue;
					}
					balance = AbsoluteValue(balance);
					// The amounts booked since the same date are counted against the shortfall.
					delta = GetPeriodDelta(DatabaseMigrator.CashBook, GetColumnValue(row, "t_fromdate").ToString(), balanceDate);
					// A row is reported only when the delta falls short. For example, a balance of
					// -100 gives a shortfall of 100; a delta of 30 continues, while a delta of 100
					// or more skips the row.
					if (IsAtLeast(delta, balance))
					{
						continue;
					}
					// Both dates use the same StringTable format string, and the amount uses
					// DatabaseMigrator.AmountFormat.
					line = (string)ConcatObjects(new object[]
					{
						GetColumnValue(row, StringTable.umiMnrVVBZ(16532)),
						StringTable.umiMnrVVBZ(49868),
						periodStart.ToString(StringTable.umiMnrVVBZ(49874)),
						StringTable.umiMnrVVBZ(49900),
						balance.ToString(DatabaseMigrator.AmountFormat),
						StringTable.umiMnrVVBZ(49916),
						periodEnd.ToString(StringTable.umiMnrVVBZ(49874)),
						StringTable.umiMnrVVBZ(49932)
					});
					// Part payments add the amount received and what is left. With 100 and 30 that
					// is 30 and 70, always positive because delta < balance here.
					if (IsGreater(delta, new decimal(0, 0, 0, false, 1)))
					{
						line = (string)ConcatStrings(new string[]
						{
							line,
							"<br#>",
							delta.ToString(DatabaseMigrator.AmountFormat),
							StringTable.umiMnrVVBZ(49958),
							Subtract(balance, delta).ToString(DatabaseMigrator.AmountFormat),
							"<strong>"
						});
					}
					lines.Add(line);
				}
			}
			finally
			{
				// The enumerator is disposed even when parsing a row throws; lines added before
				// the exception stay in the list.
				IDisposable disposable = rows as IDisposable;
				if (disposable != null)
				{
					DisposeResource(disposable);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetPeriod(DataRow row, out DateTime periodStart, out DateTime periodEnd)
		{
			int day = ParseInt(GetColumnValue(row, "t_periodicday").ToString());
			// The day equal to today also takes the first branch, so on the periodic day itself
			// the period still counts from last month.
			DateTime now = GetNow();
			// If the periodic day has not yet passed this month, the current period began in the
			// previous month. For example, day 15 on the 10th gives a start on the 15th of last
			// month. If that month has fewer days than the periodic day, its last day is used.
			if (day >= now.Day)
			{
				DateTime today = GetToday();
				DateTime previousMonth = today.AddMonths(-1);
				periodStart = new DateTime(previousMonth.Year, previousMonth.Month, Math.Min(day, DateTime.DaysInMonth(previousMonth.Year, previousMonth.Month)));
			}
			else
			{
				now = GetNow();
				int year = now.Year;
				now = GetNow();
				// Here day is below today's day of month, so it is always a valid date in the
				// current month.
				periodStart = new DateTime(year, now.Month, day);
			}
			// A non-empty t_periodicperiod gives a fixed length in days. For example, a start on
			// 15 March plus 30 days gives 14 April.
			if (GetLength(GetColumnValue(row, "t_periodicperiod").ToString()) > 0)
			{
				int periodDays = ParseInt(GetColumnValue(row, "t_periodicperiod").ToString());
				periodEnd = periodStart.AddDays(periodDays);
			}
			else
			{
				int fixDay = ParseInt(GetColumnValue(row, "t_periodicfixmonth").ToString());
				// A fix day after the start day ends the period in the start month. For example,
				// day 5 with fix day 25 ends on the 25th.
				if (fixDay > day)
				{
					periodEnd = new DateTime(periodStart.Year, periodStart.Month, 1);
					periodEnd = periodEnd.AddDays(fixDay - 1);
				}
				else
				{
					// Otherwise the end falls in the month after the start month.
					DateTime nextMonth = periodStart.AddMonths(1);
					// The clamp keeps short months valid. For example, day 31 with fix day 31
					// starting 31 January ends on 28 or 29 February.
					periodEnd = new DateTime(nextMonth.Year, nextMonth.Month, Math.Min(fixDay, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month)));
				}
			}
			// The result is always true, and BuildReportLines does not read it.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> GetLines()
		{
			return lines;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetLineCount()
		{
			return CountItems(lines);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearLines()
		{
			ClearList(lines);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LineCollector()
		{
			// Initializer.Initialize runs before the list exists, on every construction.
			RunStartup();
			lines = new List<string>();
			InitializeInstance(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearList(object list)
		{
			((List<string>)list).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSourceTable(object hub)
		{
			return ((StoreHub)hub).GetTagTable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowEnumerator(object collection)
		{
			return ((InternalDataCollectionBase)collection).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnValue(object row, object column)
		{
			// The DataRow string indexer throws ArgumentException for a column name the table
			// lacks.
			return ((DataRow)row)[(string)column];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSameText(object left, object right)
		{
			return (string)left == (string)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ParseInt(object text)
		{
			// int.Parse uses the current culture and throws FormatException for empty or
			// non-numeric text, which stops the whole build.
			return int.Parse((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetToday()
		{
			return DateTime.Today;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBefore(DateTime left, DateTime right)
		{
			return left < right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ParseBool(object text)
		{
			// bool.Parse accepts only "True" or "False" in any case, with surrounding white space
			// allowed.
			return bool.Parse((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal GetOpeningBalance(object calculator, object account, DateTime date)
		{
			return ((BalanceCalculator)calculator).GetBalanceAsOf((string)account, date);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAtLeast(decimal left, decimal right)
		{
			return left >= right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal AbsoluteValue(decimal value)
		{
			return Math.Abs(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal GetPeriodDelta(object calculator, object account, DateTime date)
		{
			return ((BalanceCalculator)calculator).SumAmountsSince((string)account, date);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object values)
		{
			// string.Concat writes null array elements as empty text.
			return string.Concat((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsGreater(decimal left, decimal right)
		{
			return left > right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal Subtract(decimal left, decimal right)
		{
			return left - right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object values)
		{
			return string.Concat((string[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeResource(object resource)
		{
			((IDisposable)resource).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			// Local time, which GetPeriod compares by day of month.
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLength(object text)
		{
			return ((string)text).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CountItems(object list)
		{
			return ((List<string>)list).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunStartup()
		{
			Initializer.Initialize();
		}
	}
}
