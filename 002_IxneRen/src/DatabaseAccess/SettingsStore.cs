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
        const string LogoKey = "logo";

        public SettingsStore(string path) : base(path)
        {
        }

        /// <summary>
        /// The logo that the reports and the statement pictures carry: the picture file that the
        /// settings name, or null when none is set.
        /// </summary>
        public System.Drawing.Image LoadImage()
        {
            return GetSettings().ContainsKey(LogoKey) ? System.Drawing.Image.FromFile(GetSettings()[LogoKey]) : null;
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
