using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Resources;

namespace Accounting
{
    /// <summary>
    /// The receipts that cash entries carry (SqliteRowCache.RowCacheStore): a cash-in entry files
    /// a receipt (its item, name, reference, contact, date and picture) under the entry's key, and
    /// a cash-out entry returns an open receipt by linking it to its own key. Returned receipts
    /// are locked.
    /// </summary>
    partial class BalanceCalculator
    {
        SqliteRowCache.RowCacheStore receipts;

        /// <summary>
        /// Whether the cash entry filed or returned a receipt.
        /// </summary>
        public bool HasReceipt(string entry)
        {
            return receipts.ContainsRow(entry);
        }

        /// <summary>
        /// The receipt that the cash entry filed or returned.
        /// </summary>
        public object GetReceipt(string entry)
        {
            return receipts.GetRowName(entry);
        }

        public object GetRecord(string receipt)
        {
            return receipts.GetRow(receipt);
        }

        /// <summary>
        /// A returned receipt is locked: its details no longer change.
        /// </summary>
        public bool IsLocked(string receipt)
        {
            return receipts.IsNameMissing(receipt);
        }

        /// <summary>
        /// The open receipts by their item, for a cash-out entry to return one.
        /// </summary>
        public BindingSource GetItems()
        {
            return new BindingSource(receipts.GetNameMap(), null);
        }

        /// <summary>
        /// The open receipts and the one that the entry returned.
        /// </summary>
        public BindingSource GetItems(string returned)
        {
            Dictionary<string, string> items = new Dictionary<string, string>(receipts.GetNameMap());
            items[returned] = receipts.GetRow(returned)[StringTable.umiMnrVVBZ(41146)].ToString();
            return new BindingSource(items, null);
        }

        public object GetAttachment(string receipt)
        {
            return receipts.GetBlob(receipt);
        }

        /// <summary>
        /// Files a receipt, or writes its details again; returns nothing that callers read.
        /// </summary>
        public void SaveReceipt(Dictionary<string, string> receipt, bool isNew)
        {
            if (isNew)
                receipts.InsertRow2(receipt);
            else
                receipts.UpdateOrderedRow(receipt);
        }

        /// <summary>
        /// Links an open receipt to the cash entry that returns it.
        /// </summary>
        public void ReturnReceipt(Dictionary<string, string> link)
        {
            receipts.UpdateRow2(link);
        }

        public void SetAttachment(string receipt, byte[] picture)
        {
            receipts.SetBlob(receipt, picture);
        }
    }
}
