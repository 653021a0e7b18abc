namespace DatabaseAccess
{
    /// <summary>
    /// The program's own settings file (window layout and display choices), a settings
    /// dictionary like the book file.
    /// </summary>
    partial class SettingsStore : Configuration.ConfigDictionaryProvider
    {
        const string PreviewKey = "preview";
        const string HostNameKey = "host";
        const string CashSplitterKey = "cashsplitter";
        const string FeeSplitterKey = "feesplitter";
        const string UnitSplitterKey = "unitsplitter";
        const string UnitFlowHeightKey = "unitflowheight";
        const string FlowQuerySplitKey = "flowquerysplit";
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
        /// The splitter positions of the book windows. The goods book writes its own under a key
        /// of the string table, which GetRetryDelay reads, or gives the one it has until it is moved.
        /// </summary>
        public int GetMaxItems() { return int.Parse(GetSettings()[CashSplitterKey]); }
        public void SetMaxItems(int value) { SetValue(CashSplitterKey, value.ToString()); }
        public int GetCacheLimit() { return int.Parse(GetSettings()[FeeSplitterKey]); }
        public void SetCacheLimit(int value) { SetValue(FeeSplitterKey, value.ToString()); }
        public int GetRetryDelay(int defaultValue) { string value; return GetSettings().TryGetValue(Resources.StringTable.Get(63604), out value) ? int.Parse(value) : defaultValue; }
        public int GetWaitInterval() { return int.Parse(GetSettings()[UnitSplitterKey]); }
        public void SetWaitInterval(int value) { SetValue(UnitSplitterKey, value.ToString()); }

        /// <summary>
        /// The height of the unit book's lower (monthly) panel.
        /// </summary>
        public int GetPageSize() { return int.Parse(GetSettings()[UnitFlowHeightKey]); }
        public void SetPageSize(int value) { SetValue(UnitFlowHeightKey, value.ToString()); }

        public void SetPreviewEnabled(bool value) { SetValue(PreviewKey, value.ToString()); }

        /// <summary>
        /// The mail server, or null while none is set: the unit book's export reminder asks for
        /// one.
        /// </summary>
        public object Current { get { return HasHostName() ? GetSettings()[HostNameKey] : null; } }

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
