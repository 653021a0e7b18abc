/*
 * A WinForms dialog for adding or editing one goods line of a credit flow, working on a DataRow
 * that the caller passes in. Goods are picked through chained category, goods, model and spec
 * combo boxes. Each choice refills the next box from the StoreHub store and fills in the
 * description, detail fields, picture and a starting price. Price, quantity and amount edits
 * recompute one another and the read-only credit amount. Confirming validates the fields, resolves
 * a goods key, rejects keys already in the caller's list and writes everything back into the row.
 * The alteringUnitSelect flag keeps the event handlers idle until Load has filled the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DatabaseUpdater;
using Categories;

namespace IxneRen
{
    public class FormFlowCreditDetail : FormDialog
    {
        /// <summary>
        /// Under CREDIT_OUT, Load hides the credit group and widens the quantity group.
        /// </summary>
        private CreditType creditType;
        /// <summary>
        /// False until Load finishes, so the combo and text-change handlers do nothing while Load
        /// fills the controls; otherwise they would clear the combos and recompute the row's stored
        /// values.
        /// </summary>
        private bool alteringUnitSelect = false;
        private string unitIDRoot;
        private System.Data.DataRow detailDR;

        /// <summary>
        /// Goods keys already on the caller's order. OK_Button_Click rejects a new key found here.
        /// </summary>
        private List<string> addedGoodsIDs;

        /// <summary>
        /// Extra entry appended to the category list; picking it lists every goods item instead of
        /// one category.
        /// </summary>
        private static string goodsInfoAddOption = Resources.StringTable.umiMnrVVBZ(89824);

        /// <summary>
        /// Re-entrancy guards between the price, quantity and amount handlers, so a value one
        /// handler writes does not trigger a recompute back into the box being edited.
        /// </summary>
        private bool priceChanging = false;
        private bool quantityChanging = false;
        private bool amountChanging = false;

        private System.ComponentModel.IContainer components = null;
        private Button buttonCancel;
        private Button buttonOK;
        private GroupBox groupBoxGoods;
        private Label labelGoods;
        private Label labelGoodsHint;
        private Label labelSpec;
        private Label labelModel;
        private Button buttonAddGoods;
        private GroupBox groupBoxQuantity;
        private Label labelPrice;
        private TextBox textBoxAmount;
        private TextBox textBoxQuantity;
        private TextBox textBoxPrice;
        private Label labelAmount;
        private Label labelQuantity;
        private CheckBox checkBoxIsContinue;
        private TextBox textBoxDescription;
        private Label labelDescription;
        private TextBox textBoxDetail2;
        private TextBox textBoxDetail1;
        private Label labelDetail2;
        private Label labelDetail1;
        private Label labelCategory;
        private Label labelCategoryHint;
        private TableLayoutPanel tableLayoutPanelGoods;
        private Panel panelCategory;
        private Panel panelPicZone;
        private PictureBox pictureBoxImage;
        private GroupBox groupBoxCredit;
        private TextBox textBoxCreditAmount;
        private Label labelCreditHint2;
        private Label labelCreditHint1;
        private TextBox textBoxNote;
        private Label labelNote;
        private Label labelQuantityTip;
        private Brarafen.ComboBoxPY comboBoxCategory;
        private Brarafen.ComboBoxPY comboBoxGoods;
        private Brarafen.ComboBoxPY comboBoxModel;
        private Brarafen.ComboBoxPY comboBoxSpec;

        /// <summary>
        /// Only stores the arguments; all data loading waits for the Load event.
        /// </summary>
        public FormFlowCreditDetail(OpType opType, string unitID, List<string> orderedGoodsIDs, System.Data.DataRow detailDR, CreditType creditType)
        {
            this.opType = opType;

            unitIDRoot = unitID;
            addedGoodsIDs = orderedGoodsIDs;
            this.detailDR = detailDR;
            this.creditType = creditType;

            InitializeComponent();
        }

        /// <summary>
        /// Replaces the items with goodsIDs and keeps the current text only if it is still in the
        /// new list. With text "A", the list ["A","B"] keeps "A" and ["B"] gives "". A null list
        /// empties the box.
        /// </summary>
        private static void SetupGoodsComboBox(System.Windows.Forms.ComboBox e, List<string> goodsIDs)
        {
            // Read before Items.Clear so the previous text can be restored.
            string goodsID = e.Text;

            e.Items.Clear();

            if (goodsIDs == null)
            {
                e.Text = "";
                return;
            }

            foreach (string goodsIDItem in goodsIDs)
            {
                e.Items.Add(goodsIDItem);
            }

            if (goodsIDs.Contains(goodsID))
            {
                e.Text = goodsID;
            }
            else
            {
                e.Text = "";
            }
        }

        /// <summary>
        /// Fills the goods list and sets up layout and category. In add mode it stops there; in
        /// edit mode it copies the row and the store's goods row into the controls. It ends by
        /// enabling the handlers.
        /// </summary>
        private void FormFlowCreditDetail_Load(object e, System.EventArgs m)
        {
            Data2.StoreHub store = (Data2.StoreHub)DatabaseMigrator.Stores;
            CategoryItem settings = (CategoryItem)DatabaseMigrator.BookFile;

            SetupGoodsComboBox(comboBoxGoods, store.GetPageSlugs());

            if (creditType == CreditType.CREDIT_OUT)
            {
                groupBoxCredit.Visible = false;
                // The quantity group takes the goods group's width, and the three text boxes
                // shrink to 120 less. For example, 548 gives text boxes 428 wide.
                groupBoxQuantity.Size = new Size(groupBoxGoods.Width, groupBoxQuantity.Height);
                textBoxPrice.Size = new Size(groupBoxQuantity.Width - 120, textBoxPrice.Height);
                textBoxQuantity.Size = new Size(textBoxPrice.Width, textBoxQuantity.Height);
                textBoxAmount.Size = new Size(textBoxPrice.Width, textBoxAmount.Height);
            }

            if (settings.GoodsCategoryEnabled())
            {
                labelCategoryHint.Visible = false;
                comboBoxCategory.Visible = true;
                List<string> categories = store.GetPageTitles();
                // Starts on the extra entry, so the whole goods list is shown.
                categories.Add(goodsInfoAddOption);
                SetupGoodsComboBox(comboBoxCategory, categories);
                comboBoxCategory.Text = goodsInfoAddOption;
            }
            else
            {
                labelCategoryHint.Visible = true;
                comboBoxCategory.Visible = false;
            }

            if (opType == OpType.OT_ADD)
            {
                Text = Resources.StringTable.umiMnrVVBZ(88610);
                comboBoxGoods.Text = "";
                // Add mode returns early, so the flag must be set on this path too.
                alteringUnitSelect = true;
                return;
            }

            Text = Resources.StringTable.umiMnrVVBZ(88626);
            // The continue box only applies to adding.
            checkBoxIsContinue.Visible = false;

            comboBoxGoods.Text = detailDR[Resources.StringTable.umiMnrVVBZ(16532)].ToString();
            textBoxNote.Text = detailDR[Resources.StringTable.umiMnrVVBZ(16548)].ToString();

            // The models and specs are refilled from the stored goods and model first, so the
            // stored values are kept in the combos rather than blanked by SetupGoodsComboBox.
            SetupGoodsComboBox(comboBoxModel, store.GetPagesByTag(comboBoxGoods.Text));
            comboBoxModel.Text = detailDR[Resources.StringTable.umiMnrVVBZ(16540)].ToString();

            List<string> specs = store.GetPagesByRange(comboBoxGoods.Text, comboBoxModel.Text);
            SetupGoodsComboBox(comboBoxSpec, specs);
            comboBoxSpec.Text = detailDR[Resources.StringTable.umiMnrVVBZ(16600)].ToString();

            textBoxCreditAmount.Text = detailDR[Resources.StringTable.umiMnrVVBZ(87946)].ToString();

            string goods = comboBoxGoods.Text;
            string model = comboBoxModel.Text;
            string spec = comboBoxSpec.Text;
            // Looks up the catalogue row for the stored goods, model and spec to fill the
            // description and detail fields.
            DataRow goodsRow = (DataRow)store.FindPageRow(goods, model, spec);
            textBoxDescription.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(41762)].ToString() + store.ResolvePageName(goods, model, spec);

            textBoxPrice.Text = detailDR[Resources.StringTable.umiMnrVVBZ(16624)].ToString();
            textBoxQuantity.Text = detailDR[Resources.StringTable.umiMnrVVBZ(16652)].ToString();
            textBoxAmount.Text = detailDR[Resources.StringTable.umiMnrVVBZ(16660)].ToString();

            // Each detail box shows the goods row's column only when the setting enables it,
            // otherwise a fixed string.
            if (settings.UsesSecondPriceColumn())
                textBoxDetail2.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(61412)].ToString();
            else
                textBoxDetail2.Text = Resources.StringTable.umiMnrVVBZ(88642);

            if (settings.UsesFirstPriceColumn())
                textBoxDetail1.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(48862)].ToString();
            else
                textBoxDetail1.Text = Resources.StringTable.umiMnrVVBZ(88642);

            if (settings.GoodsCategoryEnabled())
                comboBoxCategory.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(49648)].ToString();

            alteringUnitSelect = true;
        }

        /// <summary>
        /// Checks run in order and the first failure returns with the dialog still open. Only after
        /// all pass is the row changed and the dialog closed.
        /// </summary>
        private void OK_Button_Click(object e, System.EventArgs m)
        {
            Control[] requiredControls = new Control[] { comboBoxGoods, comboBoxModel, comboBoxSpec };
            string[] requiredNames = new string[]
            {
                Resources.StringTable.umiMnrVVBZ(88662),
                Resources.StringTable.umiMnrVVBZ(88674),
                Resources.StringTable.umiMnrVVBZ(16600)
            };

            if (!FormBase.TrimNotEmpty(requiredControls, requiredNames))
                return;
            if (!FormBase.ValidPrice(textBoxPrice, Resources.StringTable.umiMnrVVBZ(16624)))
                return;
            if (!FormBase.ValidQuan(textBoxQuantity, Resources.StringTable.umiMnrVVBZ(88686)))
                return;
            if (!FormBase.ValidMoneyWithEmptyError(textBoxAmount, Resources.StringTable.umiMnrVVBZ(88698)))
                return;

            string goods = comboBoxGoods.Text;
            string model = comboBoxModel.Text;
            string spec = comboBoxSpec.Text;
            // A null key means this goods/model/spec combination is not in the store. The message
            // quotes all three values.
            string goodsKey = (string)((Data2.StoreHub)DatabaseMigrator.Stores).FormatPageKey(goods, model, spec);

            if (goodsKey == null)
            {
                MessageBox.Show(string.Concat(new string[]
                {
                    Resources.StringTable.umiMnrVVBZ(88710), goods,
                    Resources.StringTable.umiMnrVVBZ(41732), model,
                    Resources.StringTable.umiMnrVVBZ(41732), spec,
                    Resources.StringTable.umiMnrVVBZ(88742)
                }), Resources.StringTable.umiMnrVVBZ(41568));
                return;
            }

            // These parses rely on the validators above having accepted the text.
            decimal price = decimal.Parse(textBoxPrice.Text);
            decimal quantity = decimal.Parse(textBoxQuantity.Text);
            decimal amount = decimal.Parse(textBoxAmount.Text);

            // When adding, any listed key is a duplicate. When editing, the row's own current key
            // is allowed, so keeping the same goods passes, but switching to another listed key is
            // refused.
            if (opType == OpType.OT_ADD)
            {
                if (addedGoodsIDs.Contains(goodsKey))
                {
                    MessageBox.Show(Resources.StringTable.umiMnrVVBZ(88820), Resources.StringTable.umiMnrVVBZ(50282));
                    return;
                }
            }
            else if (goodsKey != detailDR[Resources.StringTable.umiMnrVVBZ(15508)].ToString() && addedGoodsIDs.Contains(goodsKey))
            {
                MessageBox.Show(Resources.StringTable.umiMnrVVBZ(88820), Resources.StringTable.umiMnrVVBZ(50282));
                return;
            }

            CategoryItem settings = (CategoryItem)DatabaseMigrator.BookFile;

            // The key and names are written first. The numbers are then re-formatted: price with
            // the price format, quantity with the general format, amount with AmountFormat. The
            // credit amount is copied as shown.
            detailDR[Resources.StringTable.umiMnrVVBZ(15508)] = goodsKey;
            detailDR[Resources.StringTable.umiMnrVVBZ(16532)] = goods;
            detailDR[Resources.StringTable.umiMnrVVBZ(16540)] = model;
            detailDR[Resources.StringTable.umiMnrVVBZ(16600)] = spec;
            detailDR[Resources.StringTable.umiMnrVVBZ(16624)] = price.ToString((string)settings.GetPriceFormat());
            detailDR[Resources.StringTable.umiMnrVVBZ(16652)] = quantity.ToString((string)settings.GetFormat());
            detailDR[Resources.StringTable.umiMnrVVBZ(16660)] = amount.ToString(DatabaseMigrator.AmountFormat);
            detailDR[Resources.StringTable.umiMnrVVBZ(87946)] = textBoxCreditAmount.Text;
            detailDR[Resources.StringTable.umiMnrVVBZ(16548)] = textBoxNote.Text.Trim();

            // again takes the continue box, which Load hides in edit mode.
            acted = true;
            again = checkBoxIsContinue.Checked;
            customerTriggered = true;

            Close();
        }

        /// <summary>
        /// Leaves detailDR untouched and acted unset.
        /// </summary>
        private void Cancel_Button_Click(object sender, System.EventArgs e)
        {
            customerTriggered = true;
            Close();
        }

        /// <summary>
        /// Opens add-goods dialogs in a loop, each with a fresh GUID as the new goods ID, until one
        /// returns without Again. Only the first dialog has its continue box unchecked. After each
        /// add is confirmed, the goods list is reloaded and the new item's name, model and spec are
        /// selected.
        /// </summary>
        private void Operation_Click(object e, System.EventArgs m)
        {
            FormGoodsInfo aGoodsInfoDlg = null;
            bool firstDialog = true;

            do
            {
                string addingGoodsID = Guid.NewGuid().ToString();

                aGoodsInfoDlg = new FormGoodsInfo(OpType.OT_ADD, addingGoodsID);
                if (firstDialog)
                {
                    aGoodsInfoDlg.UncheckContinueBox();
                    firstDialog = false;
                }

                aGoodsInfoDlg.ShowDialog();

                if (aGoodsInfoDlg.Acted)
                {
                    Data2.StoreHub store = (Data2.StoreHub)DatabaseMigrator.Stores;
                    SetupGoodsComboBox(comboBoxGoods, store.GetPageSlugs());

                    // The GUID passed to the dialog is the key used to fetch the new row.
                    DataRow goodsRow = (DataRow)store.GetPageRow(addingGoodsID);
                    comboBoxGoods.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(16532)].ToString();
                    comboBoxModel.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(16540)].ToString();
                    comboBoxSpec.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(16600)].ToString();
                    textBoxQuantity.Focus();
                }
            }
            while (aGoodsInfoDlg.Again);

            // Only the last dialog of the loop is disposed here.
            aGoodsInfoDlg.Dispose();
        }

        /// <summary>
        /// A null array clears the picture. Otherwise the box is sized to the image, and it is
        /// centred on any axis where it is smaller than the panel.
        /// </summary>
        private void ShowPicture(byte[] pictureBytes)
        {
            if (pictureBytes == null)
            {
                pictureBoxImage.Image = null;
                return;
            }

            MemoryStream stream = new MemoryStream(pictureBytes);
            // Scrolling is off while the box resizes to the new image and moves to the origin,
            // then on again.
            panelPicZone.AutoScroll = false;
            pictureBoxImage.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxImage.Image = Image.FromStream(stream, true);
            pictureBoxImage.Location = new Point(0, 0);
            panelPicZone.AutoScroll = true;

            // Centring example: a panel 250 wide and an image 100 wide give x = (250 - 100) / 2 =
            // 75.
            if (pictureBoxImage.Width < panelPicZone.Width)
                pictureBoxImage.Location = new Point((panelPicZone.Width - pictureBoxImage.Width) / 2, pictureBoxImage.Location.Y);

            if (pictureBoxImage.Height < panelPicZone.Height)
                pictureBoxImage.Location = new Point(pictureBoxImage.Location.X, (panelPicZone.Height - pictureBoxImage.Height) / 2);
        }

        /// <summary>
        /// Amount = quantity × price; 4 × 12.5 gives 50 in AmountFormat. Text that does not parse,
        /// such as an empty box while typing, leaves the amount unchanged.
        /// </summary>
        private void UpdateAmountFromPrice()
        {
            try
            {
                decimal quantity = decimal.Parse(textBoxQuantity.Text.Trim());
                decimal price = decimal.Parse(textBoxPrice.Text.Trim());
                decimal amount = quantity * price;
                textBoxAmount.Text = amount.ToString(DatabaseMigrator.AmountFormat);
            }
            catch { }
        }

        private void UpdateAmountFromQuantity()
        {
            try
            {
                decimal quantity = decimal.Parse(textBoxQuantity.Text.Trim());
                decimal price = decimal.Parse(textBoxPrice.Text.Trim());
                decimal amount = quantity * price;
                textBoxAmount.Text = amount.ToString(DatabaseMigrator.AmountFormat);
            }
            catch { }
        }

        /// <summary>
        /// Price = amount ÷ quantity; 50 ÷ 4 gives 12.5 in the price format. A zero quantity throws
        /// DivideByZeroException, which is swallowed, so the price stays as it was.
        /// </summary>
        private void UpdatePriceFromAmount()
        {
            try
            {
                decimal quantity = decimal.Parse(textBoxQuantity.Text.Trim());
                decimal price = decimal.Parse(textBoxAmount.Text.Trim()) / quantity;
                textBoxPrice.Text = price.ToString((string)((CategoryItem)DatabaseMigrator.BookFile).GetPriceFormat());
            }
            catch { }
        }

        /// <summary>
        /// The credit amount is refreshed on every edit. The amount is recomputed only when the
        /// change did not come from UpdatePriceFromAmount.
        /// </summary>
        private void PriceTextBox_TextChanged(object e, System.EventArgs m)
        {
            if (!alteringUnitSelect)
                return;

            RefreshCreditAmount();

            if (amountChanging)
                return;

            // Set while writing the amount, so AmountTextBox_TextChanged does not turn that write
            // back into a price change.
            priceChanging = true;
            UpdateAmountFromPrice();
            priceChanging = false;
        }

        private void QuantityTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!alteringUnitSelect)
                return;

            RefreshCreditAmount();

            // Set while writing the amount, so AmountTextBox_TextChanged skips its price
            // recompute.
            quantityChanging = true;
            UpdateAmountFromQuantity();
            quantityChanging = false;
        }

        /// <summary>
        /// The note box is also wired here. It refreshes the credit amount but returns before
        /// touching the price.
        /// </summary>
        private void AmountTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!alteringUnitSelect)
                return;

            RefreshCreditAmount();

            if (quantityChanging)
                return;
            if (priceChanging)
                return;
            if (sender == textBoxNote)
                return;

            // Set while writing the price, so PriceTextBox_TextChanged does not recompute the
            // amount again.
            amountChanging = true;
            UpdatePriceFromAmount();
            amountChanging = false;
        }

        /// <summary>
        /// Asks the store for the credit figure of the current goods key, quantity and amount. Any
        /// failure, such as an unknown combination or unparseable text, keeps the previous value.
        /// </summary>
        private void RefreshCreditAmount()
        {
            try
            {
                string goods = comboBoxGoods.Text;
                string model = comboBoxModel.Text;
                string spec = comboBoxSpec.Text;
                Data2.StoreHub store = (Data2.StoreHub)DatabaseMigrator.Stores;
                string goodsKey = (string)store.FormatPageKey(goods, model, spec);
                decimal quantity = decimal.Parse(textBoxQuantity.Text.Trim());
                decimal amount = decimal.Parse(textBoxAmount.Text.Trim());
                textBoxCreditAmount.Text = store.ComputePageAmount(goodsKey, quantity, amount).ToString(DatabaseMigrator.AmountFormat);
            }
            catch { }
        }

        /// <summary>
        /// Clears the goods box and reloads it with all goods or with one category's goods. A
        /// single result is selected at once.
        /// </summary>
        private void comboBoxCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!alteringUnitSelect)
                return;

            comboBoxGoods.Text = "";
            comboBoxGoods.Items.Clear();

            Data2.StoreHub store = (Data2.StoreHub)DatabaseMigrator.Stores;
            if (comboBoxCategory.Text.Trim() == goodsInfoAddOption)
                SetupGoodsComboBox(comboBoxGoods, store.GetPageSlugs());
            else
                SetupGoodsComboBox(comboBoxGoods, store.GetPagesByCategory(comboBoxCategory.Text.Trim()));

            if (comboBoxGoods.Items.Count == 1)
                comboBoxGoods.Text = comboBoxGoods.Items[0].ToString();
        }

        /// <summary>
        /// A goods change invalidates the model, spec details and price. Only the model is cleared
        /// here; the spec is cleared when the model changes.
        /// </summary>
        private void comboBoxGoods_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!alteringUnitSelect)
                return;

            textBoxPrice.Text = "";
            textBoxDescription.Text = "";
            comboBoxModel.Text = "";
            comboBoxModel.Items.Clear();

            SetupGoodsComboBox(comboBoxModel, DatabaseMigrator.Stores.GetPagesByTag(comboBoxGoods.Text));

            // A single model is selected at once, which drives the spec step.
            if (comboBoxModel.Items.Count == 1)
                comboBoxModel.Text = comboBoxModel.Items[0].ToString();
        }

        /// <summary>
        /// Like the goods handler, one level down: it clears the spec and refills it from the
        /// chosen goods and model, selecting a sole entry.
        /// </summary>
        private void comboBoxModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!alteringUnitSelect)
                return;

            textBoxPrice.Text = "";
            textBoxDescription.Text = "";
            comboBoxSpec.Text = "";
            comboBoxSpec.Items.Clear();

            List<string> specs = DatabaseMigrator.Stores.GetPagesByRange(comboBoxGoods.Text, comboBoxModel.Text);
            SetupGoodsComboBox(comboBoxSpec, specs);

            if (comboBoxSpec.Items.Count == 1)
                comboBoxSpec.Text = comboBoxSpec.Items[0].ToString();
        }

        /// <summary>
        /// The last step of the chain. It looks up the goods row and fills the description, the two
        /// detail fields, the picture and a starting price.
        /// </summary>
        private void comboBoxSpec_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!alteringUnitSelect)
                return;

            string goods = comboBoxGoods.Text;
            string model = comboBoxModel.Text;
            string spec = comboBoxSpec.Text;

            textBoxPrice.Text = "";
            textBoxDescription.Text = "";

            Data2.StoreHub store = (Data2.StoreHub)DatabaseMigrator.Stores;
            CategoryItem settings = (CategoryItem)DatabaseMigrator.BookFile;

            DataRow goodsRow = (DataRow)store.FindPageRow(goods, model, spec);
            textBoxDescription.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(41762)].ToString() + store.ResolvePageName(goods, model, spec);

            if (settings.UsesFirstPriceColumn())
                textBoxDetail1.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(48862)].ToString();
            else
                textBoxDetail1.Text = Resources.StringTable.umiMnrVVBZ(88642);

            if (settings.UsesSecondPriceColumn())
                textBoxDetail2.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(61412)].ToString();
            else
                textBoxDetail2.Text = Resources.StringTable.umiMnrVVBZ(88642);

            // The row's key column selects the picture and the cached price.
            string goodsKey = goodsRow[Resources.StringTable.umiMnrVVBZ(12384)].ToString();
            byte[] pictureBytes = (byte[])store.LoadPageBody(goodsKey);
            ShowPicture(pictureBytes);

            decimal price = 0.0m;
            // A value cached for this goods and unitIDRoot wins over the goods row's own price
            // column.
            if (DatabaseMigrator.FlowLedger.TryGetCachedValue(goodsKey, unitIDRoot, ref price))
                textBoxPrice.Text = price.ToString((string)settings.GetPriceFormat());
            else
                textBoxPrice.Text = goodsRow[Resources.StringTable.umiMnrVVBZ(41886)].ToString();
        }

        /// <summary>
        /// Focuses the goods box each time the dialog is activated.
        /// </summary>
        private void FormFlowCreditDetail_Activated(object sender, EventArgs e)
        {
            comboBoxGoods.Focus();
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires every event handler used above. The note box
        /// shares the amount handler, and the OK button is the form's accept button.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxCredit = new System.Windows.Forms.GroupBox();
            this.textBoxCreditAmount = new System.Windows.Forms.TextBox();
            this.labelCreditHint2 = new System.Windows.Forms.Label();
            this.labelCreditHint1 = new System.Windows.Forms.Label();
            this.checkBoxIsContinue = new System.Windows.Forms.CheckBox();
            this.groupBoxQuantity = new System.Windows.Forms.GroupBox();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.textBoxAmount = new System.Windows.Forms.TextBox();
            this.textBoxQuantity = new System.Windows.Forms.TextBox();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.labelQuantityTip = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.labelAmount = new System.Windows.Forms.Label();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.labelPrice = new System.Windows.Forms.Label();
            this.groupBoxGoods = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelGoods = new System.Windows.Forms.TableLayoutPanel();
            this.panelPicZone = new System.Windows.Forms.Panel();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.textBoxDetail2 = new System.Windows.Forms.TextBox();
            this.labelGoods = new System.Windows.Forms.Label();
            this.labelDetail2 = new System.Windows.Forms.Label();
            this.textBoxDetail1 = new System.Windows.Forms.TextBox();
            this.labelCategory = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.panelCategory = new System.Windows.Forms.Panel();
            this.labelCategoryHint = new System.Windows.Forms.Label();
            this.labelDetail1 = new System.Windows.Forms.Label();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelSpec = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.buttonAddGoods = new System.Windows.Forms.Button();
            this.labelGoodsHint = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBoxCategory = new Brarafen.ComboBoxPY();
            this.comboBoxGoods = new Brarafen.ComboBoxPY();
            this.comboBoxModel = new Brarafen.ComboBoxPY();
            this.comboBoxSpec = new Brarafen.ComboBoxPY();
            this.groupBoxCredit.SuspendLayout();
            this.groupBoxQuantity.SuspendLayout();
            this.groupBoxGoods.SuspendLayout();
            this.tableLayoutPanelGoods.SuspendLayout();
            this.panelPicZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.panelCategory.SuspendLayout();
            this.SuspendLayout();

            this.buttonOK.Location = new System.Drawing.Point(163, 598);
            this.buttonOK.Name = Resources.StringTable.umiMnrVVBZ(50450);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = Resources.StringTable.umiMnrVVBZ(50470);
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.OK_Button_Click);

            this.groupBoxCredit.Controls.Add(this.textBoxCreditAmount);
            this.groupBoxCredit.Controls.Add(this.labelCreditHint2);
            this.groupBoxCredit.Controls.Add(this.labelCreditHint1);
            this.groupBoxCredit.Location = new System.Drawing.Point(334, 392);
            this.groupBoxCredit.Name = Resources.StringTable.umiMnrVVBZ(88876);
            this.groupBoxCredit.Size = new System.Drawing.Size(244, 189);
            this.groupBoxCredit.TabIndex = 2;
            this.groupBoxCredit.TabStop = false;
            this.groupBoxCredit.Text = Resources.StringTable.umiMnrVVBZ(88908);

            this.textBoxCreditAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxCreditAmount.Location = new System.Drawing.Point(21, 104);
            this.textBoxCreditAmount.Name = Resources.StringTable.umiMnrVVBZ(88948);
            this.textBoxCreditAmount.ReadOnly = true;
            this.textBoxCreditAmount.Size = new System.Drawing.Size(199, 20);
            this.textBoxCreditAmount.TabIndex = 7;
            this.textBoxCreditAmount.TabStop = false;
            this.textBoxCreditAmount.Text = Resources.StringTable.umiMnrVVBZ(49624);

            this.labelCreditHint2.AutoSize = true;
            this.labelCreditHint2.Location = new System.Drawing.Point(18, 70);
            this.labelCreditHint2.Name = Resources.StringTable.umiMnrVVBZ(61600);
            this.labelCreditHint2.Size = new System.Drawing.Size(211, 13);
            this.labelCreditHint2.TabIndex = 1;
            this.labelCreditHint2.Text = Resources.StringTable.umiMnrVVBZ(88978);

            this.labelCreditHint1.AutoSize = true;
            this.labelCreditHint1.Location = new System.Drawing.Point(18, 33);
            this.labelCreditHint1.Name = Resources.StringTable.umiMnrVVBZ(62214);
            this.labelCreditHint1.Size = new System.Drawing.Size(211, 13);
            this.labelCreditHint1.TabIndex = 0;
            this.labelCreditHint1.Text = Resources.StringTable.umiMnrVVBZ(89016);

            this.checkBoxIsContinue.AutoSize = true;
            this.checkBoxIsContinue.Checked = true;
            this.checkBoxIsContinue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIsContinue.Location = new System.Drawing.Point(12, 604);
            this.checkBoxIsContinue.Name = Resources.StringTable.umiMnrVVBZ(64612);
            this.checkBoxIsContinue.Size = new System.Drawing.Size(74, 17);
            this.checkBoxIsContinue.TabIndex = 3;
            this.checkBoxIsContinue.Text = Resources.StringTable.umiMnrVVBZ(86898);
            this.checkBoxIsContinue.UseVisualStyleBackColor = true;

            this.groupBoxQuantity.Controls.Add(this.textBoxNote);
            this.groupBoxQuantity.Controls.Add(this.textBoxAmount);
            this.groupBoxQuantity.Controls.Add(this.textBoxQuantity);
            this.groupBoxQuantity.Controls.Add(this.textBoxPrice);
            this.groupBoxQuantity.Controls.Add(this.labelQuantityTip);
            this.groupBoxQuantity.Controls.Add(this.labelNote);
            this.groupBoxQuantity.Controls.Add(this.labelAmount);
            this.groupBoxQuantity.Controls.Add(this.labelQuantity);
            this.groupBoxQuantity.Controls.Add(this.labelPrice);
            this.groupBoxQuantity.Location = new System.Drawing.Point(30, 392);
            this.groupBoxQuantity.Name = Resources.StringTable.umiMnrVVBZ(62846);
            this.groupBoxQuantity.Size = new System.Drawing.Size(283, 189);
            this.groupBoxQuantity.TabIndex = 1;
            this.groupBoxQuantity.TabStop = false;
            this.groupBoxQuantity.Text = Resources.StringTable.umiMnrVVBZ(89054);

            this.textBoxNote.Location = new System.Drawing.Point(100, 141);
            this.textBoxNote.Name = Resources.StringTable.umiMnrVVBZ(89104);
            this.textBoxNote.Size = new System.Drawing.Size(158, 20);
            this.textBoxNote.TabIndex = 3;
            this.textBoxNote.TextChanged += new System.EventHandler(this.AmountTextBox_TextChanged);

            this.textBoxAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxAmount.Location = new System.Drawing.Point(101, 104);
            this.textBoxAmount.Name = Resources.StringTable.umiMnrVVBZ(89142);
            this.textBoxAmount.Size = new System.Drawing.Size(158, 20);
            this.textBoxAmount.TabIndex = 2;
            this.textBoxAmount.TextChanged += new System.EventHandler(this.AmountTextBox_TextChanged);

            this.textBoxQuantity.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxQuantity.Location = new System.Drawing.Point(101, 67);
            this.textBoxQuantity.Name = Resources.StringTable.umiMnrVVBZ(89170);
            this.textBoxQuantity.Size = new System.Drawing.Size(159, 20);
            this.textBoxQuantity.TabIndex = 1;
            this.textBoxQuantity.TextChanged += new System.EventHandler(this.QuantityTextBox_TextChanged);

            this.textBoxPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxPrice.Location = new System.Drawing.Point(101, 30);
            this.textBoxPrice.Name = Resources.StringTable.umiMnrVVBZ(89196);
            this.textBoxPrice.Size = new System.Drawing.Size(159, 20);
            this.textBoxPrice.TabIndex = 0;
            this.textBoxPrice.TextChanged += new System.EventHandler(this.PriceTextBox_TextChanged);

            this.labelQuantityTip.AutoSize = true;
            this.labelQuantityTip.Font = new System.Drawing.Font(Resources.StringTable.umiMnrVVBZ(8244), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuantityTip.Location = new System.Drawing.Point(27, 166);
            this.labelQuantityTip.Name = Resources.StringTable.umiMnrVVBZ(62908);
            this.labelQuantityTip.Size = new System.Drawing.Size(229, 13);
            this.labelQuantityTip.TabIndex = 6;
            this.labelQuantityTip.Text = Resources.StringTable.umiMnrVVBZ(89224);

            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(26, 144);
            this.labelNote.Name = Resources.StringTable.umiMnrVVBZ(62942);
            this.labelNote.Size = new System.Drawing.Size(55, 13);
            this.labelNote.TabIndex = 6;
            this.labelNote.Text = Resources.StringTable.umiMnrVVBZ(16548);

            this.labelAmount.AutoSize = true;
            this.labelAmount.Location = new System.Drawing.Point(26, 107);
            this.labelAmount.Name = Resources.StringTable.umiMnrVVBZ(50650);
            this.labelAmount.Size = new System.Drawing.Size(55, 13);
            this.labelAmount.TabIndex = 6;
            this.labelAmount.Text = Resources.StringTable.umiMnrVVBZ(88698);

            this.labelQuantity.AutoSize = true;
            this.labelQuantity.Location = new System.Drawing.Point(26, 70);
            this.labelQuantity.Name = Resources.StringTable.umiMnrVVBZ(8530);
            this.labelQuantity.Size = new System.Drawing.Size(55, 13);
            this.labelQuantity.TabIndex = 6;
            this.labelQuantity.Text = Resources.StringTable.umiMnrVVBZ(88686);

            this.labelPrice.AutoSize = true;
            this.labelPrice.Location = new System.Drawing.Point(26, 33);
            this.labelPrice.Name = Resources.StringTable.umiMnrVVBZ(8458);
            this.labelPrice.Size = new System.Drawing.Size(55, 13);
            this.labelPrice.TabIndex = 6;
            this.labelPrice.Text = Resources.StringTable.umiMnrVVBZ(16624);

            this.groupBoxGoods.Controls.Add(this.tableLayoutPanelGoods);
            this.groupBoxGoods.Controls.Add(this.buttonAddGoods);
            this.groupBoxGoods.Controls.Add(this.labelGoodsHint);
            this.groupBoxGoods.Location = new System.Drawing.Point(30, 23);
            this.groupBoxGoods.Name = Resources.StringTable.umiMnrVVBZ(62748);
            this.groupBoxGoods.Size = new System.Drawing.Size(548, 347);
            this.groupBoxGoods.TabIndex = 0;
            this.groupBoxGoods.TabStop = false;
            this.groupBoxGoods.Text = Resources.StringTable.umiMnrVVBZ(89268);

            this.tableLayoutPanelGoods.ColumnCount = 4;
            this.tableLayoutPanelGoods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanelGoods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanelGoods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanelGoods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanelGoods.Controls.Add(this.panelPicZone, 2, 0);
            this.tableLayoutPanelGoods.Controls.Add(this.textBoxDetail2, 3, 5);
            this.tableLayoutPanelGoods.Controls.Add(this.labelGoods, 0, 1);
            this.tableLayoutPanelGoods.Controls.Add(this.labelDetail2, 2, 5);
            this.tableLayoutPanelGoods.Controls.Add(this.textBoxDetail1, 1, 5);
            this.tableLayoutPanelGoods.Controls.Add(this.labelCategory, 0, 0);
            this.tableLayoutPanelGoods.Controls.Add(this.textBoxDescription, 1, 4);
            this.tableLayoutPanelGoods.Controls.Add(this.panelCategory, 1, 0);
            this.tableLayoutPanelGoods.Controls.Add(this.labelDetail1, 0, 5);
            this.tableLayoutPanelGoods.Controls.Add(this.labelModel, 0, 2);
            this.tableLayoutPanelGoods.Controls.Add(this.labelSpec, 0, 3);
            this.tableLayoutPanelGoods.Controls.Add(this.labelDescription, 0, 4);
            this.tableLayoutPanelGoods.Controls.Add(this.comboBoxGoods, 1, 1);
            this.tableLayoutPanelGoods.Controls.Add(this.comboBoxModel, 1, 2);
            this.tableLayoutPanelGoods.Controls.Add(this.comboBoxSpec, 1, 3);
            this.tableLayoutPanelGoods.Location = new System.Drawing.Point(15, 29);
            this.tableLayoutPanelGoods.Name = Resources.StringTable.umiMnrVVBZ(52362);
            this.tableLayoutPanelGoods.RowCount = 6;
            this.tableLayoutPanelGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.60465F));
            this.tableLayoutPanelGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.27907F));
            this.tableLayoutPanelGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.27907F));
            this.tableLayoutPanelGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.27907F));
            this.tableLayoutPanelGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.27907F));
            this.tableLayoutPanelGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.27907F));
            this.tableLayoutPanelGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGoods.Size = new System.Drawing.Size(512, 269);
            this.tableLayoutPanelGoods.TabIndex = 1;

            this.panelPicZone.AutoScroll = true;
            this.tableLayoutPanelGoods.SetColumnSpan(this.panelPicZone, 2);
            this.panelPicZone.Controls.Add(this.pictureBoxImage);
            this.panelPicZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPicZone.Location = new System.Drawing.Point(259, 3);
            this.panelPicZone.Name = Resources.StringTable.umiMnrVVBZ(87214);
            this.tableLayoutPanelGoods.SetRowSpan(this.panelPicZone, 5);
            this.panelPicZone.Size = new System.Drawing.Size(250, 216);
            this.panelPicZone.TabIndex = 5;

            this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxImage.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxImage.Name = Resources.StringTable.umiMnrVVBZ(8218);
            this.pictureBoxImage.Size = new System.Drawing.Size(244, 210);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxImage.TabIndex = 0;
            this.pictureBoxImage.TabStop = false;

            this.textBoxDetail2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxDetail2.Location = new System.Drawing.Point(353, 235);
            this.textBoxDetail2.Name = Resources.StringTable.umiMnrVVBZ(89366);
            this.textBoxDetail2.ReadOnly = true;
            this.textBoxDetail2.Size = new System.Drawing.Size(148, 20);
            this.textBoxDetail2.TabIndex = 3;
            this.textBoxDetail2.TabStop = false;

            this.labelGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelGoods.AutoSize = true;
            this.labelGoods.Location = new System.Drawing.Point(15, 65);
            this.labelGoods.Name = Resources.StringTable.umiMnrVVBZ(50710);
            this.labelGoods.Size = new System.Drawing.Size(55, 13);
            this.labelGoods.TabIndex = 5;
            this.labelGoods.Text = Resources.StringTable.umiMnrVVBZ(88662);

            this.labelDetail2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelDetail2.AutoSize = true;
            this.labelDetail2.Location = new System.Drawing.Point(259, 239);
            this.labelDetail2.Name = Resources.StringTable.umiMnrVVBZ(62356);
            this.labelDetail2.Size = new System.Drawing.Size(79, 13);
            this.labelDetail2.TabIndex = 6;
            this.labelDetail2.Text = Resources.StringTable.umiMnrVVBZ(89408);

            this.textBoxDetail1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxDetail1.Location = new System.Drawing.Point(97, 235);
            this.textBoxDetail1.Name = Resources.StringTable.umiMnrVVBZ(89424);
            this.textBoxDetail1.ReadOnly = true;
            this.textBoxDetail1.Size = new System.Drawing.Size(148, 20);
            this.textBoxDetail1.TabIndex = 3;
            this.textBoxDetail1.TabStop = false;

            this.labelCategory.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelCategory.AutoSize = true;
            this.labelCategory.Location = new System.Drawing.Point(15, 18);
            this.labelCategory.Name = Resources.StringTable.umiMnrVVBZ(62286);
            this.labelCategory.Size = new System.Drawing.Size(55, 13);
            this.labelCategory.TabIndex = 5;
            this.labelCategory.Text = Resources.StringTable.umiMnrVVBZ(49648);

            this.textBoxDescription.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxDescription.Location = new System.Drawing.Point(97, 190);
            this.textBoxDescription.Name = Resources.StringTable.umiMnrVVBZ(89462);
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new System.Drawing.Size(148, 20);
            this.textBoxDescription.TabIndex = 3;
            this.textBoxDescription.TabStop = false;

            this.panelCategory.Controls.Add(this.comboBoxCategory);
            this.panelCategory.Controls.Add(this.labelCategoryHint);
            this.panelCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCategory.Location = new System.Drawing.Point(89, 3);
            this.panelCategory.Name = Resources.StringTable.umiMnrVVBZ(52400);
            this.panelCategory.Size = new System.Drawing.Size(164, 44);
            this.panelCategory.TabIndex = 1;

            this.labelCategoryHint.Location = new System.Drawing.Point(3, 2);
            this.labelCategoryHint.Name = Resources.StringTable.umiMnrVVBZ(89490);
            this.labelCategoryHint.Size = new System.Drawing.Size(151, 45);
            this.labelCategoryHint.TabIndex = 1;
            this.labelCategoryHint.Text = Resources.StringTable.umiMnrVVBZ(89512);

            this.labelDetail1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelDetail1.AutoSize = true;
            this.labelDetail1.Location = new System.Drawing.Point(3, 239);
            this.labelDetail1.Name = Resources.StringTable.umiMnrVVBZ(62426);
            this.labelDetail1.Size = new System.Drawing.Size(79, 13);
            this.labelDetail1.TabIndex = 6;
            this.labelDetail1.Text = Resources.StringTable.umiMnrVVBZ(89588);

            this.labelModel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelModel.AutoSize = true;
            this.labelModel.Location = new System.Drawing.Point(15, 108);
            this.labelModel.Name = Resources.StringTable.umiMnrVVBZ(62568);
            this.labelModel.Size = new System.Drawing.Size(55, 13);
            this.labelModel.TabIndex = 6;
            this.labelModel.Text = Resources.StringTable.umiMnrVVBZ(88674);

            this.labelSpec.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSpec.AutoSize = true;
            this.labelSpec.Location = new System.Drawing.Point(15, 151);
            this.labelSpec.Name = Resources.StringTable.umiMnrVVBZ(8288);
            this.labelSpec.Size = new System.Drawing.Size(55, 13);
            this.labelSpec.TabIndex = 6;
            this.labelSpec.Text = Resources.StringTable.umiMnrVVBZ(16600);

            this.labelDescription.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(15, 194);
            this.labelDescription.Name = Resources.StringTable.umiMnrVVBZ(62496);
            this.labelDescription.Size = new System.Drawing.Size(55, 13);
            this.labelDescription.TabIndex = 6;
            this.labelDescription.Text = Resources.StringTable.umiMnrVVBZ(89604);

            this.buttonAddGoods.Location = new System.Drawing.Point(316, 308);
            this.buttonAddGoods.Name = Resources.StringTable.umiMnrVVBZ(89616);
            this.buttonAddGoods.Size = new System.Drawing.Size(102, 23);
            this.buttonAddGoods.TabIndex = 4;
            this.buttonAddGoods.TabStop = false;
            this.buttonAddGoods.Text = Resources.StringTable.umiMnrVVBZ(89648);
            this.buttonAddGoods.UseVisualStyleBackColor = true;
            this.buttonAddGoods.Click += new System.EventHandler(this.Operation_Click);

            this.labelGoodsHint.AutoSize = true;
            this.labelGoodsHint.Location = new System.Drawing.Point(130, 313);
            this.labelGoodsHint.Name = Resources.StringTable.umiMnrVVBZ(8344);
            this.labelGoodsHint.Size = new System.Drawing.Size(163, 13);
            this.labelGoodsHint.TabIndex = 6;
            this.labelGoodsHint.Text = Resources.StringTable.umiMnrVVBZ(89664);

            this.buttonCancel.Location = new System.Drawing.Point(398, 598);
            this.buttonCancel.Name = Resources.StringTable.umiMnrVVBZ(85042);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = Resources.StringTable.umiMnrVVBZ(50442);
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.Cancel_Button_Click);

            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Location = new System.Drawing.Point(9, 12);
            this.comboBoxCategory.Name = Resources.StringTable.umiMnrVVBZ(64698);
            this.comboBoxCategory.Size = new System.Drawing.Size(145, 21);
            this.comboBoxCategory.TabIndex = 8;
            this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxCategory_SelectedIndexChanged);

            this.comboBoxGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxGoods.FormattingEnabled = true;
            this.comboBoxGoods.Location = new System.Drawing.Point(97, 61);
            this.comboBoxGoods.Name = Resources.StringTable.umiMnrVVBZ(89694);
            this.comboBoxGoods.Size = new System.Drawing.Size(147, 21);
            this.comboBoxGoods.TabIndex = 2;
            this.comboBoxGoods.SelectedIndexChanged += new System.EventHandler(this.comboBoxGoods_SelectedIndexChanged);

            this.comboBoxModel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxModel.FormattingEnabled = true;
            this.comboBoxModel.Location = new System.Drawing.Point(98, 104);
            this.comboBoxModel.Name = Resources.StringTable.umiMnrVVBZ(89722);
            this.comboBoxModel.Size = new System.Drawing.Size(146, 21);
            this.comboBoxModel.TabIndex = 3;
            this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);

            this.comboBoxSpec.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxSpec.FormattingEnabled = true;
            this.comboBoxSpec.Location = new System.Drawing.Point(98, 147);
            this.comboBoxSpec.Name = Resources.StringTable.umiMnrVVBZ(89750);
            this.comboBoxSpec.Size = new System.Drawing.Size(146, 21);
            this.comboBoxSpec.TabIndex = 4;
            this.comboBoxSpec.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpec_SelectedIndexChanged);

            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(611, 644);
            this.Controls.Add(this.groupBoxCredit);
            this.Controls.Add(this.checkBoxIsContinue);
            this.Controls.Add(this.groupBoxQuantity);
            this.Controls.Add(this.groupBoxGoods);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = Resources.StringTable.umiMnrVVBZ(89780);
            this.Text = Resources.StringTable.umiMnrVVBZ(89780);
            this.Activated += new System.EventHandler(this.FormFlowCreditDetail_Activated);
            this.Load += new System.EventHandler(this.FormFlowCreditDetail_Load);
            this.groupBoxCredit.ResumeLayout(false);
            this.groupBoxCredit.PerformLayout();
            this.groupBoxQuantity.ResumeLayout(false);
            this.groupBoxQuantity.PerformLayout();
            this.groupBoxGoods.ResumeLayout(false);
            this.groupBoxGoods.PerformLayout();
            this.tableLayoutPanelGoods.ResumeLayout(false);
            this.tableLayoutPanelGoods.PerformLayout();
            this.panelPicZone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.panelCategory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
