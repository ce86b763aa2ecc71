namespace DuplicateFinder.Comparers.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Tests the three jobs of the comparers and the branches that they rest on.
    /// </summary>
    public class ComparerTests
    {
        /// <summary>
        /// Files are ordered by size through the IComparer and through the Comparison delegate.
        /// </summary>
        [Fact]
        public void FilesAreOrderedBySize()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                FileInfo[] files = new[] { 3, 1, 2 }.Select(length =>
                {
                    string path = Path.Combine(folder, length + ".bin");
                    File.WriteAllBytes(path, new byte[length]);
                    return new FileInfo(path);
                }).ToArray();
                List<FileInfo> list = new List<FileInfo>(files);

                Array.Sort(files, new FileListComparer(folder));
                list.Sort(FileListComparer.FileSizeComparer);

                Assert.Equal(new long[] { 1, 2, 3 }, files.Select(file => file.Length));
                Assert.Equal(new long[] { 1, 2, 3 }, list.Select(file => file.Length));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Rows are ordered by group key, then the preferred folder's row, then the folder.
        /// </summary>
        [Fact]
        public void DuplicateRowsAreOrderedByGroupWithThePreferredFolderFirst()
        {
            List<string[]> rows = new List<string[]>
            {
                Row("b", "2", "/b"), Row("k", "2", "/keep/x"), Row("a", "2", "/A"), Row("c", "1", "/c"),
            };

            rows.Sort(new FileListComparer("/keep").FileNameComparer);

            Assert.Equal(new[] { "c", "k", "a", "b" }, rows.Select(row => row[0]));
        }

        /// <summary>
        /// Two rows in the preferred folder compare with opposite signs, and a folder given with
        /// capitals is still preferred.
        /// </summary>
        [Fact]
        public void PreferredFolderRowsCompareConsistently()
        {
            FileListComparer comparer = new FileListComparer("/keep");
            string[] first = Row("a", "1", "/keep/a");
            string[] second = Row("b", "1", "/keep/b");

            Assert.Equal(-comparer.FileNameComparer(first, second), comparer.FileNameComparer(second, first));
            Assert.True(new FileListComparer("/Keep").FileNameComparer(Row("c", "1", "/a"), Row("a", "1", "/Keep/a")) > 0);
        }

        /// <summary>
        /// Number columns compare as numbers, text columns as text, and descending reverses both.
        /// </summary>
        [Fact]
        public void ListViewRowsAreOrderedByColumn()
        {
            ListViewItem nine = new ListViewItem(new[] { "b", "9", "9", "1", "/f" });
            ListViewItem ten = new ListViewItem(new[] { "a", "10", "10", "1", "/f" });

            Assert.True(new ListViewItemComparer().Compare(ten, nine) < 0);
            Assert.True(new ListViewItemComparer(1, true).Compare(nine, ten) < 0);
            Assert.True(new ListViewItemComparer(2, true).Compare(nine, ten) > 0);
            Assert.True(new ListViewItemComparer(1, false).Compare(nine, ten) > 0);
            Assert.True(new ListViewItemComparer(2, false).Compare(nine, ten) < 0);
        }

        /// <summary>
        /// Null files and the same row compare equal; a number column holding text throws.
        /// </summary>
        [Fact]
        public void EqualEntriesAndBadNumbers()
        {
            Assert.Equal(0, new FileListComparer("/keep").Compare(null, null));
            Assert.Equal(0, new FileListComparer("/keep").FileNameComparer(Row("a", "1", "/keep"), Row("a", "2", "/keep")));
            Assert.Throws<FormatException>(() => new ListViewItemComparer(1, true).Compare(new ListViewItem(new[] { "a", "x" }), new ListViewItem(new[] { "b", "1" })));
        }

        /// <summary>
        /// Makes a duplicate row of name, size, text, group key and folder.
        /// </summary>
        private static string[] Row(string name, string group, string folder)
        {
            return new[] { name, "1", string.Empty, group, folder };
        }
    }
}
