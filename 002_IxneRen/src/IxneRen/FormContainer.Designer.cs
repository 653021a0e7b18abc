using System;
using System.Drawing;
using System.Windows.Forms;
using MdiWorkspace;

namespace IxneRen
{
    public partial class FormContainer
    {
        private System.ComponentModel.IContainer components;
        private Timer timer;
        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;

        public FormContainer()
        {
            InitializeComponent();
        }

        public int GetToolStripHeight()
        {
            return toolStrip.Height;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timer = new Timer(components);
            menuStrip = new MenuStrip();
            toolStrip = new ToolStrip();
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar();
            SuspendLayoutOfControl(menuStrip);
            SuspendLayoutOfControl(toolStrip);
            SuspendLayoutOfControl(statusStrip);
            SuspendControlLayout8(this);

            // The menu: the book's transfer and reset, and the three queries.
            ToolStripMenuItem menuBook = MenuItem("menuBook", "账簿", null);
            AddToolStripItems(GetDropDownItems(menuBook), new ToolStripItem[] {
                MenuItem("menuBookTransfer", "账簿转移", MenuBookTransfer_Click),
                MenuItem("menuResetData", "数据重置", MenuResetData_Click) });
            ToolStripMenuItem menuQuery = MenuItem("menuQuery", "查询", null);
            AddToolStripItems(GetDropDownItems(menuQuery), new ToolStripItem[] {
                MenuItem("menuQueryStock", "库存查询", MenuQueryStock_Click),
                MenuItem("menuQueryCash", "现金查询", MenuQueryCash_Click),
                MenuItem("menuQueryFee", "费用查询", MenuQueryFee_Click) });
            AddToolStripItems(menuStrip.Items, new ToolStripItem[] { menuBook, menuQuery });
            SetControlName13(menuStrip, "menuStrip");

            // The tool strip: one button for each child window. The three query results open
            // through their query, as from the menu, and the flow query through its own.
            SetToolStripGripStyle(toolStrip, ToolStripGripStyle.Hidden);
            SetToolStripShowItemToolTips(toolStrip, true);
            AddToolStripItems(toolStrip.Items, new ToolStripItem[] {
                ToolButton("toolMainBook", "首页", () => WorkspaceLauncher.MainBookForm),
                ToolButton("toolFeeBook", "费用", () => WorkspaceLauncher.FeeBookForm),
                ToolButton("toolCashBook", "现金", () => WorkspaceLauncher.CashBookForm),
                ToolButton("toolStockBook", "商品", () => WorkspaceLauncher.StockBookForm),
                ToolButton("toolFlowBook", "往来", () => WorkspaceLauncher.FlowBookForm),
                ToolButton("toolFlowQuery", "往来查询", MenuQueryFlow_Click),
                ToolButton("toolStockResult", "库存查询", MenuQueryStock_Click),
                ToolButton("toolCashResult", "现金查询", MenuQueryCash_Click),
                ToolButton("toolFeeResult", "费用查询", MenuQueryFee_Click),
                ToolButton("toolReminder", "提醒", () => WorkspaceLauncher.ReminderForm) });
            SetControlName13(toolStrip, "toolStrip");

            // The status strip, with the bar that shows the book's load.
            SetStatusLabelSpring(statusLabel, true);
            SetToolStripItemName(statusLabel, "statusLabel");
            SetToolStripItemName(progressBar, "progressBar");
            AddToolStripItems(statusStrip.Items, new ToolStripItem[] { statusLabel, progressBar });
            SetControlName13(statusStrip, "statusStrip");

            timer.Interval = 1000;
            AddTimerTickHandler(timer, new EventHandler(Timer_Tick));

            SetAutoScaleMode18(this, AutoScaleMode.Font);
            SetFormClientSize(this, new Size(1024, 700));
            AddControlToCollection(GetControlCollection(this), toolStrip);
            AddControlToCollection(GetControlCollection(this), menuStrip);
            AddControlToCollection(GetControlCollection(this), statusStrip);
            SetFormIsMdiContainer(this, true);
            SetFormMainMenuStrip(this, menuStrip);
            SetFormName(this, "FormContainer");
            SetControlText6(this, "IxneRen");
            SetFormStartPosition(this, FormStartPosition.CenterScreen);
            SetFormWindowState(this, FormWindowState.Maximized);
            Shown += new EventHandler(FormContainer_Shown);
            AddFormClosedHandler(this, new FormClosedEventHandler(FormContainer_FormClosed));
            ResumeControlLayout14(menuStrip, false);
            PerformControlLayout(menuStrip);
            ResumeControlLayout14(toolStrip, false);
            PerformControlLayout(toolStrip);
            ReleaseControlLayout(statusStrip, false);
            ApplyControlLayout(statusStrip);
            ResumeControlLayout14(this, false);
            PerformControlLayout(this);
        }

        private static ToolStripMenuItem MenuItem(string name, string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            SetToolStripItemName(item, name);
            item.Text = text;
            if (click != null)
                AddToolStripItemClick(item, click);
            return item;
        }

        private ToolStripButton ToolButton(string name, string text, Func<object> form)
        {
            ToolStripButton button = ToolButton(name, text, ToolShowChild_Click);
            button.Tag = form;
            return button;
        }

        private static ToolStripButton ToolButton(string name, string text, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton();
            SetToolStripItemName(button, name);
            SetToolStripItemDisplayStyle(button, ToolStripItemDisplayStyle.Text);
            button.Text = text;
            SetToolStripItemToolTip(button, text);
            SetToolStripItemBackColor(button, GetControlColor());
            AddToolStripItemClick(button, click);
            return button;
        }
    }
}
