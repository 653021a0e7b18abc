// Stand-in for the DataGridViewAutoFilter column-header cell of an outside library, which is not part
// of these sources. The header shows a drop-down mark; a click on it lists the column's distinct
// values, and choosing one filters the grid's bound list (IBindingListView.Filter) on that value,
// together with the other filtered columns. Own code, written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataGridViewAutoFilter
{
	public class DataGridViewAutoFilterColumnHeaderCell : DataGridViewColumnHeaderCell
	{
		const int ButtonWidth = 14;
		string selected;

		public DataGridViewAutoFilterColumnHeaderCell(DataGridViewColumnHeaderCell oldHeaderCell)
		{
			ContextMenuStrip = oldHeaderCell.ContextMenuStrip;
			ErrorText = oldHeaderCell.ErrorText;
			Tag = oldHeaderCell.Tag;
			ToolTipText = oldHeaderCell.ToolTipText;
			Value = oldHeaderCell.Value;
			ValueType = oldHeaderCell.ValueType;
			if (oldHeaderCell.HasStyle) Style = oldHeaderCell.Style;
		}

		public DataGridViewAutoFilterColumnHeaderCell() { }

		// The filter expression of this column, or null when every value is shown.
		public string FilterExpression
		{
			get
			{
				if (selected == null || OwningColumn == null) return null;
				string name = OwningColumn.DataPropertyName;
				if (string.IsNullOrEmpty(name)) return null;
				return "Convert([" + name.Replace("]", "\\]") + "], 'System.String') = '" + selected.Replace("'", "''") + "'";
			}
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			Rectangle button = ButtonBounds(cellBounds);
			int x = button.Left + button.Width / 2, y = button.Top + button.Height / 2;
			Brush brush = selected == null ? SystemBrushes.ControlDarkDark : Brushes.Blue;
			graphics.FillPolygon(brush, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) });
		}

		static Rectangle ButtonBounds(Rectangle cellBounds)
		{
			return new Rectangle(cellBounds.Right - ButtonWidth - 2, cellBounds.Top + 2, ButtonWidth, cellBounds.Height - 4);
		}

		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			if (DataGridView != null && OwningColumn != null && e.Button == MouseButtons.Left)
			{
				Rectangle cell = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
				if (e.X >= cell.Width - ButtonWidth - 2)
				{
					ShowValues(new Point(cell.Left, cell.Bottom));
					return;
				}
			}
			base.OnMouseDown(e);
		}

		IBindingListView BoundList()
		{
			if (DataGridView == null || DataGridView.DataSource == null) return null;
			return ListBindingHelper.GetList(DataGridView.DataSource, DataGridView.DataMember) as IBindingListView;
		}

		// The distinct texts of this column among the rows that the other columns' filters let through.
		internal List<string> DistinctValues()
		{
			var values = new SortedSet<string>(StringComparer.CurrentCulture);
			foreach (DataGridViewRow row in DataGridView.Rows)
			{
				if (row.IsNewRow) continue;
				object v = row.Cells[ColumnIndex].Value;
				values.Add(v == null || v == DBNull.Value ? "" : v.ToString());
			}
			return new List<string>(values);
		}

		void ShowValues(Point location)
		{
			var menu = new ContextMenuStrip();
			menu.Items.Add("(*)").Click += delegate { ApplyFilter(null); };
			foreach (string text in DistinctValues())
			{
				string value = text;
				var item = new ToolStripMenuItem(value) { Checked = value == selected };
				item.Click += delegate { ApplyFilter(value); };
				menu.Items.Add(item);
			}
			menu.Show(DataGridView, location);
		}

		// Filters the bound list on value (null shows all) together with the other auto-filter columns.
		public void ApplyFilter(string value)
		{
			IBindingListView list = BoundList();
			if (list == null || !list.SupportsFiltering) return;
			selected = value;
			var parts = new List<string>();
			foreach (DataGridViewColumn column in DataGridView.Columns)
			{
				var cell = column.HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
				string expression = cell == null ? null : cell.FilterExpression;
				if (expression != null) parts.Add(expression);
			}
			list.Filter = parts.Count == 0 ? null : string.Join(" AND ", parts);
			DataGridView.InvalidateCell(this);
		}
	}
}
