/*
 * Builds a checkable tree of store pages, then turns the checked pages into a report request.
 * LoadTreeView fills the tree from DatabaseMigrator.Stores. When BookFile has pending data, the
 * pages sit four levels under the root; otherwise they sit three levels under it. Each leaf's Name
 * holds a key made by FormatPageKey. When DoSelect runs, it walks the checked nodes, collects
 * those leaf keys into selectedItems and passes them with the date range to StockBook.BuildReport.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using Calculation;
using Data2;
using DatabaseUpdater;

namespace IxneRen
{
    public class FormQueryInputStock : FormQueryInputBase
    {
        private System.ComponentModel.IContainer components;

        public FormQueryInputStock()
        {
            InitializeComponent();
        }

        private void formQueryInputStock_Load(object sender, EventArgs e)
        {
            // LoadTreeView clears and refills the tree, so any node state set before this call
            // would be discarded.
            LoadTreeView();
            CheckGivenOptions();
        }


        /// <summary>
        /// 加载选项树
        /// </summary>
        /// <returns></returns>
        private TreeNode LoadTreeView()
        {
            TreeNode root;

            triStateTreeViewUnit.Nodes.Clear();
            root = triStateTreeViewUnit.Nodes.Add("交易所");

            // With pending data, an extra top level comes from GetPageNames and
            // GetPagesByCategory; otherwise the slugs hang directly under the root. Both paths end
            // with the same tag and range levels.
            if (DatabaseMigrator.BookFile.HasPendingData())
            {
                foreach (string r0 in DatabaseMigrator.Stores.GetPageNames())
                {
                    TreeNode n0 = root.Nodes.Add(r0);

                    foreach (string r1 in DatabaseMigrator.Stores.GetPagesByCategory(r0))
                    {
                        TreeNode n1 = n0.Nodes.Add(r1);

                        foreach (string r2 in DatabaseMigrator.Stores.GetPagesByTag(r1))
                        {
                            TreeNode n2 = n1.Nodes.Add(r2);

                            foreach (string r3 in DatabaseMigrator.Stores.GetPagesByRange(r1, r2))
                            {
                                // The cast throws if Stores is not a StoreHub. The formatted key
                                // becomes the leaf's Name, which later serves as the selection
                                // key, while r3 is shown as its Text.
                                string tname = (string)((StoreHub)DatabaseMigrator.Stores).FormatPageKey(r1, r2, r3);
                                n2.Nodes.Add(tname, r3);
                            }
                        }
                    }
                    n0.Expand();
                }
            }
            else
            {
                foreach (string r1 in DatabaseMigrator.Stores.GetPageSlugs())
                {
                    TreeNode n1 = root.Nodes.Add(r1);

                    foreach (string r2 in DatabaseMigrator.Stores.GetPagesByTag(r1))
                    {
                        TreeNode n2 = n1.Nodes.Add(r2);

                        foreach (string r3 in DatabaseMigrator.Stores.GetPagesByRange(r1, r2))
                        {
                            string tname = (string)((StoreHub)DatabaseMigrator.Stores).FormatPageKey(r1, r2, r3);
                            n2.Nodes.Add(tname, r3);
                        }
                    }
                }
            }
            root.Expand();

            return root;
        }

        /// <summary>
        /// 递归设置子节点
        /// </summary>
        /// <param name="rootNode"></param>
        private void SetChildNodeCheckedState(TreeNode rootNode)
        {
            // Recursion goes down only through checked nodes, so a checked leaf under an unchecked
            // parent is not collected.
            foreach (TreeNode itemNode in rootNode.Nodes)
            {
                if (itemNode.Checked)
                {
                    if (itemNode.Nodes.Count > 0)
                        SetChildNodeCheckedState(itemNode);
                    else if (!string.IsNullOrEmpty(itemNode.Name))
                    {
                        string cate = itemNode.Name;
                        // Joins grandparent, parent and leaf text, e.g. "A.B.C". A repeated key
                        // overwrites the earlier value instead of adding a second entry.
                        string val = itemNode.Parent.Parent.Text + "." + itemNode.Parent.Text + "." + itemNode.Text;
                        selectedItems[cate] = val;
                    }
                }
            }

        }

        protected override void DoSelect()
        {
            // Clearing first keeps a previous selection from leaking into this report.
            selectedItems.Clear();
            SetChildNodeCheckedState(triStateTreeViewUnit.Nodes[0]);

            // Only the keys reach BuildReport; the joined text values are not passed.
            DatabaseMigrator.StockBook.BuildReport(GetStartDate(), GetEndDate(), new List<string>(selectedItems.Keys), progressBar1);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormQueryInputStock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(504, 557);
            this.triStateTreeViewUnit.LineColor = System.Drawing.Color.Black;
            this.Name = "FormQueryInputStock";
            this.Text = "输入/导出条件";
            this.Load += new System.EventHandler(this.formQueryInputStock_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
