using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRen
{
    /// <summary>
    /// Dialog that FormEndUser's "生成CRM ID" button opens: it makes a new CRM ID and shows it, for
    /// the user to copy into the end user's CRM ID field.
    /// </summary>
    public class FormGathering : FormDialog
    {
        private Label lblCrmId;
        private TextBox edtCrmId;
        private Button btnConfirm;

        public FormGathering()
        {
            InitializeComponent();
            edtCrmId.Text = Guid.NewGuid().ToString("N").ToUpper();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            acted = true;
            customerTriggered = true;
            Close();
        }

        private void InitializeComponent()
        {
            lblCrmId = new Label();
            edtCrmId = new TextBox();
            btnConfirm = new Button();
            SuspendLayout();
            lblCrmId.AutoSize = true;
            lblCrmId.Location = new Point(20, 23);
            lblCrmId.Text = "CRM ID";
            edtCrmId.Location = new Point(80, 20);
            edtCrmId.ReadOnly = true;
            edtCrmId.Size = new Size(230, 20);
            btnConfirm.Location = new Point(235, 55);
            btnConfirm.Size = new Size(75, 23);
            btnConfirm.Text = "确认";
            btnConfirm.Click += new EventHandler(btnConfirm_Click);
            AcceptButton = btnConfirm;
            ClientSize = new Size(330, 95);
            Controls.AddRange(new Control[] { lblCrmId, edtCrmId, btnConfirm });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "生成CRM ID";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
