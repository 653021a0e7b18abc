using System;
using System.Data.SQLite;
using System.Reflection;

namespace Tests
{
	// What the test classes share: the string-table stand-in's text, plain SQL on a test book, and
	// the program's own fields, reached through the first class up the hierarchy that declares them.
	static class TestSupport
	{
		public static string S(int id)
		{
			return Resources.StringTable.Get(id);
		}

		// Runs the SQL with its values bound to @p0, @p1, …
		public static void Run(SQLiteConnection connection, string sql, params object[] values)
		{
			using (SQLiteCommand command = Command(connection, sql, values))
				command.ExecuteNonQuery();
		}

		// The same on the book file at the path.
		public static void Run(string path, string sql, params object[] values)
		{
			using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
			{
				connection.Open();
				Run(connection, sql, values);
			}
		}

		public static SQLiteCommand Command(SQLiteConnection connection, string sql, params object[] values)
		{
			SQLiteCommand command = new SQLiteCommand(sql, connection);
			for (int i = 0; i < values.Length; i++)
				command.Parameters.AddWithValue("@p" + i, values[i]);
			return command;
		}

		static FieldInfo Field(object target, string name)
		{
			const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
			Type type = target.GetType();
			while (type.GetField(name, flags) == null)
				type = type.BaseType;
			return type.GetField(name, flags);
		}

		public static void Set(object target, string field, object value)
		{
			Field(target, field).SetValue(target, value);
		}

		public static T Get<T>(object target, string field)
		{
			return (T)Field(target, field).GetValue(target);
		}
	}
}
