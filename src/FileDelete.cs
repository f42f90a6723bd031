/*
 * Deletes the file at its destination path when the operation executes.
 */
using System.IO;

namespace SL_Switcher
{
	public class FileDelete : FileOperation
	{
		public FileDelete(string dstroot, string filename) :
			base (dstroot, filename) {}

		public override void Execute() {
			// A file that is already missing raises no exception here.
			File.Delete(Destination);
		}

		public override string ToString() {
			return "Delete: " + Destination;
		}
	}
}
