// Stand-in for the TriStateTreeView control of an outside library, which is not part of these
// sources: a check-box tree in which ticking a node ticks or clears its whole subtree, and each
// parent follows its children: ticked when all are, clear when none is, and partly ticked when they
// are mixed. A partly ticked parent stays Checked, so that code which walks the ticked nodes reaches
// its ticked children, and its box shows a square instead of a tick. Own code, written from its
// callers.
using System.Drawing;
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

		// Checked when the node and its whole subtree are ticked, Indeterminate when only part of
		// the subtree is, Unchecked when none of it is.
		public CheckState GetCheckState(TreeNode node)
		{
			if (node.Nodes.Count == 0)
				return node.Checked ? CheckState.Checked : CheckState.Unchecked;
			bool any = false, all = true;
			foreach (TreeNode child in node.Nodes)
			{
				CheckState state = GetCheckState(child);
				any |= state != CheckState.Unchecked;
				all &= state == CheckState.Checked;
			}
			return all ? CheckState.Checked : any ? CheckState.Indeterminate : CheckState.Unchecked;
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
						parent.Checked = GetCheckState(parent) != CheckState.Unchecked;
				}
				finally { propagating = false; }
				Invalidate();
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

		// Draws a square in the box of each shown node whose children are mixed.
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (TreeNode node = TopNode; node != null; node = node.NextVisibleNode)
			{
				if (node.Nodes.Count == 0 || GetCheckState(node) != CheckState.Indeterminate)
					continue;
				Rectangle box = new Rectangle(node.Bounds.Left - 15, node.Bounds.Top + (node.Bounds.Height - 13) / 2, 13, 13);
				box.Inflate(-2, -2);
				e.Graphics.FillRectangle(SystemBrushes.Window, box);
				box.Inflate(-2, -2);
				e.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, box);
			}
		}
	}
}
