/*
 * Runs a dialog that exports a report over a date range. On load it sets the range to the start of
 * the current year through today and restores the saved format and auto-open choices. On OK the
 * start date is checked against the last saved export date, and the user may move it forward. The
 * range is then validated and the choices are saved. Next the report HTML is built with the
 * progress bar, and the form closes through BaseClose. Finally the HTML is optionally converted to
 * an image, which is either passed to a send dialog or opened.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DatabaseUpdater;
using ReportExport;

namespace IxneRen
{
    public partial class FormFlowStatement : FormExportDateRangeBase
    {
        /// <summary>
        /// Function number from the constructor, used as the key for every stored setting and for
        /// the ledger lookup.
        /// </summary>
        private string operateID;

        #region 初始方法

        /// <summary>
        /// 初始化FormFlowStatement的新实例
        /// </summary>
        /// <param name="func">功能号</param>
        public FormFlowStatement(string func)
            : base(func)
        {
            this.operateID = func;
            InitializeComponent();
        }
        #endregion

        #region 窗体的事件、处理
        /// <summary>
        /// 加载当前窗体事件的事件处理程序
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FormFlowStatement_Load(object sender, EventArgs e)
        {
            // These values replace the fixed dates set by InitializeComponent, so the designer
            // values are never seen.
            dateTimePickerEnd.Value = DateTime.Today;
            dateTimePickerStart.Value = new DateTime(DateTime.Today.Year, 1, 1);
            this.radioButtonHTM.Checked = true;
            // Both radio buttons read the same saved choice, so exactly one of them ends up
            // checked.
            radioButtonHtmlJpeg.Checked = DatabaseMigrator.BookFile.IsSelected();
            radioButtonHtml.Checked = !DatabaseMigrator.BookFile.IsSelected();
            checkBoxAutoOpen.Checked = DatabaseMigrator.Stores.GetSettingFlag(this.operateID);
        }

        /// <summary>
        /// 点击确认按钮后，触发的方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            string strHtml = null;
            string strParament = null;
            DateTime lastDate = DatabaseMigrator.Stores.GetSettingDate(operateID);
            // If the start falls on or before the last saved date, the user is told the earlier
            // path and date. OK moves the start to the following day, and Cancel aborts before
            // anything is saved.
            if (dateTimePickerStart.Value <= lastDate)
            {
                string lastPath = DatabaseMigrator.Stores.GetSettingValue(operateID);
                DateTime dateNext = lastDate.AddDays(1);
                string format = Resources.StringTable.GetString(49874);
                DialogResult result = MessageBox.Show(
                    string.Concat(new string[] {
                        Resources.StringTable.GetString(101108), lastPath,
                        Resources.StringTable.GetString(101114), lastDate.ToString(format),
                        Resources.StringTable.GetString(101138), Resources.StringTable.GetString(101144),
                        Resources.StringTable.GetString(101188), dateNext.ToString(format),
                        Resources.StringTable.GetString(101226) }),
                    Resources.StringTable.GetString(41568), MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                dateTimePickerStart.Value = dateNext;
            }
            // This check runs after the adjustment because the moved start can now lie after the
            // end date.
            if (dateTimePickerStart.Value > dateTimePickerEnd.Value)
            {
                MessageBox.Show(Resources.StringTable.GetString(101264), Resources.StringTable.GetString(41568));
                return;
            }
            if (!DatabaseMigrator.FlowLedger.HasEntriesInRange(operateID, dateTimePickerStart.Value, dateTimePickerEnd.Value))
            {
                MessageBox.Show(Resources.StringTable.GetString(101316), Resources.StringTable.GetString(41568));
                return;
            }
            // Choices are saved only after every check has passed, so an aborted export leaves the
            // stored settings unchanged.
            DatabaseMigrator.BookFile.SetSelected(this.radioButtonHtmlJpeg.Checked);
            DatabaseMigrator.Stores.SetSettingFlag(this.operateID, this.checkBoxAutoOpen.Checked);
            this.progressBar1.Value = 0;
            progressBar1.Visible = true;
            strHtml = ReportBuilder.BuildPeriodReport(this.operateID, this.dateTimePickerStart.Value, this.dateTimePickerEnd.Value, this.progressBar1);
            // This reads back the flag just written, so it equals checkBoxAutoOpen.Checked. When
            // it is set, showHtml is cleared before BaseClose runs.
            if (DatabaseMigrator.Stores.GetSettingFlag(this.operateID))
            {
                showHtml = false;
            }
            base.BaseClose(strHtml);
            // An image is made when JPEG is chosen or the flag is set. With the flag set, the
            // image goes to the send dialog; otherwise Process.Start opens it.
            if (DatabaseMigrator.BookFile.IsSelected() || DatabaseMigrator.Stores.GetSettingFlag(this.operateID))
            {
                strParament = HtmlToImg.GetHtmlToImg(strHtml);
                if (DatabaseMigrator.Stores.GetSettingFlag(this.operateID))
                {
                    new FormWxSendMsg(operateID, strParament).ShowDialog();//WX信息推送
                }
                else
                {
                    Process.Start(strParament);
                }
            }
        }

        #endregion
    }
}
