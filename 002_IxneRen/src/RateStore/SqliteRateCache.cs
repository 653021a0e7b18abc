using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Resources;

namespace RateStore
{
	partial class SqliteRateCache
	{
		/// <summary>
		/// Maps a (source, target) currency pair to the multiplier that turns a source amount into
		/// a target amount; GetRate also reads it in reverse by dividing.
		/// </summary>
		private Dictionary<KeyValuePair<string, string>, decimal> rates;

		/// <summary>
		/// Stored as object and cast back in SaveRate, so LoadRates must run before any SaveRate
		/// call.
		/// </summary>
		private object connection;

		private static object tableName;

		public SqliteRateCache()
		{
			App.Startup.Initializer.Initialize();
			InitializeInstance(this);
		}

		public void LoadRates(System.Data.SQLite.SQLiteConnection sqliteConnection)
		{
			rates = new Dictionary<KeyValuePair<string, string>, decimal>();
			connection = sqliteConnection;
			System.Data.SQLite.SQLiteCommand command = sqliteConnection.CreateCommand();
			try
			{
				// Reads rows whose first two columns are the currency codes and whose third is the
				// rate.
				command.CommandText = StringTable.umiMnrVVBZ(117482) + (string)tableName + StringTable.umiMnrVVBZ(108398);
				command.Prepare();
				System.Data.SQLite.SQLiteDataReader reader = command.ExecuteReader();
				while (reader.Read())
				{
					string key = reader.GetString(0);
					string value2 = reader.GetString(1);
					decimal value = reader.GetDecimal(2);
					KeyValuePair<string, string> key2 = new KeyValuePair<string, string>(key, value2);
					// The indexer is used, so if a pair appears twice, the later row wins.
					rates[key2] = value;
				}
			}
			finally
			{
				if (command != null)
				{
					((IDisposable)command).Dispose();
				}
			}
		}

		public decimal GetRate(string fromCurrency, string amount, string toCurrency)
		{
			// Zero with scale 1: if parsing fails, the amount stays at zero and the check below
			// rejects it.
			decimal result = new decimal(0, 0, 0, false, 1);
			try
			{
				result = decimal.Parse(amount);
			}
			catch
			{
			}
			// Zero, negative and unparseable amounts return -1, the same value as for an unknown
			// pair.
			if (result <= new decimal(0, 0, 0, false, 1))
			{
				return -1.0m;
			}
			KeyValuePair<string, string> key = new KeyValuePair<string, string>(fromCurrency, toCurrency);
			if (rates.ContainsKey(key))
			{
				return result * rates[key];
			}
			// This is the reverse lookup. For example, with (USD,EUR)=0.9 stored,
			// GetRate("EUR","9","USD") returns 9/0.9 = 10.
			key = new KeyValuePair<string, string>(toCurrency, fromCurrency);
			if (rates.ContainsKey(key))
			{
				return result / rates[key];
			}
			return -1.0m;
		}

		public void SaveRate(string fromCurrency, decimal fromAmount, string toCurrency, decimal toAmount)
		{
			decimal forward = toAmount / fromAmount;
			decimal backward = fromAmount / toAmount;
			decimal forwardFraction = forward - decimal.Floor(forward);
			decimal backwardFraction = backward - decimal.Floor(backward);
			string source;
			string target;
			decimal value;
			// Keeps the direction whose fractional part prints shorter, and forward on a tie. For
			// example, 1 USD to 0.8 EUR gives forward 0.8 ("0.8", 3 chars) and backward 1.25
			// ("0.25", 4 chars), so (USD,EUR)=0.8 is stored.
			if (forwardFraction.ToString().Length > backwardFraction.ToString().Length)
			{
				source = toCurrency;
				target = fromCurrency;
				value = backward;
			}
			else
			{
				source = fromCurrency;
				target = toCurrency;
				value = forward;
			}
			KeyValuePair<string, string> key = new KeyValuePair<string, string>(source, target);
			string text;
			if (rates.ContainsKey(key))
			{
				// An unchanged value skips the database write entirely.
				if (rates[key] == value)
				{
					return;
				}
				rates[key] = value;
				// The value is formatted with the invariant culture, so the decimal separator in
				// the command text does not depend on locale.
				text = StringTable.umiMnrVVBZ(108556) + (string)tableName + StringTable.umiMnrVVBZ(117562) + value.ToString(CultureInfo.InvariantCulture) + StringTable.umiMnrVVBZ(110648);
				text = text + StringTable.umiMnrVVBZ(117588) + EscapeSqlText(source) + StringTable.umiMnrVVBZ(117628) + EscapeSqlText(target) + StringTable.umiMnrVVBZ(43434);
			}
			else
			{
				rates[key] = value;
				text = StringTable.umiMnrVVBZ(108464) + (string)tableName + StringTable.umiMnrVVBZ(117664);
				text = text + StringTable.umiMnrVVBZ(116040) + EscapeSqlText(source) + StringTable.umiMnrVVBZ(108534) + EscapeSqlText(target) + StringTable.umiMnrVVBZ(108534) + value.ToString(CultureInfo.InvariantCulture) + StringTable.umiMnrVVBZ(108546);
				// Only one direction per pair is kept: an existing opposite entry is dropped from
				// memory, and a statement for that row is appended to the same command text.
				key = new KeyValuePair<string, string>(target, source);
				if (rates.ContainsKey(key))
				{
					rates.Remove(key);
					text = text + StringTable.umiMnrVVBZ(110484) + (string)tableName + StringTable.umiMnrVVBZ(117588) + EscapeSqlText(target) + StringTable.umiMnrVVBZ(117628) + EscapeSqlText(source) + StringTable.umiMnrVVBZ(43434);
				}
			}
			System.Data.SQLite.SQLiteCommand command = ((System.Data.SQLite.SQLiteConnection)connection).CreateCommand();
			try
			{
				command.CommandText = text;
				command.ExecuteNonQuery();
			}
			finally
			{
				if (command != null)
				{
					((IDisposable)command).Dispose();
				}
			}
		}

		public void ClearRates()
		{
			// Afterward, rates is null, so LoadRates must run again before GetRate or SaveRate.
			rates.Clear();
			rates = null;
		}

		private static string EscapeSqlText(string value)
		{
			// Doubles single quotes so the value can sit inside a quoted literal; null passes
			// through.
			return value == null ? null : value.Replace("'", "''");
		}

		static SqliteRateCache()
		{
			App.Startup.Initializer.Initialize();
			// Assigned once here, before any instance builds command text from it.
			tableName = StringTable.umiMnrVVBZ(117740);
		}
	}
}
