using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SL_Switcher.Stubs;
using Xunit;

namespace SL_Switcher.Tests
{
	/// <summary>
	/// The jobs, each through a Switcher over a folder of its own (or the form over the runner's
	/// folder), with the stand-ins of stubs/ registered in the test run's MONO_REGISTRY_PATH.
	/// </summary>
	public class SwitcherTests : IDisposable
	{
		#region Members
		private string m_root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private string m_install;
		private string m_mirror;
		private Switcher m_switcher;
		#endregion // Members

		#region Construction
		public SwitcherTests()
		{
			// The official install is a copy, so a test may remove a file from it.
			m_install = Path.Combine(m_root, "install");
			Directory.CreateDirectory(m_install);
			foreach (FileOperation f in ListBuilder.Build(Stubs("official"), m_install))
				f.Execute();
			// The official entry points at m_install, so the Switcher mirrors from this per-test
			// copy rather than from the stubs folder.
			Register.Install(typeof(Switcher).Assembly, m_install, Stubs("thirdparty"));
			// Started viewers inherit this variable, and Report reads the same path.
			Environment.SetEnvironmentVariable("STUB_VIEWER_REPORT", Path.Combine(m_root, "report.txt"));

			m_switcher = new Switcher(m_root);
			m_mirror = Path.Combine(m_root, "LL", Register.OFFICIAL_VERSION);
			// Later tests write into and list Run without creating it, so this call must leave
			// that folder in place.
			m_switcher.InitDirectories();
		}

		public void Dispose()
		{
			Directory.Delete(m_root, true);
		}
		#endregion // Construction

		#region Helpers
		/// <summary>
		/// CallerFilePath is this source file's path at compile time, so stubs/ is found relative
		/// to the source tree rather than the build output.
		/// </summary>
		private static string Stubs(string name, [CallerFilePath] string here = "")
		{
			return Path.Combine(Path.GetDirectoryName(here), "..", "stubs", name);
		}

		/// <summary>
		/// Official and third-party entries can share a name ("Stub Viewer"), so OfType&lt;T&gt;
		/// tells them apart. First throws if no program matches.
		/// </summary>
		private T Find<T>(string name) where T : Program
		{
			m_switcher.PrepareDirectories();
			m_switcher.DetectInstalled();
			return m_switcher.DetectedVersions.OfType<T>().First(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The stand-in viewer's report, once the started process has written it.
		/// </summary>
		private string Report()
		{
			string path = Path.Combine(m_root, "report.txt");
			// Waits up to 100 × 100 ms, about ten seconds. If the file is still absent after that,
			// ReadAllText throws.
			for (int i = 0; i < 100 && !File.Exists(path); i++)
				Thread.Sleep(100);
			return File.ReadAllText(path);
		}
		#endregion // Helpers

		#region Jobs
		[Fact]
		public void StartMakesFoldersAndListsViewers()
		{
			// The form takes no root, so it works in the runner's own folder. Deleting these
			// folders first proves that starting the form recreates them.
			string[] folders = new[] { "LL", "Run", "ThirdParty" }.Select(d => Path.Combine(Application.StartupPath, d)).ToArray();
			foreach (string dir in folders.Where(Directory.Exists))
				Directory.Delete(dir, true);
			using (SwitcherUI ui = new SwitcherUI())
			{
				ui.Show();
				ListView list = (ListView)ui.Controls.Find("versionsList", true)[0];
				Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == Register.OFFICIAL_VERSION);
				Assert.Equal("Ready", ui.Controls.Find("Status", true)[0].Text);
				ui.Close();
			}
			Assert.All(folders, dir => Assert.True(Directory.Exists(dir), dir));
		}

		[Fact]
		public void PrepareDirectoriesMirrorsAndRegistersOfficialInstall()
		{
			// The first start on a machine has no vendor key yet.
			Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Sample Vendor");
			m_switcher.PrepareDirectories();
			Assert.Equal("official skin (stand-in data file)\n", File.ReadAllText(Path.Combine(m_mirror, "data", "skin.txt")));
			RegistryKey official = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Sample Vendor\SL Switcher\Official\Linden Research, Inc.\Stub Viewer");
			Assert.Equal(m_mirror, official.GetValue("Path"));
			// Arguments carries over the Flags value that Register gave the official install.
			Assert.Equal("-multiple -settings safe.xml", official.GetValue("Arguments"));

			// Preparing again after a file is removed from the install shows that the mirror also
			// drops files, not just copies them.
			File.Delete(Path.Combine(m_install, "readme.txt"));
			m_switcher.PrepareDirectories();
			Assert.False(File.Exists(Path.Combine(m_mirror, "readme.txt")));
		}

		[Fact]
		public void DetectInstalledFindsOfficialAndThirdParty()
		{
			OfficialProgram official = Find<OfficialProgram>("Stub Viewer");
			Assert.Equal(Register.OFFICIAL_VERSION, official.AppVersion);
			Assert.Equal("viewer.sh", official.Executable);
			Assert.Equal(m_mirror, official.CachedPath);

			ThirdPartyProgram third = Find<ThirdPartyProgram>("Stub Viewer");
			// The space-separated AcceptedBaseVersions value arrives split into separate entries.
			Assert.Equal(new[] { "1.0.0.0", Register.OFFICIAL_VERSION }, third.AcceptedBaseVersions);
			Assert.Equal(Path.GetFullPath(Stubs("thirdparty")), third.CachedPath);
			Assert.Equal("-stub", third.Arguments);
		}

		[Fact]
		public void LaunchOfficialRunsFromMirror()
		{
			m_switcher.LaunchVersion(Find<OfficialProgram>("Stub Viewer"));
			string report = Report();
			Assert.Contains("program: " + Path.Combine(m_mirror, "viewer.sh") + "\n", report);
			Assert.Contains("arguments: -multiple -settings safe.xml\n", report);
		}

		[Fact]
		public void LaunchThirdPartyOverlaysOfficialInRun()
		{
			string run = Path.Combine(m_root, "Run");
			// A leftover file in Run must be gone after launch, since only official and
			// third-party files belong there.
			File.WriteAllText(Path.Combine(run, "stale.txt"), "left from an earlier launch");
			m_switcher.LaunchVersion((Program)Find<ThirdPartyProgram>("Stub Viewer"));

			string report = Report();
			Assert.Contains("program: " + Path.Combine(run, "tpviewer.sh") + "\n", report);
			Assert.Contains("arguments: -stub\n", report);
			// The third-party skin overlays the official one, while the official readme passes
			// through unchanged.
			Assert.Contains("file: ./data/skin.txt: third-party skin", report);
			Assert.Contains("file: ./readme.txt: official readme", report);
			Assert.False(File.Exists(Path.Combine(run, "stale.txt")));
		}
		#endregion // Jobs

		#region Error paths
		[Fact]
		public void MissingValueRaisesBadMetadataException()
		{
			RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\SL Switcher Tests\Broken");
			key.SetValue("Path", m_root);
			key.SetValue("Executable", "viewer.sh");
			key.SetValue("Version", "1.0");
			// The key has Path, Executable and Version but no Arguments, so the constructor names
			// Arguments as the missing field.
			BadMetadataException e = Assert.Throws<BadMetadataException>(() => new OfficialProgram(key, "Tests", "Broken"));
			Assert.Equal("Arguments", e.Field);
		}

		[Fact]
		public void ThirdPartyWithoutBaseThrowsBeforeCopying()
		{
			Exception e = Assert.Throws<Exception>(() => m_switcher.LaunchVersion(Find<ThirdPartyProgram>("Stub Viewer Legacy")));
			Assert.Equal("Required SL version not found. Accepted one of: 1.0.0.0, 1.5.0.0", e.Message);
			Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(m_root, "Run")));
		}
		#endregion // Error paths
	}
}
