using System;
using Resources;

namespace Categories
{
    /// <summary>
    /// The book file: one SQLite file with the book's settings. DatabaseMigrator opens it and reads
    /// it under this name and as Configuration.ConfigDictionaryProvider; both are this one object.
    /// </summary>
    partial class CategoryItem : Configuration.ConfigDictionaryProvider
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

        /// <summary>
        /// The category switches of the four books (FormBookParams): while one is off, its book
        /// hides its category column and menus and shows only its total row.
        /// </summary>
        public bool HasPermission() { return Flag(42636); }
        public bool CheckFlag() { return Flag(49446); }
        public bool SiteCategoryEnabled { get { return Flag(49426); } }
        public bool GetState() { return SiteCategoryEnabled; }

        /// <summary>
        /// The first of the book's options (FormBookParams), which the goods book reads as the
        /// switch of its stock value columns.
        /// </summary>
        public bool HasRight() { return Flag(48628); }

        /// <summary>
        /// Whether the unit book lists the closed flows (greyed) rather than hiding them.
        /// </summary>
        public bool ShowClosedFlows
        {
            get { return GetSettings().ContainsKey(ShowClosedKey) && bool.Parse(GetSettings()[ShowClosedKey]); }
            set { SetValue(ShowClosedKey, value.ToString()); }
        }

        public void SetEnabled(bool value) { ShowClosedFlows = value; }

        /// <summary>
        /// The day of the book's last export, which the unit book's monthly reminder reads.
        /// </summary>
        public DateTime ExportTime
        {
            get { return GetSettings().ContainsKey(ExportTimeKey) ? DateTime.Parse(GetSettings()[ExportTimeKey]) : DateTime.MinValue; }
        }

        public DateTime GetDate() { return ExportTime; }
        public void Refresh() { Save(); }

        const string ShowClosedKey = "showclosed";
        // The period close (LedgerService.ExportStatement) writes the day under this key.
        static readonly string ExportTimeKey = StringTable.Get(41830);

        // The books' category settings (FormBookParams writes them): while one is on, that book's
        // lists, queries and exports group their rows by category. Callers read them under these
        // names: the cash book's (IsEnabled is also read by the fee, stock and flow queries, and
        // reads the cash setting), the fee book's, the stock book's and the flow book's.
        public bool IsEnabled() { return Flag(42454); }
        public bool IsReady() { return Flag(42454); }
        public bool IsSourceReady() { return Flag(42636); }
        public bool HasPendingData() { return Flag(49446); }
        public bool IsChecked() { return Flag(49426); }
        public bool CanEdit() { return Flag(49426); }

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

        static string DecimalsFormat(string decimals)
        {
            int count = int.Parse(decimals);
            return count == 0 ? "0" : "0." + new string('0', count);
        }
    }
}
