/*
 * A ComboBox that filters its items either by their text or by the initial letters of each
 * character, as returned by ChineseToPinYin.GetFirstChar. On focus, OnEnter snapshots the current
 * items into parallel lists of texts and initials and picks a mode: the built-in Suggest
 * autocomplete when no item's initials differ from its text, otherwise its own filtering. In the
 * filtering mode, OnTextUpdate replaces Items with the matching subset. OnLeave and the Enter key
 * complete the text to the first match, and OnLeave also flags the list as filtered so the next
 * OnEnter restores the full snapshot. Callers that load a new list should call
 * ItemsChangedFromOutside so that restore does not overwrite it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace WxMessageSender;

public partial class ComboBoxEx : ComboBox
{
    /// <summary>
    /// Full item list captured on entry; it is index-aligned with itemSpells, and OnTextUpdate
    /// relies on that.
    /// </summary>
    private List<string> itemTexts;

    private List<string> itemSpells;

    /// <summary>
    /// Only its Count is read: a non-zero count switches the control into its own filtering mode.
    /// </summary>
    private List<string> pinyinSpells;

    /// <summary>
    /// Set on leave so the next entry knows Items may hold only a filtered subset.
    /// </summary>
    private bool itemsFiltered;

    /// <summary>
    /// Starts true so the first entry takes Items as they are; OnLeave clears it in filtering mode.
    /// </summary>
    private bool itemsChangedFromOutside;

    private bool restoringItems;

    private bool changingMode;

    /// <summary>
    /// Boundary strings for getSpell: entry i and i+1 bracket the characters mapped to letter i, so
    /// 27 entries give 26 ranges.
    /// </summary>
    private static string[] asciiOrderedString;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static ComboBoxEx()
    {
        App.Startup.Initializer.Initialize();
        asciiOrderedString = new string[]
        {
            ResourceStrings.StringTable.umiMnrVVBZ(49666),
            ResourceStrings.StringTable.umiMnrVVBZ(49672),
            ResourceStrings.StringTable.umiMnrVVBZ(49678),
            ResourceStrings.StringTable.umiMnrVVBZ(49684),
            ResourceStrings.StringTable.umiMnrVVBZ(49690),
            ResourceStrings.StringTable.umiMnrVVBZ(49696),
            ResourceStrings.StringTable.umiMnrVVBZ(49702),
            ResourceStrings.StringTable.umiMnrVVBZ(49708),
            ResourceStrings.StringTable.umiMnrVVBZ(49714),
            ResourceStrings.StringTable.umiMnrVVBZ(49714),
            ResourceStrings.StringTable.umiMnrVVBZ(49720),
            ResourceStrings.StringTable.umiMnrVVBZ(49726),
            ResourceStrings.StringTable.umiMnrVVBZ(49732),
            ResourceStrings.StringTable.umiMnrVVBZ(49738),
            ResourceStrings.StringTable.umiMnrVVBZ(49744),
            ResourceStrings.StringTable.umiMnrVVBZ(49750),
            ResourceStrings.StringTable.umiMnrVVBZ(49756),
            ResourceStrings.StringTable.umiMnrVVBZ(49762),
            ResourceStrings.StringTable.umiMnrVVBZ(49768),
            ResourceStrings.StringTable.umiMnrVVBZ(49774),
            ResourceStrings.StringTable.umiMnrVVBZ(49780),
            ResourceStrings.StringTable.umiMnrVVBZ(49780),
            ResourceStrings.StringTable.umiMnrVVBZ(49780),
            ResourceStrings.StringTable.umiMnrVVBZ(49786),
            ResourceStrings.StringTable.umiMnrVVBZ(49792),
            ResourceStrings.StringTable.umiMnrVVBZ(49798),
            ResourceStrings.StringTable.umiMnrVVBZ(49804)
        };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ComboBoxEx()
    {
        itemTexts = new List<string>();
        itemSpells = new List<string>();
        pinyinSpells = new List<string>();
        itemsFiltered = false;
        itemsChangedFromOutside = true;
        restoringItems = false;
        changingMode = false;
        InitializeControl(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnEnter(EventArgs e)
    {
        if (restoringItems)
        {
            base.OnEnter(e);
            return;
        }
        if (changingMode)
        {
            base.OnEnter(e);
            return;
        }
        // Put back the full snapshot before re-reading Items; otherwise the cache would shrink to
        // whatever subset the last filter left.
        if (!itemsChangedFromOutside && itemsFiltered)
        {
            restoringItems = true;
            Items.Clear();
            Items.AddRange(itemTexts.ToArray());
            itemsFiltered = false;
            restoringItems = false;
        }
        itemTexts.Clear();
        itemSpells.Clear();
        pinyinSpells.Clear();
        IEnumerator enumerator = default(IEnumerator);
        try
        {
            enumerator = Items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                object item = enumerator.Current;
                itemTexts.Add(item.ToString());
                // Initials are lowercased so they match the lowercased input in OnTextUpdate; a
                // '*' in them makes the plain item text the key instead.
                string text = GetChineseSpell(item.ToString()).ToLower();
                if (text.Contains("*"))
                {
                    text = item.ToString();
                }
                itemSpells.Add(text);
                // An item counts towards filtering mode only when its key differs from its own
                // text.
                if (text != item.ToString())
                {
                    pinyinSpells.Add(text);
                }
            }
        }
        finally
        {
            IDisposable disposableValue = enumerator as IDisposable;
            if (disposableValue != null)
            {
                disposableValue.Dispose();
            }
        }
        // While the mode changes, any re-entrant OnEnter passes straight to the base and does not
        // rebuild the cache.
        changingMode = true;
        // Built-in Suggest only matches the item text, so it is turned off whenever initials
        // matter.
        if (pinyinSpells.Count == 0)
        {
            if (AutoCompleteMode != AutoCompleteMode.Suggest)
            {
                AutoCompleteMode = AutoCompleteMode.Suggest;
            }
        }
        else if (AutoCompleteMode != AutoCompleteMode.None)
        {
            AutoCompleteMode = AutoCompleteMode.None;
        }
        changingMode = false;
        base.OnEnter(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnLeave(EventArgs e)
    {
        if (pinyinSpells.Count > 0)
        {
            // Items may now hold a filtered subset, so the next OnEnter must restore the snapshot
            // unless the caller reports new items.
            itemsChangedFromOutside = false;
            itemsFiltered = true;
            if (Items.Count > 0)
            {
                bool found = false;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Text.Trim() == Items[i].ToString())
                    {
                        found = true;
                        break;
                    }
                }
                // Unmatched non-empty text is replaced by the first visible item, but only when
                // that item contains the text or its initials do; e.g. typing "zs" fills an item
                // whose initials are "zs".
                if (!found && Text.Trim().Length > 0)
                {
                    string text = Items[0].ToString();
                    if (text.Contains(Text.Trim()) || GetChineseSpell(text).Contains(Text.Trim()))
                    {
                        Text = text;
                    }
                }
            }
        }
        base.OnLeave(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ItemsChangedFromOutside()
    {
        itemsChangedFromOutside = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTextUpdate(EventArgs e)
    {
        if (pinyinSpells.Count == 0)
        {
            base.OnTextUpdate(e);
            return;
        }
        string text = Text;
        string b = Text.ToLower();
        // Rebuilds the list from the cache: an item stays if its key or its text contains the
        // lowercased input.
        Items.Clear();
        for (int i = 0; i < itemSpells.Count; i++)
        {
            if (itemSpells[i].Contains(b) || itemTexts[i].Contains(b))
            {
                Items.Add(itemTexts[i]);
            }
        }
        // When nothing matches, the whole list is shown instead of an empty drop-down.
        if (Items.Count == 0)
        {
            Items.AddRange(itemTexts.ToArray());
        }
        DroppedDown = true;
        // Changing Items and dropping down can alter Text, so the typed text is put back if it
        // grew.
        if (Text.Length > text.Length)
        {
            Text = text;
        }
        Cursor = Cursors.Default;
        // Moves the selection to just after the typed characters so typing can go on.
        Select(b.Length, 1);
        base.OnTextUpdate(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            if (pinyinSpells.Count > 0)
            {
                // On Enter, text that is not an item becomes the first filtered item, then the
                // whole text is selected.
                if (Items.Count > 0 && !Items.Contains(Text.Trim()) && Text != Items[0].ToString())
                {
                    Text = Items[0].ToString();
                }
                DroppedDown = false;
                Select(0, Text.Length);
            }
        }
        else if (e.KeyCode == Keys.Escape)
        {
            DroppedDown = false;
            // Escape clears the text in either mode.
            Text = "";
        }
        base.OnKeyDown(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetChineseSpell(string strText)
    {
        int length = strText.Length;
        string text = "";
        int index = 0;
        while (index < length)
        {
            // One initial per character, so the result has the same length as the input before
            // lowercasing.
            text += ChineseToPinYin.GetFirstChar(strText.Substring(index, 1)).ToString();
            index++;
        }
        return text.ToLower();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string getSpell(string cnChar)
    {
        // A character taking at most one byte in the default encoding is returned unchanged.
        byte[] bytes = Encoding.Default.GetBytes(cnChar);
        if (bytes.Length <= 1)
        {
            return cnChar;
        }
        // Finds i with asciiOrderedString[i] ≤ cnChar < asciiOrderedString[i + 1] under
        // culture-aware CompareTo; i + 1 reaches at most 26, the last index.
        for (int i = 0; i < 26; i++)
        {
            if (cnChar.CompareTo(asciiOrderedString[i]) >= 0 && cnChar.CompareTo(asciiOrderedString[i + 1]) < 0)
            {
                // The letter is 'A' plus i, so i = 2 gives byte 67, "C".
                return Encoding.Default.GetString(new byte[] { (byte)(65 + i) });
            }
        }
        // No range holds the character, so it returns the '*' marker that OnEnter checks for.
        return "*";
    }
}
