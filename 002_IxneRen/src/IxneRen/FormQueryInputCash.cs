/*
 * Lets the user check tag items in a tree and sums payments for them over a date range. On load
 * the tree is rebuilt, grouped under category nodes when the book file is ready and flat
 * otherwise, with each leaf's Name holding the tag code and its Text the screen name. DoSelect
 * gathers the checked leaves' codes and passes them, the start and end dates and the progress bar
 * to the cash book's pay-sum query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Accounting;
using Catalog;
using Data2;
using DatabaseUpdater;
using CategoryItem = Categories.CategoryItem;

namespace IxneRen
{

    public class FormQueryInputCash : FormQueryInputBase
    {
        private System.ComponentModel.IContainer components;

        public FormQueryInputCash()
        {
            InitializeComponent();
        }

        private void FormQueryInputCash_Load(object sender, EventArgs e)
        {
            PopulateTreeView();
            CheckGivenOptions();
        }

        /// <summary>
        /// 按照名称种类增加树结构
        /// </summary>
        /// <returns></returns>
        private TreeNode PopulateTreeView()
        {
            triStateTreeViewUnit.Nodes.Clear();
            TreeNode rootNode = triStateTreeViewUnit.Nodes.Add("全部种类");
            if (DatabaseMigrator.BookFile.IsReady())
            {
                foreach (string name in DatabaseMigrator.Stores.GetBlogCategoryNames())
                {
                    TreeNode node = rootNode.Nodes.Add(name);
                    // The whole tag table is scanned again for each category, so a tag is added
                    // under every category whose name equals its "name" column.
                    foreach (DataRow row in DatabaseMigrator.Stores.GetTagTable().Rows)
                    {
                        if (row["name"].ToString() == name)
                        {
                            node.Nodes.Add((row["code"]).ToString(), (row["screenName"]).ToString());
                        }
                    }
                    node.Expand();
                }
            }
            else
            {
                foreach (DataRow row in DatabaseMigrator.Stores.GetTagTable().Rows)
                {
                    rootNode.Nodes.Add((row["code"]).ToString(), (row["screenName"]).ToString());
                }
            }
            rootNode.Expand();
            return rootNode;
        }

        /// <summary>
        /// 获取哪些项目被选择
        /// </summary>
        /// <param name="treeNode"></param>
        private void GetSelectedItemsInTree(TreeNode treeNode)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                string unitKey = (string)node.Name; ;
                string unitValue = (string)node.Text;

                if (node.Checked)
                {
                    // Only checked nodes are entered, so leaves under an unchecked parent are not
                    // collected, and a checked parent adds its checked leaves rather than itself.
                    // A code seen twice overwrites the same entry.
                    if (node.Nodes.Count == 0)
                    {
                        selectedItems[unitKey] = unitValue;
                    }
                    else
                    {
                        GetSelectedItemsInTree(node);
                    }
                }

            }
        }

        protected override void DoSelect() //显示已经选择符合要求的总数额
        {
            // Clearing first keeps codes from an earlier selection out of this query.
            this.selectedItems.Clear();
            // Nodes[0] is the "全部种类" root created in PopulateTreeView.
            this.GetSelectedItemsInTree(this.triStateTreeViewUnit.Nodes[0]);
            DatabaseMigrator.CashBook.FinClmPara_GetPaySum(GetStartDate(), GetEndDate(), new List<string>(this.selectedItems.Keys), this.progressBar1);
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this branch is
            // skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // triStateTreeViewUnit
            // 
            this.triStateTreeViewUnit.LineColor = Color.Black;
            // 
            // FormQueryInputCash
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(504, 557);
            this.Name = "FormQueryInputCash";
            this.Text = "FormQueryInputCash";
            this.Load += new EventHandler(this.FormQueryInputCash_Load);
            this.ResumeLayout(false);
        }
    }
}
