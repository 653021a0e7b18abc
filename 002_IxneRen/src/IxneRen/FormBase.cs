/*
 * Provides a base WinForms form with a fixed size, colour and centred start position, plus static
 * helpers that other screens call to check input, style grids, locate Outlook and check dates
 * against a closing date. Most validators follow one pattern: trim the control's text, parse it as
 * a decimal, reject values outside the allowed range, then focus the control, show a message from
 * I18N and return false, so a caller can chain checks and stop at the first false. Precision
 * checks format the parsed value with a format string from DatabaseMigrator and compare the result
 * with the value. The static helpers share no state; only the form instance holds the components
 * container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using DatabaseUpdater;
using StartupMaintenance;

namespace IxneRen
{
    /// <summary>
    /// Derived forms inherit the colour, size and start position set in InitializeComponent, and
    /// can call the static helpers without an instance.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null unless a derived form sets it;
        /// Dispose checks for that.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Builds the form's fixed appearance through InitializeComponent.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public FormBase()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Looks for an Outlook install in two registry places and writes the hit into fullfile
        /// only on success, so the caller's value is left as it was when false is returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool OutlookFound(ref string fullfile)
        {
            bool found = false;
            RegistryKey rk;
            string clsid;
            string subkey;

            // First try: the default value of HKCR\Outlook.Application, cut just before the text
            // "Outlook.exe".
            rk = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application");
            if (rk != null)
            {
                subkey = Convert.ToString(rk.GetValue(""));
                rk.Close();
                int pos = subkey.IndexOf("Outlook.exe");
                // When the replace removes nothing, a value "C:\Office\Outlook.exe" gives the
                // prefix "C:\Office\", GetDirectoryName turns that into "C:\Office", and the
                // trailing backslash is added back below.
                string dir = pos < 0 ? "" : Path.GetDirectoryName(subkey.Substring(0, pos).Replace(I18N.I18NFormBaseTitle, ""));
                if (pos >= 0 && Directory.Exists(dir + @"\"))
                {
                    fullfile = dir + @"\";
                    found = true;
                }
            }
            // The second lookup runs only when the first one found nothing.
            if (found) return found;

            // Fallback: the default value of the CLSID key counts only if it names a file that
            // exists; in that case fullfile holds a file path rather than a directory.
            rk = Registry.LocalMachine.OpenSubKey(@"Software\Classes\CLSID\");
            if (rk != null)
            {
                clsid = Convert.ToString(rk.GetValue(""));
                if (File.Exists(clsid))
                {
                    found = true;
                    fullfile = clsid;
                }
                rk.Close();
            }
            return found;
        }
        /// <summary>
        /// Runs only when the box is checked, and unchecks it when e-mail cannot be used: Outlook
        /// missing, or the unit's settings row has an empty cs02200A1.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void CheckEmail( CheckBox checkBoxEmail, string unitID)
        {
            string info;
            if (checkBoxEmail.Checked == false) return;
            info = "";
            if (OutlookFound(ref info) == false)
            {
                MessageBox.Show(I18N.I18NFormBaseCheckEmail1, I18N.I18NFormBaseCaption);
                checkBoxEmail.Checked = false;
                return;
            }
            // Settings are read per unit; a non-empty cs02200A1 keeps the box checked, with a
            // warning only when no host name is set.
            DataRow rv = DatabaseMigrator.Stores.GetSettingRow(unitID);
            if (rv["cs02200A1"].ToString().Length != 0) 
            {
                if (AppMaintenance.Worker.HasHostName() == false)
                    MessageBox.Show(I18N.I18NFormBaseCheckEmail2, I18N.I18NFormBaseCaption);
                return;
            }
            // With cs02200A1 empty, the message includes the unit's cs02200A2 value.
            string ss = rv["cs02200A2"].ToString();
            MessageBox.Show(I18N.I18NFormBaseCheckEmail3 + ss + I18N.I18NFormBaseCheckEmail4, I18N.I18NFormBaseCaption);
            checkBoxEmail.Checked = false;
        }
        /// <summary>
        /// Right-aligns the column and applies the shared amount format, so every money column
        /// shows the same number of decimals.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetColumnMoneyFmt(DataGridViewColumn col)
        {
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.DefaultCellStyle.Format = DatabaseMigrator.AmountFormat;
        }
        /// <summary>
        /// Same alignment, with the quantity display format from BookFile.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetColumnQuanFmt(DataGridViewColumn col)
        {
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.DefaultCellStyle.Format = DatabaseMigrator.BookFile.QuanFmt();
        }
        /// <summary>
        /// Same alignment, with the price display format from BookFile.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetColumnPriceFmt(DataGridViewColumn col)
        {
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.DefaultCellStyle.Format = DatabaseMigrator.BookFile.PriceFmt();
        }
        /// <summary>
        /// Sets a grid up as a large-font, read-only summary strip: no headers, no scroll bars,
        /// single full-row selection, and columns stretched to fill the width.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetSumDataGridView(DataGridView grid)
        {
            grid.RowsDefaultCellStyle.Font = new Font("新細明體", 15);
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.DefaultCellStyle.SelectionBackColor = Color.Goldenrod;
            // Turning off visual styles lets the header cell styles take effect.
            grid.EnableHeadersVisualStyles = false;
            grid.MultiSelect = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.ColumnHeadersVisible = false;
            grid.ScrollBars = ScrollBars.None;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.AutoGenerateColumns = true;
        }
        /// <summary>
        /// The standard list grid from SetDataGridView, with columns stretched to fill the width.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetFullDataGridView(DataGridView grid)
        {
            SetDataGridView(grid);
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
        /// <summary>
        /// Read-only list grid with one selected full row at a time, vertical scrolling only and
        /// light blue alternating rows and header.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetDataGridView(DataGridView grid)
        {
            grid.RowHeadersVisible = false;
            grid.ScrollBars = ScrollBars.Vertical;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AutoGenerateColumns = true;
            grid.EnableHeadersVisualStyles = false;
            // The alternating rows and the header each get their own style object, so changing one
            // leaves the other as it is.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = Color.LightBlue;
            grid.AlternatingRowsDefaultCellStyle = style;
            DataGridViewCellStyle style1 = new DataGridViewCellStyle();
            style1.BackColor = Color.LightBlue;
            grid.ColumnHeadersDefaultCellStyle = style1;
        }
        /// <summary>
        /// Text made only of spaces counts as empty; on failure the control gets focus before the
        /// message shows, so the user lands on the field.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool TrimNotEmpty(Control ctl, string title)
        {
            if (ctl.Text.Trim().Length == 0) 
            {
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseTitle + title + I18N.I18NFormBaseTrimNotEmpty2, I18N.I18NFormBaseCaption);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks each control in order against the title at the same index and stops at the first
        /// empty one; titles needs at least as many entries as ctls, and an empty array returns
        /// true.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool TrimNotEmpty(Control[] ctls, string[] titles)
        {
            int i, n;
            n = ctls.Length;
            for (i = 0; i < n; i++)
            {
                if (TrimNotEmpty(ctls[i], titles[i]) == false) return false;
            }
            return true;
        }
        /// <summary>
        /// Required money field: emptiness is rejected first, then the same rules as
        /// ValidMoneyWithEmptyOK apply.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool ValidMoneyWithEmptyError(TextBox ctl, string title)
        {
            if (TrimNotEmpty(ctl, title) == false) return false;
            return ValidMoneyWithEmptyOK(ctl, title);
        }
        /// <summary>
        /// Optional money field: blank passes, otherwise the text must parse as a decimal that is
        /// zero or more and has no fraction.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool ValidMoneyWithEmptyOK(TextBox ctl, string title)
        {
            string txt;
            decimal num;

            txt = ctl.Text.Trim();
            if (txt.Length == 0)
            {
                return true;
            }
            // Parsing follows the current culture; any parse failure, overflow included, ends up
            // in the catch.
            try { num = decimal.Parse(txt); }
            catch
            {   ctl.SelectAll();
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseTitle + txt + I18N.I18NFormBaseValidMoneyWithEmptyOK2, I18N.I18NFormBaseCaption);
                return false;
            }
            if (num < (decimal)0.0)
            {
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseValidMoneyWithEmptyOK3, I18N.I18NFormBaseCaption);
                return false;
            }
            // Formatting with "#0" rounds to a whole number, and decimal equality ignores trailing
            // zeros: "12.00" formats to "12" and passes, while "12.5" formats to a different whole
            // number and is rejected.
            if (decimal.Parse(num.ToString("#0")) != num)
            {
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseValidMoneyWithEmptyOK1, I18N.I18NFormBaseCaption);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Required price that must be greater than zero and have no more decimals than
        /// PriceCheckFmt keeps.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool ValidPrice(TextBox ctl, string title)
        {
            string txt;
            decimal num;
            string pricefmt;

            if (TrimNotEmpty(ctl, title) == false) return false;
            txt = ctl.Text.Trim();
            try { num = decimal.Parse(txt); }
            catch { 
                ctl.SelectAll();
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseTitle + txt + I18N.I18NFormBaseValidMoneyWithEmptyOK2, I18N.I18NFormBaseCaption);
                return false;
            }
            if (num <= (decimal)0.0)
            {
                ctl.SelectAll();
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseValidPrice2, I18N.I18NFormBaseCaption);
                return false;
            }
            pricefmt = DatabaseMigrator.BookFile.PriceCheckFmt();
            // When the value has more digits than the format keeps, the text box is rewritten with
            // the formatted value and false is returned, so the user sees the corrected figure and
            // a second check of the same box passes.
            if (decimal.Parse(num.ToString(pricefmt)) != num)
            {
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseValidPrice3 + txt + I18N.I18NFormBaseValidPrice4
                    + num.ToString(pricefmt) + I18N.I18NFormBaseValidPrice6, I18N.I18NFormBaseFormatCaption);
                ctl.Text = num.ToString(pricefmt);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Variant of the money check for input still being typed: empty text and a lone "." return
        /// false with no message, since they can be the start of a number, and the control is not
        /// refocused.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool RealTimeCheckMoney(TextBox ctl, string  tile)
        {
            string text;
            decimal num;

            text = ctl.Text.Trim();
            if (text.Length == 0)
            {
                return false;
            }
            if (text == ".") return false;
            try { num = decimal.Parse(text); }
            catch
            {
                ctl.SelectAll();
                MessageBox.Show(I18N.I18NFormBaseTitle + text + I18N.I18NFormBaseValidMoneyWithEmptyOK2, I18N.I18NFormBaseCaption);
                return false;
            }
            if (num < (decimal)0.0)
            {
                ctl.SelectAll();
                MessageBox.Show(I18N.I18NFormBaseValidMoneyWithEmptyOK3, I18N.I18NFormBaseCaption);
                return false;
            }
            if (decimal.Parse(num.ToString("#0")) != num)
            {
                ctl.SelectAll();
                MessageBox.Show(I18N.I18NFormBaseValidMoneyWithEmptyOK1, I18N.I18NFormBaseCaption);
                return false;
            }
            return true;
        }
        /// <summary>
        /// As-you-type quantity check; empty, "." and zero return false silently, while bad text,
        /// negatives and extra precision show a message.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool RealTimeCheckQuan(TextBox ctl, string title)
        {
            string text;
            decimal num;
            string quanfmt;

            text = ctl.Text.Trim();
            if (text.Length == 0)
            {
                return false;
            }
            if (text == ".") return false;
            try { num = decimal.Parse(text); }
            catch 
            {ctl.SelectAll();
                MessageBox.Show(I18N.I18NFormBaseTitle + text + I18N.I18NFormBaseValidMoneyWithEmptyOK2, I18N.I18NFormBaseCaption);
                return false; }
            // Zero is treated like unfinished input; only negatives get the quantity message
            // below.
            if (num == (decimal)0.0) return false;
            if (num < (decimal)0.0)
            {
                ctl.SelectAll();
                MessageBox.Show(I18N.I18NFormBaseRealTimeCheckQuan, I18N.I18NFormBaseCaption);
                return false;
            }
            // As in ValidPrice, the text is replaced with the value formatted by QuanCheckFmt when
            // digits would be lost.
            quanfmt = DatabaseMigrator.BookFile.QuanCheckFmt();
            if (decimal.Parse(num.ToString(quanfmt)) != num)
            {
                ctl.SelectAll();
                MessageBox.Show(I18N.I18NFormBaseRealTimeCheckQuan2 + text + I18N.I18NFormBaseValidPrice4
                    + num.ToString(quanfmt) + I18N.I18NFormBaseRealTimeCheckQuan3, I18N.I18NFormBaseFormatCaption);
                ctl.Text = num.ToString(quanfmt);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Required quantity: must parse, be greater than zero, and fit QuanCheckFmt, with the same
        /// rewrite-and-fail step as ValidPrice.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool ValidQuan(TextBox ctl, string title)
        {
            string txt;
            decimal num;
            string quanfmt;

            if (TrimNotEmpty(ctl, title) == false) return false;
            txt = ctl.Text.Trim();
            try { num = decimal.Parse(txt); }
            catch 
            {   ctl.SelectAll();
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseTitle + txt + I18N.I18NFormBaseValidMoneyWithEmptyOK2, I18N.I18NFormBaseCaption);
                return false; }
            if (num <= (decimal)0.0)
            {
                ctl.SelectAll();
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseRealTimeCheckQuan, I18N.I18NFormBaseCaption);
                return false;
            }
            quanfmt = DatabaseMigrator.BookFile.QuanCheckFmt();
            if (decimal.Parse(num.ToString(quanfmt)) != num)
            {
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseRealTimeCheckQuan2 + txt + I18N.I18NFormBaseValidPrice4
                    + num.ToString(quanfmt) + I18N.I18NFormBaseRealTimeCheckQuan3, I18N.I18NFormBaseFormatCaption);
                ctl.Text = num.ToString(quanfmt);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Required decimal that may be zero but not negative; no precision limit is checked.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool ValidNonNegReal(TextBox ctl, string title)
        {
            string txt;
            decimal num=(decimal)0.0;
            if (TrimNotEmpty(ctl, title) == false) return false;
            txt = ctl.Text.Trim();
            try { num = decimal.Parse(txt); }
            catch 
            {ctl.SelectAll();
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseTitle + txt + I18N.I18NFormBaseValidMoneyWithEmptyOK2, I18N.I18NFormBaseCaption);
                return false; }
            if (num <(decimal) 0.0)
            {
                ctl.SelectAll();
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseTitle + title + I18N.I18NFormBaseValidNonNegReal, I18N.I18NFormBaseCaption);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Unlike TrimNotEmpty, text made only of spaces passes here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool NotEmpty(Control ctl, string title)
        {
            if (ctl.Text.Length == 0) 
            {
                ctl.Focus();
                MessageBox.Show(I18N.I18NFormBaseTitle + title + I18N.I18NFormBaseTrimNotEmpty2, I18N.I18NFormBaseCaption);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both boxes must be filled and match exactly, case included; on mismatch focus goes to
        /// the first box.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool ValidPasswd(Control ctl1, Control ctl2)
        {
            if (ctl1.Text.Length == 0)
            {
                ctl1.Focus();
                MessageBox.Show(I18N.I18NFormBaseValidPasswd1, I18N.I18NFormBaseCaption);
                return false;
            }
            if (ctl2.Text.Length == 0)
            {
                ctl2.Focus();
                MessageBox.Show(I18N.I18NFormBaseValidPasswd2, I18N.I18NFormBaseCaption);
                return false;
            }
            if (ctl1.Text != ctl2.Text)
            {
                ctl1.Focus();
                MessageBox.Show(I18N.I18NFormBaseValidPasswd3, I18N.I18NFormBaseCaption);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each control must hold a whole number of zero or more; text that int.Parse rejects, such
        /// as "1.5" or a value beyond the int range, gets the same message as a negative.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool NonNegInt(Control[] ctls, string[] titles)
        {
            int i;
            for (i = 0; i < ctls.Length; i++)
            {
                if (TrimNotEmpty(ctls[i], titles[i]) == false) return false;
                try
                {
                    if (int.Parse(ctls[i].Text) < 0)
                    {
                        ctls[i].Focus();
                        MessageBox.Show(I18N.I18NFormBaseTitle + titles[i] + I18N.I18NFormBaseNonNegInt, I18N.I18NFormBaseCaption);
                        return false;
                    }
                }
                catch { 
                    ctls[i].Focus();
                    MessageBox.Show(I18N.I18NFormBaseTitle + titles[i] + I18N.I18NFormBaseNonNegInt, I18N.I18NFormBaseCaption);
                    return false; }
            }
            return true;
        }
        /// <summary>
        /// Reads the character at index 13 as a digit x and replaces every "90x90" in the ID with
        /// "90(1-x)90", so 0 and 1 swap: a 1 there turns "90190" into "90090". IDs shorter than 14
        /// characters or with a non-digit at that index throw.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string GenPairBizID(string bizID)
        {
            int x = int.Parse(bizID.Substring(13,1));
            int y = 1 - x;
            return bizID.Replace("90" + x + "90", "90" + y + "90");
        }
        /// <summary>
        /// Accepts a date only if it is strictly after the unit's closing date, so a date equal to
        /// the closing date is rejected.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool ValidDate(string unitID, DateTime date)
        {
            DateTime closeDate = DatabaseMigrator.Stores.GetSettingDate(unitID);
            if (date <= closeDate)
            {
                MessageBox.Show(I18N.I18NFormBaseValidDate + closeDate.ToString(DatabaseMigrator.DateFormat) + I18N.I18NFormBaseValidDate2, I18N.I18NFormBaseValidDateCaption);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Disposes the container only on an explicit dispose and only if a derived form created
        /// it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets no automatic scaling, so the 292 by 266 client size stays as given, and opens
        /// centred on the parent.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(292, 266);
            Name = "FormBase";
            BackColor = Color.LightSteelBlue;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "FormBase";
            ResumeLayout(false);
        }
    }
}
