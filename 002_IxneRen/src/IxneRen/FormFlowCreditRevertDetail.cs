/*
 * Shows a dialog that fills in or edits one DataRow that the caller passes in. In add mode, Load
 * lists the rows of leftDetail in listViewDetail. Selecting one copies its fields into the
 * read-only detail boxes and stores its dictionary key in groupBoxDetail.Tag. In update mode, Load
 * hides the list and fills the boxes from the row itself. In both modes, UpdateTotals recomputes
 * the remaining and total boxes from textBoxQuany whenever it changes, and buttonYes_Click checks
 * the quantity before writing the box values back into dr.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DatabaseUpdater;

namespace IxneRen
{
    public class FormFlowCreditRevertDetail : FormDialog
    {
        //============================================================================================================
        private DataRow dr;
        /// <summary>
        /// Source rows keyed by the value that ends up in dr["LeftKey"]. Each value must have the
        /// columns 日期, 客户, 产品, 单价, 数量 and 总价, because Load reads them by those header names.
        /// </summary>
        private Dictionary<string, DataRow> leftDetail;

        private System.ComponentModel.IContainer components;
        private Button buttonNo;
        private Button buttonYes;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelButtons;
        private GroupBox groupBoxDetail;
        private Label labelDate;
        private Label labelProduct;
        private Label labelCustomer;
        private TextBox textBoxDate;
        private TextBox textBoxProduct;
        private TextBox textBoxCustomer;
        private Label labelQuanx;
        private TextBox textBoxLeft;
        private TextBox textBoxPrice;
        private TextBox textBoxRevertTotal;
        private Label labelLeft;
        private TextBox textBoxTotal;
        private TextBox textBoxQuany;
        private Label labelPrice;
        private Label labelRevertTotal;
        private TextBox textBoxQuanx;
        private Label labelTotal;
        private Label labelQuany;
        private Panel panelList;
        protected Label label10;
        private GroupBox groupBoxRevert;
        private ListView listViewDetail;

        //============================================================================================================
        public FormFlowCreditRevertDetail(Dictionary<string, DataRow> leftDetail, DataRow dst)
        {
            InitializeComponent();

            // OT_ADD makes Load build the list and makes buttonYes_Click write every column of dr.
            this.opType = OpType.OT_ADD;

            this.leftDetail = leftDetail;
            this.dr = dst;
        }

        /// <summary>
        /// Edits the quantity of a line that the revert already holds.
        /// </summary>
        public FormFlowCreditRevertDetail(DataRow dst)
        {
            InitializeComponent();
            // In update mode leftDetail is never set, and Load returns before it would read it.
            this.opType = OpType.OT_UP;
            this.dr = dst;
        }
        //============================================================================================================
        private void buttonNo_Click(object sender, EventArgs e)
        {
            this.customerTriggered = true;
            this.Close();
        }
        //============================================================================================================
        private void buttonYes_Click(object sender, EventArgs e)
        {
            if (!FormBase.ValidQuan(this.textBoxQuany, "最大数量"))
            {
                return;
            }

            // Quanx is the original quantity from the selected row or from dr["Quantity"], and it
            // is the upper bound for the entered quantity.
            decimal iMax = decimal.Parse(this.textBoxQuanx.Text);
            decimal iQuan = decimal.Parse(this.textBoxQuany.Text);

            // Equal values are allowed: Quanx 8 and Quany 8 passes and leaves QuanLeft at 0.
            if (iQuan > iMax)
            {
                this.textBoxQuany.SelectAll();
                this.textBoxQuany.Focus();

                MessageBox.Show("数量最大不得超过原数量。", "提示");
                return;
            }

            if (this.opType == OpType.OT_ADD)
            {
                dr["日期"] = this.textBoxDate.Text;
                dr["客户"] = this.textBoxCustomer.Text;
                dr["产品"] = this.textBoxProduct.Text;
                // The key came from the selected list item's Tag through
                // listViewDetail_SelectedIndexChanged.
                dr["LeftKey"] = this.groupBoxDetail.Tag.ToString();
                dr["Quantity"] = this.textBoxQuanx.Text;
                dr["Quan"] = this.textBoxQuany.Text;
                dr["Total"] = this.textBoxRevertTotal.Text;
                dr["QuanLeft"] = this.textBoxLeft.Text;

                this.acted = true;
            }
            else if (decimal.Parse(this.dr["Quan"].ToString()) != iQuan)
            {
                dr["Quan"] = this.textBoxQuany.Text;
                dr["Total"] = this.textBoxRevertTotal.Text;
                dr["QuanLeft"] = this.textBoxLeft.Text;

                this.acted = true;
            }

            // Reached on both write paths and when nothing changed, but not when validation fails.
            this.customerTriggered = true;
            this.Close();
        }
        //============================================================================================================
        private void FormFlowCreditRevertDetail_Load(object sender, EventArgs e)
        {
            if (this.opType != OpType.OT_ADD)
            {
                this.Text = "财务 - 采购退货单";
                this.groupBoxDetail.Text = "原单";

                // Zero height on the list row plus a smaller form leaves only the detail, revert
                // and button rows visible.
                this.tableLayoutPanel1.RowStyles[0].SizeType = SizeType.Absolute;
                this.tableLayoutPanel1.RowStyles[0].Height = 0f;
                this.Height = 260;

                this.textBoxDate.Text = this.dr["日期"].ToString();
                this.textBoxCustomer.Text = this.dr["客户"].ToString();
                this.textBoxProduct.Text = this.dr["产品"].ToString();
                // Each of these assignments fires a TextChanged handler that runs UpdateTotals.
                // The Total and QuanLeft values stored in the row are assigned afterwards, so they
                // replace whatever that run computed.
                this.textBoxQuanx.Text = this.dr["Quantity"].ToString();
                this.textBoxQuany.Text = this.dr["Quan"].ToString();
                this.textBoxRevertTotal.Text = this.dr["Total"].ToString();
                this.textBoxLeft.Text = this.dr["QuanLeft"].ToString();

                // The unit price is rebuilt from the stored revert: Total 30 with Quan 3 gives
                // price 10, and with Quantity 8 the original total is 80.
                decimal quan = decimal.Parse(this.textBoxQuany.Text);
                decimal price = decimal.Parse(this.textBoxRevertTotal.Text) / quan;
                decimal total = price * decimal.Parse(this.textBoxQuanx.Text);

                this.textBoxTotal.Text = total.ToString(DatabaseMigrator.AmountFormat);
                this.textBoxPrice.Text = price.ToString(DatabaseMigrator.BookFile.GetFormat());
                this.groupBoxDetail.Tag = this.dr["LeftKey"].ToString();
                return;
            }

            List<string> headerList = new List<string>
            {
                "日期","客户","产品","单价","数量","总价"
            };

            List<HorizontalAlignment> hList = new List<HorizontalAlignment>
            {
                HorizontalAlignment.Left,
                HorizontalAlignment.Left,
                HorizontalAlignment.Left,
                HorizontalAlignment.Right,
                HorizontalAlignment.Right,
                HorizontalAlignment.Right,
            };
            // The columns split the width evenly: a 669-pixel list gives 111 per column, minus 5,
            // so 106.
            int cWidth = this.listViewDetail.Width / headerList.Count;
            for (int i = 0; i < headerList.Count; ++i)
            {
                // Each header text also serves as the DataRow column name read for that sub-item
                // below.
                this.listViewDetail.Columns.Add(headerList[i], cWidth - 5, hList[i]);
            }

            foreach (var kv in this.leftDetail)
            {
                ListViewItem li = new ListViewItem();
                li.Tag = kv.Key;
                li.SubItems.Clear();
                li.SubItems[0].Text = kv.Value["日期"].ToString();
                // Sub-item order follows headerList. listViewDetail_SelectedIndexChanged reads
                // them by position 0 to 5, so reordering headerList changes which box gets which
                // value.
                for (int j = 1; j < headerList.Count; ++j)
                {
                    li.SubItems.Add(kv.Value[headerList[j]].ToString());
                }
                this.listViewDetail.Items.Add(li);
            }

            // Selecting the first item fires SelectedIndexChanged, so the detail boxes start
            // filled.
            this.listViewDetail.Items[0].Selected = true;

            this.Text = "财务 - 采购退货单 (新)";
        }
        //============================================================================================================
        private void listViewDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection also raises this event. In that case the boxes keep their
            // last values.
            if (this.listViewDetail.SelectedIndices == null || this.listViewDetail.SelectedIndices.Count <= 0)
            {
                return;
            }

            ListViewItem li = this.listViewDetail.SelectedItems[0];

            this.textBoxDate.Text = li.SubItems[0].Text;
            this.textBoxCustomer.Text = li.SubItems[1].Text;
            this.textBoxProduct.Text = li.SubItems[2].Text;
            this.textBoxPrice.Text = li.SubItems[3].Text;
            this.textBoxQuanx.Text = li.SubItems[4].Text;
            this.textBoxTotal.Text = li.SubItems[5].Text;
            // Carries the dictionary key of the chosen row to buttonYes_Click.
            this.groupBoxDetail.Tag = li.Tag;
            // Called here because textBoxPrice has no change handler. textBoxQuanx only fires its
            // handler when its text actually differs.
            UpdateTotals();
        }

        private void textBoxQuanx_TextChanged(object sender, EventArgs e)
        {
            UpdateTotals();
        }

        /// <summary>
        /// Recomputes QuanLeft = Quanx − Quany and RevertTotal = Quany × Price: Quanx 8, Quany 3
        /// and Price 10 give 5 and 30. The two blocks are separate so that an unparsable price does
        /// not stop the remaining quantity from updating. A failed parse leaves that box with its
        /// previous text.
        /// </summary>
        private void UpdateTotals()
        {
            try
            {
                decimal o = decimal.Parse(this.textBoxQuanx.Text);
                decimal j = decimal.Parse(this.textBoxQuany.Text);

                // Formatted with the same BookFile format that Load uses for the price. The money
                // total uses AmountFormat instead.
                this.textBoxLeft.Text = (o - j).ToString(DatabaseMigrator.BookFile.GetFormat());
            }
            catch
            {
            }

            try
            {
                decimal o = decimal.Parse(this.textBoxQuany.Text);
                decimal j = decimal.Parse(this.textBoxPrice.Text);

                this.textBoxRevertTotal.Text = (o * j).ToString(DatabaseMigrator.AmountFormat);
            }
            catch
            {
            }
        }

        private void textBoxQuany_TextChanged(object sender, EventArgs e)
        {
            UpdateTotals();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base form
            // release its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.buttonNo = new Button();
            this.buttonYes = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panelList = new Panel();
            this.listViewDetail = new ListView();
            this.label10 = new Label();
            this.panelButtons = new Panel();
            this.groupBoxDetail = new GroupBox();
            this.textBoxProduct = new TextBox();
            this.textBoxCustomer = new TextBox();
            this.textBoxPrice = new TextBox();
            this.textBoxTotal = new TextBox();
            this.labelPrice = new Label();
            this.textBoxQuanx = new TextBox();
            this.labelTotal = new Label();
            this.textBoxDate = new TextBox();
            this.labelQuanx = new Label();
            this.labelDate = new Label();
            this.labelProduct = new Label();
            this.labelCustomer = new Label();
            this.groupBoxRevert = new GroupBox();
            this.labelQuany = new Label();
            this.textBoxQuany = new TextBox();
            this.textBoxLeft = new TextBox();
            this.labelRevertTotal = new Label();
            this.textBoxRevertTotal = new TextBox();
            this.labelLeft = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelList.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.groupBoxDetail.SuspendLayout();
            this.groupBoxRevert.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonNo
            //
            this.buttonNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonNo.Location = new Point(444, 13);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new Size(75, 23);
            this.buttonNo.TabIndex = 6;
            this.buttonNo.Text = "取消";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new EventHandler(this.buttonNo_Click);
            //
            // buttonYes
            //
            this.buttonYes.Location = new Point(171, 13);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new Size(75, 23);
            this.buttonYes.TabIndex = 5;
            this.buttonYes.Text = "确定";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new EventHandler(this.buttonYes_Click);
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Controls.Add(this.panelList, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelButtons, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxDetail, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxRevert, 0, 2);
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 107f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 75f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
            this.tableLayoutPanel1.Size = new Size(675, 491);
            this.tableLayoutPanel1.TabIndex = 7;
            //
            // panelList
            //
            this.panelList.Controls.Add(this.listViewDetail);
            this.panelList.Controls.Add(this.label10);
            this.panelList.Dock = DockStyle.Fill;
            this.panelList.Location = new Point(3, 3);
            this.panelList.Name = "panelList";
            this.panelList.Size = new Size(669, 253);
            this.panelList.TabIndex = 2;
            //
            // listViewDetail
            //
            this.listViewDetail.Dock = DockStyle.Bottom;
            this.listViewDetail.FullRowSelect = true;
            this.listViewDetail.HideSelection = false;
            this.listViewDetail.Location = new Point(0, 22);
            this.listViewDetail.MultiSelect = false;
            this.listViewDetail.Name = "listViewDetail";
            this.listViewDetail.Size = new Size(669, 231);
            this.listViewDetail.TabIndex = 22;
            this.listViewDetail.UseCompatibleStateImageBehavior = false;
            this.listViewDetail.View = View.Details;
            this.listViewDetail.SelectedIndexChanged += new EventHandler(this.listViewDetail_SelectedIndexChanged);
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new Point(9, 6);
            this.label10.Name = "label10";
            this.label10.Size = new Size(337, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "label10";
            //
            // panelButtons
            //
            this.panelButtons.Controls.Add(this.buttonYes);
            this.panelButtons.Controls.Add(this.buttonNo);
            this.panelButtons.Dock = DockStyle.Fill;
            this.panelButtons.Location = new Point(3, 444);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(669, 44);
            this.panelButtons.TabIndex = 1;
            //
            // groupBoxDetail
            //
            this.groupBoxDetail.Controls.Add(this.textBoxProduct);
            this.groupBoxDetail.Controls.Add(this.textBoxCustomer);
            this.groupBoxDetail.Controls.Add(this.textBoxPrice);
            this.groupBoxDetail.Controls.Add(this.textBoxTotal);
            this.groupBoxDetail.Controls.Add(this.labelPrice);
            this.groupBoxDetail.Controls.Add(this.textBoxQuanx);
            this.groupBoxDetail.Controls.Add(this.labelTotal);
            this.groupBoxDetail.Controls.Add(this.textBoxDate);
            this.groupBoxDetail.Controls.Add(this.labelQuanx);
            this.groupBoxDetail.Controls.Add(this.labelDate);
            this.groupBoxDetail.Controls.Add(this.labelProduct);
            this.groupBoxDetail.Controls.Add(this.labelCustomer);
            this.groupBoxDetail.Location = new Point(3, 262);
            this.groupBoxDetail.Name = "groupBoxDetail";
            this.groupBoxDetail.Size = new Size(669, 91);
            this.groupBoxDetail.TabIndex = 3;
            this.groupBoxDetail.TabStop = false;
            this.groupBoxDetail.Text = "明细";
            //
            // textBoxProduct
            //
            this.textBoxProduct.Location = new Point(502, 23);
            this.textBoxProduct.Name = "textBoxProduct";
            this.textBoxProduct.ReadOnly = true;
            this.textBoxProduct.Size = new Size(110, 20);
            this.textBoxProduct.TabIndex = 10;
            this.textBoxProduct.TabStop = false;
            //
            // textBoxCustomer
            //
            this.textBoxCustomer.Location = new Point(305, 23);
            this.textBoxCustomer.Name = "textBoxCustomer";
            this.textBoxCustomer.ReadOnly = true;
            this.textBoxCustomer.Size = new Size(110, 20);
            this.textBoxCustomer.TabIndex = 10;
            this.textBoxCustomer.TabStop = false;
            //
            // textBoxPrice
            //
            this.textBoxPrice.Location = new Point(94, 57);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.ReadOnly = true;
            this.textBoxPrice.Size = new Size(110, 20);
            this.textBoxPrice.TabIndex = 10;
            this.textBoxPrice.TabStop = false;
            //
            // textBoxTotal
            //
            this.textBoxTotal.Location = new Point(502, 57);
            this.textBoxTotal.Name = "textBoxTotal";
            this.textBoxTotal.ReadOnly = true;
            this.textBoxTotal.Size = new Size(110, 20);
            this.textBoxTotal.TabIndex = 10;
            this.textBoxTotal.TabStop = false;
            //
            // labelPrice
            //
            this.labelPrice.AutoSize = true;
            this.labelPrice.Location = new Point(33, 60);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new Size(55, 13);
            this.labelPrice.TabIndex = 7;
            this.labelPrice.Text = "单价：";
            //
            // textBoxQuanx
            //
            this.textBoxQuanx.Location = new Point(305, 57);
            this.textBoxQuanx.Name = "textBoxQuanx";
            this.textBoxQuanx.ReadOnly = true;
            this.textBoxQuanx.Size = new Size(110, 20);
            this.textBoxQuanx.TabIndex = 10;
            this.textBoxQuanx.TabStop = false;
            this.textBoxQuanx.TextChanged += new EventHandler(this.textBoxQuanx_TextChanged);
            //
            // labelTotal
            //
            this.labelTotal.AutoSize = true;
            this.labelTotal.Location = new Point(441, 60);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new Size(55, 13);
            this.labelTotal.TabIndex = 7;
            this.labelTotal.Text = "总价：";
            //
            // textBoxDate
            //
            this.textBoxDate.Location = new Point(94, 23);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.ReadOnly = true;
            this.textBoxDate.Size = new Size(110, 20);
            this.textBoxDate.TabIndex = 10;
            this.textBoxDate.TabStop = false;
            //
            // labelQuanx
            //
            this.labelQuanx.AutoSize = true;
            this.labelQuanx.Location = new Point(244, 60);
            this.labelQuanx.Name = "labelQuanx";
            this.labelQuanx.Size = new Size(55, 13);
            this.labelQuanx.TabIndex = 7;
            this.labelQuanx.Text = "Quantity";
            //
            // labelDate
            //
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new Point(33, 26);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new Size(55, 13);
            this.labelDate.TabIndex = 7;
            this.labelDate.Text = "日期：";
            //
            // labelProduct
            //
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new Point(441, 26);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new Size(55, 13);
            this.labelProduct.TabIndex = 9;
            this.labelProduct.Text = "产品";
            //
            // labelCustomer
            //
            this.labelCustomer.AutoSize = true;
            this.labelCustomer.Location = new Point(244, 26);
            this.labelCustomer.Name = "labelCustomer";
            this.labelCustomer.Size = new Size(55, 13);
            this.labelCustomer.TabIndex = 8;
            this.labelCustomer.Text = "客户：";
            //
            // groupBoxRevert
            //
            this.groupBoxRevert.Controls.Add(this.labelQuany);
            this.groupBoxRevert.Controls.Add(this.textBoxQuany);
            this.groupBoxRevert.Controls.Add(this.textBoxLeft);
            this.groupBoxRevert.Controls.Add(this.labelRevertTotal);
            this.groupBoxRevert.Controls.Add(this.textBoxRevertTotal);
            this.groupBoxRevert.Controls.Add(this.labelLeft);
            this.groupBoxRevert.Dock = DockStyle.Fill;
            this.groupBoxRevert.Location = new Point(3, 369);
            this.groupBoxRevert.Name = "groupBoxRevert";
            this.groupBoxRevert.Size = new Size(669, 69);
            this.groupBoxRevert.TabIndex = 0;
            this.groupBoxRevert.TabStop = false;
            this.groupBoxRevert.Text = "撤销";
            //
            // labelQuany
            //
            this.labelQuany.AutoSize = true;
            this.labelQuany.Location = new Point(33, 36);
            this.labelQuany.Name = "labelQuany";
            this.labelQuany.Size = new Size(55, 13);
            this.labelQuany.TabIndex = 7;
            this.labelQuany.Text = "Quan";
            //
            // textBoxQuany
            //
            this.textBoxQuany.ImeMode = ImeMode.Disable;
            this.textBoxQuany.Location = new Point(94, 33);
            this.textBoxQuany.Name = "textBoxQuany";
            this.textBoxQuany.Size = new Size(110, 20);
            this.textBoxQuany.TabIndex = 10;
            this.textBoxQuany.TextChanged += new EventHandler(this.textBoxQuany_TextChanged);
            //
            // textBoxLeft
            //
            this.textBoxLeft.Location = new Point(502, 33);
            this.textBoxLeft.Name = "textBoxLeft";
            this.textBoxLeft.ReadOnly = true;
            this.textBoxLeft.Size = new Size(110, 20);
            this.textBoxLeft.TabIndex = 10;
            this.textBoxLeft.TabStop = false;
            //
            // labelRevertTotal
            //
            this.labelRevertTotal.AutoSize = true;
            this.labelRevertTotal.Location = new Point(244, 36);
            this.labelRevertTotal.Name = "labelRevertTotal";
            this.labelRevertTotal.Size = new Size(55, 13);
            this.labelRevertTotal.TabIndex = 7;
            this.labelRevertTotal.Text = "Total";
            //
            // textBoxRevertTotal
            //
            this.textBoxRevertTotal.Location = new Point(305, 33);
            this.textBoxRevertTotal.Name = "textBoxRevertTotal";
            this.textBoxRevertTotal.ReadOnly = true;
            this.textBoxRevertTotal.Size = new Size(110, 20);
            this.textBoxRevertTotal.TabIndex = 10;
            this.textBoxRevertTotal.TabStop = false;
            //
            // labelLeft
            //
            this.labelLeft.AutoSize = true;
            this.labelLeft.Location = new Point(441, 36);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new Size(55, 13);
            this.labelLeft.TabIndex = 7;
            this.labelLeft.Text = "QuanLeft";
            //
            // FormFlowCreditRevertDetail
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(675, 491);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormFlowCreditRevertDetail";
            this.Text = "FormFlowCreditRevertDetail";
            this.Load += new EventHandler(this.FormFlowCreditRevertDetail_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelList.ResumeLayout(false);
            this.panelList.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.groupBoxDetail.ResumeLayout(false);
            this.groupBoxDetail.PerformLayout();
            this.groupBoxRevert.ResumeLayout(false);
            this.groupBoxRevert.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
