/*
 * Shows the picture file at _picServerPath in a scrollable panel and sends it, or a typed text, to
 * a friend chosen from a list that WxApi supplies. On load and after any login, the list is
 * rebound and the last recipient saved under the _imgFilename setting is preselected if it is
 * still in the list. Every send first passes EnsureLoggedIn, then disables the input controls and
 * subscribes a completion handler on the shared AppMaintenance.WxClient. That handler unsubscribes
 * itself, reports the outcome in label_error, records the recipient on success and re-enables the
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Brarafen;
using DatabaseAccess;
using DatabaseUpdater;
using StartupMaintenance;

namespace IxneRen
{
    public class FormWxSendMsg : FormDialog
    {
        /// <summary>
        /// Used only as the key for reading and writing the last recipient's nickname in
        /// DatabaseMigrator.Stores.
        /// </summary>
        private string _imgFilename;

        /// <summary>
        /// Read once in Load to display the picture, and passed again to each picture send.
        /// </summary>
        private string _picServerPath;

        /// <summary>
        /// Set by SendPicture before the send and read by OnSendPicCompleted: true means the
        /// picture went through SendPic2Self, so no contact is involved.
        /// </summary>
        private bool _setDefault;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Button button_sendPic;
        private System.Windows.Forms.PictureBox pictureBox_image;
        private System.Windows.Forms.Label label_loading;
        private System.Windows.Forms.LinkLabel linkLabel_setDefaultPath;
        private System.Windows.Forms.Panel panel_loading;
        private System.Windows.Forms.Label label_error;
        private System.Windows.Forms.Label label_to;
        private System.Windows.Forms.ComboBox comboBox_to;
        private System.Windows.Forms.Label label_hint;
        private System.Windows.Forms.Label label_freeText;
        private System.Windows.Forms.TextBox textBox_freeText;
        private System.Windows.Forms.Button button_send;

        /// <summary>
        /// Sends the picture at picServerPath; imgFilename is the setting under which the
        /// picture's last recipient is kept.
        /// </summary>
        public FormWxSendMsg(string imgFilename, string picServerPath)
        {
            this._imgFilename = imgFilename;
            this._picServerPath = picServerPath;
            InitializeComponent();
        }

        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            customerTriggered = true;
            this.Close();
        }

        /// <summary>
        /// Returns the Username of the contact selected in comboBox_to, or "" after showing a
        /// message; callers treat an empty result as "do not send".
        /// </summary>
        private string GetSelectedUsername()
        {
            string s = this.comboBox_to.Text;
            // Leading or trailing spaces are stripped from the combo text, e.g. " Ann " becomes
            // "Ann".
            if (s.Length != s.Trim().Length)
            {
                this.comboBox_to.Text = s.Trim();
            }
            // Only an item from the bound list yields a username; typed text alone with no
            // selected item falls through to the message.
            Brarafen.WxContactInfo c = (Brarafen.WxContactInfo)this.comboBox_to.SelectedItem;
            if (c != null)
            {
                return c.Username;
            }
            MessageBox.Show(Resources.StringTable.umiMnrVVBZ(104630));
            return "";
        }

        /// <summary>
        /// Both the login and the recipient must be valid before SendPicture runs.
        /// </summary>
        private void button_sendPic_Click(object sender, System.EventArgs e)
        {
            if (!EnsureLoggedIn())
            {
                return;
            }
            string username = GetSelectedUsername();
            if (username.Length > 0)
            {
                SendPicture(username);
            }
        }

        /// <summary>
        /// The image is loaded before the recipient list, and the login check and LoadImage check
        /// run last, after the dialog is populated.
        /// </summary>
        private void FormWxSendMsg_Load(object sender, System.EventArgs e)
        {
            this.panel_loading.AutoScroll = false;
            // AutoSize makes the picture box as large as the image, so panel_loading shows scroll
            // bars for pictures bigger than the panel.
            this.pictureBox_image.SizeMode = PictureBoxSizeMode.AutoSize;
            // Image.FromStream needs its stream open for the image's whole life, so the picture
            // is read from a copy in memory and the file itself is closed straight after.
            FileStream img = new FileStream(this._picServerPath, FileMode.Open, FileAccess.Read);
            MemoryStream picture = new MemoryStream();
            img.CopyTo(picture);
            picture.Position = 0;
            this.pictureBox_image.Image = Image.FromStream(picture);
            img.Close();
            img.Dispose();
            // Placed at the panel's origin so scrolling starts from the picture's top-left corner.
            this.pictureBox_image.Location = new Point(0, 0);
            this.panel_loading.AutoScroll = true;
            this.label_error.Text = "";
            // The saved nickname of the last successful recipient for this setting key, restored
            // below.
            string selectedFriend = DatabaseMigrator.Stores.GetSettingString(this._imgFilename);
            if (((WxApi)AppMaintenance.WxClient).Logined)
            {
                List<WxContactInfo> contacts = ((Brarafen.WxApi)AppMaintenance.WxClient).Friends;
                this.comboBox_to.DataSource = contacts;
                this.comboBox_to.DisplayMember = Resources.StringTable.umiMnrVVBZ(104654);
                this.comboBox_to.ValueMember = Resources.StringTable.umiMnrVVBZ(104674);
                this.comboBox_to.SelectedItem = null;
                // A saved name that no longer matches any list entry leaves the box blank instead
                // of showing a stale recipient.
                if (this.comboBox_to.FindString(selectedFriend) == -1)
                {
                    this.comboBox_to.Text = "";
                }
                else
                {
                    this.comboBox_to.Text = selectedFriend;
                }
            }
            else
            {
                // Without a login there is no list to bind, so the saved name is shown as plain
                // text; EnsureLoggedIn just below may rebind the list.
                this.comboBox_to.Text = selectedFriend;
            }
            // The result is ignored here; each send action calls EnsureLoggedIn again and stops if
            // it returns false.
            EnsureLoggedIn();
            if (((SettingsStore)AppMaintenance.Worker).LoadImage() == null)
            {
                MessageBox.Show(Resources.StringTable.umiMnrVVBZ(58214), Resources.StringTable.umiMnrVVBZ(104694));
            }
        }

        /// <summary>
        /// Shows the modal login dialog when not logged in and, if that succeeds, rebinds and
        /// preselects the recipient list as Load does. Returns false after cancelling pending
        /// client work and showing a message when still not logged in.
        /// </summary>
        private bool EnsureLoggedIn()
        {
            if (!((WxApi)AppMaintenance.WxClient).Logined)
            {
                new Brarafen.FormWxLogin((Brarafen.WxApi)AppMaintenance.WxClient).ShowDialog();
                if (((WxApi)AppMaintenance.WxClient).Logined)
                {
                    string selectedFriend = DatabaseMigrator.Stores.GetSettingString(this._imgFilename);
                    List<WxContactInfo> contacts = ((Brarafen.WxApi)AppMaintenance.WxClient).Friends;
                    this.comboBox_to.DataSource = contacts;
                    this.comboBox_to.DisplayMember = Resources.StringTable.umiMnrVVBZ(104654);
                    this.comboBox_to.ValueMember = Resources.StringTable.umiMnrVVBZ(104674);
                    // Selection is cleared before the text is matched so the bound list doesn't
                    // keep the first entry that binding selects.
                    this.comboBox_to.SelectedItem = null;
                    if (this.comboBox_to.FindString(selectedFriend) == -1)
                    {
                        this.comboBox_to.Text = "";
                    }
                    else
                    {
                        this.comboBox_to.Text = selectedFriend;
                    }
                }
            }
            // The state is checked again rather than assumed, because the login dialog may have
            // been closed without logging in.
            if (((WxApi)AppMaintenance.WxClient).Logined)
            {
                return true;
            }
            ((WxApi)AppMaintenance.WxClient).CancelASync();
            MessageBox.Show(Resources.StringTable.umiMnrVVBZ(104702));
            return false;
        }

        /// <summary>
        /// Sends the picture with an empty username, which SendPicture routes to SendPic2Self.
        /// </summary>
        private void linkLabel_setDefaultPath_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (!EnsureLoggedIn()) { return; }
            SendPicture("");
        }

        /// <summary>
        /// Runs once per send: it removes itself from SendPicCb first, so a later send's
        /// subscription is not fired twice.
        /// </summary>
        private void OnSendPicCompleted(bool success, string message)
        {
            ((WxApi)AppMaintenance.WxClient).SendPicCb -= OnSendPicCompleted;
            // comboBox_to stays disabled during the send, so this is the selection the picture
            // went to; it is only dereferenced when _setDefault is false.
            WxContactInfo contact = (Brarafen.WxContactInfo)this.comboBox_to.SelectedItem;
            if (success)
            {
                this.label_error.Text = Resources.StringTable.umiMnrVVBZ(104746);
                // Only a send to a named contact updates the remembered recipient; a send to self
                // leaves the setting as it was.
                if (!this._setDefault)
                {
                    DatabaseMigrator.Stores.SetSettingString(this._imgFilename, contact.Nickname);
                }
            }
            else
            {
                this.label_error.Text = Resources.StringTable.umiMnrVVBZ(104778);
            }
            if (this._setDefault)
            {
                this.label_error.Text = this.label_error.Text + Resources.StringTable.umiMnrVVBZ(104766);
            }
            else
            {
                this.label_error.Text = this.label_error.Text + Resources.StringTable.umiMnrVVBZ(22326) + contact.Nickname + Resources.StringTable.umiMnrVVBZ(22332);
            }
            // Re-enabled on success and failure alike, undoing what SendPicture disabled.
            this.linkLabel_setDefaultPath.Enabled = true;
            this.button_sendPic.Enabled = true;
            this.comboBox_to.Enabled = true;
            this.button_send.Enabled = true;
        }

        /// <summary>
        /// Disables all send inputs until OnSendPicCompleted runs, and subscribes that handler
        /// before the send starts so a completion is not missed.
        /// </summary>
        private void SendPicture(string username)
        {
            this.linkLabel_setDefaultPath.Enabled = false;
            this.button_sendPic.Enabled = false;
            this.comboBox_to.Enabled = false;
            this.button_send.Enabled = false;
            this.label_error.Text = Resources.StringTable.umiMnrVVBZ(104794);
            ((WxApi)AppMaintenance.WxClient).SendPicCb += OnSendPicCompleted;
            // An empty username selects the send-to-self path and sets _setDefault so the callback
            // words its message without a contact.
            if (username.Length != 0)
            {
                this._setDefault = false;
                ((WxApi)AppMaintenance.WxClient).SendPic(username, this._picServerPath);
            }
            else
            {
                this._setDefault = true;
                ((WxApi)AppMaintenance.WxClient).SendPic2Self(this._picServerPath);
            }
        }

        /// <summary>
        /// Same pattern as OnSendPicCompleted, but every text send has a named contact, so the
        /// nickname is saved on each success.
        /// </summary>
        private void OnSendMsgCompleted(bool success, string message)
        {
            ((WxApi)AppMaintenance.WxClient).SendMsgCb -= OnSendMsgCompleted;
            WxContactInfo contact = (Brarafen.WxContactInfo)this.comboBox_to.SelectedItem;
            if (success)
            {
                DatabaseMigrator.Stores.SetSettingString(this._imgFilename, contact.Nickname);
                this.label_error.Text = Resources.StringTable.umiMnrVVBZ(104826);
            }
            else
            {
                this.label_error.Text = Resources.StringTable.umiMnrVVBZ(104846);
            }
            this.label_error.Text = this.label_error.Text + Resources.StringTable.umiMnrVVBZ(22326) + contact.Nickname + Resources.StringTable.umiMnrVVBZ(22332);
            this.linkLabel_setDefaultPath.Enabled = true;
            this.button_sendPic.Enabled = true;
            this.comboBox_to.Enabled = true;
            this.button_send.Enabled = true;
        }

        /// <summary>
        /// Disables inputs and subscribes OnSendMsgCompleted before calling SendMsg, mirroring
        /// SendPicture.
        /// </summary>
        private void SendTextMessage(string selectedFriend, string freeText)
        {
            this.linkLabel_setDefaultPath.Enabled = false;
            this.button_sendPic.Enabled = false;
            this.comboBox_to.Enabled = false;
            this.button_send.Enabled = false;
            this.label_error.Text = Resources.StringTable.umiMnrVVBZ(104862);
            ((WxApi)AppMaintenance.WxClient).SendMsgCb += OnSendMsgCompleted;
            ((WxApi)AppMaintenance.WxClient).SendMsg(selectedFriend, freeText);
        }

        /// <summary>
        /// Checks run in the order login, non-empty text, then recipient; a text of only spaces
        /// counts as empty.
        /// </summary>
        private void button_send_Click(object sender, System.EventArgs e)
        {
            if (!EnsureLoggedIn())
            {
                return;
            }
            if (this.textBox_freeText.Text.Trim().Length == 0)
            {
                MessageBox.Show(Resources.StringTable.umiMnrVVBZ(104894));
                return;
            }
            string selectedFriend = GetSelectedUsername();
            if (selectedFriend.Length > 0)
            {
                // The text is trimmed before sending, so "  hi " goes out as "hi".
                SendTextMessage(selectedFriend, this.textBox_freeText.Text.Trim());
            }
        }

        /// <summary>
        /// Releases the designer container's components before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls; pictureBox_image sits inside panel_loading, and Load
        /// changes its SizeMode at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_hint = new System.Windows.Forms.Label();
            this.comboBox_to = new System.Windows.Forms.ComboBox();
            this.label_error = new System.Windows.Forms.Label();
            this.panel_loading = new System.Windows.Forms.Panel();
            this.pictureBox_image = new System.Windows.Forms.PictureBox();
            this.linkLabel_setDefaultPath = new System.Windows.Forms.LinkLabel();
            this.label_to = new System.Windows.Forms.Label();
            this.label_loading = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_sendPic = new System.Windows.Forms.Button();
            this.label_freeText = new System.Windows.Forms.Label();
            this.textBox_freeText = new System.Windows.Forms.TextBox();
            this.button_send = new System.Windows.Forms.Button();
            this.panel_loading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_image)).BeginInit();
            this.SuspendLayout();
            // 
            // label_hint
            // 
            this.label_hint.Font = new System.Drawing.Font(Resources.StringTable.umiMnrVVBZ(8244), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_hint.Location = new System.Drawing.Point(485, 423);
            this.label_hint.Name = Resources.StringTable.umiMnrVVBZ(8458);
            this.label_hint.Size = new System.Drawing.Size(292, 149);
            this.label_hint.TabIndex = 13;
            this.label_hint.Text = Resources.StringTable.umiMnrVVBZ(104934);
            // 
            // comboBox_to
            // 
            this.comboBox_to.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox_to.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_to.Font = new System.Drawing.Font(Resources.StringTable.umiMnrVVBZ(8244), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_to.FormattingEnabled = true;
            this.comboBox_to.Location = new System.Drawing.Point(191, 435);
            this.comboBox_to.Name = Resources.StringTable.umiMnrVVBZ(105146);
            this.comboBox_to.Size = new System.Drawing.Size(177, 28);
            this.comboBox_to.TabIndex = 12;
            // 
            // label_error
            // 
            this.label_error.AutoSize = true;
            this.label_error.Font = new System.Drawing.Font(Resources.StringTable.umiMnrVVBZ(8244), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_error.Location = new System.Drawing.Point(14, 569);
            this.label_error.Name = Resources.StringTable.umiMnrVVBZ(105180);
            this.label_error.Size = new System.Drawing.Size(40, 24);
            this.label_error.TabIndex = 11;
            this.label_error.Text = Resources.StringTable.umiMnrVVBZ(105206);
            // 
            // panel_loading
            // 
            this.panel_loading.BackColor = System.Drawing.Color.White;
            this.panel_loading.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_loading.Controls.Add(this.pictureBox_image);
            this.panel_loading.Location = new System.Drawing.Point(13, 47);
            this.panel_loading.Margin = new System.Windows.Forms.Padding(0);
            this.panel_loading.Name = Resources.StringTable.umiMnrVVBZ(87214);
            this.panel_loading.Size = new System.Drawing.Size(764, 365);
            this.panel_loading.TabIndex = 10;
            // 
            // pictureBox_image
            // 
            this.pictureBox_image.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_image.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_image.Name = Resources.StringTable.umiMnrVVBZ(8218);
            this.pictureBox_image.Size = new System.Drawing.Size(740, 271);
            this.pictureBox_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_image.TabIndex = 7;
            this.pictureBox_image.TabStop = false;
            // 
            // linkLabel_setDefaultPath
            // 
            this.linkLabel_setDefaultPath.AutoSize = true;
            this.linkLabel_setDefaultPath.Font = new System.Drawing.Font(Resources.StringTable.umiMnrVVBZ(8244), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_setDefaultPath.Location = new System.Drawing.Point(171, 12);
            this.linkLabel_setDefaultPath.Name = Resources.StringTable.umiMnrVVBZ(105216);
            this.linkLabel_setDefaultPath.Size = new System.Drawing.Size(485, 24);
            this.linkLabel_setDefaultPath.TabIndex = 9;
            this.linkLabel_setDefaultPath.TabStop = true;
            this.linkLabel_setDefaultPath.Text = Resources.StringTable.umiMnrVVBZ(105254);
            this.linkLabel_setDefaultPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_setDefaultPath_LinkClicked);
            // 
            // label_to
            // 
            this.label_to.AutoSize = true;
            this.label_to.Location = new System.Drawing.Point(12, 443);
            this.label_to.Name = Resources.StringTable.umiMnrVVBZ(8344);
            this.label_to.Size = new System.Drawing.Size(163, 13);
            this.label_to.TabIndex = 8;
            this.label_to.Text = Resources.StringTable.umiMnrVVBZ(105308);
            // 
            // label_loading
            // 
            this.label_loading.AutoSize = true;
            this.label_loading.Location = new System.Drawing.Point(12, 20);
            this.label_loading.Name = Resources.StringTable.umiMnrVVBZ(8288);
            this.label_loading.Size = new System.Drawing.Size(139, 13);
            this.label_loading.TabIndex = 8;
            this.label_loading.Text = Resources.StringTable.umiMnrVVBZ(105338);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(683, 575);
            this.button_cancel.Name = Resources.StringTable.umiMnrVVBZ(8414);
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 6;
            this.button_cancel.Text = Resources.StringTable.umiMnrVVBZ(105364);
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_sendPic
            // 
            this.button_sendPic.Location = new System.Drawing.Point(384, 438);
            this.button_sendPic.Name = Resources.StringTable.umiMnrVVBZ(50450);
            this.button_sendPic.Size = new System.Drawing.Size(95, 23);
            this.button_sendPic.TabIndex = 5;
            this.button_sendPic.Text = Resources.StringTable.umiMnrVVBZ(105372);
            this.button_sendPic.UseVisualStyleBackColor = true;
            this.button_sendPic.Click += new System.EventHandler(this.button_sendPic_Click);
            // 
            // label_freeText
            // 
            this.label_freeText.AutoSize = true;
            this.label_freeText.Location = new System.Drawing.Point(15, 488);
            this.label_freeText.Name = Resources.StringTable.umiMnrVVBZ(8530);
            this.label_freeText.Size = new System.Drawing.Size(199, 13);
            this.label_freeText.TabIndex = 14;
            this.label_freeText.Text = Resources.StringTable.umiMnrVVBZ(105384);
            // 
            // textBox_freeText
            // 
            this.textBox_freeText.Font = new System.Drawing.Font(Resources.StringTable.umiMnrVVBZ(8244), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_freeText.Location = new System.Drawing.Point(18, 510);
            this.textBox_freeText.Name = Resources.StringTable.umiMnrVVBZ(105420);
            this.textBox_freeText.Size = new System.Drawing.Size(350, 26);
            this.textBox_freeText.TabIndex = 15;
            this.textBox_freeText.Text = Resources.StringTable.umiMnrVVBZ(105448);
            // 
            // button_send
            // 
            this.button_send.Location = new System.Drawing.Point(384, 513);
            this.button_send.Name = Resources.StringTable.umiMnrVVBZ(105478);
            this.button_send.Size = new System.Drawing.Size(95, 23);
            this.button_send.TabIndex = 16;
            this.button_send.Text = Resources.StringTable.umiMnrVVBZ(105508);
            this.button_send.UseVisualStyleBackColor = true;
            this.button_send.Click += new System.EventHandler(this.button_send_Click);
            // 
            // FormWxSendMsg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(786, 615);
            this.Controls.Add(this.button_send);
            this.Controls.Add(this.textBox_freeText);
            this.Controls.Add(this.label_freeText);
            this.Controls.Add(this.label_hint);
            this.Controls.Add(this.comboBox_to);
            this.Controls.Add(this.label_error);
            this.Controls.Add(this.panel_loading);
            this.Controls.Add(this.linkLabel_setDefaultPath);
            this.Controls.Add(this.label_to);
            this.Controls.Add(this.label_loading);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_sendPic);
            this.Name = Resources.StringTable.umiMnrVVBZ(105520);
            this.Text = Resources.StringTable.umiMnrVVBZ(86064);
            this.Load += new System.EventHandler(this.FormWxSendMsg_Load);
            this.panel_loading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_image)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
