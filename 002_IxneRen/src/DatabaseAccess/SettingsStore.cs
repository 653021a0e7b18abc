namespace DatabaseAccess
{
    /// <summary>
    /// The program's own settings file (window layout and display choices), a settings
    /// dictionary like the book file.
    /// </summary>
    class SettingsStore : Configuration.ConfigDictionaryProvider
    {
        const string PreviewKey = "preview";

        public SettingsStore(string path) : base(path)
        {
        }

        /// <summary>
        /// Whether account listings show a placeholder row for each month without entries.
        /// </summary>
        public bool GetPreviewEnabled()
        {
            return bool.Parse(GetSettings()[PreviewKey]);
        }
    }
}
