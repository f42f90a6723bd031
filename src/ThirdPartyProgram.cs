/*
 * A Program entry that needs an installed official release to run on. Its Load reads the base
 * values, then splits the AcceptedBaseVersions string on single spaces into an ordered list.
 * Switcher walks that list in order and uses the first official version that matches.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace SL_Switcher
{
	internal class ThirdPartyProgram : Program
	{
		#region Members
		/// <summary>
		/// This field is initialized at its declaration, so the list already exists when the base
		/// constructor calls the overridden Load.
		/// </summary>
		private List<string> m_accepted_versions = new List<string>();
		#endregion // Members

		#region Construction
		public ThirdPartyProgram(RegistryKey key, string vendor, string product) : base(key,vendor,product)
		{
		}

		public override void Load(RegistryKey key, string vendor, string name)
		{
			base.Load(key, vendor, name);

			// Should be in format x.x.x.x
			string av = GetStr(key,"AcceptedBaseVersions");
			// A value of "1.0 2.0" gives two entries, which are tried in that order.
			string [] versions = av.Split(' ');
			AcceptedBaseVersions.Clear();
			foreach (string s in versions)
				AcceptedBaseVersions.Add(s);
		}
		#endregion // Construction

		#region Properties
		public List<string> AcceptedBaseVersions
		{
			set
			{
				m_accepted_versions = value;
			}

			get
			{
				return m_accepted_versions;
			}
		}

		public string AcceptedBaseVersionsAsString
		{
			get
			{
				string list = "";

				foreach (string s in AcceptedBaseVersions)
				{
					if (list != "")
						list += ", ";
					list += s;
				}

				return list;
			}
		}
		#endregion // Properties

		#region Overrides
		public override string ToString()
		{
			return "Third party " + Name + " by " + Provider + ", version " + AppVersion;
		}
		#endregion // Overrides
	}
}
