namespace Items
{
    /// <summary>
    /// The stock warning list: BookStock.Sync.StockWarningCache under the name and members that
    /// the stock data service uses.
    /// </summary>
    class ItemList : BookStock.Sync.StockWarningCache
    {
        /// <summary>
        /// Builds the list again from the goods table.
        /// </summary>
        public new void Clear()
        {
            Reload();
        }

        /// <summary>
        /// The keys of the goods on the list.
        /// </summary>
        public System.Collections.Generic.List<string> GetNames()
        {
            return GetKeys();
        }

        /// <summary>
        /// The warning texts of the list.
        /// </summary>
        public System.Collections.Generic.List<string> GetCodes()
        {
            return GetValues();
        }

        /// <summary>
        /// Checks one goods item again after its stock changed.
        /// </summary>
        public void SetFilter(string key)
        {
            UpdateEntry(key);
        }

        public void Close()
        {
            base.Clear();
        }
    }
}
