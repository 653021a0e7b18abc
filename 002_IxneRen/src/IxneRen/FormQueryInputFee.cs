/*
 * Builds a tree of checkable items and, on selection, imports fees for the checked items over the
 * chosen date range, showing progress on the form's bar. On load, OrganizeTree fills the tree
 * before CheckGivenOptions runs. DoSelect then walks from node 0, the single root that
 * OrganizeTree always creates, and collects the checked leaves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRen
{
	public class FormQueryInputFee : FormQueryInputBase
	{
		private System.ComponentModel.IContainer components;

		public FormQueryInputFee()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clears and rebuilds the whole tree each call. Each item node uses user_id as its key and
		/// user_name as its text.
		/// </summary>
		private System.Windows.Forms.TreeNode OrganizeTree()
		{
			this.triStateTreeViewUnit.Nodes.Clear();
			System.Windows.Forms.TreeNode result = this.triStateTreeViewUnit.Nodes.Add("ÿûìñö");
			// When the source is not ready, items sit directly under the root. Otherwise each
			// category gets a node holding only the items whose category column matches its name.
			if (!DatabaseUpdater.DatabaseMigrator.BookFile.IsSourceReady())
			{
				foreach (System.Data.DataRow dataRow in DatabaseUpdater.DatabaseMigrator.Stores.GetItemTable().Rows)
				{
					string name = dataRow["user_name"].ToString();
					string id = dataRow["user_id"].ToString();
					result.Nodes.Add(id, name);
				}
			}
			else
			{
				foreach (string category in DatabaseUpdater.DatabaseMigrator.Stores.GetNewsCategoryNames())
				{
					System.Windows.Forms.TreeNode categoryNode = result.Nodes.Add(category);
					foreach (System.Data.DataRow itemRow in DatabaseUpdater.DatabaseMigrator.Stores.GetItemTable().Rows)
					{
						string itemName = itemRow["user_name"].ToString();
						string itemId = itemRow["user_id"].ToString();
						if (itemRow["ï؜̓"].ToString() == category)
						{
							categoryNode.Nodes.Add(itemId, itemName);
						}
					}
					categoryNode.Expand();
				}
			}
			result.Expand();
			return result;
		}

		private void GetTicked(System.Windows.Forms.TreeNode itemNode)
		{
			foreach (System.Windows.Forms.TreeNode treeNode in itemNode.Nodes)
			{
				// Only checked branches are descended. A checked node with children is a group, so
				// only checked leaves reach selectedItems. A repeated id overwrites the earlier
				// entry.
				if (!treeNode.Checked)
				{
					continue;
				}
				if (treeNode.Nodes.Count != 0)
				{
					this.GetTicked(treeNode);
				}
				else
				{
					this.selectedItems[treeNode.Name] = treeNode.Text;
				}
			}
		}

		protected override void DoSelect()
		{
			// Cleared so that choices from a previous selection don't carry into this import.
			this.selectedItems.Clear();
			this.GetTicked(this.triStateTreeViewUnit.Nodes[0]);
			DatabaseUpdater.DatabaseMigrator.FeeBook.Import(this.GetStartDate(), this.GetEndDate(), new System.Collections.Generic.List<string>(this.selectedItems.Keys), this.progressBar1);
		}

		private void FormQueryInput_Load(object sender, System.EventArgs e)
		{
			this.OrganizeTree();
			this.CheckGivenOptions();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			this.triStateTreeViewUnit.LineColor = System.Drawing.Color.Black;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(504, 557);
			this.Name = Resources.StringTable.GetString(100350);
			this.Text = Resources.StringTable.GetString(68750);
			this.Load += new System.EventHandler(this.FormQueryInput_Load);
			this.ResumeLayout(false);
		}
	}
}
