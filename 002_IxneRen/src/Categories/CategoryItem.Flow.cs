using Resources;

namespace Categories
{
    /// <summary>
    /// The book settings that the flow dialogs read: the bill format, the receipts of the cash flows
    /// and the goods fields that the credit lines show.
    /// </summary>
    partial class CategoryItem
    {
        const string JpegKey = "jpeg";

        /// <summary>
        /// Whether bills and statements are made as a JPEG picture rather than as HTML; off until
        /// a dialog first saves the choice.
        /// </summary>
        public bool IsSelected()
        {
            return GetSettings().ContainsKey(JpegKey) && bool.Parse(GetSettings()[JpegKey]);
        }

        public void SetSelected(bool jpeg)
        {
            SetValue(JpegKey, jpeg.ToString());
        }

        /// <summary>
        /// How many days ahead the open receipts count as due; 0 (due from their date) until set.
        /// </summary>
        public int GetReceiptDueDays()
        {
            return GetSettings().ContainsKey("receiptdays") ? int.Parse(GetSettings()["receiptdays"]) : 0;
        }

        /// <summary>
        /// Whether the cash flows may carry receipts; on unless the book turns them off.
        /// </summary>
        public bool AllowCashOut
        {
            get { return !GetSettings().ContainsKey("receipts") || bool.Parse(GetSettings()["receipts"]); }
        }

        /// <summary>
        /// Whether a credit entry's lines show their credit amount (the book's first option).
        /// </summary>
        public bool UidIsEmpty()
        {
            return bool.Parse(GetSettings()[StringTable.Get(48628)]);
        }

        /// <summary>
        /// Whether the book files goods under categories (the goods category setting).
        /// </summary>
        public bool GoodsCategoryEnabled()
        {
            return bool.Parse(GetSettings()[StringTable.Get(49446)]);
        }

        /// <summary>
        /// Whether the goods column that prices the stock is the first one (the page mode
        /// setting), so that a credit line shows it.
        /// </summary>
        public bool UsesFirstPriceColumn()
        {
            return GetColumnName() == StringTable.Get(48862);
        }

        /// <summary>
        /// Whether the goods column that prices the stock is the second one.
        /// </summary>
        public bool UsesSecondPriceColumn()
        {
            return GetColumnName() == StringTable.Get(61412);
        }
    }
}
