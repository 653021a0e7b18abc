// Stand-in for the TriStateTreeView control of an outside library, which is not part of these
// sources: a check-box tree in which ticking a node ticks or clears its whole subtree, and a parent
// is ticked when all its children are. Own code, written from its callers.
using System.Windows.Forms;

namespace My.Examples.UserControls
{
	public class TriStateTreeView : TreeView
	{
		bool propagating;

		public TriStateTreeView()
		{
			CheckBoxes = true;
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			if (!propagating)
			{
				propagating = true;
				try
				{
					SetSubtree(e.Node, e.Node.Checked);
					for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
						parent.Checked = AllChecked(parent);
				}
				finally { propagating = false; }
			}
			base.OnAfterCheck(e);
		}

		static void SetSubtree(TreeNode node, bool value)
		{
			foreach (TreeNode child in node.Nodes)
			{
				child.Checked = value;
				SetSubtree(child, value);
			}
		}

		static bool AllChecked(TreeNode node)
		{
			foreach (TreeNode child in node.Nodes)
				if (!child.Checked) return false;
			return true;
		}
	}
}
