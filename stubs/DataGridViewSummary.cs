// Stand-in for the DataGridViewSummary control of an outside library, which is not part of these
// sources: a DataGridView with a summary row at its foot that shows, under each column named in
// SummaryColumns, the total of that column's visible rows. Own code, written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DataHelper.DataGridViewSummary
{
	public class DataGridViewSummary : DataGridView
	{
		readonly Panel summaryRow = new Panel();
		string[] summaryColumns;
		int summaryRowSpace;

		public DataGridViewSummary()
		{
			summaryRow.BackColor = SystemColors.Info;
			summaryRow.Height = RowTemplate.Height;
			summaryRow.Paint += PaintSummaryRow;
			Controls.Add(summaryRow);
			DataBindingComplete += delegate { RefreshSummary(); };
			RowsAdded += delegate { RefreshSummary(); };
			RowsRemoved += delegate { RefreshSummary(); };
			CellValueChanged += delegate { RefreshSummary(); };
			Scroll += delegate { summaryRow.Invalidate(); };
			ColumnWidthChanged += delegate { summaryRow.Invalidate(); };
			// Placed by hand: Mono lays out no docked control inside a grid.
			Layout += delegate { PlaceSummaryRow(); };
			Resize += delegate { PlaceSummaryRow(); };
		}

		// At the grid's foot, under the rows, across its width.
		void PlaceSummaryRow()
		{
			summaryRow.SetBounds(0, ClientSize.Height - summaryRow.Height, ClientSize.Width, summaryRow.Height);
		}

		public string[] SummaryColumns
		{
			get { return summaryColumns; }
			set { summaryColumns = value; RefreshSummary(); }
		}

		public bool DisplaySumRowHeader { get; set; }
		public string SumRowHeaderText { get; set; }
		public bool SumRowHeaderTextBold { get; set; }

		public Color SummaryRowBackColor
		{
			get { return summaryRow.BackColor; }
			set { summaryRow.BackColor = value; }
		}

		public int SummaryRowSpace
		{
			get { return summaryRowSpace; }
			set { summaryRowSpace = value; summaryRow.Height = RowTemplate.Height + value; PlaceSummaryRow(); }
		}

		public bool SummaryRowVisible
		{
			get { return summaryRow.Visible; }
			set { summaryRow.Visible = value; }
		}

		bool IsSummed(DataGridViewColumn column)
		{
			if (summaryColumns == null) return false;
			foreach (string name in summaryColumns)
				if (name == column.Name || name == column.DataPropertyName) return true;
			return false;
		}

		// Repaints the summary row, which adds up the summed columns over the rows shown.
		public void RefreshSummary()
		{
			summaryRow.Invalidate();
		}

		decimal Total(DataGridViewColumn column)
		{
			decimal total = 0;
			foreach (DataGridViewRow row in Rows)
			{
				if (row.IsNewRow || !row.Visible) continue;
				object value = row.Cells[column.Index].Value;
				decimal number;
				if (value != null && value != DBNull.Value
					&& decimal.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out number))
					total += number;
			}
			return total;
		}

		void PaintSummaryRow(object sender, PaintEventArgs e)
		{
			int height = summaryRow.Height - summaryRowSpace;
			if (RowHeadersVisible && DisplaySumRowHeader && !string.IsNullOrEmpty(SumRowHeaderText))
			{
				using (var font = new Font(Font, SumRowHeaderTextBold ? FontStyle.Bold : FontStyle.Regular))
					TextRenderer.DrawText(e.Graphics, SumRowHeaderText, font, new Rectangle(0, summaryRowSpace, RowHeadersWidth, height),
						ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			}
			foreach (DataGridViewColumn column in Columns)
			{
				if (!column.Visible || !IsSummed(column)) continue;
				Rectangle cell = GetColumnDisplayRectangle(column.Index, false);
				if (cell.Width == 0) continue;
				string text = Total(column).ToString(column.DefaultCellStyle.Format, CultureInfo.CurrentCulture);
				TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(cell.Left, summaryRowSpace, cell.Width - 2, height),
					ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
			}
		}
	}
}
