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
        const string FlowQuerySplitKey = "flowquerysplit";
        const string LogoKey = "logo";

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

        /// <summary>
        /// Whether the server that sends the program's e-mail is set.
        /// </summary>
        public bool HasHostName()
        {
            return GetSettings().ContainsKey(HostNameKey) && GetSettings()[HostNameKey].Length > 0;
        }

        /// <summary>
        /// The height of the flow query window's period grid, or the given one until it is moved.
        /// </summary>
        public int GetStartIndex(int defaultValue)
        {
            string value;
            return GetSettings().TryGetValue(FlowQuerySplitKey, out value) ? int.Parse(value) : defaultValue;
        }

        public void SetStartIndex(int value)
        {
            SetValue(FlowQuerySplitKey, value.ToString());
        }

        /// <summary>
        /// The user's name as the end-user dialog keeps it, which the exports and reports show as
        /// the shop.
        /// </summary>
        public string BuildConnectionString()
        {
            return GetSettings()[Resources.StringTable.Get(66102)];
        }

        /// <summary>
        /// The shop's logo, kept base64-encoded in the settings; null when none is set.
        /// </summary>
        public object LoadImage()
        {
            string value;
            if (!GetSettings().TryGetValue(LogoKey, out value) || value.Length == 0)
                return null;
            return System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.Convert.FromBase64String(value)));
        }

        /// <summary>
        /// The folder of the settings file, with a separator at its end.
        /// </summary>
        public string GetDataFolderPath()
        {
            return System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(GetDatabasePath())) + System.IO.Path.DirectorySeparatorChar;
        }

        public string BuildFullPath()
        {
            return System.IO.Path.GetFullPath(GetDatabasePath());
        }
    }
}
