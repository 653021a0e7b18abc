/*
 * Static one-line wrappers that take untyped object arguments, cast them to the WinForms,
 * resource, configuration or application type they need, and forward a single call or property
 * set. Arguments arrive as object, so a wrong type shows up as an InvalidCastException at the
 * cast. The wrappers from GetCalendarLeapMonth through ApplyControlLayout are marked NoInlining.
 * Most of them build a form's layout: suspend layout, set control, tool strip and form properties,
 * add items and handlers, then resume and perform layout. The rest show dialogs, copy files, start
 * processes, show or hide the MDI workspace's child windows, and turn lunisolar year, month and
 * day numbers into Chinese names.
 */
namespace IxneRen
{
    public partial class FormContainer : FormBase
    {
        /// <summary>
        /// Calendar.GetLeapMonth returns zero when the year has no leap month, otherwise that
        /// month's number (1 to 13); the argument must be a System.Globalization.Calendar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCalendarLeapMonth(object calendar, int year)
        {
            return ((System.Globalization.Calendar)calendar).GetLeapMonth(year);
        }
        /// <summary>
        /// Forwards to GetLunisolarYear further down and returns its string typed as object;
        /// ToLunisolarMonth and ToLunisolarDay do the same for the month and day helpers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToLunisolarYear(int year)
        {
            return GetLunisolarYear(year);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToLunisolarMonth(int month)
        {
            return GetLunisolarMonth(month);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToLunisolarDay(int day)
        {
            return GetLunisolarDay(day);
        }
        /// <summary>
        /// The argument must be a string[]; string.Concat joins the elements in order and treats
        /// null elements as empty strings, so {"a", null, "b"} gives "ab".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object parts)
        {
            return string.Concat((string[])parts);
        }
        /// <summary>
        /// The result comes straight from DatabaseMigrator.ExecuteUpdateScripts, so each call runs
        /// that method again rather than reading a stored value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAvailable()
        {
            return DatabaseUpdater.DatabaseMigrator.ExecuteUpdateScripts();
        }
        /// <summary>
        /// Application.ExecutablePath is the full path of the running executable, file name
        /// included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExecutablePath()
        {
            return System.Windows.Forms.Application.ExecutablePath;
        }
        /// <summary>
        /// The whole body is one call to AppMaintenance.KillCurrentProcess; what happens is decided
        /// there, not by this method's name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunInitialization()
        {
            StartupMaintenance.AppMaintenance.KillCurrentProcess();
        }
        /// <summary>
        /// The argument must derive from FormQueryInputBase; GetQueryEndDate below reads the other
        /// end of the same range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetQueryStartDate(object form)
        {
            return ((FormQueryInputBase)form).GetStartDate();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetQueryEndDate(object form)
        {
            return ((FormQueryInputBase)form).GetEndDate();
        }
        /// <summary>
        /// Calls WxApi.DogWatchingAsyn and returns without waiting on or keeping anything it
        /// returns; the argument must be an Integration.WxApi.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartWatching(object api)
        {
            ((Integration.WxApi)api).DogWatchingAsyn();
        }
        /// <summary>
        /// Pairs with ToType below: an int token becomes a RuntimeTypeHandle here, and
        /// Type.GetTypeFromHandle then turns that handle into a System.Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return App.Metadata.MetadataResolver.ResolveTypeHandle(token);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type ToType(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }
        /// <summary>
        /// SuspendLayout holds back layout until a matching ResumeLayout, and calls nest. This
        /// wrapper and SuspendLayoutOfControl do the same thing, as do ResumeControlLayout14 and
        /// ReleaseControlLayout, and PerformControlLayout and ApplyControlLayout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout8(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendLayoutOfControl(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }
        /// <summary>
        /// Child controls that have no font of their own take the font set here on their parent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object font)
        {
            ((System.Windows.Forms.Control)control).Font = (System.Drawing.Font)font;
        }
        /// <summary>
        /// AddRange appends the items in array order; the second argument must be a
        /// ToolStripItem[], and a null array throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object collection, object items)
        {
            ((System.Windows.Forms.ToolStripItemCollection)collection).AddRange((System.Windows.Forms.ToolStripItem[])items);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object control, System.Drawing.Point location)
        {
            ((System.Windows.Forms.Control)control).Location = location;
        }
        /// <summary>
        /// Same body as SetFormName further down: both set Control.Name on any control, not only on
        /// forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName13(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, System.Drawing.Size size)
        {
            ((System.Windows.Forms.Control)control).Size = size;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object control, int tabIndex)
        {
            ((System.Windows.Forms.Control)control).TabIndex = tabIndex;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText6(object control, object text)
        {
            ((System.Windows.Forms.Control)control).Text = (string)text;
        }
        /// <summary>
        /// Returns the menu item's DropDownItems collection as object, ready to be passed to
        /// AddToolStripItems to fill a submenu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object item)
        {
            return ((System.Windows.Forms.ToolStripDropDownItem)item).DropDownItems;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object item, object name)
        {
            ((System.Windows.Forms.ToolStripItem)item).Name = (string)name;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemSize(object item, System.Drawing.Size size)
        {
            ((System.Windows.Forms.ToolStripItem)item).Size = size;
        }
        /// <summary>
        /// Each call adds one more subscription, so wiring the same handler twice runs it twice per
        /// click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClick(object item, object handler)
        {
            ((System.Windows.Forms.ToolStripItem)item).Click += (System.EventHandler)handler;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemToolTip(object item, object toolTip)
        {
            ((System.Windows.Forms.ToolStripItem)item).ToolTipText = (string)toolTip;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripGripStyle(object toolStrip, System.Windows.Forms.ToolStripGripStyle gripStyle)
        {
            ((System.Windows.Forms.ToolStrip)toolStrip).GripStyle = gripStyle;
        }
        /// <summary>
        /// The tips set through SetToolStripItemToolTip only appear when this is true on the owning
        /// strip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripShowItemToolTips(object toolStrip, bool show)
        {
            ((System.Windows.Forms.ToolStrip)toolStrip).ShowItemToolTips = show;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemDisplayStyle(object item, System.Windows.Forms.ToolStripItemDisplayStyle displayStyle)
        {
            ((System.Windows.Forms.ToolStripItem)item).DisplayStyle = displayStyle;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemFont(object item, object font)
        {
            ((System.Windows.Forms.ToolStripItem)item).Font = (System.Drawing.Font)font;
        }
        /// <summary>
        /// ResourceManager.GetObject returns null for a name it lacks, and SetToolStripItemImage
        /// then sets a null image, so the item shows no picture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name)
        {
            return ((System.Resources.ResourceManager)resources).GetObject((string)name);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemImage(object item, object image)
        {
            ((System.Windows.Forms.ToolStripItem)item).Image = (System.Drawing.Image)image;
        }
        /// <summary>
        /// Passed to SetToolStripItemTransparentColor so that pixels of exactly this color in an
        /// item's image are drawn transparent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetMagentaColor()
        {
            return System.Drawing.Color.Magenta;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemTransparentColor(object item, System.Drawing.Color color)
        {
            ((System.Windows.Forms.ToolStripItem)item).ImageTransparentColor = color;
        }
        /// <summary>
        /// SystemColors.Control follows the user's system color scheme instead of a fixed RGB
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetControlColor()
        {
            return System.Drawing.SystemColors.Control;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemBackColor(object item, System.Drawing.Color color)
        {
            ((System.Windows.Forms.ToolStripItem)item).BackColor = color;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStatusLabelBorderSides(object label, System.Windows.Forms.ToolStripStatusLabelBorderSides borderSides)
        {
            ((System.Windows.Forms.ToolStripStatusLabel)label).BorderSides = borderSides;
        }
        /// <summary>
        /// With Spring true, a status label stretches to take up the StatusStrip's free width,
        /// which pushes the labels after it to the far end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStatusLabelSpring(object label, bool spring)
        {
            ((System.Windows.Forms.ToolStripStatusLabel)label).Spring = spring;
        }
        /// <summary>
        /// The handler fires only while the timer is enabled; SetTimerEnabled further down switches
        /// that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTimerTickHandler(object timer, object handler)
        {
            ((System.Windows.Forms.Timer)timer).Tick += (System.EventHandler)handler;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode18(object control, System.Windows.Forms.AutoScaleMode mode)
        {
            ((System.Windows.Forms.ContainerControl)control).AutoScaleMode = mode;
        }
        /// <summary>
        /// ClientSize excludes the border and title bar, so the whole window comes out larger than
        /// the size given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object form, System.Drawing.Size size)
        {
            ((System.Windows.Forms.Form)form).ClientSize = size;
        }
        /// <summary>
        /// Returns the Controls collection as object so that AddControlToCollection can add a child
        /// to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlCollection(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlToCollection(object collection, object control)
        {
            ((System.Windows.Forms.Control.ControlCollection)collection).Add((System.Windows.Forms.Control)control);
        }
        /// <summary>
        /// A form set as MDI container can host child forms in its client area, as the FormChild
        /// windows handled further down are hosted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormIsMdiContainer(object form, bool isMdiContainer)
        {
            ((System.Windows.Forms.Form)form).IsMdiContainer = isMdiContainer;
        }
        /// <summary>
        /// MainMenuStrip is the strip that MDI child menus merge into and that keyboard menu
        /// activation uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormMainMenuStrip(object form, object menuStrip)
        {
            ((System.Windows.Forms.Form)form).MainMenuStrip = (System.Windows.Forms.MenuStrip)menuStrip;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormMargin(object form, System.Windows.Forms.Padding margin)
        {
            ((System.Windows.Forms.Form)form).Margin = margin;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }
        /// <summary>
        /// StartPosition takes effect when the form is first shown, so it must be set before Show
        /// or ShowDialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object form, System.Windows.Forms.FormStartPosition position)
        {
            ((System.Windows.Forms.Form)form).StartPosition = position;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormWindowState(object form, System.Windows.Forms.FormWindowState state)
        {
            ((System.Windows.Forms.Form)form).WindowState = state;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosedHandler(object form, object handler)
        {
            ((System.Windows.Forms.Form)form).FormClosed += (System.Windows.Forms.FormClosedEventHandler)handler;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormLoadHandler(object form, object handler)
        {
            ((System.Windows.Forms.Form)form).Load += (System.EventHandler)handler;
        }
        /// <summary>
        /// With performLayout true, pending layout requests run as soon as the suspend count drops
        /// to zero; with false they wait for a later PerformLayout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout14(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReleaseControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }
            /// <summary>
            /// Shows a modal box with only an OK button and drops the result.
            /// </summary>
            internal static void ShowMessage(object text, object caption)
        {
            System.Windows.Forms.MessageBox.Show((string)text, (string)caption);
        }
        /// <summary>
        /// ShowDialog blocks the caller until the form closes.
        /// </summary>
        internal static void ShowModal(object form)
        {
            ((System.Windows.Forms.Form)form).ShowDialog();
        }
        /// <summary>
        /// Reads the FormDialog's own Acted flag, not DialogResult, so it means something only
        /// after ShowModal has returned, and only for FormDialog forms.
        /// </summary>
        internal static bool IsDialogOk(object form)
        {
            return ((FormDialog)form).Acted;
        }
        /// <summary>
        /// Returns the button the user pressed, from the set chosen by buttons.
        /// </summary>
        internal static System.Windows.Forms.DialogResult AskUser(object text, object caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return System.Windows.Forms.MessageBox.Show((string)text, (string)caption, buttons);
        }
        /// <summary>
        /// The book's name, from its settings.
        /// </summary>
        internal static object GetSourceName(object book)
        {
            // The settings key is fetched from Resources.StringTable by number instead of being
            // written here, so renaming the setting means changing that table entry.
            return ((Configuration.ConfigDictionaryProvider)book).GetSettings()[Resources.StringTable.Get(49362)];
        }
        internal static System.DateTime GetNow()
        {
            // DateTime.Now is local time, so values follow the machine's time zone and
            // daylight-saving changes.
            return System.DateTime.Now;
        }
        internal static void CopyFile(object source, object destination, bool overwrite)
        {
            // With overwrite false, File.Copy throws IOException when the destination already
            // exists; with true, it replaces it.
            System.IO.File.Copy((string)source, (string)destination, overwrite);
        }
        /// <summary>
        /// The book's file.
        /// </summary>
        internal static object GetSourcePath(object book)
        {
            return ((Configuration.ConfigDictionaryProvider)book).GetDatabasePath();
        }
        /// <summary>
        /// The Process object that Process.Start returns is dropped, so the caller can neither wait
        /// on nor stop what it started.
        /// </summary>
        internal static void StartProcess(object path)
        {
            System.Diagnostics.Process.Start((string)path);
        }
        /// <summary>
        /// The child windows are made once at the start and only hidden when closed, so a shown one
        /// is open.
        /// </summary>
        internal static bool IsFormOpen(object form)
        {
            // A minimized window is still Visible, so it also counts as open.
            return ((System.Windows.Forms.Form)form).Visible;
        }
        /// <summary>
        /// Hides every child window but the one given; null hides them all.
        /// </summary>
        internal static void PrepareWorkspace(object keep)
        {
            // The foreach casts each element of OpenForms to FormChild, so any entry of another
            // type throws InvalidCastException.
            foreach (FormChild child in MdiWorkspace.WorkspaceLauncher.OpenForms)
            {
                // != compares references here, so only that exact instance stays visible; a null
                // keep matches none of them.
                if (child != keep)
                    child.Hide();
            }
        }
        /// <summary>
        /// Show alone makes a hidden child visible; Activate then brings it to the front and gives
        /// it focus, which also handles a child that is already visible behind others.
        /// </summary>
        internal static void ShowChildForm(object form)
        {
            ((System.Windows.Forms.Form)form).Show();
            ((System.Windows.Forms.Form)form).Activate();
        }
        internal static void SetTimerEnabled(object timer, bool enabled)
        {
            ((System.Windows.Forms.Timer)timer).Enabled = enabled;
        }
        /// <summary>
        /// Disposing the container disposes every component added to it, such as timers and tool
        /// strips, so none of them can be used afterwards.
        /// </summary>
        internal static void DisposeContainer(object container)
        {
            ((System.ComponentModel.IContainer)container).Dispose();
        }
        /// <summary>
        /// The names of a lunisolar year (its stem and branch), month and day.
        /// </summary>
        internal static object GetLunisolarYear(int year)
        {
            // Subtracting 4 makes year 4 start the sixty-year cycle at 甲子. For 2024: (2024 - 4) %
            // 60 = 40, 40 % 10 = 0 gives 甲, 40 % 12 = 4 gives 辰, so the result is 甲辰年. Years below
            // 4 give a negative remainder, and indexing with it throws IndexOutOfRangeException.
            int cycle = (year - 4) % 60;
            // ToString on the first char is needed: without it, char + char would add the two code
            // points as integers instead of joining text.
            return "甲乙丙丁戊己庚辛壬癸"[cycle % 10].ToString() + "子丑寅卯辰巳午未申酉戌亥"[cycle % 12] + "年";
        }
        internal static object GetLunisolarMonth(int month)
        {
            // month runs 1 to 12: 1 gives 正月, 11 gives 冬月 and 12 gives 腊月. Any value outside that
            // range indexes outside the string and throws.
            return "正二三四五六七八九十冬腊"[month - 1] + "月";
        }
        internal static object GetLunisolarDay(int day)
        {
            // The prefix is picked by day / 10: days 1–9 take 初, 11–19 take 十, 21–29 take 廿.
            string[] tens = { "初", "十", "廿", "三" };
            // Index 0 is 十, so a day ending in 0 would otherwise get a trailing 十; the three
            // checks below handle those days first.
            string digits = "十一二三四五六七八九";
            // Without this check, day 10 would take tens[1] + digits[0] and come out as 十十.
            if (day == 10)
                return "初十";
            // Likewise, day 20 would come out as 廿十 instead of 二十.
            if (day == 20)
                return "二十";
            if (day == 30)
                return "三十";
            // For example, 5 gives 初五, 15 gives 十五 and 23 gives 廿三. Day 0 gives 初十, and any day of
            // 40 or more indexes past tens and throws.
            return tens[day / 10] + digits[day % 10];
        }
    }
}
