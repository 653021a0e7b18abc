using Resources;

namespace Categories
{
    /// <summary>
    /// The book file: one SQLite file with the book's settings. DatabaseMigrator opens it as
    /// YArhMslnBbad11LbURA.CategoryItem and reads it under this name and as
    /// Configuration.ConfigDictionaryProvider; all three are this one object.
    /// </summary>
    class CategoryItem : Configuration.ConfigDictionaryProvider
    {
        public CategoryItem(string path) : base(path)
        {
        }

        /// <summary>
        /// Decimal format of quantities, from the book's number of quantity decimals.
        /// </summary>
        public string GetFormat()
        {
            return DecimalsFormat(GetSettings()[StringTable.Get(49402)]);
        }

        /// <summary>
        /// Decimal format of unit prices, from the book's number of price decimals.
        /// </summary>
        public string GetPriceFormat()
        {
            return DecimalsFormat(GetSettings()[StringTable.Get(49374)]);
        }

        /// <summary>
        /// The goods column whose unit value prices the stock: the book's page mode setting holds
        /// the column name (FormBookParams writes one of two column names there).
        /// </summary>
        public string GetColumnName()
        {
            return GetSettings()[StringTable.Get(48842)];
        }

        /// <summary>
        /// The draft setting: while it is on, the cash book keeps its default account.
        /// </summary>
        public bool IsActive()
        {
            return bool.Parse(GetSettings()[StringTable.Get(44874)]);
        }

        /// <summary>
        /// The stock warning setting: goods above their maximum or below their minimum stock are
        /// listed.
        /// </summary>
        public bool IsStockWarningEnabled()
        {
            return bool.Parse(GetSettings()[StringTable.Get(43460)]);
        }

        // The books' category settings (FormBookParams writes them): while one is on, that book's
        // lists, queries and exports group their rows by category. Callers read them under these
        // names: the cash book's (IsEnabled is also read by the fee, stock and flow queries, and
        // reads the cash setting), the fee book's, the stock book's and the flow book's.
        public bool IsEnabled() { return Flag(42454); }
        public bool IsReady() { return Flag(42454); }
        public bool j73HFxOZP3() { return Flag(42454); }
        public bool IsSourceReady() { return Flag(42636); }
        public bool HasPendingData() { return Flag(49446); }
        public bool IsChecked() { return Flag(49426); }
        public bool jOrHNvp08l() { return Flag(49426); }

        bool Flag(int id)
        {
            return bool.Parse(GetSettings()[StringTable.Get(id)]);
        }

        // The names that FormBase's column formats and its checks of typed values use for the two
        // formats.
        public string QuanFmt() { return GetFormat(); }
        public string QuanCheckFmt() { return GetFormat(); }
        public string PriceFmt() { return GetPriceFormat(); }
        public string PriceCheckFmt() { return GetPriceFormat(); }
        public string e8jHMkUKAr() { return GetPriceFormat(); }

        static string DecimalsFormat(string decimals)
        {
            int count = int.Parse(decimals);
            return count == 0 ? "0" : "0." + new string('0', count);
        }
    }
}

namespace YArhMslnBbad11LbURA
{
    class CategoryItem : Categories.CategoryItem
    {
        public CategoryItem(string path) : base(path)
        {
        }
    }
}
