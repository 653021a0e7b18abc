using System.Collections.Generic;
using System.Data.SQLite;

namespace Configuration
{
    /// <summary>
    /// A SQLite file that holds a settings dictionary: the book file (Categories.CategoryItem) and
    /// the program's own settings (DatabaseAccess.SettingsStore). Open reads the settings, the
    /// dictionary handed out is the live one, Save and SetValue write it back, Close releases the
    /// file. The settings table is read in its plainest form: one row per key.
    /// </summary>
    class ConfigDictionaryProvider
    {
        const string SettingsTable = "settings";

        string path;
        SQLiteConnection connection;
        Dictionary<string, string> settings;

        public ConfigDictionaryProvider(string path)
        {
            App.Startup.Initializer.Initialize();
            this.path = path;
        }

        /// <summary>
        /// Opens the file and reads its settings. A missing file, a file that is no SQLite database
        /// or one without a settings table throws.
        /// </summary>
        public void Open()
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = path;
            builder.FailIfMissing = true;
            connection = new SQLiteConnection(builder.ConnectionString);
            connection.Open();
            Reset();
        }

        /// <summary>
        /// Reads the settings again, dropping changes that were not written.
        /// </summary>
        public void Reset()
        {
            settings = new Dictionary<string, string>();
            using (SQLiteCommand command = connection.CreateCommand())
            {
                command.CommandText = "select key, value from " + SettingsTable;
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        settings[reader.GetString(0)] = reader.IsDBNull(1) ? "" : reader.GetString(1);
                }
            }
        }

        public SQLiteConnection GetConnection()
        {
            return connection;
        }

        public string GetDatabasePath()
        {
            return path;
        }

        public Dictionary<string, string> GetSettings()
        {
            return settings;
        }

        // The names that the main window and the dialogs use for the same dictionary.
        public Dictionary<string, string> GetValues()
        {
            return settings;
        }

        public Dictionary<string, string> GetAll()
        {
            return settings;
        }

        /// <summary>
        /// Sets one setting and writes it at once, on the book's connection, so inside a nested
        /// transaction it is committed or rolled back with the rest.
        /// </summary>
        public void SetValue(string key, string value)
        {
            settings[key] = value;
            Write(key, value);
        }

        public void Save()
        {
            foreach (KeyValuePair<string, string> setting in settings)
                Write(setting.Key, setting.Value);
        }

        void Write(string key, string value)
        {
            using (SQLiteCommand command = connection.CreateCommand())
            {
                command.CommandText = "insert or replace into " + SettingsTable + " (key, value) values (@key, @value)";
                command.Parameters.AddWithValue("@key", key);
                command.Parameters.AddWithValue("@value", value);
                command.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            if (connection != null)
                connection.Dispose();
            connection = null;
            settings = null;
        }
    }
}
