/*
 * Tests the copy and delete operations that mirroring and launching rely on. Each test writes
 * files under its own random temp folder with Write, then builds operations with ListBuilder.Build
 * and runs each one's Execute in list order, or drives a single FileCopy directly, and checks what
 * ends up on disk. Dispose removes the whole folder afterwards.
 */
using System;
using System.IO;
using Xunit;

namespace SL_Switcher.Tests
{
	/// <summary>
	/// The copy and delete rules that mirroring and launching rest on.
	/// </summary>
	public class FileOperationTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets its own root. Nothing
		/// creates it here; the first Write call does.
		/// </summary>
		private string m_root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public void Dispose()
		{
			Directory.Delete(m_root, true);
		}

		/// <summary>
		/// Creates any missing parent folders first, so nested paths such as "src/sub/deep/b.txt"
		/// work. Returns the full path so a caller can set its write time.
		/// </summary>
		private string Write(string relative, string text)
		{
			string path = Path.Combine(m_root, relative);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void ListBuilderLaysOverlayOnSourceAndDeletesTheRest()
		{
			Write("src/a.txt", "source");
			Write("src/sub/deep/b.txt", "nested");
			Write("overlay/a.txt", "overlay");
			Write("dst/sub/old.txt", "neither has it");

			string dst = Path.Combine(m_root, "dst");
			// With an overlay, the overlay's a.txt replaces the source's, files found only in the
			// source are copied, and dst/sub/old.txt, which is in neither, is deleted.
			foreach (FileOperation f in ListBuilder.Build(Path.Combine(m_root, "src"), Path.Combine(m_root, "overlay"), dst))
				f.Execute();

			Assert.Equal("overlay", File.ReadAllText(Path.Combine(dst, "a.txt")));
			Assert.Equal("nested", File.ReadAllText(Path.Combine(dst, "sub", "deep", "b.txt")));
			Assert.False(File.Exists(Path.Combine(dst, "sub", "old.txt")));

			// A destination that does not exist yet is made by the copies.
			string fresh = Path.Combine(m_root, "fresh");
			foreach (FileOperation f in ListBuilder.Build(Path.Combine(m_root, "src"), fresh))
				f.Execute();
			Assert.Equal("nested", File.ReadAllText(Path.Combine(fresh, "sub", "deep", "b.txt")));
		}

		[Fact]
		public void FileCopyIsNeededOnlyWhenSizeOrTimeDiffer()
		{
			// Mono keeps write times to the microsecond only, so the source gets a whole second.
			File.SetLastWriteTime(Write("src/a.txt", "abc"), new DateTime(2020, 1, 2, 3, 4, 5));
			FileCopy copy = new FileCopy(Path.Combine(m_root, "src"), Path.Combine(m_root, "dst"), "a.txt");
			Assert.True(copy.ActionNeeded());
			copy.Execute();
			Assert.False(copy.ActionNeeded());

			// The size still matches and only the time differs, which is enough to need a copy
			// again.
			File.SetLastWriteTime(copy.Destination, new DateTime(2021, 1, 2, 3, 4, 5));
			Assert.True(copy.ActionNeeded());

			// "abcd" is four bytes against the source's three, and the time is put back to match,
			// so the size alone makes the copy needed.
			File.WriteAllText(copy.Destination, "abcd");
			File.SetLastWriteTime(copy.Destination, new DateTime(2020, 1, 2, 3, 4, 5));
			Assert.True(copy.ActionNeeded());
		}
	}
}
