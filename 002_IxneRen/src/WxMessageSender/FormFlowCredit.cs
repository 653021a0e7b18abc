/*
 * Static helpers that each take a control or component typed as object, cast it to one Windows
 * Forms type, and do exactly one thing: set a property, subscribe an event handler, call a layout
 * or initialization method, or read a value. The collection getters return their collections as
 * object so the result can be fed straight into the matching add helper: GetChildControls into
 * AddChildControl, GetToolStripItems into AddToolStripItems, and GetComboBoxItems into
 * AddComboBoxItems. The layout helpers work in pairs. SuspendLayout and BeginInit go before a
 * batch of property changes, and ResumeLayout, EndInit and PerformLayout go after it. No helper
 * keeps state. If the object has the wrong runtime type the cast throws InvalidCastException, and
 * a null target throws NullReferenceException when the member is used. Every helper is marked
 * NoInlining, so the JIT keeps each one as a separate call.
 */
namespace WxMessageSender {
    using DataHelper.DataGridViewSummary;
    using Newtonsoft.Json;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class FormFlowCredit : FormDialog {
        /// <summary>
        /// RowCount includes the placeholder new row while AllowUserToAddRows is true. For example,
        /// 3 data rows give 4, and the same grid gives 3 after SetAllowUserToAddRows(false).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetRowCount(object e) {
            return ((System.Windows.Forms.DataGridView)(e)).RowCount;
        }
        /// <summary>
        /// The argument must be the MouseEventArgs, not the control. Y is in pixels from the top of
        /// the client area of the control that raised the event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object e) {
            return ((System.Windows.Forms.MouseEventArgs)(e)).Y;
        }
        /// <summary>
        /// Suspensions nest, and layout stays off until each one is balanced by ResumeControlLayout
        /// or ResumeContainerLayout on the same control. Until then, changes to size, location or
        /// children don't each trigger a layout pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object e) {
            ((System.Windows.Forms.Control)(e)).SuspendLayout();
        }
        /// <summary>
        /// A component such as a DataGridView defers applying or validating some property values
        /// until EndInitialize is called on the same object. A BeginInit with no matching EndInit
        /// leaves the component in initialization mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object e) {
            ((System.ComponentModel.ISupportInitialize)(e)).BeginInit();
        }
        /// <summary>
        /// Has the same body as SuspendControlLayout, so either helper accepts any Control, and
        /// either resume helper can balance it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendContainerLayout(object e) {
            ((System.Windows.Forms.Control)(e)).SuspendLayout();
        }
        /// <summary>
        /// The location is in the parent's client coordinates, or in screen coordinates for a
        /// top-level form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object e, System.Drawing.Point m) {
            ((System.Windows.Forms.Control)(e)).Location = m;
        }
        /// <summary>
        /// The string cast throws InvalidCastException if m is any other non-null type. The name is
        /// the key that ControlCollection lookups by key use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object e, object m) {
            ((System.Windows.Forms.Control)(e)).Name = ((string)(m));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object e, System.Drawing.Size m) {
            ((System.Windows.Forms.Control)(e)).Size = m;
        }
        /// <summary>
        /// TabIndex orders focus only among siblings in the same parent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object e, int m) {
            ((System.Windows.Forms.Control)(e)).TabIndex = m;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object e, bool m) {
            ((System.Windows.Forms.ButtonBase)(e)).UseVisualStyleBackColor = m;
        }
        /// <summary>
        /// Uses +=, so registering the same handler twice makes it run twice per click. The cast
        /// requires m to be an EventHandler or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlClickHandler(object e, object m) {
            ((System.Windows.Forms.Control)(e)).Click += ((System.EventHandler)(m));
        }
        /// <summary>
        /// With AutoSize on, a Label or CheckBox resizes itself to fit its text, which can override
        /// a size set earlier through SetControlSize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlAutoSize(object e, bool m) {
            ((System.Windows.Forms.Control)(e)).AutoSize = m;
        }
        /// <summary>
        /// The cast requires a CheckBox, so a RadioButton fails here even though it also has a
        /// CheckedChanged event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object e, object m) {
            ((System.Windows.Forms.CheckBox)(e)).CheckedChanged += ((System.EventHandler)(m));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object e, bool m) {
            ((System.Windows.Forms.ListControl)(e)).FormattingEnabled = m;
        }
        /// <summary>
        /// DropDownList lets the user pick only from the listed items, while DropDown also allows
        /// typed text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDropDownStyle(object e, System.Windows.Forms.ComboBoxStyle m) {
            ((System.Windows.Forms.ComboBox)(e)).DropDownStyle = m;
        }
        /// <summary>
        /// The event fires whenever SelectedValue changes, including selections made from code, so
        /// the handler can run while the form is being set up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSelectedValueChangedHandler(object e, object m) {
            ((System.Windows.Forms.ListControl)(e)).SelectedValueChanged += ((System.EventHandler)(m));
        }
        /// <summary>
        /// CustomFormat is used only while Format is DateTimePickerFormat.Custom, so this helper is
        /// paired with SetDateTimePickerFormat, in either order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCustomFormat(object e, object m) {
            ((System.Windows.Forms.DateTimePicker)(e)).CustomFormat = ((string)(m));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDateTimePickerFormat(object e, System.Windows.Forms.DateTimePickerFormat m) {
            ((System.Windows.Forms.DateTimePicker)(e)).Format = m;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object e) {
            return ((System.Windows.Forms.ToolStrip)(e)).Items;
        }
        /// <summary>
        /// Array covariance lets an array of ToolStripMenuItem pass the ToolStripItem[] cast. Items
        /// are appended in array order, and that order is their order on the strip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object e, object m) {
            ((System.Windows.Forms.ToolStripItemCollection)(e)).AddRange(((System.Windows.Forms.ToolStripItem[])(m)));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object e, object m) {
            ((System.Windows.Forms.ToolStripItem)(e)).Name = ((string)(m));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemSize(object e, System.Drawing.Size m) {
            ((System.Windows.Forms.ToolStripItem)(e)).Size = m;
        }
        /// <summary>
        /// For a ToolStripMenuItem, an ampersand in the text marks the character after it as the
        /// access key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object e, object m) {
            ((System.Windows.Forms.ToolStripItem)(e)).Text = ((string)(m));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClickHandler(object e, object m) {
            ((System.Windows.Forms.ToolStripItem)(e)).Click += ((System.EventHandler)(m));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object e) {
            return ((System.Windows.Forms.Control)(e)).Controls;
        }
        /// <summary>
        /// If the control already belongs to another parent, adding it here moves it out of that
        /// parent's collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object e, object m) {
            ((System.Windows.Forms.Control.ControlCollection)(e)).Add(((System.Windows.Forms.Control)(m)));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object e, bool m) {
            ((System.Windows.Forms.GroupBox)(e)).TabStop = m;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComboBoxItems(object e) {
            return ((System.Windows.Forms.ComboBox)(e)).Items;
        }
        /// <summary>
        /// A string[] passes the object[] cast through array covariance. New items go after
        /// existing ones, so with 2 items present, adding 3 puts them at indexes 2 to 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddComboBoxItems(object e, object m) {
            ((System.Windows.Forms.ComboBox.ObjectCollection)(e)).AddRange(((object[])(m)));
        }
        /// <summary>
        /// The cast requires a TextBox, whereas SetAcceptsTab takes any TextBoxBase. AcceptsReturn
        /// matters only for a multiline box; without it, Enter activates the form's AcceptButton.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAcceptsReturn(object e, bool m) {
            ((System.Windows.Forms.TextBox)(e)).AcceptsReturn = m;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAcceptsTab(object e, bool m) {
            ((System.Windows.Forms.TextBoxBase)(e)).AcceptsTab = m;
        }
        /// <summary>
        /// A single-line TextBox takes its height from its font, so a taller size only shows once
        /// Multiline is true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMultiline(object e, bool m) {
            ((System.Windows.Forms.TextBoxBase)(e)).Multiline = m;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object e, bool m) {
            ((System.Windows.Forms.Control)(e)).Visible = m;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImeMode(object e, System.Windows.Forms.ImeMode m) {
            ((System.Windows.Forms.Control)(e)).ImeMode = m;
        }
        /// <summary>
        /// A read-only text box still allows selecting and copying, and code can still change its
        /// Text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReadOnlyText(object e, bool m) {
            ((System.Windows.Forms.TextBoxBase)(e)).ReadOnly = m;
        }
        /// <summary>
        /// TabStop false takes the control out of the Tab key sequence but keeps its TabIndex
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTabStop(object e, bool m) {
            ((System.Windows.Forms.Control)(e)).TabStop = m;
        }
        /// <summary>
        /// The cast requires a TextBox, unlike the TextBoxBase helpers beside it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextAlign(object e, System.Windows.Forms.HorizontalAlignment m) {
            ((System.Windows.Forms.TextBox)(e)).TextAlign = m;
        }
        /// <summary>
        /// TextChanged also fires when Text is assigned from code, not only when the user types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTextChangedHandler(object e, object m) {
            ((System.Windows.Forms.Control)(e)).TextChanged += ((System.EventHandler)(m));
        }
        /// <summary>
        /// Turning this off removes the placeholder row that GetRowCount would otherwise count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object e, bool m) {
            ((System.Windows.Forms.DataGridView)(e)).AllowUserToAddRows = m;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToDeleteRows(object e, bool m) {
            ((System.Windows.Forms.DataGridView)(e)).AllowUserToDeleteRows = m;
        }
        /// <summary>
        /// AutoSize makes the header height follow the header content. The other modes let the user
        /// resize the headers or keep them at a fixed height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersHeightSizeMode(object e, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode m) {
            ((System.Windows.Forms.DataGridView)(e)).ColumnHeadersHeightSizeMode = m;
        }
        /// <summary>
        /// Passing null for m removes any context menu from the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetContextMenuStrip(object e, object m) {
            ((System.Windows.Forms.Control)(e)).ContextMenuStrip = ((System.Windows.Forms.ContextMenuStrip)(m));
        }
        /// <summary>
        /// This helper and the other DataGridViewSummary setters below pass the value through
        /// unchanged. A plain DataGridView fails their cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDisplaySumRowHeader(object e, bool value) {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)(e)).DisplaySumRowHeader = value;
        }
        /// <summary>
        /// A docked control takes its size along the docked edges from its parent, which overrides
        /// an earlier SetControlSize in those directions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDock(object e, System.Windows.Forms.DockStyle m) {
            ((System.Windows.Forms.Control)(e)).Dock = m;
        }
        /// <summary>
        /// When the grid's ReadOnly is true, users can't edit any cell, whatever the column
        /// settings are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridReadOnly(object e, bool m) {
            ((System.Windows.Forms.DataGridView)(e)).ReadOnly = m;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSummaryScrollBars(object e, System.Windows.Forms.ScrollBars value) {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)(e)).ScrollBars = value;
        }
        /// <summary>
        /// Color.FromArgb with three arguments gives an opaque color with alpha 255. Each component
        /// must be between 0 and 255 or ArgumentException is thrown, so MakeColor(255, 255, 224)
        /// gives ARGB 0xFFFFFFE0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color MakeColor(int e, int m, int o) {
            return System.Drawing.Color.FromArgb(e, m, o);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSummaryRowBackColor(object e, System.Drawing.Color value) {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)(e)).SummaryRowBackColor = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSummaryRowSpace(object e, int value) {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)(e)).SummaryRowSpace = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSummaryRowVisible(object e, bool value) {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)(e)).SummaryRowVisible = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSumRowHeaderText(object e, object m) {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)(e)).SumRowHeaderText = ((string)(m));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSumRowHeaderTextBold(object e, bool value) {
            ((DataHelper.DataGridViewSummary.DataGridViewSummary)(e)).SumRowHeaderTextBold = value;
        }
        /// <summary>
        /// The cell event args carry RowIndex and ColumnIndex, and RowIndex is -1 when the column
        /// header is double-clicked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellMouseDoubleClickHandler(object e, object m) {
            ((System.Windows.Forms.DataGridView)(e)).CellMouseDoubleClick += ((System.Windows.Forms.DataGridViewCellMouseEventHandler)(m));
        }
        /// <summary>
        /// On a DataGridView, a double click on a cell raises both this event and
        /// CellMouseDoubleClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMouseDoubleClickHandler(object e, object m) {
            ((System.Windows.Forms.Control)(e)).MouseDoubleClick += ((System.Windows.Forms.MouseEventHandler)(m));
        }
        /// <summary>
        /// A child that has no Font of its own inherits its parent's font, so setting it on a
        /// container changes every child that doesn't override it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object e, object m) {
            ((System.Windows.Forms.Control)(e)).Font = ((System.Drawing.Font)(m));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRadioButtonTabStop(object e, bool m) {
            ((System.Windows.Forms.RadioButton)(e)).TabStop = m;
        }
        /// <summary>
        /// The cast requires a ContainerControl, which a Form is. Font mode rescales child sizes
        /// when the system font differs from the design font.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object e, System.Windows.Forms.AutoScaleMode m) {
            ((System.Windows.Forms.ContainerControl)(e)).AutoScaleMode = m;
        }
        /// <summary>
        /// ClientSize excludes the borders and title bar, so the form's outer Size ends up larger
        /// than this value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object e, System.Drawing.Size m) {
            ((System.Windows.Forms.Form)(e)).ClientSize = m;
        }
        /// <summary>
        /// Has the same body as SetControlName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object e, object m) {
            ((System.Windows.Forms.Control)(e)).Name = ((string)(m));
        }
        /// <summary>
        /// Load fires once, before the form is shown for the first time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormLoadHandler(object e, object m) {
            ((System.Windows.Forms.Form)(e)).Load += ((System.EventHandler)(m));
        }
        /// <summary>
        /// Passing true applies pending layout at once. Passing false leaves it for a later
        /// PerformControlLayout call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object e, bool m) {
            ((System.Windows.Forms.Control)(e)).ResumeLayout(m);
        }
        /// <summary>
        /// Forces a layout pass now, which is what runs layout after ResumeControlLayout(e, false).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object e) {
            ((System.Windows.Forms.Control)(e)).PerformLayout();
        }
        /// <summary>
        /// Balances BeginInitialize on the same object and applies the values that were deferred
        /// since then.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object e) {
            ((System.ComponentModel.ISupportInitialize)(e)).EndInit();
        }
        /// <summary>
        /// Has the same body as ResumeControlLayout, so it can balance either suspend helper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeContainerLayout(object e, bool m) {
            ((System.Windows.Forms.Control)(e)).ResumeLayout(m);
        }
        /// <summary>
        /// Has the same body as PerformControlLayout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformContainerLayout(object e) {
            ((System.Windows.Forms.Control)(e)).PerformLayout();
        }
    }
}
