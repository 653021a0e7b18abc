using System;
using System.Drawing;
using System.Windows.Forms;
using DatabaseUpdater;

namespace IxneRen
{
    /// <summary>
    /// The book's first window, shown when the book opens: the book's name.
    /// </summary>
    public class FormBookMain : FormChild
    {
        private Label labelBook;

        public FormBookMain()
        {
            InitializeComponent();
        }

        private void FormBookMain_Load(object sender, EventArgs e)
        {
            labelBook.Text = DatabaseMigrator.BookFile.GetSettings()[Resources.StringTable.Get(49362)];
        }

        private void InitializeComponent()
        {
            labelBook = new Label();
            SuspendLayout();
            labelBook.Dock = DockStyle.Fill;
            labelBook.Font = new Font(Font.FontFamily, 24F);
            labelBook.Name = "labelBook";
            labelBook.TextAlign = ContentAlignment.MiddleCenter;
            ClientSize = new Size(600, 400);
            Controls.Add(labelBook);
            Name = "FormBookMain";
            Text = "首页";
            Load += FormBookMain_Load;
            ResumeLayout(false);
        }
    }
}
