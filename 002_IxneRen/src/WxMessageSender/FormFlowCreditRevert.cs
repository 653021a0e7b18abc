/*
 * Exposes Windows Forms operations as static helpers that take their targets as plain object. Each
 * helper casts its arguments to the expected control, collection, event-args or delegate type,
 * then reads one value, sets one property, subscribes one handler or makes one call. The helpers
 * hold no state and do not depend on each other, so a caller can build a form step by step through
 * them: suspend layout and begin initialization, set properties and add children, then resume
 * layout and end initialization. An argument of the wrong runtime type fails at its cast with an
 * InvalidCastException.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataHelper.DataGridViewSummary;

namespace WxMessageSender
{
	public partial class FormFlowCreditRevert : FormDialog
	{
		/// <summary>
		/// NoInlining keeps this and every other helper as a real call that the JIT does not fold
		/// into its caller. The row collection indexer throws ArgumentOutOfRangeException when
		/// index is negative or not below the row count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridRow(object rows, int index)
		{
			return ((DataGridViewRowCollection)rows)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetRowHeight(object row)
		{
			// Height is in pixels, so it can be summed across rows and compared with a mouse Y
			// value read through GetMouseY.
			return ((DataGridViewRow)row).Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetGridRowCount(object grid)
		{
			// RowCount includes the trailing new-row placeholder while AllowUserToAddRows is true,
			// so a grid with 3 data rows reports 4 in that state. After
			// SetAllowUserToAddRows(grid, false) it reports 3.
			return ((DataGridView)grid).RowCount;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseY(object args)
		{
			// Y is measured from the top of the client area of the control that raised the mouse
			// event, not from the screen.
			return ((MouseEventArgs)args).Y;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Guid CreateGuid()
		{
			// Each call yields a fresh random Guid, so two calls do not return the same value in
			// practice.
			return Guid.NewGuid();
		}

		/// <summary>
		/// Forwards to the form's own method and returns nothing. The argument must be a
		/// FormCashClass instance or the cast fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearContinueCheck(object form)
		{
			((FormCashClass)form).UncheckContinueBox();
		}

		/// <summary>
		/// Returns whatever GetCreatedID yields, typed as object, so callers cast it back
		/// themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCreatedId(object form)
		{
			return ((FormCashClass)form).GetCreatedID();
		}

		/// <summary>
		/// Suspending stops layout from running after each property change. The suspension lasts
		/// until a matching ResumeLayout through ResumeControlLayout or ResumeLayoutWithPending.
		/// Suspend calls nest, so each one needs its own resume.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// BeginInit must be balanced by EndInitialize on the same component, with that component's
		/// property setters in between, so the component can apply dependent settings together at
		/// EndInit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginInitialize(object component)
		{
			((ISupportInitialize)component).BeginInit();
		}

		/// <summary>
		/// Makes the same SuspendLayout call as SuspendControlLayout, so the two are
		/// interchangeable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendLayoutForUpdate(object control)
		{
			((Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLocation(object control, System.Drawing.Point value)
		{
			((Control)control).Location = value;
		}

		/// <summary>
		/// Same assignment as SetFormName. The value must be a string or null, since any other type
		/// fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object value)
		{
			((Control)control).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSize(object control, System.Drawing.Size value)
		{
			((Control)control).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabIndex(object control, int value)
		{
			((Control)control).TabIndex = value;
		}

		/// <summary>
		/// The cast to ButtonBase accepts buttons, check boxes and radio buttons alike.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseVisualStyleBackColor(object button, bool value)
		{
			((ButtonBase)button).UseVisualStyleBackColor = value;
		}

		/// <summary>
		/// Adding the same handler twice subscribes it twice, so it then runs twice per click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClickHandler(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoSize(object control, bool value)
		{
			((Control)control).AutoSize = value;
		}

		/// <summary>
		/// AutoSizeMode takes effect only when AutoSize is true, which SetAutoSize controls.
		/// GrowAndShrink lets the panel shrink to fit its contents, while GrowOnly never goes below
		/// its set Size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPanelAutoSizeMode(object panel, AutoSizeMode value)
		{
			((Panel)panel).AutoSizeMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPanelBorderStyle(object panel, BorderStyle value)
		{
			((Panel)panel).BorderStyle = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDock(object control, DockStyle value)
		{
			((Control)control).Dock = value;
		}

		/// <summary>
		/// ColumnCount and the styles added through AddColumnStyle are set separately, and the
		/// panel does not create styles to match the count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnCount(object panel, int value)
		{
			((TableLayoutPanel)panel).ColumnCount = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnStyles(object panel)
		{
			return ((TableLayoutPanel)panel).ColumnStyles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddColumnStyle(object styles, object style)
		{
			// Returns the zero-based index of the new style in the collection; for example, the
			// first style added to an empty panel returns 0.
			return ((TableLayoutColumnStyleCollection)styles).Add((ColumnStyle)style);
		}

		/// <summary>
		/// The order is column then row, so AddControlAt(controls, box, 1, 0) puts the control in
		/// the second column of the first row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControlAt(object controls, object control, int column, int row)
		{
			((TableLayoutControlCollection)controls).Add((Control)control, column, row);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowCount(object panel, int value)
		{
			((TableLayoutPanel)panel).RowCount = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowStyles(object panel)
		{
			return ((TableLayoutPanel)panel).RowStyles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddRowStyle(object styles, object style)
		{
			return ((TableLayoutRowStyleCollection)styles).Add((RowStyle)style);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFont(object control, object value)
		{
			((Control)control).Font = (System.Drawing.Font)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRadioTabStop(object radio, bool value)
		{
			((RadioButton)radio).TabStop = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImeMode(object control, ImeMode value)
		{
			((Control)control).ImeMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextBoxReadOnly(object textBox, bool value)
		{
			((TextBoxBase)textBox).ReadOnly = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabStop(object control, bool value)
		{
			((Control)control).TabStop = value;
		}

		/// <summary>
		/// Casts to TextBox rather than TextBoxBase, so unlike SetTextBoxReadOnly it rejects other
		/// TextBoxBase types such as RichTextBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextAlign(object textBox, HorizontalAlignment value)
		{
			((TextBox)textBox).TextAlign = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowUserToAddRows(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToAddRows = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowUserToDeleteRows(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToDeleteRows = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode value)
		{
			((DataGridView)grid).ColumnHeadersHeightSizeMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContextMenuStrip(object control, object value)
		{
			((Control)control).ContextMenuStrip = (ContextMenuStrip)value;
		}

		/// <summary>
		/// This and the other DataGridViewSummary helpers need the grid to be that type.
		/// SetSummaryScrollBars also casts to DataGridViewSummary, so a plain DataGridView fails
		/// there even though it has a ScrollBars property.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDisplaySumRowHeader(object grid, bool value)
		{
			((DataGridViewSummary)grid).DisplaySumRowHeader = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridReadOnly(object grid, bool value)
		{
			((DataGridView)grid).ReadOnly = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSummaryScrollBars(object grid, ScrollBars value)
		{
			((DataGridViewSummary)grid).ScrollBars = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color MakeColorFromRgb(int red, int green, int blue)
		{
			// The alpha channel is fixed at 255, so MakeColorFromRgb(240, 240, 240) gives an
			// opaque light gray. Any component outside 0 to 255 throws ArgumentException.
			return System.Drawing.Color.FromArgb(red, green, blue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSummaryRowBackColor(object grid, System.Drawing.Color value)
		{
			((DataGridViewSummary)grid).SummaryRowBackColor = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSummaryRowSpace(object grid, int value)
		{
			((DataGridViewSummary)grid).SummaryRowSpace = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSummaryRowVisible(object grid, bool value)
		{
			((DataGridViewSummary)grid).SummaryRowVisible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSumRowHeaderText(object grid, object value)
		{
			((DataGridViewSummary)grid).SumRowHeaderText = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSumRowHeaderTextBold(object grid, bool value)
		{
			((DataGridViewSummary)grid).SumRowHeaderTextBold = value;
		}

		/// <summary>
		/// CellMouseDoubleClick reports the clicked cell's row and column indexes. The
		/// MouseDoubleClick handler added below receives only client coordinates, whose Y value
		/// GetMouseY reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCellMouseDoubleClickHandler(object grid, object handler)
		{
			((DataGridView)grid).CellMouseDoubleClick += (DataGridViewCellMouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseDoubleClickHandler(object control, object handler)
		{
			((Control)control).MouseDoubleClick += (MouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object strip)
		{
			return ((ToolStrip)strip).Items;
		}

		/// <summary>
		/// range must be an actual ToolStripItem array. An object array that holds ToolStripItems
		/// still fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object items, object range)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemName(object item, object value)
		{
			((ToolStripItem)item).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemSize(object item, System.Drawing.Size value)
		{
			((ToolStripItem)item).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemText(object item, object value)
		{
			((ToolStripItem)item).Text = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddItemClickHandler(object item, object handler)
		{
			((ToolStripItem)item).Click += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetVisible(object control, bool value)
		{
			((Control)control).Visible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTextChangedHandler(object control, object handler)
		{
			((Control)control).TextChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCheckedChangedHandler(object checkBox, object handler)
		{
			((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGroupBoxTabStop(object groupBox, bool value)
		{
			((GroupBox)groupBox).TabStop = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDropDownStyle(object comboBox, ComboBoxStyle value)
		{
			((ComboBox)comboBox).DropDownStyle = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormattingEnabled(object listControl, bool value)
		{
			((ListControl)listControl).FormattingEnabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboItems(object comboBox)
		{
			return ((ComboBox)comboBox).Items;
		}

		/// <summary>
		/// AddRange appends after any existing items, so calling it twice with the same array lists
		/// each entry twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddComboItems(object items, object range)
		{
			((ComboBox.ObjectCollection)items).AddRange((object[])range);
		}

		/// <summary>
		/// AcceptsReturn only affects a text box whose Multiline is true. A single-line box does
		/// not insert a line break on Enter either way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAcceptsReturn(object textBox, bool value)
		{
			((TextBox)textBox).AcceptsReturn = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAcceptsTab(object textBox, bool value)
		{
			((TextBoxBase)textBox).AcceptsTab = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMultiline(object textBox, bool value)
		{
			((TextBoxBase)textBox).Multiline = value;
		}

		/// <summary>
		/// The custom format string is shown only once SetPickerFormat sets
		/// DateTimePickerFormat.Custom. With other formats it is stored but not displayed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCustomFormat(object picker, object value)
		{
			((DateTimePicker)picker).CustomFormat = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerFormat(object picker, DateTimePickerFormat value)
		{
			((DateTimePicker)picker).Format = value;
		}

		/// <summary>
		/// Takes ContainerControl, so it works for forms and user controls alike.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleMode(object container, AutoScaleMode value)
		{
			((ContainerControl)container).AutoScaleMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClientSize(object form, System.Drawing.Size value)
		{
			((Form)form).ClientSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormName(object control, object value)
		{
			((Control)control).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddLoadHandler(object form, object handler)
		{
			((Form)form).Load += (EventHandler)handler;
		}

		/// <summary>
		/// With performLayout true, layout requests queued during the suspension run now. With
		/// false, layout is only re-enabled and runs at the next request, which
		/// PerformControlLayout can force.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// Ends the initialization phase that BeginInitialize started on the same object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndInitialize(object component)
		{
			((ISupportInitialize)component).EndInit();
		}

		/// <summary>
		/// Makes the same ResumeLayout call as ResumeControlLayout, so the pending-layout behaviour
		/// depends only on the performLayout argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeLayoutWithPending(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}
	}
}
