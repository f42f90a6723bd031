using System;
using System.Collections.Generic;
using System.IO;

namespace SL_Switcher
{
	/// <summary>
	/// Produces the copy and delete steps that make a destination folder equal a source, optionally
	/// with an overlay folder's files on top.
	/// </summary>
	public class ListBuilder
	{
		enum ScanType
		{
			Copy,
			Delete
		};

		/// <summary>
		/// Build a list of file operations to replicate src into dst
		/// </summary>
		/// <param name="src">Source dir</param>
		/// <param name="dst">Destination dir</param>
		public static List<FileOperation> Build(string src, string dst)
		{
			return Build(src, null, dst);
		}

		/// <summary>
		/// Build a list of file operations to replicate src into dst, recursively.
		/// First this scans src and builds a list of all the files that should
		/// be in dst. Then it scans dst and compares the files there against the
		/// list to decide what should be deleted.
		/// </summary>
		public static List<FileOperation> Build(string src, string overlay, string dst)
		{
			List<FileOperation> operations = new List<FileOperation>();
			List<FileOperation> tmp_operations = new List<FileOperation>();

			// Scan source files for copy operations
			Console.WriteLine("Scanning for files to copy");
			// Files also in the overlay are skipped here so the overlay scan supplies them
			// instead.
			ScanRecursive(src, overlay,dst, "", operations, ScanType.Copy);

			// Scan destination files for delete operations
			Console.WriteLine("Scanning for files to delete");
			// Roles are swapped: the destination is scanned and a file is deleted when neither the
			// source nor the overlay has it. A destination not made yet has nothing to delete.
			if (Directory.Exists(dst))
				ScanRecursive(dst, overlay,src, "", operations, ScanType.Delete);

			// If needed, scan the overlay for copy ops
			if (overlay != null)
			{
				Console.WriteLine("Scanning for additional files");
				// Runs after the delete scan so overlay files already in the destination are kept,
				// then copies them from the overlay.
				ScanRecursive(overlay, null, dst, "", operations, ScanType.Copy);
			}

			Console.WriteLine("Trimming list");
			// Remove all unnecessary copy/delete operations
			foreach (FileOperation f in operations)
			{
				// Drops copies whose targets already match, so repeat launches copy only changed
				// files.
				if (f.ActionNeeded())
					tmp_operations.Add(f);
			}

			return tmp_operations;
		}

		/// <summary>
		/// Recursively scan dir for files to copy/delete. If the overlay directory
		/// is provided, it's taken into account in the scanning
		/// </summary>
		/// <param name="src">Directory to copy from</param>
		/// <param name="overlay">Directory to copy from in addition</param>
		/// <param name="dst">Directory to copy to</param>
		/// <param name="subpath">Subpath within directory. Internally used</param>
		/// <param name="list">List to add operations to</param>
		/// <param name="type">Copy or delete</param>
		static void ScanRecursive(string src, string overlay, string dst, string subpath, List<FileOperation> list, ScanType type)
		{
			string dir = Path.Combine(src, subpath);

			// Scan local files
			foreach (string path in Directory.GetFiles(dir))
			{
				string fname = Path.Combine(subpath, Path.GetFileName(path));
				FileOperation op = null;

				bool in_overlay = false;

				// Check if overlay provides this file
				if (overlay != null)
				{
					// A match is by relative path only; contents are not compared.
					in_overlay = File.Exists(Path.Combine(overlay, fname));
				}

				if (type == ScanType.Copy)
				{
					if (!in_overlay)
					{
						// Generate copy operation, overlay not good enough
						op = new FileCopy(src, dst, fname);
					}
				}
				else
				{
					// Generate delete operation if file not in src, and not provided by overlay
					if (!File.Exists(Path.Combine(dst, fname)) && !in_overlay)
					{
						op = new FileDelete(src, fname);
					}
				}

				// Add operation if generated
				if (op != null)
				{
					list.Add(op);
				}
			}

			// Scan subdirectories
			foreach (string path in Directory.GetDirectories(dir))
			{
				// Construct full subpath
				string spath = Path.Combine(subpath, Path.GetFileName(path));
				ScanRecursive(src, overlay, dst, spath, list, type);
			}
		}
	};
}
