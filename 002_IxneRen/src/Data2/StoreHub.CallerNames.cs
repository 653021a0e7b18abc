using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Data2
{
    /// <summary>
    /// The store hub under the name that DatabaseMigrator creates and the screens use; its body is
    /// the class's other part. The members below are names that callers use for members of
    /// that body.
    /// </summary>
    partial class StoreHub
    {
        public IxneRen.CatInfo CurrentCat
        {
            get { return GetSiteCategories(); }
        }

        /// <summary>
        /// The names of the trading units, which the unit book offers in its search box.
        /// </summary>
        public List<string> GetPanel()
        {
            List<string> names = new List<string>();
            foreach (DataRow row in GetSettingTable().Rows)
                names.Add(row[Resources.StringTable.Get(16532)].ToString());
            return names;
        }

        public BindingSource GetNewsItemBindings()
        {
            return GetItemBindings();
        }

        public DataTable GetDirections()
        {
            return GetSettingTable();
        }

        public BindingSource GetPaymentMethods()
        {
            return CreateTagBindings();
        }

        public DateTime GetClosingDate(string id)
        {
            return GetSettingDate(id);
        }

        public bool IsPrintEnabled(string id)
        {
            return IsSettingEnabled(id);
        }

        public DataRow GetRow(string id)
        {
            return GetSettingRow(id);
        }

        public void SetReceipt(string id, bool value)
        {
            SetSettingEnabled(id, value);
        }
    }
}
