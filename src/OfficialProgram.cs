using Microsoft.Win32;

namespace SL_Switcher
{
	/// <summary>
	/// Special version of a Program that represents an official release
	/// </summary>
	internal class OfficialProgram : Program
	{
		public OfficialProgram(RegistryKey key,string vendor,string product) : base(key,vendor,product)
		{
		}

		public override string ToString()
		{
			return "Official " + Name + " by " + Provider + ", version " + AppVersion;
		}
	}
}
