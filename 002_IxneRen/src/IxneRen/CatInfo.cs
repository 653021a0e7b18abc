using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace IxneRen
{
    /// <summary>
    /// Base of the category tables of the four books. cats counts the entries of each category,
    /// read from the book when the table is built; a category is listed while it holds entries.
    /// dt holds one row per category and a total row; each book builds and sums it in its own
    /// columns (InitTable, AddDR, RmDR, CalcStat, RenameDR).
    /// </summary>
    abstract class CatInfo
    {
        protected DataTable dt;
        protected Dictionary<string, decimal> cats;
        BindingSource bs;

        /// <summary>
        /// Counts the rows of each category in the book's table of this book.
        /// </summary>
        protected CatInfo(SQLiteConnection connection, string table, string column)
        {
            App.Startup.Initializer.Initialize();
            cats = new Dictionary<string, decimal>();
            using (SQLiteCommand command = connection.CreateCommand())
            {
                command.CommandText = "select " + column + ", count(*) from " + table + " group by " + column;
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        cats[reader[0].ToString()] = reader.GetInt64(1);
                }
            }
            InitTable();
            bs = new BindingSource();
            bs.DataSource = dt;
        }

        public List<string> GetSortedCats()
        {
            List<string> names = new List<string>(cats.Keys);
            names.Sort();
            return names;
        }

        /// <summary>
        /// Counts one more entry; a new category gets its row.
        /// </summary>
        public void Add(string name)
        {
            if (cats.ContainsKey(name))
            {
                cats[name] = cats[name] + 1;
                return;
            }
            cats[name] = 1;
            AddDR(name);
        }

        /// <summary>
        /// Counts one entry less; a category left with none loses its row. False for an unknown
        /// category.
        /// </summary>
        public bool Rm(string name)
        {
            if (!cats.ContainsKey(name))
                return false;
            cats[name] = cats[name] - 1;
            if (cats[name] <= 0)
            {
                cats.Remove(name);
                RmDR(name);
            }
            return true;
        }

        /// <summary>
        /// Moves one entry from one category to another.
        /// </summary>
        public void Change(string oldName, string newName)
        {
            if (oldName == newName)
                return;
            Rm(oldName);
            Add(newName);
        }

        /// <summary>
        /// Renames a category with its count and row. False when the old name is unknown or the
        /// new one is taken.
        /// </summary>
        public bool Rename(string oldName, string newName)
        {
            if (!cats.ContainsKey(oldName) || cats.ContainsKey(newName))
                return false;
            cats[newName] = cats[oldName];
            cats.Remove(oldName);
            return RenameDR(oldName, newName);
        }

        public BindingSource GetBS()
        {
            return bs;
        }

        public void DeInit()
        {
            bs.Dispose();
            bs = null;
            dt.Clear();
            dt = null;
            cats.Clear();
        }

        protected abstract void InitTable();

        protected abstract void AddDR(string name);

        protected abstract void RmDR(string name);

        public abstract void CalcStat();

        public abstract bool RenameDR(string oldName, string newName);
    }
}
