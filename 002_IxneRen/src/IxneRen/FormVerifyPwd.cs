using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRen
{
    /// <summary>
    /// Asks for the book's password before the main window's book transfer and reset. A wrong
    /// password is refused and may be typed again; the dialog acts once it matches.
    /// </summary>
    public class FormVerifyPwd : FormDialog
    {
        private string password;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOK;
        private Button buttonCancel;

        public FormVerifyPwd(string password)
        {
            this.password = password;
            InitializeComponent();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (textBoxPassword.Text != password)
            {
                MessageBox.Show("密码不正确，请重新输入。", I18N.I18NFormBaseCaption);
                textBoxPassword.SelectAll();
                textBoxPassword.Focus();
                return;
            }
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
            labelPassword = new Label();
            textBoxPassword = new TextBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            labelPassword.AutoSize = true;
            labelPassword.Location = new Point(12, 18);
            labelPassword.Name = "labelPassword";
            labelPassword.Text = "密码：";
            textBoxPassword.Location = new Point(70, 15);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.Size = new Size(200, 21);
            textBoxPassword.UseSystemPasswordChar = true;
            buttonOK.Location = new Point(114, 50);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 25);
            buttonOK.Text = "确定";
            buttonOK.Click += ButtonOK_Click;
            buttonCancel.Location = new Point(195, 50);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 25);
            buttonCancel.Text = "取消";
            buttonCancel.Click += ButtonCancel_Click;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(284, 87);
            Controls.Add(labelPassword);
            Controls.Add(textBoxPassword);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormVerifyPwd";
            Text = "验证密码";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
