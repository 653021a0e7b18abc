using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DatabaseUpdater;

namespace IxneRen
{
    /// <summary>
    /// The book transfer: copies the open book's file into a chosen folder, from where it moves to
    /// another computer. A file of the same name there is not replaced.
    /// </summary>
    public class FormBookTransfer : FormDialog
    {
        private Label labelFolder;
        private TextBox textBoxFolder;
        private Button buttonBrowse;
        private Button buttonOK;
        private Button buttonCancel;

        public FormBookTransfer()
        {
            InitializeComponent();
        }

        private void ButtonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxFolder.Text = dialog.SelectedPath;
                }
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            string folder = textBoxFolder.Text.Trim();
            if (!Directory.Exists(folder))
            {
                MessageBox.Show("请选择一个已有的文件夹。", I18N.I18NFormBaseCaption);
                return;
            }
            string book = DatabaseMigrator.BookFile.GetDatabasePath();
            string target = Path.Combine(folder, Path.GetFileName(book));
            if (File.Exists(target))
            {
                MessageBox.Show("该文件夹中已有同名的账簿：" + target, I18N.I18NFormBaseCaption);
                return;
            }
            File.Copy(book, target);
            MessageBox.Show("账簿已复制到：" + target, I18N.I18NFormBaseCaption);
            acted = true;
            customerTriggered = true;
            Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            customerTriggered = true;
            Close();
        }

        private void InitializeComponent()
        {
            labelFolder = new Label();
            textBoxFolder = new TextBox();
            buttonBrowse = new Button();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            labelFolder.AutoSize = true;
            labelFolder.Location = new Point(12, 18);
            labelFolder.Name = "labelFolder";
            labelFolder.Text = "目标文件夹：";
            textBoxFolder.Location = new Point(100, 15);
            textBoxFolder.Name = "textBoxFolder";
            textBoxFolder.Size = new Size(260, 21);
            buttonBrowse.Location = new Point(366, 13);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new Size(60, 25);
            buttonBrowse.Text = "浏览...";
            buttonBrowse.Click += ButtonBrowse_Click;
            buttonOK.Location = new Point(270, 50);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 25);
            buttonOK.Text = "确定";
            buttonOK.Click += ButtonOK_Click;
            buttonCancel.Location = new Point(351, 50);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 25);
            buttonCancel.Text = "取消";
            buttonCancel.Click += ButtonCancel_Click;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(438, 87);
            Controls.Add(labelFolder);
            Controls.Add(textBoxFolder);
            Controls.Add(buttonBrowse);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormBookTransfer";
            Text = "账簿转移";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
