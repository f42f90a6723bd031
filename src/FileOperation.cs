using System.IO;

namespace SL_Switcher
{
	/// <summary>
	/// Base for one planned change under DestinationRoot; Filename is a path relative to that root.
	/// </summary>
	public class FileOperation
	{
		#region Members
		private string m_name;
		private string m_dest_root;
		#endregion // Members

		#region Construction
		public FileOperation(string dstroot, string filename)
		{
			DestinationRoot = dstroot;
			Filename = filename;
		}

		public virtual void Execute()
		{
		}
		#endregion // Construction

		#region Properties
		public string Destination
		{
			get
			{
				return Path.Combine(m_dest_root, m_name);
			}
		}

		public string Filename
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

		public string DestinationRoot
		{
			get
			{
				return m_dest_root;
			}
			set
			{
				m_dest_root = value;
			}
		}

		/// <summary>
		/// Amount of work this operation adds to the progress bar
		/// </summary>
		public virtual int ProgressValue
		{
			get
			{
				return 1;
			}
		}
		#endregion // Properties

		#region Methods
		/// <summary>
		/// Returns true if the file in dst needs to be replaced by copying
		/// </summary>
		virtual public bool ActionNeeded()
		{
			return true;
		}
		#endregion // Methods
	}
}
