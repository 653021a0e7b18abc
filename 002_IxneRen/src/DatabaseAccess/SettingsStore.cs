namespace DatabaseAccess
{
    /// <summary>
    /// The program's own settings file (window layout and display choices), a settings
    /// dictionary like the book file.
    /// </summary>
    class SettingsStore : Configuration.ConfigDictionaryProvider
    {
        const string PreviewKey = "preview";
        const string HostNameKey = "host";
        const string ImageKey = "image";

        public SettingsStore(string path) : base(path)
        {
        }

        /// <summary>
        /// The picture that the program's settings hold, or null when none is set.
        /// </summary>
        public string LoadImage()
        {
            return GetSettings().ContainsKey(ImageKey) ? GetSettings()[ImageKey] : null;
        }

        /// <summary>
        /// Whether account listings show a placeholder row for each month without entries.
        /// </summary>
        public bool GetPreviewEnabled()
        {
            return bool.Parse(GetSettings()[PreviewKey]);
        }

        /// <summary>
        /// Whether the server that sends the program's e-mail is set.
        /// </summary>
        public bool HasHostName()
        {
            return GetSettings().ContainsKey(HostNameKey) && GetSettings()[HostNameKey].Length > 0;
        }
    }
}
