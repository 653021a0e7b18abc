using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
	public class UpgradeTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "upgrade-test-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(root)) Directory.Delete(root, true);
		}

		static object Call(string name, params object[] args)
		{
			var method = Assembly.Load("upgrade").GetType("upgrade.Program")
				.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
			try { return method.Invoke(null, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		static readonly string[] Listed = { "CylaNex.exe", "upgrade.exe", "软件进化历史.txt", "bookdb.template", "sysdb.template",
			"help/cylanex.htm", "help/cylanex.js", "help/cylanex.swf", "bill/readme.txt" };

		string MakeRelease()
		{
			string src = Path.Combine(root, "release");
			foreach (string name in Listed)
			{
				string path = Path.Combine(src, name);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, "new " + name);
			}
			File.WriteAllText(Path.Combine(src, "unlisted.txt"), "not part of the upgrade");
			return src;
		}

		[Fact]
		public void CopiesTheListedFilesThroughTheTemporaryFolderIntoTheTarget()
		{
			string src = MakeRelease(), tmp = Path.Combine(root, "tmp"), dst = Path.Combine(root, "target");
			Directory.CreateDirectory(tmp);
			Directory.CreateDirectory(dst);
			File.WriteAllText(Path.Combine(dst, "CylaNex.exe"), "old");
			File.WriteAllText(Path.Combine(dst, "book.db"), "the user's book");

			Call("CopyFiles", src, tmp);
			string log = (string)Call("CopyDirectory", tmp, dst);

			foreach (string name in Listed)
				Assert.Equal("new " + name, File.ReadAllText(Path.Combine(dst, name)));
			Assert.False(File.Exists(Path.Combine(dst, "unlisted.txt")));
			Assert.Equal("the user's book", File.ReadAllText(Path.Combine(dst, "book.db")));
			Assert.Contains(Path.Combine(dst, "bill"), log);
		}

		[Fact]
		public void AMissingListedFileStopsTheCopy()
		{
			string src = MakeRelease(), tmp = Path.Combine(root, "tmp");
			Directory.CreateDirectory(tmp);
			File.Delete(Path.Combine(src, "sysdb.template"));

			Assert.Throws<FileNotFoundException>(() => Call("CopyFiles", src, tmp));
		}
	}
}
