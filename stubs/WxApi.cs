// Stand-in for the WeChat web client (Brarafen.WxApi; the main window names it Integration.WxApi):
// the program logs in to WeChat's web service by QR code, reads the contacts and sends texts and
// pictures through it. That service cannot be had here, so this client names no host and opens no
// connection. It runs the same steps locally and raises each callback on the thread that started
// the step (the UI thread), after the step:
// - the account is the file wxcontacts.txt in the program's data folder: one contact a line,
//   "user name<TAB>nickname[<TAB>head image url]", the first line being the account itself. The
//   QR code is drawn from the login's id, the scan and its confirmation succeed when the file is
//   there, the login reads the account from it and the contact list is the other lines;
// - sending writes each text (.txt) or picture (a copy) into the folder wxoutbox there, named by
//   the time and the recipient's user name;
// - the keep-alive reads the contacts again while logged in, and ends the session when the file
//   is gone.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using StartupMaintenance;

namespace Brarafen
{
	public class WxApi
	{
		public delegate void QueryUUIDEventHandler(string uuid, string msg);
		public delegate void DownloadQRCodeEventHandler(byte[] data);
		public delegate void Wait4ScanEventHandler(bool ok, string msg);
		public delegate void Wait4ConfirmEventHandler(bool ok, string msg);
		public delegate void LoginEventHandler(bool ok, string msg);
		public delegate void InitEventHandler(string me, string msg);
		public delegate void EnableNotifyEventHandler(bool ok, string msg);
		public delegate void GetContactListEventHandler(bool ok, string msg);
		public delegate void SendMsgEventHandler(bool ok, string msg);
		public delegate void SendPicEventHandler(bool ok, string msg);
		public delegate void DogWatchingEventHandler(bool ok, string msg);

		public event QueryUUIDEventHandler QueryUUIDCb;
		public event DownloadQRCodeEventHandler DownloadQRCodeCb;
		public event Wait4ScanEventHandler Wait4ScanCb;
		public event Wait4ConfirmEventHandler Wait4ConfirmCb;
		public event LoginEventHandler LoginCb;
		public event InitEventHandler InitCb;
		public event EnableNotifyEventHandler EnableNotifyCb;
		public event GetContactListEventHandler GetContactListCb;
		public event SendMsgEventHandler SendMsgCb;
		public event SendPicEventHandler SendPicCb;
		public event DogWatchingEventHandler DogWatchingCb;

		Guid uuid;
		WxContactInfo me;
		List<WxContactInfo> friends = new List<WxContactInfo>();
		bool logined;
		// CancelASync moves this on, and the callbacks of the steps started before are dropped.
		int generation;

		public bool Logined
		{
			get { return logined; }
		}

		public List<WxContactInfo> Friends
		{
			get { return friends; }
		}

		static string ContactsPath
		{
			get { return AppMaintenance.StartupPath + "wxcontacts.txt"; }
		}

		static string OutboxPath
		{
			get { return AppMaintenance.StartupPath + "wxoutbox"; }
		}

		public void QueryUUIDAsync()
		{
			uuid = Guid.NewGuid();
			string id = uuid.ToString("N");
			Raise(() => { if (QueryUUIDCb != null) QueryUUIDCb(id, ""); });
		}

		/// <summary>
		/// The code's picture: the bits of the login's id as black and white squares.
		/// </summary>
		public void DownloadQRCodeAsync()
		{
			byte[] bits = uuid.ToByteArray();
			byte[] data;
			using (Bitmap bitmap = new Bitmap(300, 300))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (MemoryStream stream = new MemoryStream())
			{
				graphics.Clear(Color.White);
				for (int i = 0; i < bits.Length * 8; i++)
				{
					if ((bits[i / 8] >> (i % 8) & 1) == 1)
						graphics.FillRectangle(Brushes.Black, 30 + i % 12 * 20, 30 + i / 12 * 20, 20, 20);
				}
				bitmap.Save(stream, ImageFormat.Png);
				data = stream.ToArray();
			}
			Raise(() => { if (DownloadQRCodeCb != null) DownloadQRCodeCb(data); });
		}

		public void Wait4ScanAsync()
		{
			bool ok = File.Exists(ContactsPath);
			Raise(() => { if (Wait4ScanCb != null) Wait4ScanCb(ok, ok ? "" : "no account: " + ContactsPath); });
		}

		public void Wait4ConfirmAsync()
		{
			bool ok = File.Exists(ContactsPath);
			Raise(() => { if (Wait4ConfirmCb != null) Wait4ConfirmCb(ok, ok ? "" : "no account: " + ContactsPath); });
		}

		public void LoginAsync()
		{
			logined = ReadContacts();
			bool ok = logined;
			Raise(() => { if (LoginCb != null) LoginCb(ok, ok ? "" : "no account: " + ContactsPath); });
		}

		public void InitAsync()
		{
			string name = logined ? me.Nickname : "";
			Raise(() => { if (InitCb != null) InitCb(name, name.Length > 0 ? "" : "not logged in"); });
		}

		public void EnableNotifyAsync()
		{
			bool ok = logined;
			Raise(() => { if (EnableNotifyCb != null) EnableNotifyCb(ok, ok ? "" : "not logged in"); });
		}

		public void GetContactListAsync()
		{
			bool ok = logined && ReadContacts();
			string message = ok ? friends.Count.ToString() : "not logged in";
			Raise(() => { if (GetContactListCb != null) GetContactListCb(ok, message); });
		}

		public void CancelASync()
		{
			generation++;
		}

		public void SendMsg(string username, string text)
		{
			string error = Deliver(username, ".txt", file => File.WriteAllText(file, text, Encoding.UTF8));
			Raise(() => { if (SendMsgCb != null) SendMsgCb(error == null, error ?? ""); });
		}

		public void SendPic(string username, string path)
		{
			string error = Deliver(username, Path.GetExtension(path), file => File.Copy(path, file));
			Raise(() => { if (SendPicCb != null) SendPicCb(error == null, error ?? ""); });
		}

		public void SendPic2Self(string path)
		{
			SendPic(logined ? me.Username : "", path);
		}

		/// <summary>
		/// Keeps the session: reads the contacts again, or ends the session when the account is
		/// gone. The callback tells whether the session is still alive.
		/// </summary>
		public void DogWatchingAsyn()
		{
			logined = logined && ReadContacts();
			bool ok = logined;
			Raise(() => { if (DogWatchingCb != null) DogWatchingCb(ok, ok ? "" : "not logged in"); });
		}

		bool ReadContacts()
		{
			if (!File.Exists(ContactsPath))
				return false;
			List<WxContactInfo> contacts = new List<WxContactInfo>();
			foreach (string line in File.ReadAllLines(ContactsPath, Encoding.UTF8))
			{
				string[] fields = line.Split('\t');
				if (fields.Length >= 2)
					contacts.Add(new WxContactInfo(fields[0], fields[1], fields.Length > 2 ? fields[2] : ""));
			}
			if (contacts.Count == 0)
				return false;
			me = contacts[0];
			contacts.RemoveAt(0);
			friends = contacts;
			return true;
		}

		/// <summary>
		/// Writes one message for the user into the outbox; the error, or null once it is written.
		/// </summary>
		string Deliver(string username, string extension, Action<string> write)
		{
			if (!logined)
				return "not logged in";
			if (username != me.Username && !friends.Exists(contact => contact.Username == username))
				return "no contact: " + username;
			try
			{
				Directory.CreateDirectory(OutboxPath);
				write(Path.Combine(OutboxPath, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + username + extension));
				return null;
			}
			catch (IOException e)
			{
				return e.Message;
			}
		}

		void Raise(Action callback)
		{
			SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
			int started = generation;
			context.Post(state => { if (started == generation) callback(); }, null);
		}
	}
}

namespace Integration
{
	/// <summary>
	/// The main window's name for the same client; the program creates this one.
	/// </summary>
	class WxApi : Brarafen.WxApi
	{
	}
}
