// Stand-in for what the viewers' installers and this program's own install write to the
// registry, not a part of the program: it registers the official stand-in viewer and two
// third-party ones through Microsoft.Win32.Registry (under Mono, in the folder that
// MONO_REGISTRY_PATH names). The company names are read from the switcher's own constants.
// Usage: mono register.exe <SL_Switcher.exe> <official folder> <third-party folder>
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace SL_Switcher.Stubs
{
	public static class Register
	{
		public const string OFFICIAL_VERSION = "2.1.0.1";

		public static void Main(string[] args)
		{
			Install(Assembly.LoadFrom(args[0]), args[1], args[2]);
		}

		public static void Install(Assembly switcher, string official_dir, string thirdparty_dir)
		{
			RegistryKey software = Registry.LocalMachine.CreateSubKey("SOFTWARE");

			RegistryKey official = software.CreateSubKey(Constant(switcher, "LL_COMPANY_NAME")).CreateSubKey("Stub Viewer");
			official.SetValue("", Path.GetFullPath(official_dir));
			official.SetValue("Version", OFFICIAL_VERSION);
			official.SetValue("Exe", "viewer.sh");
			official.SetValue("Flags", "-multiple -settings safe.xml");

			// The program's own install makes its company key; the third-party installers add theirs.
			RegistryKey company = software.CreateSubKey(Constant(switcher, "DG_COMPANY_NAME"))
				.CreateSubKey("SL Switcher").CreateSubKey("Third Party").CreateSubKey("Stub Works");
			AddThirdParty(company.CreateSubKey("Stub Viewer"), thirdparty_dir, "1.0.0.0 " + OFFICIAL_VERSION);
			// No installed official version is accepted here, so starting it fails.
			AddThirdParty(company.CreateSubKey("Stub Viewer Legacy"), thirdparty_dir, "1.0.0.0 1.5.0.0");
			software.Flush();
		}

		static void AddThirdParty(RegistryKey app, string dir, string accepted)
		{
			app.SetValue("Path", Path.GetFullPath(dir));
			app.SetValue("Executable", "tpviewer.sh");
			app.SetValue("Arguments", "-stub");
			app.SetValue("Version", "0.9");
			app.SetValue("AcceptedBaseVersions", accepted);
		}

		static string Constant(Assembly switcher, string name)
		{
			FieldInfo f = switcher.GetType("SL_Switcher.Switcher").GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
			return (string)f.GetRawConstantValue();
		}
	}
}
