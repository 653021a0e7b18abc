// Stand-in for the RowMergeView control of an outside library, which is not part of these sources:
// a DataGridView that draws runs of equal values in the columns named in MergeColumnNames as one
// cell, and a second header line that spans groups of columns (AddSpanHeader). Own code, written
// from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public class RowMergeView : DataGridView
{
	readonly Dictionary<int, KeyValuePair<int, string>> spans = new Dictionary<int, KeyValuePair<int, string>>();
	readonly Dictionary<int, int> spanCounts = new Dictionary<int, int>();
	List<string> mergeColumnNames = new List<string>();

	public RowMergeView()
	{
		MergeColumnHeaderBackColor = SystemColors.Control;
		Scroll += delegate { Invalidate(); };
	}

	public List<string> MergeColumnNames
	{
		get { return mergeColumnNames; }
		set { mergeColumnNames = value ?? new List<string>(); }
	}

	public Color MergeColumnHeaderBackColor { get; set; }

	// Columns first .. first+count-1 share a header line above their own headers that reads text.
	public void AddSpanHeader(int first, int count, string text)
	{
		for (int i = first; i < first + count; i++)
			spans[i] = new KeyValuePair<int, string>(first, text);
		spanCounts[first] = count;
		Invalidate();
	}

	public void ClearSpanInfo()
	{
		spans.Clear();
		spanCounts.Clear();
		Invalidate();
	}

	// True when the cell shows the same value as the one above it in a merged column.
	internal bool SameAsAbove(int column, int row)
	{
		return row > 0 && row < Rows.Count && Equals(Rows[row].Cells[column].Value, Rows[row - 1].Cells[column].Value);
	}

	protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
	{
		if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && mergeColumnNames.Contains(Columns[e.ColumnIndex].Name))
		{
			PaintMergedCell(e);
			return;
		}
		if (e.RowIndex == -1 && e.ColumnIndex >= 0 && spans.ContainsKey(e.ColumnIndex))
		{
			PaintSpanHeader(e);
			return;
		}
		base.OnCellPainting(e);
	}

	void PaintMergedCell(DataGridViewCellPaintingEventArgs e)
	{
		Rectangle r = e.CellBounds;
		bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
		using (var back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
			e.Graphics.FillRectangle(back, r);
		using (var grid = new Pen(GridColor))
		{
			e.Graphics.DrawLine(grid, r.Right - 1, r.Top, r.Right - 1, r.Bottom);
			if (!SameAsAbove(e.ColumnIndex, e.RowIndex + 1))
				e.Graphics.DrawLine(grid, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
		}
		if (!SameAsAbove(e.ColumnIndex, e.RowIndex))
			TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, r,
				selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
		e.Handled = true;
	}

	void PaintSpanHeader(DataGridViewCellPaintingEventArgs e)
	{
		Rectangle r = e.CellBounds;
		int first = spans[e.ColumnIndex].Key;
		Rectangle top = new Rectangle(r.Left, r.Top, r.Width, r.Height / 2);
		Rectangle bottom = new Rectangle(r.Left, r.Top + r.Height / 2, r.Width, r.Height - r.Height / 2);
		Rectangle whole = Rectangle.Empty;
		int count;
		spanCounts.TryGetValue(first, out count);
		for (int i = first; i < first + count && i < Columns.Count; i++)
		{
			if (!Columns[i].Visible) continue;
			Rectangle c = GetCellDisplayRectangle(i, -1, false);
			if (c.Width == 0) continue;
			c = new Rectangle(c.Left, r.Top, c.Width, r.Height / 2);
			whole = whole.IsEmpty ? c : Rectangle.Union(whole, c);
		}
		using (var back = new SolidBrush(MergeColumnHeaderBackColor))
			e.Graphics.FillRectangle(back, r);
		using (var grid = new Pen(GridColor))
		{
			e.Graphics.DrawLine(grid, r.Left, bottom.Top, r.Right, bottom.Top);
			e.Graphics.DrawLine(grid, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
			e.Graphics.DrawLine(grid, r.Right - 1, bottom.Top, r.Right - 1, r.Bottom);
			if (whole.IsEmpty || r.Right >= whole.Right)
				e.Graphics.DrawLine(grid, r.Right - 1, r.Top, r.Right - 1, bottom.Top);
		}
		if (!whole.IsEmpty)
		{
			Region clip = e.Graphics.Clip;
			e.Graphics.SetClip(top);
			TextRenderer.DrawText(e.Graphics, spans[e.ColumnIndex].Value, e.CellStyle.Font, whole, e.CellStyle.ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			e.Graphics.Clip = clip;
		}
		TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, bottom, e.CellStyle.ForeColor,
			TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		e.Handled = true;
	}
}
