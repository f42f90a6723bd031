/*
 * Holds one launchable entry: its name, provider, version and state, plus the path, executable and
 * arguments used to start it. The registry constructor calls the virtual Load. Load reads the
 * string values Path, Executable, Arguments and Version and throws BadMetadataException for any
 * that is absent, so construction fails rather than returning a half-filled entry. Subclasses
 * extend Load to read further values.
 */
using System;
using Microsoft.Win32;

namespace SL_Switcher
{
	public class Program
	{
		#region Enums
		public enum VersionState
		{
			Experimental,
			Beta,
			Stable,
			Official
		}
		#endregion // Enums

		#region Members
		private string m_name;
		private string m_provider;
		/// <summary>
		/// Load never sets this, so entries built from the registry keep the default, Experimental.
		/// </summary>
		private VersionState m_versionstate;

		private string m_cachedpath;
		private string m_executable;
		private string m_arguments;
		private string m_version;
		#endregion //Members

		#region Construction
		public Program()
		{
		}

		public Program(string name, string provider, string version, string sl_version, VersionState vs) : this()
		{
			Name = name;
			Provider = provider;
			AppVersion = version;
			State = vs;
		}

		public Program(RegistryKey key, string vendor, string product) : this()
		{
			Load(key,vendor,product);
		}

		public virtual void Load(RegistryKey key,string vendor,string name)
		{
			Provider = vendor;
			Name = name;

			CachedPath = GetStr(key, "Path");
			Executable = GetStr(key, "Executable");
			Arguments = GetStr(key, "Arguments");
			AppVersion = GetStr(key, "Version");

		}

		/// <summary>
		/// The value is cast to string, so a value of another registry type throws
		/// InvalidCastException instead of BadMetadataException.
		/// </summary>
		internal string GetStr(RegistryKey k, string value)
		{
			string tmp = (string)k.GetValue(value);

			if (tmp == null)
			  throw new BadMetadataException(k.Name, value, "Missing registry key: " + value);

			return tmp;
		}

		/// <summary>
		/// Presence is checked first so that a missing value gives BadMetadataException; the
		/// unboxing cast then needs a value that is stored as an int.
		/// </summary>
		internal int GetInt(RegistryKey k, string value)
		{
			if (k.GetValue(value, null) == null)
				throw new BadMetadataException(k.Name, value, "Missing registry key: " + value);

			return (int)k.GetValue(value);
		}

		#endregion // Construction

		#region Properties

		public string Name
		{
			get
			{
				return m_name; 
			} 
			set 
			{
				m_name = value;
			}
		}

		public string Provider
		{
			get
			{
				return m_provider;
			}
			set
			{
				m_provider = value;
			}
		}

		public string AppVersion
		{
			get
			{
				return m_version;
			}
			set
			{
				m_version = value;
			}
		}

		public VersionState State
		{
			get
			{
				return m_versionstate;
			}
			set
			{
				m_versionstate = value;
			}
		}

		public string CachedPath
		{
			get
			{
				return m_cachedpath;
			}
			set
			{
				m_cachedpath = value;
			}
		}

		public string Executable
		{
			get
			{
				return m_executable;
			}
			set
			{
				m_executable = value;
			}
		}

		public string Arguments
		{
			get
			{
				return m_arguments;
			}
			set
			{
				m_arguments = value;
			}
		}


		#endregion // Properties
	}
}
