using System;
using System.IO;

namespace SL_Switcher
{
	public class FileCopy : FileOperation
	{
		#region Members
		private string m_source_root;
		#endregion // Members

		#region Construction
		public FileCopy(string srcroot, string dstroot, string filename) : base(dstroot,filename)
		{
			SourceRoot = srcroot;
		}
		#endregion

		#region Properties
		public string Source
		{
			get
			{
				return Path.Combine(m_source_root,Filename);
			}
		}

		public string SourceRoot
		{
			get
			{
				return m_source_root;
			}
			set
			{
				m_source_root = value;
			}
		}
		#endregion // Properties

		#region Overrides
		public override string ToString()
		{
			return "Copy " + Source + " to " + Destination;
		}

		public override void Execute()
		{
			// Nested relative paths need their parent folders before File.Copy can write.
			Directory.CreateDirectory(Path.GetDirectoryName(Destination));

			// Copy the file and save the source's last time written
			File.Copy(Source, Destination, true);
			DateTime ts = File.GetLastWriteTime(Source);

			// Some windows stupidity changes the write time. Set it back
			File.SetLastWriteTime(Destination, ts);
		}

		/// <summary>
		/// Weighted by byte count so large files advance the bar more; a file over 2 GB overflows
		/// the int cast.
		/// </summary>
		public override int ProgressValue
		{
			get
			{
				FileInfo fi = new FileInfo(Source);
				return (int)fi.Length;
			}
		}
		#endregion // Overrides

		#region Methods
		/// <summary>
		/// Reads Source, so it must run before the source disappears; equal size and write time
		/// count as unchanged.
		/// </summary>
		public override bool ActionNeeded()
		{
			if (!File.Exists(Destination))
				return true;

			// If they're not the same file size, or if they have a different time written
			// then they're considered different
			FileInfo src = new FileInfo(Source);
			FileInfo dst = new FileInfo(Destination);

			return (src.Length != dst.Length) ||
					(src.LastWriteTime != dst.LastWriteTime);
		}
		#endregion //Methods
	}
}
