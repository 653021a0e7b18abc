using System;
using System.Drawing;
using System.Windows.Forms;
using DatabaseUpdater;

namespace IxneRen
{
    /// <summary>
    /// The book's reminders: the reminder events above, the dates of the chosen one below.
    /// </summary>
    public class FormBizReminder : FormChild
    {
        private SplitContainer splitContainer;
        private DataGridView gridEvents;
        private DataGridView gridOccurrences;
        private ToolStrip toolStrip;

        public FormBizReminder()
        {
            InitializeComponent();
        }

        private void FormBizReminder_Load(object sender, EventArgs e)
        {
            gridEvents.DataSource = DatabaseMigrator.EventStore.GetEventBindingSource();
            // From here on the dates below follow the event that the user chooses.
            gridEvents.SelectionChanged += GridEvents_SelectionChanged;
        }

        private void GridEvents_SelectionChanged(object sender, EventArgs e)
        {
            if (gridEvents.SelectedRows.Count == 0)
            {
                return;
            }
            string eventId = gridEvents.SelectedRows[0].Cells[Resources.StringTable.Get(12384)].Value.ToString();
            gridOccurrences.DataSource = DatabaseMigrator.EventStore.FilterOccurrences(eventId);
        }

        /// <summary>
        /// The id of the grid's chosen row, or null when none is chosen.
        /// </summary>
        private static string SelectedId(DataGridView grid)
        {
            if (grid.SelectedRows.Count == 0)
            {
                return null;
            }
            return grid.SelectedRows[0].Cells[Resources.StringTable.Get(12384)].Value.ToString();
        }

        // A new date of the chosen event, under a new id.
        private void ToolAdd_Click(object sender, EventArgs e)
        {
            if (SelectedId(gridEvents) != null)
            {
                new FormExpandAffairInfo(OpType.OT_ADD, SelectedId(gridEvents), Guid.NewGuid().ToString()).ShowDialog();
            }
        }

        private void ToolEdit_Click(object sender, EventArgs e)
        {
            if (SelectedId(gridOccurrences) != null)
            {
                new FormExpandAffairInfo(OpType.OT_UP, SelectedId(gridEvents), SelectedId(gridOccurrences)).ShowDialog();
            }
        }

        private void ToolFinish_Click(object sender, EventArgs e)
        {
            if (SelectedId(gridOccurrences) != null)
            {
                new FormFinishBizReminder(ReminderHandleType.RHT_FINISH, SelectedId(gridOccurrences)).ShowDialog();
            }
        }

        private void ToolDelay_Click(object sender, EventArgs e)
        {
            if (SelectedId(gridOccurrences) != null)
            {
                new FormFinishBizReminder(ReminderHandleType.RHT_DELAY, SelectedId(gridOccurrences)).ShowDialog();
            }
        }

        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            gridEvents = new DataGridView();
            gridOccurrences = new DataGridView();
            toolStrip = new ToolStrip();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            SuspendLayout();
            FormBase.SetFullDataGridView(gridEvents);
            gridEvents.Dock = DockStyle.Fill;
            gridEvents.Name = "gridEvents";
            FormBase.SetFullDataGridView(gridOccurrences);
            gridOccurrences.Dock = DockStyle.Fill;
            gridOccurrences.Name = "gridOccurrences";
            gridOccurrences.DoubleClick += ToolEdit_Click;
            toolStrip.Name = "toolStrip";
            toolStrip.Items.Add("新增", null, ToolAdd_Click).Name = "toolAdd";
            toolStrip.Items.Add("修改", null, ToolEdit_Click).Name = "toolEdit";
            toolStrip.Items.Add("完成", null, ToolFinish_Click).Name = "toolFinish";
            toolStrip.Items.Add("推迟", null, ToolDelay_Click).Name = "toolDelay";
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(gridEvents);
            splitContainer.Panel2.Controls.Add(gridOccurrences);
            ClientSize = new Size(600, 400);
            Controls.Add(splitContainer);
            Controls.Add(toolStrip);
            Name = "FormBizReminder";
            Text = "提醒";
            Load += FormBizReminder_Load;
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
