using System;
using System.Drawing;
using System.Windows.Forms;
using DatabaseUpdater;

namespace IxneRen
{
    /// <summary>
    /// Renames a category of a book. The category table renames its row and the entries of the
    /// book that carry the name; the goods book's categories are renamed through the store hub,
    /// which renames the goods with them. A name that another category holds is refused.
    /// </summary>
    class FormCatRename : FormDialog
    {
        readonly CatInfo cats;
        readonly string oldName;
        readonly bool goods;
        string fixedName;
        TextBox textBoxName;
        Button buttonOk;
        Button buttonCancel;

        public FormCatRename(CatInfo cats, string name)
        {
            this.cats = cats;
            oldName = name;
            InitializeComponent();
            textBoxName.Text = name;
        }

        /// <summary>
        /// A category of the goods book.
        /// </summary>
        public FormCatRename(string name) : this(DatabaseMigrator.Stores.GetPageCategories(), name)
        {
            goods = true;
        }

        /// <summary>
        /// The cash book's categories: the one of the draft account keeps its name.
        /// </summary>
        public void SetCashClassInUsing()
        {
            fixedName = Tags.TagStore.DefaultTag;
        }

        void buttonOk_Click(object sender, EventArgs e)
        {
            if (!FormBase.TrimNotEmpty(textBoxName, "新名称"))
                return;
            string newName = textBoxName.Text.Trim();
            if (newName != oldName)
            {
                if (oldName == fixedName || newName == fixedName || cats.GetSortedCats().Contains(newName))
                {
                    MessageBox.Show("分类“" + newName + "”已存在或不能改名", "提示");
                    return;
                }
                acted = goods ? DatabaseMigrator.Stores.RenamePage(oldName, newName) : cats.Rename(oldName, newName);
            }
            customerTriggered = true;
            Close();
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            customerTriggered = true;
            Close();
        }

        void InitializeComponent()
        {
            Label labelName = new Label();
            textBoxName = new TextBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            labelName.Location = new Point(12, 15);
            labelName.Size = new Size(60, 20);
            labelName.Text = "新名称";
            textBoxName.Location = new Point(78, 12);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(190, 21);
            buttonOk.Location = new Point(112, 45);
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "确定";
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Location = new Point(193, 45);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "取消";
            buttonCancel.Click += buttonCancel_Click;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(280, 80);
            Controls.AddRange(new Control[] { labelName, textBoxName, buttonOk, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormCatRename";
            StartPosition = FormStartPosition.CenterParent;
            Text = "分类改名";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
