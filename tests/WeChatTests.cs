using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DatabaseUpdater;
using IxneRen;
using StartupMaintenance;
using Xunit;
using static Tests.RemindersTests;
using static Tests.TestSupport;

namespace Tests
{
	// The WeChat account of the data folder: the user "me" with the contacts Alice (u1) and Bob (u2).
	public class WeChatTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "wechat-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly Brarafen.WxApi api = new Integration.WxApi();

		public WeChatTests()
		{
			Directory.CreateDirectory(root);
			AppMaintenance.StartupPath = root;
			File.WriteAllText(root + "wxcontacts.txt", "me\tMe\nu1\tAlice\nu2\tBob\n");
			AppMaintenance.WxClient = api;
		}

		public void Dispose()
		{
			foreach (Form form in new List<Form>(Forms()))
				form.Dispose();
			AppMaintenance.WxClient = new Integration.WxApi();
			AppMaintenance.Worker = null;
			ProgramState.Reset();
			Directory.Delete(root, true);
		}

		static void Pump(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		[Fact]
		public void Login_RunsItsStepsUntilTheContactsAreIn()
		{
			new Brarafen.FormWxLogin(api).ShowDialog();

			Assert.True(api.Logined);
			Assert.Equal(new[] { "Alice", "Bob" }, api.Friends.Select(contact => contact.Nickname));
		}

		[Fact]
		public void Login_StopsAtTheScanWithoutAnAccount()
		{
			File.Delete(root + "wxcontacts.txt");
			bool told = false;
			WhenShown(IsMessage, message => { told = true; message.Close(); });

			new Brarafen.FormWxLogin(api).ShowDialog();

			Assert.True(told);
			Assert.False(api.Logined);
		}

		// A statement's picture, the unit that remembers its last recipient (Alice), and the
		// program's logo.
		FormWxSendMsg SendWindow(string picture)
		{
			using (Bitmap bitmap = new Bitmap(40, 20))
			{
				bitmap.Save(picture, ImageFormat.Png);
				bitmap.Save(root + "logo.png", ImageFormat.Png);
			}
			Run(root + "book.db", "create table " + S(112482) + " (" + S(12384) + ", " + S(16532) + ", " + S(102340) + ")");
			Run(root + "book.db", "insert into " + S(112482) + " values ('unit1', 'U1', 'Alice')");
			Run(root + "program.db", "create table settings (key, value)");
			Run(root + "program.db", "insert into settings values ('logo', @p0)", root + "logo.png");
			AppMaintenance.Worker = new DatabaseAccess.SettingsStore(root + "program.db");
			AppMaintenance.Worker.Open();
			SQLiteConnection connection = new SQLiteConnection("Data Source=" + root + "book.db");
			connection.Open();
			Records.RecordStore units = new Records.RecordStore();
			units.LoadTable(connection, new DataSet(), S(112482), "select * from " + S(112482));
			DatabaseMigrator.Stores = new Data2.StoreHub();
			typeof(Data2.StoreHub).GetField("settingsStore", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(DatabaseMigrator.Stores, units);
			api.LoginAsync();
			FormWxSendMsg window = new FormWxSendMsg("unit1", picture);
			window.Show();
			return window;
		}

		[Fact]
		public void SendWindow_SendsThePictureAndATextToTheChosenContact()
		{
			FormWxSendMsg window = SendWindow(root + "statement.png");
			ComboBox to = Get<ComboBox>(window, "comboBox_to");
			Label status = Get<Label>(window, "label_error");
			bool refused = false;
			WhenShown(IsMessage, message => { refused = true; message.Close(); });

			Click(window, "button_sendPic");
			Assert.True(refused);
			Assert.False(Directory.Exists(root + "wxoutbox"));

			to.SelectedIndex = 1;
			Click(window, "button_sendPic");
			Pump(() => status.Text.Length > 0 && status.Text != S(104794));
			string sent = Directory.GetFiles(root + "wxoutbox").Single();
			Assert.EndsWith("-u2.png", sent);
			Assert.Equal(File.ReadAllBytes(root + "statement.png"), File.ReadAllBytes(sent));
			Assert.Equal(S(104746), status.Text);
			Assert.Equal("Bob", DatabaseMigrator.Stores.GetSettingString("unit1"));

			window = new FormWxSendMsg("unit1", root + "statement.png");
			window.Show();
			Get<ComboBox>(window, "comboBox_to").SelectedIndex = 0;
			Get<TextBox>(window, "textBox_freeText").Text = " Paid, thanks ";
			Click(window, "button_send");
			Assert.Equal("Paid, thanks", File.ReadAllText(Directory.GetFiles(root + "wxoutbox", "*-u1.txt").Single()));
		}

		// The main window's timer keeps the session once a tick: it stays off while the session
		// lives and is switched on again when the session has ended.
		[Fact]
		public void KeepAliveTimer_StopsWhileTheSessionLivesAndRetriesOnceItEnded()
		{
			api.LoginAsync();
			FormContainer main = new FormContainer();
			// The window's start joins its handler to the client; here the start stops before.
			api.DogWatchingCb += (Brarafen.WxApi.DogWatchingEventHandler)Delegate.CreateDelegate(typeof(Brarafen.WxApi.DogWatchingEventHandler), main, "OnClientFinished");
			System.Windows.Forms.Timer timer = Get<System.Windows.Forms.Timer>(main, "timer");
			int answers = 0;
			api.DogWatchingCb += (ok, message) => answers++;

			main.TrigTimer();
			Pump(() => answers == 1);
			Assert.False(timer.Enabled);

			File.Delete(root + "wxcontacts.txt");
			main.TrigTimer();
			Pump(() => answers == 2);
			Assert.True(timer.Enabled);
			main.Dispose();
		}
	}
}
