using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace SL_Switcher
{
	/// <summary>
	/// Drives detection, mirroring and launching; it reports through delegates so it does not
	/// depend on the form.
	/// </summary>
	internal class Switcher
	{
		private const string LL_COMPANY_NAME = "Linden Research, Inc.";
		private const string DG_COMPANY_NAME = "Sample Vendor";

		#region Members
		private List<Program> m_versions;
		#endregion // Members

		#region Events
		// We don't want the UI directly here, and in the future it might also be nice
		// to have this accessible as a standalone non-windows-forms utility.
		public OperationDelegate WorkStarted;
		public OperationDelegate WorkFinished;
		public OperationProgressDelegate Progress;
		#endregion

		#region Directory strings
		private string m_root_path;
		private string m_originals_path;
		private string m_thirdparty_path;
		private string m_run_path;
		#endregion //Directory strings

		#region Construction
		public Switcher(string root_path)
		{
			m_versions = new List<Program>();

			m_root_path = root_path;
			m_originals_path = Path.Combine(m_root_path, "LL");
			m_thirdparty_path = Path.Combine(m_root_path, "ThirdParty");
			m_run_path = Path.Combine(m_root_path, "Run");

			Console.WriteLine("Root: {0}",m_root_path);
		}
		#endregion // Construction

		#region Methods
		// Detect installed versions by scanning registry
		// Expected format: HKLM:\SOFTWARE\{Vendor}\SL Switcher\(Official|Third Party)\{CompanyName}\{AppName}\{Parameter}
		// All these keys are STRINGS. If the key is not there, it should fail
		// with an exception.
		//
		// Expected parameters:
		// Version			- Version identifier. To allow for third party chooser this needs to be standardized
		// Path				- Cached path to program
		// Executable		- Name of executable to launch
		// Arguments		- Arguments to give the executable (eg, -settings settings_safe.spinfo)
		public void DetectInstalled()
		{
			Console.WriteLine("Detecting installed versions...");
			DetectedVersions.Clear();

			// Start scanning
			RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE");
			// Opening SOFTWARE itself is assumed to succeed; only the vendor and switcher keys may
			// be absent.
			k = k.OpenSubKey(DG_COMPANY_NAME);
			if (k == null)
				return;
			k = k.OpenSubKey("SL Switcher");
			if (k == null)
				return;

			// Third-party entries are listed first; launching only searches the list for
			// OfficialProgram items, so order does not affect parent lookup.
			ScanKey(k.OpenSubKey("Third Party"),false);
			ScanKey(k.OpenSubKey("Official"),true);
		}

		/// <summary>
		/// Any app key missing a required value throws BadMetadataException and stops the whole
		/// scan.
		/// </summary>
		public void ScanKey(RegistryKey root,bool is_official)
		{
			if (root == null)
				return;

			Console.WriteLine("Scanning key {0}...", root);
			foreach (string comp in root.GetSubKeyNames())
			{
				RegistryKey comp_key = root.OpenSubKey(comp);

				foreach (String app in comp_key.GetSubKeyNames())
				{
					RegistryKey app_key = comp_key.OpenSubKey(app);

					Program p;
					if (is_official)
					{
						p = new OfficialProgram(app_key, comp, app);
					}
					else
					{
						p = new ThirdPartyProgram(app_key, comp, app);
					}

					DetectedVersions.Add(p);
					app_key.Close();
				}

				comp_key.Close();
			}			
		}

		/// <summary>
		/// Launch an arbitrary program. This needs to check the type and delegate
		/// into LaunchVersion(OfficialProgram) or LaunchVersion(ThirdPartyProgram)
		/// </summary>
		public void LaunchVersion(Program prog)
		{
			if (prog is OfficialProgram)
			{
				LaunchVersion((OfficialProgram)prog);
			}
			else if (prog is ThirdPartyProgram)
			{
				LaunchVersion((ThirdPartyProgram)prog);
			}
			else
			{
				throw new Exception("Internal error: Unrecognized program type");
			}
		}

		/// <summary>
		/// Launch a program based on the official viewer.
		/// 
		/// To start a new one, we simply run the exe directly, no need to prepare anything.
		/// </summary>
		public void LaunchVersion(OfficialProgram prog)
		{
			if (prog != null)
			{
				Launch(prog, prog.CachedPath);
			}
		}

		/// <summary>
		/// Launch a program based on a third party viewer.
		/// 
		/// To start a new one, we need to "mirror" the official viewer we're
		/// derived from in the Run dir, overlaying it with the 3rd party
		/// resources and scripts stuff, and then launching the
		/// executable from there.
		/// </summary>
		public void LaunchVersion(ThirdPartyProgram prog)
		{
			Program parent = null;

			System.Console.WriteLine("Attempting to launch " + prog.ToString());

			// First, find a suitable parent
			foreach (string av in prog.AcceptedBaseVersions)
			{
				foreach (Program p in DetectedVersions)
				{
					if ((p is OfficialProgram) && p.AppVersion == av)
					{
						System.Console.WriteLine("Found parent: " + p.ToString());
						parent = p;
						break;
					}
				}

				if (parent != null)
					break;
			}

			if (parent == null)
				throw new Exception("Required SL version not found. Accepted one of: " + prog.AcceptedBaseVersionsAsString);

			NotifyStarted();

			// Build list of files
			NotifyProgress(0, 1, "Building file list");
			// The overlay is the third-party CachedPath, so its files replace the parent's in the
			// Run folder.
			List<FileOperation> fl = ListBuilder.Build(parent.CachedPath, prog.CachedPath,m_run_path);

			// Now execute them. Add up the work first
			int total = CalculateTotal(fl);
			int progress = 0;

			foreach (FileOperation f in fl)
			{
				f.Execute();
				progress += f.ProgressValue;
				NotifyProgress(progress, total, "Copying files");
			}

			NotifyFinished();

			// Execute, but run it from the Run directory.
			Launch(prog, m_run_path);
		}

		private int CalculateTotal(List<FileOperation> ops)
		{
			int total = 0;
			foreach (FileOperation f in ops)
			{
				total += f.ProgressValue;
			}

			return total;
		}

		/// <summary>
		/// Run a program.
		/// </summary>
		private void Launch(Program ver,string runpath)
		{
			System.Diagnostics.ProcessStartInfo p = new System.Diagnostics.ProcessStartInfo();
			// The executable is resolved inside runpath, so a third-party Executable must exist in
			// the mirrored Run folder.
			p.FileName = Path.Combine(runpath,ver.Executable);
			p.Arguments = ver.Arguments;
			p.WorkingDirectory = runpath;
			System.Console.WriteLine("Running: {0} {1}", Path.Combine(p.WorkingDirectory, p.FileName), p.Arguments);

			System.Diagnostics.Process.Start(p);
		}

		/// <summary>
		/// Make sure the common directories exist
		/// </summary>
		public void InitDirectories()
		{
			Console.WriteLine("Creating directories...");
			NotifyStarted();

			Directory.CreateDirectory(m_root_path);
			Directory.CreateDirectory(m_run_path);
			Directory.CreateDirectory(m_originals_path);
			Directory.CreateDirectory(m_thirdparty_path);

			NotifyFinished();
		}

		/// <summary>
		/// Check available versions of the SL client, and copy all of them to
		/// the Originals directory. This will not touch third party directories.
		/// </summary>
		public void PrepareDirectories()
		{
			Console.WriteLine("Preparing directories...");
			NotifyStarted();
			int progress = 0;

			List<string> recorded_versions = new List<string>();
			List<FileOperation> ops = new List<FileOperation>();

			RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE");

			RegistryKey ll = k.OpenSubKey(LL_COMPANY_NAME);
			if (ll == null)
			{
				NotifyFinished();
				return;
			}

			// Use a RW key here, the vendor key included, as it may not exist yet
			RegistryKey ss = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + DG_COMPANY_NAME);

			// Create if needed
			ss = ss.CreateSubKey("SL Switcher");
			ss = ss.CreateSubKey("Official").CreateSubKey(Switcher.LL_COMPANY_NAME);

			// Scan
			foreach (string prod in ll.GetSubKeyNames())
			{
				RegistryKey app_key = ll.OpenSubKey(prod);

				string version = (string)app_key.GetValue("Version");
				// The default (unnamed) value of the product key holds the install folder.
				string src_path = (string)app_key.GetValue(null);
				string dst_path = Path.Combine(m_originals_path, version);

				// Copy information from LL-listed source into SL_Switcher automagically
				RegistryKey new_key = ss.CreateSubKey(prod);
				new_key.SetValue("Version", version);
				new_key.SetValue("Path", dst_path);
				new_key.SetValue("Executable", app_key.GetValue("Exe"));
				new_key.SetValue("Arguments", app_key.GetValue("Flags"));
				new_key.Close();
				app_key.Close();

				if (!recorded_versions.Contains(version))
				{
					recorded_versions.Add(version);
					Directory.CreateDirectory(dst_path);
					List<FileOperation> fl= ListBuilder.Build(src_path,dst_path);
					ops.AddRange(fl);
				}

				// Second argument is the product count, e.g. 3 products give steps 1/3, 2/3, 3/3.
				NotifyProgress(++progress, ll.GetSubKeyNames().Length, "Scanning directories");
			}

			int total = CalculateTotal(ops);
			int i = 0;

			foreach (FileOperation f in ops)
			{
				f.Execute();
				i += f.ProgressValue;

				NotifyProgress(i, total, "Copying files");

			}
			NotifyFinished();
		}

		#endregion

		#region Properties
		public List<Program> DetectedVersions
		{
			get
			{
				return m_versions;
			}

			set
			{
				m_versions = value;
			}
		}
		#endregion // Properties

		#region Methods
		internal void NotifyStarted()
		{
			if (WorkStarted != null)
				WorkStarted(this, new EventArgs());
		}

		internal void NotifyFinished()
		{
			if (WorkFinished != null)
				WorkFinished(this, new EventArgs());
		}
		internal void NotifyProgress(int progress, int max,string msg)
		{
			if (Progress != null)
				Progress(this, new ProgressEventArgs(progress, max, msg));
		}
		#endregion // Methods
	}
}
