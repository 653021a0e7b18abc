/*
 * Lets the user add or edit one goods record, keyed by the barcode passed to the constructor. Load
 * fills the dropdowns from DatabaseMigrator.Stores, shows or hides the category and alarm controls
 * according to two BookFile switches and, in edit mode, copies one stored row and its image bytes
 * into the controls. Confirm validates the input, builds a string dictionary and calls AddPage or
 * UpdatePage. The image is written back only if the user picked a new file. _imageAscii and
 * _picChanged carry the image state between the picker, the preview and Confirm.
 */
using System;
using System.Collections.Generic;
using Categories;
using Data2;
using DatabaseUpdater;
using Calculation;
using MdiWorkspace;
using System.IO;
using System.Windows.Forms;        
using System.Data;


namespace IxneRen
{
    public partial class FormGoodsInfo : FormDialog
    {
        /// <summary>
        /// Record key, used for the row and image lookups and for saving. The form never edits it;
        /// textBoxBarcode fills a separate column.
        /// </summary>
        private string _barcode;
        /// <summary>
        /// Raw image bytes, either loaded from the store in edit mode or read from a picked file.
        /// When it is null, the preview method does nothing.
        /// </summary>
        private byte[] _imageAscii;
        /// <summary>
        /// Set only after a file is picked, so an edit with no new image leaves the stored bytes
        /// untouched.
        /// </summary>
        private bool _picChanged;

        /// <summary>
        /// opType decides whether Load and Confirm take the add path or the edit path.
        /// </summary>
        public FormGoodsInfo(OpType opType, string barcode)
        {
            InitializeComponent();
            this.opType = opType;
            _barcode = barcode;
        }

		/// <summary>
		/// Clears the checkbox whose state is copied into again after a successful add.
		/// </summary>
		public void UncheckContinueBox()
		{
		      checkBoxGoonAppend.Checked=false;
		}

		private void FormGoodsInfo_Load(object sender,EventArgs e)
		{
		     comboBoxLift.DataSource = DatabaseMigrator.Stores.GetPageSlugs();
			 if(!DatabaseMigrator.BookFile.IsStockWarningEnabled())
			 {
			    groupBox2.Enabled=false;
			    groupBox2.Text=groupBox2.Text+Resources.StringTable.umiMnrVVBZ(96664);
			 }
			 if(DatabaseMigrator.BookFile.GoodsCategoryEnabled())
			 {
			    labelDay.Text=labelDay.Text+Resources.StringTable.umiMnrVVBZ(49660);
			    label8.Visible=false;
			    comboBoxMoneyType.Visible=true;
			    List<string> l=DatabaseMigrator.Stores.GetPageTitles();
			    comboBoxMoneyType.DataSource=l;
			    // With more than one title the text is blanked so the user must choose; a single
			    // title stays selected.
			    if(l.Count>1) comboBoxMoneyType.Text="";
			 }
			 else
			 {
			    label8.Visible=true;
			    comboBoxMoneyType.Visible=false;
			 }
			 if(opType==OpType.OT_ADD)
			 {
			    this.Text=Resources.StringTable.umiMnrVVBZ(63754);
			    comboBoxLift.Text="";
			    checkBoxGoonAppend.Visible=true;
			    // In add mode both alarm checkboxes start unchecked, so their threshold boxes
			    // start disabled to match; the CheckedChanged handlers re-enable them.
			    if(DatabaseMigrator.BookFile.IsStockWarningEnabled())
			    {
			        textBoxAlarmStart.Enabled=false;
			        textBoxSafe.Enabled=false;
			    }
			 }
			 else
			 {
			    // Edit mode: reads the stored row for _barcode; this cast needs Stores to be a
			    // StoreHub.
			    DataRow r=(DataRow)((StoreHub)DatabaseMigrator.Stores).GetPageRow(_barcode);
			    comboBoxLift.Text=r[Resources.StringTable.umiMnrVVBZ(16532)].ToString();
			    comboBoxClass1.Text=r[Resources.StringTable.umiMnrVVBZ(16540)].ToString();
			    comboBoxClass2.Text=r[Resources.StringTable.umiMnrVVBZ(16600)].ToString();
			    textBoxUnit.Text=r[Resources.StringTable.umiMnrVVBZ(41886)].ToString();
			    textBoxBarcode.Text=r[Resources.StringTable.umiMnrVVBZ(54866)].ToString();
			    if(DatabaseMigrator.BookFile.GoodsCategoryEnabled())
			        comboBoxMoneyType.Text=r[Resources.StringTable.umiMnrVVBZ(49648)].ToString();
			    this.Text=Resources.StringTable.umiMnrVVBZ(63766);
				_imageAscii=(byte[])((StoreHub)DatabaseMigrator.Stores).LoadPageBody(_barcode);
				ms2PictureBoxGoods();
				try
				{
				    // bool.Parse accepts only "True" or "False" (any case). Any other value
				    // throws, and the catch treats the flag as off.
				    if(bool.Parse(r[Resources.StringTable.umiMnrVVBZ(96710)].ToString()))
				        checkBoxAlarm2.Checked=true;
				    else
				        textBoxAlarmStart.Enabled=false;
				}
				catch
				{
				    textBoxAlarmStart.Enabled=false;
				}
				try
				{
				    if(bool.Parse(r[Resources.StringTable.umiMnrVVBZ(96722)].ToString()))
				        checkBoxAlarm.Checked=true;
				    else
				        textBoxSafe.Enabled=false;
				}
				catch
				{
				    textBoxSafe.Enabled=false;
				}
				try
				{
				    // If either column is missing, the catch leaves the designer's default text in
				    // place.
				    textBoxAlarmStart.Text=r[Resources.StringTable.umiMnrVVBZ(96734)].ToString();
				    textBoxSafe.Text=r[Resources.StringTable.umiMnrVVBZ(96746)].ToString();
				}
				catch
				{
				}
			 }
		}
		private void linkLabelAddPic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = Resources.StringTable.umiMnrVVBZ(86564);
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            { 
			   string s=openFileDialog1.FileName;
			   // Integer division rounds down, so 153,599 bytes gives 149 and is accepted, while
			   // 154,624 bytes gives 151 and is rejected.
			   if(new FileInfo(s).Length/1024L>150L) 
			   {
			        MessageBox.Show(Resources.StringTable.umiMnrVVBZ(96840), Resources.StringTable.umiMnrVVBZ(52160));
			        return;
			   }
			   _imageAscii=File.ReadAllBytes(s);
			   ms2PictureBoxGoods();
			   _picChanged=true;
			}
			
		}
		 /// <summary>
		 /// The stream stays open because Image.FromStream needs it for the image's lifetime.
		 /// AutoScroll is switched off while the box auto-sizes and moves to (0,0), then switched
		 /// back on. A dimension smaller than the panel is centred: a 100-pixel-wide image in the
		 /// 207-pixel panel gets x = (207-100)/2 = 53.
		 /// </summary>
		 private void ms2PictureBoxGoods()
        {    
			 if(_imageAscii==null)
			     return;
		     MemoryStream ms=new MemoryStream(_imageAscii);
		     panelPic.AutoScroll=false;
		     pictureBoxGoods.SizeMode=PictureBoxSizeMode.AutoSize;
		     pictureBoxGoods.Image = System.Drawing.Image.FromStream(ms,true);
		     pictureBoxGoods.Location=new System.Drawing.Point(0,0);
		     panelPic.AutoScroll=true;
			 if(pictureBoxGoods.Width<panelPic.Width)
			 {
				 pictureBoxGoods.Location=new System.Drawing.Point((panelPic.Width-pictureBoxGoods.Width)/2,pictureBoxGoods.Location.Y);
			 }
			 if(pictureBoxGoods.Height<panelPic.Height)
			 {
				 pictureBoxGoods.Location=new System.Drawing.Point(pictureBoxGoods.Location.X,(panelPic.Height-pictureBoxGoods.Height)/2);
			 }
        }
		private void OnbtnConfirmCliented(object sender, EventArgs e)
		{
			 // Each check returns early on failure, which leaves the dialog open with nothing
			 // saved.
			 Control[] c=new Control[]{comboBoxLift,comboBoxClass1,comboBoxClass2};
			 string[] s=new string[]{Resources.StringTable.umiMnrVVBZ(88662),Resources.StringTable.umiMnrVVBZ(88674),Resources.StringTable.umiMnrVVBZ(96758)};
		     if(!FormBase.TrimNotEmpty(c,s)) return;
		     if(!FormBase.ValidPrice(textBoxUnit,Resources.StringTable.umiMnrVVBZ(41886))) return;
			 if(DatabaseMigrator.BookFile.GoodsCategoryEnabled())
			 {
			      if(!FormBase.TrimNotEmpty(comboBoxMoneyType,Resources.StringTable.umiMnrVVBZ(49648))) return;
			      List<string> l=DatabaseMigrator.Stores.GetPageTitles();
			      string s1=comboBoxMoneyType.Text.Trim();
			      // A category not in the current list is only confirmed with the user; choosing
			      // OK saves the new text as typed.
			      if(!l.Contains(s1))
			      {
			           DialogResult dr=MessageBox.Show(Resources.StringTable.umiMnrVVBZ(13338)+s1+Resources.StringTable.umiMnrVVBZ(64292),Resources.StringTable.umiMnrVVBZ(64376),MessageBoxButtons.OKCancel);
				       if(dr==DialogResult.Cancel)
				       {
				           comboBoxMoneyType.Focus();
				           comboBoxMoneyType.Select();
				           return;
				       }
			      }
			 }
			 if(DatabaseMigrator.BookFile.IsStockWarningEnabled())
			 {
			      if(checkBoxAlarm2.Checked && !FormBase.ValidNonNegReal(textBoxAlarmStart,Resources.StringTable.umiMnrVVBZ(96774))) return;
			      if(checkBoxAlarm.Checked && !FormBase.ValidNonNegReal(textBoxSafe,Resources.StringTable.umiMnrVVBZ(96790))) return;
			      // When both alarms are on, the textBoxSafe value must not exceed the
			      // textBoxAlarmStart value: 5 with 10 passes, 12 with 10 is rejected. The parses
			      // rely on the ValidNonNegReal checks just above.
			      if(checkBoxAlarm2.Checked && checkBoxAlarm.Checked)
			      {
			           decimal alarmStart=decimal.Parse(textBoxAlarmStart.Text.Trim());
			           if(decimal.Parse(textBoxSafe.Text.Trim()) > alarmStart)
			           {
			                MessageBox.Show(Resources.StringTable.umiMnrVVBZ(96806));
			                return;
			           }
			      }
			 }
		     // Category falls back to a fixed string-table value when the category switch is off.
		     // The four alarm entries are sent only when warnings are enabled.
		     Dictionary<string,string> d=new Dictionary<string,string>();
		     d[Resources.StringTable.umiMnrVVBZ(12384)]=_barcode;
		     d[Resources.StringTable.umiMnrVVBZ(16532)]=comboBoxLift.Text.Trim();
		     d[Resources.StringTable.umiMnrVVBZ(16540)]=comboBoxClass1.Text.Trim();
	         d[Resources.StringTable.umiMnrVVBZ(16600)]=comboBoxClass2.Text.Trim();
	         d[Resources.StringTable.umiMnrVVBZ(41886)]=textBoxUnit.Text.Trim();
	         d[Resources.StringTable.umiMnrVVBZ(54866)]=textBoxBarcode.Text;
			 if(DatabaseMigrator.BookFile.GoodsCategoryEnabled())
			      d[Resources.StringTable.umiMnrVVBZ(49648)]=comboBoxMoneyType.Text.Trim();
			 else
			      d[Resources.StringTable.umiMnrVVBZ(49648)]=Resources.StringTable.umiMnrVVBZ(64556);
			 if(DatabaseMigrator.BookFile.IsStockWarningEnabled())
			 {
			      d[Resources.StringTable.umiMnrVVBZ(96710)]=checkBoxAlarm2.Checked.ToString();
			      d[Resources.StringTable.umiMnrVVBZ(96722)]=checkBoxAlarm.Checked.ToString();
			      d[Resources.StringTable.umiMnrVVBZ(96734)]=textBoxAlarmStart.Text.Trim();
			      d[Resources.StringTable.umiMnrVVBZ(96746)]=textBoxSafe.Text.Trim();
			 }
			 if (opType==OpType.OT_ADD) 
			 {
			      // A failed write returns before again, acted or the image are touched.
			      if(!DatabaseMigrator.Stores.AddPage(d)) return;
			      again=checkBoxGoonAppend.Checked;
			      DatabaseMigrator.StockBook.ReportMissingItem(_barcode);
			      DatabaseMigrator.StockBook.RegisterAccount(_barcode);
			 }
			 else
			 {
			      if(!DatabaseMigrator.Stores.UpdatePage(d)) return;
			 }
			 DatabaseMigrator.StockBook.SetItemFilter(_barcode);
			 ((FormBookStockAll)WorkspaceLauncher.StockBookForm).RefreshCatUI();
			 // The image is saved after the record write, so a failed write never stores a
			 // picture.
			 if(_picChanged)((StoreHub)DatabaseMigrator.Stores).SavePageBody(_barcode,_imageAscii);
		     // acted marks a successful save; the cancel path sets only customerTriggered.
		     acted=true;
			 customerTriggered=true;
			 Close();
		}
		private void buttonCanel_Click(object sender, EventArgs e)
		{
			 customerTriggered=true;
			 Close();
		}
		private void comboBoxClass1_DropDown(object sender, EventArgs e)
		{
		       // Setting DataSource replaces the typed text, so it is saved and restored. The list
		       // depends on the first combo's current text.
		       string text=comboBoxClass1.Text;
		       comboBoxClass1.DataSource=DatabaseMigrator.Stores.GetPagesByTag(comboBoxLift.Text.Trim());
		       comboBoxClass1.Text=text;
		}
		private void comboBoxClass2_DropDown(object sender, EventArgs e)
		{
		       string text=comboBoxClass2.Text;
		       // Filtered by both the first and second combo texts.
		       comboBoxClass2.DataSource=DatabaseMigrator.Stores.GetPagesByRange(comboBoxLift.Text.Trim(),comboBoxClass1.Text.Trim());
		       comboBoxClass2.Text=text;
		}
		
		private void checkBoxAlarm2_CheckedChanged(object sender, EventArgs e)
		{
		    // Keeps the threshold box usable only while its checkbox is ticked.
		    textBoxAlarmStart.Enabled=checkBoxAlarm2.Checked;
		}
		
		private void codeCheckBoxAlarm_CheckedChanged(object sender, EventArgs e)
		{
		    textBoxSafe.Enabled=checkBoxAlarm.Checked;
		}
    }
}
