using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SignedLauncher;
using Xunit;

namespace Tests
{
	// The copy is unlicensed here: the public key and product code come from the string table, so no
	// signature verifies and the trial rules apply.
	public class LicensingTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "licensing-test-" + Guid.NewGuid().ToString("N"));
		readonly string firstRun, licence;

		public LicensingTests()
		{
			Directory.CreateDirectory(root);
			firstRun = Path.Combine(root, "firstrun");
			licence = Path.Combine(root, "licence");
			ConfigKeys.AppSettings.DataFolder = root;
			ConfigKeys.AppSettings.LicenseStore = new LicenseStoring.LicenseDictionarySource(licence);
			AppConfig.ConfigKeys.TrialCounter = new DayCounting.DayCounter(firstRun);
		}

		public void Dispose()
		{
			if (Directory.Exists(root)) Directory.Delete(root, true);
		}

		void FirstRunDaysAgo(int days)
		{
			File.WriteAllText(firstRun, DateTime.Today.AddDays(-days).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
		}

		static object Call(string name, params object[] args)
		{
			var method = typeof(Bootstrapper).Assembly.GetType("Licensing.ActivationManager").GetMethod(name);
			try { return method.Invoke(null, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		// Runs the action and closes every window that it opens; returns their captions in order.
		static List<string> CloseDialogs(Action action)
		{
			var shown = new List<string>();
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					{
						shown.Add(form.Text);
						form.Close();
					}
				};
				timer.Start();
				action();
			}
			return shown;
		}

		[Fact]
		public void TheTrialWarningComesInTheLastTenDaysOnceASessionAndLeadsToTheRenewalPrompt()
		{
			FirstRunDaysAgo(301);
			Assert.Empty(CloseDialogs(Bootstrapper.ShowCountdown));

			FirstRunDaysAgo(302);
			Assert.Equal(new[] { "S96704", "S96704" }, CloseDialogs(Bootstrapper.ShowCountdown));
			Assert.True(File.Exists(licence));
			Assert.False(Bootstrapper.IsConfigValid());

			Assert.Empty(CloseDialogs(Bootstrapper.ShowCountdown));
		}

		[Fact]
		public void AnUnlicensedCopyPastTheTrialGetsTheTrialLengthAsItsCountLimit()
		{
			Assert.Equal(0, Bootstrapper.GetCountLimit());
			Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), File.ReadAllText(firstRun));

			FirstRunDaysAgo(311);
			Assert.False((bool)Call("IsTrialExpired"));
			Assert.Equal(0, Bootstrapper.GetCountLimit());

			FirstRunDaysAgo(312);
			Assert.True((bool)Call("IsTrialExpired"));
			Assert.Equal(311, Bootstrapper.GetCountLimit());
		}

		[Fact]
		public void AFirstRunDateAfterTodayCountsAsAnExpiredTrial()
		{
			FirstRunDaysAgo(-1);

			Assert.True((bool)Call("IsTrialExpired"));
			Assert.Equal(311, Bootstrapper.GetCountLimit());
		}

		[Fact]
		public void AnActivationCodeWhoseSignatureDoesNotVerifyIsRefusedAndNotStored()
		{
			StartupHelpers.StartupTasks.Run();
			var store = (LicenseStoring.LicenseDictionarySource)ConfigKeys.AppSettings.LicenseStore;
			store.Load()["S58510"] = "Zhang San";
			store.Save();
			string before = File.ReadAllText(licence);

			Assert.False((bool)Call("VerifyLicenseSignature", Convert.ToBase64String(new byte[128])));
			Assert.False((bool)Call("VerifyLicenseSignature", "not a code"));

			Assert.Equal(before, File.ReadAllText(licence));
			Assert.Equal("", store.Load()["S64510"]);
		}

		[Fact]
		public void TheRegistrationFieldsLockOnlyForAStoredLicenceThatVerifies()
		{
			Assert.False(Bootstrapper.IsConfigValid());

			StartupHelpers.StartupTasks.Run();
			var store = (LicenseStoring.LicenseDictionarySource)ConfigKeys.AppSettings.LicenseStore;
			var license = store.Load();
			license["S59334"] = "S98548";
			license["S64510"] = Convert.ToBase64String(new byte[128]);
			store.Save();

			Assert.False(Bootstrapper.IsConfigValid());
		}
	}
}
