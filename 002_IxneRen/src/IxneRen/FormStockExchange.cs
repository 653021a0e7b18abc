/*
 * Dialog for adding or editing one stock exchange entry, which moves a quantity from one item to
 * another item with the same code and specification. Load fills both item lists from the store.
 * When editing, it reads the entry's row and its paired row to restore the date, amount, memo,
 * quantities and direction, and keeps the old values for the save. While the user types, the
 * change handlers derive one side's quantity from the other, recompute the amount and rebuild the
 * memo, all held back until the loaded flag is set. OK validates the inputs, writes the entry
 * through the stock book service, makes balance calls for the old values (when editing) and then
 * for the new values, selects the entry in the stock book window and closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using StringTable = Resources.StringTable;
using DatabaseMigrator = DatabaseUpdater.DatabaseMigrator;
using StoreHub = Data2.StoreHub;
using AppDataService = Calculation.AppDataService;
using WorkspaceLauncher = MdiWorkspace.WorkspaceLauncher;
using CategoryItem = Categories.CategoryItem;

namespace IxneRen
{
    /// <summary>
    /// 庫存轉換新增/修改
    /// </summary>
    public class FormStockExchange : FormDialog
    {
        /// <summary>
        /// Key of the exchange entry. It is written with the saved values and is paired with an
        /// item key to fetch the entry's rows.
        /// </summary>
        private string recordId;
        /// <summary>
        /// Key of the item the dialog opened on. Load reads its code, specification and name from
        /// it, and in edit mode it becomes oldSourceKey.
        /// </summary>
        private string itemKey;
        /// <summary>
        /// Stays false until Load has filled every control. Until then UpdateOtherQuantity,
        /// UpdateAmount and UpdateMemo ignore the TextChanged and CheckedChanged events that Load
        /// itself fires.
        /// </summary>
        private bool loaded;
        /// <summary>
        /// Set in Load only when editing and the opened row has a value in the column named by
        /// string 41818. It decides which old key goes to LogDebit and which goes to AssignBalance
        /// on save.
        /// </summary>
        private bool originalForward;
        /// <summary>
        /// These old values are captured in edit mode only. They let the save pass the pre-edit
        /// keys, quantities and amount to ProcessPairedBatch and the balance calls before the new
        /// values are applied.
        /// </summary>
        private decimal oldSourceQuantity;
        private decimal oldTargetQuantity;
        private decimal oldAmount;
        private string oldSourceKey;
        private string oldTargetKey;

        /// <summary>
        /// The exchange entry recordId, from the goods item itemKey to another packaging of it.
        /// </summary>
        public FormStockExchange(OpType opType, string recordId, string itemKey)
        {
            // Runs first so the controls exist; the keys stored below are only read once Load
            // fires.
            InitializeComponent();
            // opType is inherited. OT_ADD selects add mode and any other value selects edit mode.
            this.opType = opType;
            this.recordId = recordId;
            this.itemKey = itemKey;
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox memoTextBox;
        private System.Windows.Forms.TextBox amountTextBox;
        private System.Windows.Forms.DateTimePicker datePicker;
        private System.Windows.Forms.Label memoLabel;
        private System.Windows.Forms.Label amountHintLabel;
        private System.Windows.Forms.Label amountLabel;
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.TextBox codeTextBox;
        private System.Windows.Forms.Label specLabel;
        private System.Windows.Forms.TextBox specTextBox;
        private System.Windows.Forms.GroupBox sourceGroupBox;
        private System.Windows.Forms.Label sourceQuantityLabel;
        private System.Windows.Forms.Label sourceItemLabel;
        private System.Windows.Forms.ComboBox sourceItemComboBox;
        private System.Windows.Forms.TextBox sourceQuantityTextBox;
        private System.Windows.Forms.GroupBox targetGroupBox;
        private System.Windows.Forms.Label targetQuantityLabel;
        private System.Windows.Forms.Label targetItemLabel;
        private System.Windows.Forms.ComboBox targetItemComboBox;
        private System.Windows.Forms.TextBox targetQuantityTextBox;
        private System.Windows.Forms.Label directionLabel;
        private System.Windows.Forms.RadioButton forwardRadioButton;
        private System.Windows.Forms.RadioButton reverseRadioButton;
        private System.Windows.Forms.Label noteLabel;

        /// <summary>
        /// 載入資料
        /// </summary>
        private void FormStockExchange_Load(object sender, EventArgs e)
        {
            // Item lookups go through the Stores hub and entry lookups through the StockBook
            // service, both cast from DatabaseMigrator properties.
            StoreHub store = (StoreHub)DatabaseMigrator.Stores;
            DataRow itemRow = (DataRow)store.GetPageRow(itemKey);
            string code = itemRow[StringTable.GetString(16532)].ToString();
            string spec = itemRow[StringTable.GetString(16540)].ToString();
            string itemName = itemRow[StringTable.GetString(16600)].ToString();
            codeTextBox.Text = code;
            specTextBox.Text = spec;
            // Every item in the same code and specification range becomes a choice on both sides.
            // The source binds the list, while the target gets its own copies in Items, so the
            // target selection does not follow the source through a shared binding.
            List<string> names = store.GetPagesByRange(code, spec);
            sourceItemComboBox.DataSource = names;
            // Preselects the item the dialog opened on as the source.
            sourceItemComboBox.Text = itemName;
            foreach (string name in names)
            {
                targetItemComboBox.Items.Add(name);
            }

            if (opType != OpType.OT_ADD)
            {
                AppDataService service = (AppDataService)DatabaseMigrator.StockBook;
                DataRow row = (DataRow)service.GetRowByKeys(recordId, itemKey);
                datePicker.Text = row[StringTable.GetString(14154)].ToString();
                amountTextBox.Text = row[StringTable.GetString(16660)].ToString();
                memoTextBox.Text = row[StringTable.GetString(20656)].ToString();
                oldSourceKey = itemKey;
                // The opened row names its partner item, and the partner's row under the same
                // recordId holds the other side's quantity.
                oldTargetKey = row[StringTable.GetString(41354)].ToString();
                DataRow pairRow = (DataRow)service.GetRowByKeys(recordId, oldTargetKey);
                DataRow targetItemRow = (DataRow)store.GetPageRow(oldTargetKey);
                targetItemComboBox.Text = targetItemRow[StringTable.GetString(16600)].ToString();
                // A value in column 41818 of the opened row marks a forward entry: the source
                // quantity comes from that column and the target quantity from the partner's 41806
                // column. Otherwise the two columns swap. Example: opened 41818=5 and partner
                // 41806=20 give source 5, target 20, forward.
                if (row[StringTable.GetString(41818)] != DBNull.Value)
                {
                    // Forward is checked in the designer. Setting reverse to true unchecks forward
                    // and fires its CheckedChanged, which updates the direction label; with loaded
                    // still false, the amount and memo are left alone.
                    reverseRadioButton.Checked = false;
                    sourceQuantityTextBox.Text = row[StringTable.GetString(41818)].ToString();
                    targetQuantityTextBox.Text = pairRow[StringTable.GetString(41806)].ToString();
                    originalForward = true;
                }
                else
                {
                    reverseRadioButton.Checked = true;
                    sourceQuantityTextBox.Text = row[StringTable.GetString(41806)].ToString();
                    targetQuantityTextBox.Text = pairRow[StringTable.GetString(41818)].ToString();
                }
                // Parsed from the boxes just filled, so the old values match what was shown at
                // load.
                oldSourceQuantity = Decimal.Parse(sourceQuantityTextBox.Text);
                oldTargetQuantity = Decimal.Parse(targetQuantityTextBox.Text);
                oldAmount = Decimal.Parse(amountTextBox.Text);
            }
            else
            {
                datePicker.Value = DateTime.Today;
                // With exactly two items, the target is preset to whichever one is not the source.
                // With any other count, the target stays empty for the user to choose.
                if (targetItemComboBox.Items.Count == 2)
                {
                    if (targetItemComboBox.Items[0].ToString() == itemName)
                    {
                        targetItemComboBox.Text = targetItemComboBox.Items[1].ToString();
                    }
                    else
                    {
                        targetItemComboBox.Text = targetItemComboBox.Items[0].ToString();
                    }
                }
            }
            // Set last so the recalculation handlers react only to user edits.
            loaded = true;
        }

        /// <summary>
        /// 點擊確定事件
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Choosing the same item on both sides is rejected before any field checks run.
            if (sourceItemComboBox.Text == targetItemComboBox.Text)
            {
                targetItemComboBox.SelectAll();
                targetItemComboBox.Focus();
                MessageBox.Show(StringTable.GetString(101496), StringTable.GetString(50282));
                return;
            }
            // Checks run in on-screen order and stop at the first failing field. Each helper
            // receives the field's caption string for its message.
            if (!FormBase.ValidQuan(sourceQuantityTextBox, StringTable.GetString(101552)))
                return;
            if (!FormBase.TrimNotEmpty(targetItemComboBox, StringTable.GetString(16600)))
                return;
            if (!FormBase.ValidQuan(targetQuantityTextBox, StringTable.GetString(101552)))
                return;
            if (!FormBase.ValidMoneyWithEmptyError(amountTextBox, StringTable.GetString(101564)))
                return;
            // An amount of zero passes the money check but is refused here.
            if (Decimal.Parse(amountTextBox.Text) == 0m)
            {
                amountTextBox.SelectAll();
                amountTextBox.Focus();
                MessageBox.Show(StringTable.GetString(101582), StringTable.GetString(41568));
                return;
            }

            StoreHub store = (StoreHub)DatabaseMigrator.Stores;
            AppDataService service = (AppDataService)DatabaseMigrator.StockBook;
            string code = codeTextBox.Text;
            string spec = specTextBox.Text;
            // Keys are rebuilt from the read-only code and specification plus the chosen names, so
            // picking another item changes the key saved for that side.
            string sourceKey = (string)store.FormatPageKey(code, spec, sourceItemComboBox.Text);
            string targetKey = (string)store.FormatPageKey(code, spec, targetItemComboBox.Text);

            // Dictionary keys are column names taken from the string table. All values are
            // strings, with the date in DatabaseMigrator.DateFormat.
            Dictionary<string, string> values = new Dictionary<string, string>();
            values[StringTable.GetString(14154)] = datePicker.Value.ToString(DatabaseMigrator.DateFormat);
            values[StringTable.GetString(41220)] = recordId;
            values[StringTable.GetString(41938)] = sourceKey;
            values[StringTable.GetString(41954)] = targetKey;
            values[StringTable.GetString(41970)] = sourceQuantityTextBox.Text;
            values[StringTable.GetString(41982)] = targetQuantityTextBox.Text;
            values[StringTable.GetString(20656)] = memoTextBox.Text;
            values[StringTable.GetString(16660)] = amountTextBox.Text;
            // A constant string is stored in column 41794 for every entry, added or edited.
            values[StringTable.GetString(41794)] = StringTable.GetString(9218);
            // The direction column stores the same string used as the chosen radio button's
            // caption: 41230 for reverse, 65618 for forward.
            if (reverseRadioButton.Checked)
            {
                values[StringTable.GetString(41158)] = StringTable.GetString(41230);
            }
            else
            {
                values[StringTable.GetString(41158)] = StringTable.GetString(65618);
            }

            // Only new entries get the creation timestamp. Edits pass both the old and new key
            // pairs to ProcessPairedBatch instead.
            if (opType == OpType.OT_ADD)
            {
                values[StringTable.GetString(41646)] = DateTime.Now.ToString(DatabaseMigrator.DateTimeFormat);
                service.ProcessSettingsBatch(values);
            }
            else
            {
                service.ProcessPairedBatch(values, oldSourceKey, sourceKey, oldTargetKey, targetKey);
                // Pre-edit values get the side mapping of their original direction. Forward sends
                // the old target to LogDebit and the old source to AssignBalance; reverse does the
                // opposite. These calls run before the new-value calls below.
                if (originalForward)
                {
                    service.LogDebit(oldTargetKey, oldAmount, oldTargetQuantity);
                    service.AssignBalance(oldSourceKey, oldAmount, oldSourceQuantity);
                }
                else
                {
                    service.LogDebit(oldSourceKey, oldAmount, oldSourceQuantity);
                    service.AssignBalance(oldTargetKey, oldAmount, oldTargetQuantity);
                }
            }

            // New values: reverse sends the source key and quantity to RollBackDebit and the
            // target to AdjustBalance, and forward swaps the sides. Both calls get the full
            // amount, parsed again from the box.
            if (reverseRadioButton.Checked)
            {
                service.RollBackDebit(sourceKey, Decimal.Parse(amountTextBox.Text), Decimal.Parse(sourceQuantityTextBox.Text));
                service.AdjustBalance(targetKey, Decimal.Parse(amountTextBox.Text), Decimal.Parse(targetQuantityTextBox.Text));
            }
            else
            {
                service.RollBackDebit(targetKey, Decimal.Parse(amountTextBox.Text), Decimal.Parse(targetQuantityTextBox.Text));
                service.AdjustBalance(sourceKey, Decimal.Parse(amountTextBox.Text), Decimal.Parse(sourceQuantityTextBox.Text));
            }

            // Selects the entry on both item pages in the open stock book window.
            FormChild stockBook = (FormChild)WorkspaceLauncher.StockBookForm;
            stockBook.SetDetailSelection(sourceKey, recordId);
            stockBook.SetDetailSelection(targetKey, recordId);
            // acted is set only after a successful save; customerTriggered is set on both save and
            // cancel.
            acted = true;
            customerTriggered = true;
            Close();
        }

        /// <summary>
        /// 點擊取消事件
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // acted is left unset here, so a cancel differs from a save only by that flag.
            customerTriggered = true;
            Close();
        }

        /// <summary>
        /// Only the forward button has this handler. Both radio buttons share the form, so checking
        /// either one toggles forward and runs it, covering both directions. The amount depends on
        /// which side is priced, and the memo wording depends on direction.
        /// </summary>
        private void forwardRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (forwardRadioButton.Checked)
            {
                directionLabel.Text = StringTable.GetString(65626);
            }
            else
            {
                directionLabel.Text = StringTable.GetString(65644);
            }
            UpdateAmount();
            UpdateMemo();
        }

        private void sourceItemComboBox_TextChanged(object sender, EventArgs e)
        {
            // Same item on both sides: warn and skip recalculation, leaving the previous quantity,
            // amount and memo in place.
            if (sourceItemComboBox.Text == targetItemComboBox.Text)
            {
                sourceItemComboBox.SelectAll();
                sourceItemComboBox.Focus();
                MessageBox.Show(StringTable.GetString(101496), StringTable.GetString(50282));
                return;
            }
            // The combo passed as sender never matches an empty quantity box, so changing the item
            // can still fill a missing quantity.
            UpdateOtherQuantity(sourceItemComboBox);
            UpdateAmount();
            UpdateMemo();
        }

        private void targetItemComboBox_TextChanged(object sender, EventArgs e)
        {
            if (sourceItemComboBox.Text == targetItemComboBox.Text)
            {
                targetItemComboBox.SelectAll();
                targetItemComboBox.Focus();
                MessageBox.Show(StringTable.GetString(101496), StringTable.GetString(50282));
                return;
            }
            UpdateOtherQuantity(targetItemComboBox);
            UpdateAmount();
            UpdateMemo();
        }

        private void sourceQuantityTextBox_TextChanged(object sender, EventArgs e)
        {
            // Only text that passes the live quantity check triggers conversion and a new amount.
            // The memo does not depend on quantities, so it is not rebuilt.
            if (FormBase.RealTimeCheckQuan(sourceQuantityTextBox, StringTable.GetString(101552)))
            {
                UpdateOtherQuantity(sourceQuantityTextBox);
                UpdateAmount();
            }
        }

        private void targetQuantityTextBox_TextChanged(object sender, EventArgs e)
        {
            if (FormBase.RealTimeCheckQuan(targetQuantityTextBox, StringTable.GetString(101552)))
            {
                UpdateOtherQuantity(targetQuantityTextBox);
                UpdateAmount();
            }
        }

        /// <summary>
        /// 依已輸入的一邊數量換算另一邊數量
        /// </summary>
        private void UpdateOtherQuantity(Control sender)
        {
            if (!loaded)
                return;
            if (sourceItemComboBox.Text == targetItemComboBox.Text)
                return;
            if (targetItemComboBox.Text.Length == 0)
                return;

            string sourceText = sourceQuantityTextBox.Text.Trim();
            string targetText = targetQuantityTextBox.Text.Trim();
            // Conversion runs only when exactly one box has text: a total length of zero means
            // both are empty, and a nonzero product means both are filled. Example: source "3",
            // target "" gives 1+0 > 0 and 1*0 = 0, so the target gets filled.
            if (sourceText.Length + targetText.Length <= 0)
                return;
            if (sourceText.Length * targetText.Length != 0)
                return;

            TextBox emptyBox = null;
            if (sourceText.Length != 0)
            {
                emptyBox = targetQuantityTextBox;
            }
            else
            {
                emptyBox = sourceQuantityTextBox;
            }
            // If the box that just changed is now the empty one, the user cleared it, and it is
            // not refilled right away.
            if (emptyBox == sender)
                return;

            StoreHub store = (StoreHub)DatabaseMigrator.Stores;
            AppDataService service = (AppDataService)DatabaseMigrator.StockBook;
            string code = codeTextBox.Text;
            string spec = specTextBox.Text;
            string sourceKey = (string)store.FormatPageKey(code, spec, sourceItemComboBox.Text);
            string targetKey = (string)store.FormatPageKey(code, spec, targetItemComboBox.Text);

            if (emptyBox == targetQuantityTextBox)
            {
                // CalculatePrice derives the empty side's quantity from the filled side's key and
                // quantity. A negative result skips the fill and leaves the box empty.
                decimal quantity = service.CalculatePrice(sourceKey, sourceQuantityTextBox.Text, targetKey);
                if (quantity < 0m)
                    return;
                // Writing the result fires the target box's TextChanged. Both boxes then have
                // text, so the nested UpdateOtherQuantity returns at the length check.
                targetQuantityTextBox.Text = quantity.ToString((string)((CategoryItem)DatabaseMigrator.BookFile).GetFormat());
            }
            else
            {
                decimal quantity = service.CalculatePrice(targetKey, targetQuantityTextBox.Text, sourceKey);
                if (quantity < 0m)
                    return;
                sourceQuantityTextBox.Text = quantity.ToString((string)((CategoryItem)DatabaseMigrator.BookFile).GetFormat());
            }
        }

        /// <summary>
        /// 更新金額
        /// </summary>
        private void UpdateAmount()
        {
            if (!loaded)
                return;
            // Same item on both sides clears the amount.
            if (targetItemComboBox.Text == sourceItemComboBox.Text)
            {
                amountTextBox.Text = "";
                return;
            }
            // Any exception, such as Decimal.Parse on partly typed text, is swallowed and leaves
            // the amount as it was.
            try
            {
                StoreHub store = (StoreHub)DatabaseMigrator.Stores;
                // Reverse prices the target side and forward prices the source side: amount =
                // quantity × that item's unit amount, e.g. 4 × 2.5 = 10, formatted with
                // AmountFormat. A missing item or quantity, or a negative quantity, clears the
                // box.
                if (reverseRadioButton.Checked)
                {
                    if (targetItemComboBox.Text.Length == 0 || targetQuantityTextBox.Text.Length == 0)
                    {
                        amountTextBox.Text = "";
                        return;
                    }
                    string key = (string)store.FormatPageKey(codeTextBox.Text, specTextBox.Text, targetItemComboBox.Text);
                    decimal quantity = Decimal.Parse(targetQuantityTextBox.Text);
                    if (quantity < 0m)
                    {
                        amountTextBox.Text = "";
                    }
                    else
                    {
                        decimal unitAmount = store.GetPageAmount(key);
                        amountTextBox.Text = (quantity * unitAmount).ToString(DatabaseMigrator.AmountFormat);
                    }
                }
                else
                {
                    if (sourceItemComboBox.Text.Length == 0 || sourceQuantityTextBox.Text.Length == 0)
                    {
                        amountTextBox.Text = "";
                        return;
                    }
                    string key = (string)store.FormatPageKey(codeTextBox.Text, specTextBox.Text, sourceItemComboBox.Text);
                    decimal quantity = Decimal.Parse(sourceQuantityTextBox.Text);
                    if (quantity < 0m)
                    {
                        amountTextBox.Text = "";
                    }
                    else
                    {
                        decimal unitAmount = store.GetPageAmount(key);
                        amountTextBox.Text = (quantity * unitAmount).ToString(DatabaseMigrator.AmountFormat);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 更新備註
        /// </summary>
        private void UpdateMemo()
        {
            if (!loaded)
                return;
            // Leaves the memo untouched when the items match or no target is chosen, so earlier
            // text remains.
            if (targetItemComboBox.Text == sourceItemComboBox.Text)
                return;
            if (targetItemComboBox.Text.Length == 0)
                return;
            // The memo is rebuilt from fixed pieces around the two item names. Only the connector
            // differs (65490 for reverse, 65510 for forward), and the result replaces whatever the
            // user typed.
            if (reverseRadioButton.Checked)
                memoTextBox.Text = StringTable.GetString(65484) + sourceItemComboBox.Text + StringTable.GetString(65490) + targetItemComboBox.Text + StringTable.GetString(746);
            else
                memoTextBox.Text = StringTable.GetString(65484) + sourceItemComboBox.Text + StringTable.GetString(65510) + targetItemComboBox.Text + StringTable.GetString(746);
        }

        private void amountTextBox_TextChanged(object sender, EventArgs e)
        {
            // Live money check only; the amount is not recalculated from here.
            FormBase.RealTimeCheckMoney(amountTextBox, StringTable.GetString(101624));
        }

        /// <summary>
        /// 清理使用到的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, if one exists, before the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗體設計工具產生的程式碼

        /// <summary>
        /// Designer layout. The code and specification boxes are read-only and skipped by Tab. Both
        /// item lists are DropDownList, so their text is always one of the items or empty. Forward
        /// starts checked, and every control name and caption comes from the string table.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new System.Windows.Forms.Button();
            okButton = new System.Windows.Forms.Button();
            memoTextBox = new System.Windows.Forms.TextBox();
            amountTextBox = new System.Windows.Forms.TextBox();
            datePicker = new System.Windows.Forms.DateTimePicker();
            memoLabel = new System.Windows.Forms.Label();
            amountHintLabel = new System.Windows.Forms.Label();
            amountLabel = new System.Windows.Forms.Label();
            dateLabel = new System.Windows.Forms.Label();
            codeLabel = new System.Windows.Forms.Label();
            codeTextBox = new System.Windows.Forms.TextBox();
            specLabel = new System.Windows.Forms.Label();
            specTextBox = new System.Windows.Forms.TextBox();
            sourceGroupBox = new System.Windows.Forms.GroupBox();
            sourceQuantityLabel = new System.Windows.Forms.Label();
            sourceItemLabel = new System.Windows.Forms.Label();
            sourceItemComboBox = new System.Windows.Forms.ComboBox();
            sourceQuantityTextBox = new System.Windows.Forms.TextBox();
            targetGroupBox = new System.Windows.Forms.GroupBox();
            targetQuantityLabel = new System.Windows.Forms.Label();
            targetItemLabel = new System.Windows.Forms.Label();
            targetItemComboBox = new System.Windows.Forms.ComboBox();
            targetQuantityTextBox = new System.Windows.Forms.TextBox();
            directionLabel = new System.Windows.Forms.Label();
            forwardRadioButton = new System.Windows.Forms.RadioButton();
            reverseRadioButton = new System.Windows.Forms.RadioButton();
            noteLabel = new System.Windows.Forms.Label();
            sourceGroupBox.SuspendLayout();
            targetGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Location = new System.Drawing.Point(352, 312);
            cancelButton.Name = StringTable.GetString(85042);
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 10;
            cancelButton.Text = StringTable.GetString(50442);
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // okButton
            // 
            okButton.Location = new System.Drawing.Point(118, 312);
            okButton.Name = StringTable.GetString(50450);
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 9;
            okButton.Text = StringTable.GetString(50470);
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(okButton_Click);
            // 
            // memoTextBox
            // 
            memoTextBox.Location = new System.Drawing.Point(88, 267);
            memoTextBox.Name = StringTable.GetString(65314);
            memoTextBox.Size = new System.Drawing.Size(471, 20);
            memoTextBox.TabIndex = 8;
            // 
            // amountTextBox
            // 
            amountTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            amountTextBox.Location = new System.Drawing.Point(136, 207);
            amountTextBox.Name = StringTable.GetString(65824);
            amountTextBox.Size = new System.Drawing.Size(120, 20);
            amountTextBox.TabIndex = 7;
            amountTextBox.TextChanged += new System.EventHandler(amountTextBox_TextChanged);
            // 
            // datePicker
            // 
            datePicker.CustomFormat = StringTable.GetString(50504);
            datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            datePicker.Location = new System.Drawing.Point(88, 18);
            datePicker.Name = StringTable.GetString(53482);
            datePicker.Size = new System.Drawing.Size(130, 20);
            datePicker.TabIndex = 0;
            // 
            // memoLabel
            // 
            memoLabel.AutoSize = true;
            memoLabel.Location = new System.Drawing.Point(39, 270);
            memoLabel.Name = StringTable.GetString(50650);
            memoLabel.Size = new System.Drawing.Size(31, 13);
            memoLabel.TabIndex = 26;
            memoLabel.Text = StringTable.GetString(20656);
            // 
            // amountHintLabel
            // 
            amountHintLabel.AutoSize = true;
            amountHintLabel.Location = new System.Drawing.Point(262, 210);
            amountHintLabel.Name = StringTable.GetString(8530);
            amountHintLabel.Size = new System.Drawing.Size(349, 13);
            amountHintLabel.TabIndex = 24;
            amountHintLabel.Text = StringTable.GetString(101642);
            // 
            // amountLabel
            // 
            amountLabel.AutoSize = true;
            amountLabel.Location = new System.Drawing.Point(39, 210);
            amountLabel.Name = StringTable.GetString(8344);
            amountLabel.Size = new System.Drawing.Size(91, 13);
            amountLabel.TabIndex = 25;
            amountLabel.Text = StringTable.GetString(101564);
            // 
            // dateLabel
            // 
            dateLabel.AutoSize = true;
            dateLabel.Location = new System.Drawing.Point(39, 22);
            dateLabel.Name = StringTable.GetString(8288);
            dateLabel.Size = new System.Drawing.Size(31, 13);
            dateLabel.TabIndex = 27;
            dateLabel.Text = StringTable.GetString(14154);
            // 
            // codeLabel
            // 
            codeLabel.AutoSize = true;
            codeLabel.Location = new System.Drawing.Point(247, 22);
            codeLabel.Name = StringTable.GetString(8458);
            codeLabel.Size = new System.Drawing.Size(31, 13);
            codeLabel.TabIndex = 25;
            codeLabel.Text = StringTable.GetString(16532);
            // 
            // codeTextBox
            // 
            codeTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            codeTextBox.Location = new System.Drawing.Point(293, 18);
            codeTextBox.Name = StringTable.GetString(50478);
            codeTextBox.ReadOnly = true;
            codeTextBox.Size = new System.Drawing.Size(83, 20);
            codeTextBox.TabIndex = 1;
            codeTextBox.TabStop = false;
            // 
            // specLabel
            // 
            specLabel.AutoSize = true;
            specLabel.Location = new System.Drawing.Point(430, 22);
            specLabel.Name = StringTable.GetString(50710);
            specLabel.Size = new System.Drawing.Size(31, 13);
            specLabel.TabIndex = 25;
            specLabel.Text = StringTable.GetString(16540);
            // 
            // specTextBox
            // 
            specTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            specTextBox.Location = new System.Drawing.Point(476, 18);
            specTextBox.Name = StringTable.GetString(91152);
            specTextBox.ReadOnly = true;
            specTextBox.Size = new System.Drawing.Size(83, 20);
            specTextBox.TabIndex = 2;
            specTextBox.TabStop = false;
            // 
            // sourceGroupBox
            // 
            sourceGroupBox.Controls.Add(sourceQuantityLabel);
            sourceGroupBox.Controls.Add(sourceItemLabel);
            sourceGroupBox.Controls.Add(sourceItemComboBox);
            sourceGroupBox.Controls.Add(sourceQuantityTextBox);
            sourceGroupBox.Location = new System.Drawing.Point(42, 78);
            sourceGroupBox.Name = StringTable.GetString(62748);
            sourceGroupBox.Size = new System.Drawing.Size(200, 100);
            sourceGroupBox.TabIndex = 3;
            sourceGroupBox.TabStop = false;
            // 
            // sourceQuantityLabel
            // 
            sourceQuantityLabel.AutoSize = true;
            sourceQuantityLabel.Location = new System.Drawing.Point(13, 66);
            sourceQuantityLabel.Name = StringTable.GetString(62496);
            sourceQuantityLabel.Size = new System.Drawing.Size(55, 13);
            sourceQuantityLabel.TabIndex = 8;
            sourceQuantityLabel.Text = StringTable.GetString(101552);
            // 
            // sourceItemLabel
            // 
            sourceItemLabel.AutoSize = true;
            sourceItemLabel.Location = new System.Drawing.Point(13, 22);
            sourceItemLabel.Name = StringTable.GetString(62568);
            sourceItemLabel.Size = new System.Drawing.Size(55, 13);
            sourceItemLabel.TabIndex = 8;
            sourceItemLabel.Text = StringTable.GetString(16600);
            // 
            // sourceItemComboBox
            // 
            sourceItemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            sourceItemComboBox.FormattingEnabled = true;
            sourceItemComboBox.Location = new System.Drawing.Point(88, 19);
            sourceItemComboBox.Name = StringTable.GetString(101706);
            sourceItemComboBox.Size = new System.Drawing.Size(95, 21);
            sourceItemComboBox.TabIndex = 7;
            sourceItemComboBox.TextChanged += new System.EventHandler(sourceItemComboBox_TextChanged);
            // 
            // sourceQuantityTextBox
            // 
            sourceQuantityTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            sourceQuantityTextBox.Location = new System.Drawing.Point(88, 63);
            sourceQuantityTextBox.Name = StringTable.GetString(101744);
            sourceQuantityTextBox.Size = new System.Drawing.Size(95, 20);
            sourceQuantityTextBox.TabIndex = 21;
            sourceQuantityTextBox.TextChanged += new System.EventHandler(sourceQuantityTextBox_TextChanged);
            // 
            // targetGroupBox
            // 
            targetGroupBox.Controls.Add(targetQuantityLabel);
            targetGroupBox.Controls.Add(targetItemLabel);
            targetGroupBox.Controls.Add(targetItemComboBox);
            targetGroupBox.Controls.Add(targetQuantityTextBox);
            targetGroupBox.Location = new System.Drawing.Point(359, 78);
            targetGroupBox.Name = StringTable.GetString(62846);
            targetGroupBox.Size = new System.Drawing.Size(200, 100);
            targetGroupBox.TabIndex = 6;
            targetGroupBox.TabStop = false;
            // 
            // targetQuantityLabel
            // 
            targetQuantityLabel.AutoSize = true;
            targetQuantityLabel.Location = new System.Drawing.Point(13, 66);
            targetQuantityLabel.Name = StringTable.GetString(62426);
            targetQuantityLabel.Size = new System.Drawing.Size(55, 13);
            targetQuantityLabel.TabIndex = 8;
            targetQuantityLabel.Text = StringTable.GetString(101552);
            // 
            // targetItemLabel
            // 
            targetItemLabel.AutoSize = true;
            targetItemLabel.Location = new System.Drawing.Point(13, 22);
            targetItemLabel.Name = StringTable.GetString(62356);
            targetItemLabel.Size = new System.Drawing.Size(55, 13);
            targetItemLabel.TabIndex = 8;
            targetItemLabel.Text = StringTable.GetString(16600);
            // 
            // targetItemComboBox
            // 
            targetItemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            targetItemComboBox.FormattingEnabled = true;
            targetItemComboBox.Location = new System.Drawing.Point(88, 19);
            targetItemComboBox.Name = StringTable.GetString(101778);
            targetItemComboBox.Size = new System.Drawing.Size(95, 21);
            targetItemComboBox.TabIndex = 7;
            targetItemComboBox.TextChanged += new System.EventHandler(targetItemComboBox_TextChanged);
            // 
            // targetQuantityTextBox
            // 
            targetQuantityTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            targetQuantityTextBox.Location = new System.Drawing.Point(88, 63);
            targetQuantityTextBox.Name = StringTable.GetString(101818);
            targetQuantityTextBox.Size = new System.Drawing.Size(95, 20);
            targetQuantityTextBox.TabIndex = 21;
            targetQuantityTextBox.TextChanged += new System.EventHandler(targetQuantityTextBox_TextChanged);
            // 
            // directionLabel
            // 
            directionLabel.AutoSize = true;
            directionLabel.Font = new System.Drawing.Font(StringTable.GetString(8244), 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            directionLabel.Location = new System.Drawing.Point(248, 112);
            directionLabel.Name = StringTable.GetString(65674);
            directionLabel.Size = new System.Drawing.Size(103, 25);
            directionLabel.TabIndex = 29;
            directionLabel.Text = StringTable.GetString(65626);
            // 
            // forwardRadioButton
            // 
            forwardRadioButton.AutoSize = true;
            forwardRadioButton.Checked = true;
            forwardRadioButton.Location = new System.Drawing.Point(281, 92);
            forwardRadioButton.Name = StringTable.GetString(65394);
            forwardRadioButton.Size = new System.Drawing.Size(49, 17);
            forwardRadioButton.TabIndex = 4;
            forwardRadioButton.TabStop = true;
            forwardRadioButton.Text = StringTable.GetString(65618);
            forwardRadioButton.UseVisualStyleBackColor = true;
            forwardRadioButton.CheckedChanged += new System.EventHandler(forwardRadioButton_CheckedChanged);
            // 
            // reverseRadioButton
            // 
            reverseRadioButton.AutoSize = true;
            reverseRadioButton.Location = new System.Drawing.Point(281, 140);
            reverseRadioButton.Name = StringTable.GetString(65364);
            reverseRadioButton.Size = new System.Drawing.Size(49, 17);
            reverseRadioButton.TabIndex = 5;
            reverseRadioButton.Text = StringTable.GetString(41230);
            reverseRadioButton.UseVisualStyleBackColor = true;
            // 
            // noteLabel
            // 
            noteLabel.AutoSize = true;
            noteLabel.Location = new System.Drawing.Point(27, 233);
            noteLabel.Name = StringTable.GetString(62286);
            noteLabel.Size = new System.Drawing.Size(589, 13);
            noteLabel.TabIndex = 24;
            noteLabel.Text = StringTable.GetString(101854);
            // 
            // FormStockExchange
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(621, 362);
            Controls.Add(reverseRadioButton);
            Controls.Add(forwardRadioButton);
            Controls.Add(directionLabel);
            Controls.Add(targetGroupBox);
            Controls.Add(sourceGroupBox);
            Controls.Add(memoTextBox);
            Controls.Add(specTextBox);
            Controls.Add(codeTextBox);
            Controls.Add(amountTextBox);
            Controls.Add(datePicker);
            Controls.Add(memoLabel);
            Controls.Add(specLabel);
            Controls.Add(noteLabel);
            Controls.Add(amountHintLabel);
            Controls.Add(codeLabel);
            Controls.Add(amountLabel);
            Controls.Add(dateLabel);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Name = StringTable.GetString(101958);
            Text = StringTable.GetString(101996);
            Load += new System.EventHandler(FormStockExchange_Load);
            sourceGroupBox.ResumeLayout(false);
            sourceGroupBox.PerformLayout();
            targetGroupBox.ResumeLayout(false);
            targetGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
