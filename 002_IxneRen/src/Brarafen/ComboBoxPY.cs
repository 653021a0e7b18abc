/*
 * Filters the drop-down list as the user types. On focus it snapshots each item's text and a
 * lowercased string from ChineseToPinYin.GetFirstPinYin. Each text update rebuilds Items from that
 * snapshot, and leaving the control or pressing Escape restores the full list. Filtering reads
 * only the snapshot, so OnEnter must run before any typing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brarafen
{
    public class ComboBoxPY : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// Parallel lists: index i in both refers to the same item, so they are cleared and filled
        /// together.
        /// </summary>
        List<string> allItems;
        List<string> pinYinItems;

        public ComboBoxPY()
            : base()
        {
            allItems = new List<string>();
            pinYinItems = new List<string>();
        }

        protected override void OnEnter(EventArgs e)
        {
            this.allItems.Clear();
            this.pinYinItems.Clear();
            foreach (var item in this.Items)
            {
                var text = item.ToString();
                allItems.Add(text);
                var pinYin = ChineseToPinYin.GetFirstPinYin(text);

                this.pinYinItems.Add(pinYin.ToLower());
            }
            // Built-in autocomplete would compete with the manual filter, and typing needs the
            // DropDown style.
            if (this.AutoCompleteMode != AutoCompleteMode.None)
                this.AutoCompleteMode = AutoCompleteMode.None;
            if (this.DropDownStyle != ComboBoxStyle.DropDown)
                this.DropDownStyle = ComboBoxStyle.DropDown;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.Items.Clear();
            this.Items.AddRange(allItems.ToArray());
            base.OnLeave(e);
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            string typedText = this.Text;
            string search = typedText.ToLower();
            this.Items.Clear();

            for (int i = 0; i < allItems.Count; i++)
            {
                // The search is lowercased, so typing "BJ" searches for "bj" in both the item text
                // and its lowercased pinyin string.
                if (allItems[i].Contains(search) || pinYinItems[i].Contains(search))
                    this.Items.Add(allItems[i]);
            }
            this.DroppedDown = true;
            // Refilling Items can change Text, so this puts back exactly what was typed.
            if (this.Text.Length > typedText.Length)
                this.Text = typedText;
            // Puts the caret just after the typed characters.
            this.Select(search.Length, 1);
            this.Cursor = Cursors.Default;
            base.OnTextUpdate(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // With no matches, Return is swallowed because the method returns before
                // base.OnKeyDown.
                if (this.Items.Count <= 0)
                    return;
                // An exact match raises the selection event; otherwise the first filtered item
                // becomes the text.
                if (this.Items.Contains(this.Text.Trim()))
                    base.OnSelectedIndexChanged(e);
                else
                    this.Text = this.Items[0].ToString();
                this.DroppedDown = false;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.DroppedDown = false;
                this.Items.Clear();
                this.Items.AddRange(allItems.ToArray());
                this.Text = "";
            }
            base.OnKeyDown(e);
        }
    }
}
