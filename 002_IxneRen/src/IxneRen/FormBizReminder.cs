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

        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            gridEvents = new DataGridView();
            gridOccurrences = new DataGridView();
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
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(gridEvents);
            splitContainer.Panel2.Controls.Add(gridOccurrences);
            ClientSize = new Size(600, 400);
            Controls.Add(splitContainer);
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
