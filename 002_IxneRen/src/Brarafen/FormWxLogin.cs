/*
 * Runs a QR-code login as a chain of asynchronous WxApi steps: loading the form requests a UUID,
 * and each callback, on success, updates the status label and starts the next step (QR download,
 * wait for scan, wait for confirm, login, init, enable notify, fetch contacts). Most failed steps
 * show a message box and close the form. Every callback first checks the stopped flag, which is
 * set when the form starts closing, so no later step is started once closing has begun. The
 * contact-list callback closes the form whether it succeeds or fails.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Brarafen
{
	public partial class FormWxLogin : Form
	{
		WxApi api;
		/// <summary>
		/// Written only in FormClosing and read first by every callback.
		/// </summary>
		bool stopped = false;
		private IContainer components;
		private PictureBox pictureWxQrcode;
		private Label label_wxlogin_sta;
		private Label label1;
		private Button buttonCancel;
		private Label label2;
		private Label label3;

		public FormWxLogin(WxApi wx)
		{
			// The constructor subscribes to all eight callbacks before the form can load, because
			// Load starts the chain and each handler starts the following step.
			PrepareForm(this);
			InitializeComponent();
			api = wx;
			api.QueryUUIDCb += new WxApi.QueryUUIDEventHandler(this.wechat_QueryUUIDCb);
			api.DownloadQRCodeCb += new WxApi.DownloadQRCodeEventHandler(this.wechat_DownloadQRCodeCb);
			api.Wait4ScanCb += new WxApi.Wait4ScanEventHandler(this.wechat_Wait4ScanCb);
			api.Wait4ConfirmCb += new WxApi.Wait4ConfirmEventHandler(this.wechat_Wait4ConfirmCb);
			api.LoginCb += new WxApi.LoginEventHandler(this.wechat_LoginCb);
			api.InitCb += new WxApi.InitEventHandler(this.wechat_InitCb);
			api.EnableNotifyCb += new WxApi.EnableNotifyEventHandler(this.wechat_EnableNotifyCb);
			api.GetContactListCb += new WxApi.GetContactListEventHandler(this.wechat_getContactListCb);
		}

		private void wechat_EnableNotifyCb(bool ok, string msg)
		{
			while (true)
			{
				if (this.stopped)
				{
					break;
				}
				if (!ok)
				{
					MessageBox.Show("打开通知接受功能失败" + msg);
					this.Close();
				}
				else
				{
					this.label_wxlogin_sta.Text = "收发通知完成: 自动获取好友";
					this.api.GetContactListAsync();
				}
				break;
			}
		}

		private void wechat_QueryUUIDCb(string uuid, string msg)
		{
			while (true)
			{
				if (this.stopped)
				{
					break;
				}
				// An empty UUID signals failure; msg carries the reason.
				if (uuid.Length <= 0)
				{
					MessageBox.Show("获取UUID失败: " + msg);
					this.Close();
					break;
				}
				this.label_wxlogin_sta.Text = "获取UUID完成";
				this.api.DownloadQRCodeAsync();
				break;
			}
		}

		private void wechat_DownloadQRCodeCb(byte[] data)
		{
			MemoryStream memoryStream = null;
			while (true)
			{
				if (this.stopped)
				{
					break;
				}
				if (data.Length == 0)
				{
					MessageBox.Show("下载二维码失败");
					this.Close();
					break;
				}
				memoryStream = new MemoryStream(data);
				try
				{
					// The Bitmap copy is shown instead of the loaded image because
					// Image.FromStream needs its stream kept open for the image's lifetime, and
					// here the stream and the loaded image are both disposed right away.
					using (Image loaded = Image.FromStream(memoryStream))
					{
						this.pictureWxQrcode.Image = new Bitmap(loaded);
					}
				}
				finally
				{
					memoryStream.Dispose();
				}
				this.label_wxlogin_sta.Text = "获取二维码完成";
				this.api.Wait4ScanAsync();
				break;
			}
		}

		private void wechat_Wait4ScanCb(bool ok, string msg)
		{
			while (true)
			{
				if (this.stopped)
				{
					break;
				}
				// A null image means the scan was already handled, because the success path below
				// clears it. A repeated scan callback then returns quietly and does not start
				// Wait4Confirm a second time.
				if (this.pictureWxQrcode.Image == null)
				{
					return;
				}
				if (!ok)
				{
					MessageBox.Show("Wait4Scan失败: " + msg);
					this.Close();
					break;
				}
				this.pictureWxQrcode.Image = null;
				this.label_wxlogin_sta.Text = "扫描完成: 请在手机上确认登录";
				this.api.Wait4ConfirmAsync();
				break;
			}
		}

		private void wechat_Wait4ConfirmCb(bool ok, string msg)
		{
			while (true)
			{
				if (this.stopped)
				{
					break;
				}
				if (!ok)
				{
					MessageBox.Show("Wait4Confirm失败: " + msg);
					this.Close();
				}
				else
				{
					this.label_wxlogin_sta.Text = "确认完成: 正在登录";
					this.api.LoginAsync();
				}
				break;
			}
		}

		private void wechat_LoginCb(bool ok, string msg)
		{
			while (true)
			{
				if (this.stopped)
				{
					break;
				}
				if (!ok)
				{
					MessageBox.Show("Login失败: " + msg);
					this.Close();
					break;
				}
				this.label_wxlogin_sta.Text = "Login完成: 正在初始化";
				this.api.InitAsync();
				break;
			}
		}

		private void wechat_InitCb(string me, string msg)
		{
			while (true)
			{
				if (this.stopped)
				{
					return;
				}
				// Init reports success with a non-empty account name rather than a bool.
				if (me.Length > 0)
				{
					this.label_wxlogin_sta.Text = "登录完成: " + me + ", 正在打开收发通知";
					this.api.EnableNotifyAsync();
				}
				else
				{
					MessageBox.Show("Init失败: " + msg);
					this.Close();
				}
				return;
			}
		}

		private void wechat_getContactListCb(bool ok, string msg)
		{
			if (this.stopped)
			{
				return;
			}
			if (ok)
			{
				this.label_wxlogin_sta.Text = "获取好友列表完成";
			}
			else
			{
				MessageBox.Show("获取好友列表失败: " + msg);
			}
			// The chain ends here, so the window closes on both outcomes.
			this.Close();
		}

		private void FormWxLogin_Load(object sender, EventArgs e)
		{
			// Loading the form starts the chain.
			api.QueryUUIDAsync();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void FormWxLogin_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close, whether from Cancel, from a failed step or after the final
			// step.
			stopped = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (this.components != null && disposing)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ControlBox is false, so the title bar offers no close button and Cancel is the user's
		/// way out. Load and FormClosing are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureWxQrcode = new PictureBox();
			this.label_wxlogin_sta = new Label();
			this.label1 = new Label();
			this.buttonCancel = new Button();
			this.label2 = new Label();
			this.label3 = new Label();
			((ISupportInitialize)(this.pictureWxQrcode)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureWxQrcode
			// 
			this.pictureWxQrcode.Location = new Point(47, 119);
			this.pictureWxQrcode.Name = "pictureWxQrcode";
			this.pictureWxQrcode.Size = new Size(301, 301);
			this.pictureWxQrcode.TabIndex = 0;
			this.pictureWxQrcode.TabStop = false;
			// 
			// label_wxlogin_sta
			// 
			this.label_wxlogin_sta.AutoSize = true;
			this.label_wxlogin_sta.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label_wxlogin_sta.Location = new Point(12, 16);
			this.label_wxlogin_sta.Name = "label_wxlogin_sta";
			this.label_wxlogin_sta.Size = new Size(251, 16);
			this.label_wxlogin_sta.TabIndex = 1;
			this.label_wxlogin_sta.Text = "正在获取二维码";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(12, 41);
			this.label1.Name = "label1";
			this.label1.Size = new Size(383, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "请使用手机扫描二维码登录";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new Point(144, 426);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(98, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new Point(5, 63);
			this.label2.Name = "label2";
			this.label2.Size = new Size(398, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "登录后将自动获取好友列表";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new Point(5, 86);
			this.label3.Name = "label3";
			this.label3.Size = new Size(398, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "登录过程中请勿关闭本窗口";
			// 
			// FormWxLogin
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(399, 461);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label_wxlogin_sta);
			this.Controls.Add(this.pictureWxQrcode);
			this.Name = "FormWxLogin";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "微信登录";
			this.FormClosing += new FormClosingEventHandler(this.FormWxLogin_FormClosing);
			this.Load += new EventHandler(this.FormWxLogin_Load);
			((ISupportInitialize)(this.pictureWxQrcode)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
