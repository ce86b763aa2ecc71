namespace DuplicateFinder.Example
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using DuplicateFinder.Comparers;

    /// <summary>
    /// Lists the files of a folder that share a size, the preferred folder's copies first in each group.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Prints the duplicate rows of args[0], preferring args[1], sorted by column args[2] when given.
        /// </summary>
        /// <param name="args">The folder, the preferred folder, and optionally a column and "desc".</param>
        /// <returns>0 when done, 1 with too few arguments.</returns>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: DuplicateFinder.Example.exe <folder> <preferred folder> [column [desc]]");
                return 1;
            }

            FileListComparer comparer = new FileListComparer(args[1]);
            FileInfo[] files = new DirectoryInfo(args[0]).GetFiles("*", SearchOption.AllDirectories);
            Array.Sort(files, comparer);

            List<string[]> rows = new List<string[]>();
            int group = 0;
            for (int i = 0; i < files.Length; i++)
            {
                bool sameAsPrevious = i > 0 && files[i].Length == files[i - 1].Length;
                bool sameAsNext = i + 1 < files.Length && files[i].Length == files[i + 1].Length;
                if (sameAsNext && !sameAsPrevious)
                {
                    group++;
                }

                if (sameAsPrevious || sameAsNext)
                {
                    rows.Add(new[] { files[i].Name, files[i].Length.ToString(), files[i].LastWriteTime.ToString(), group.ToString(), files[i].DirectoryName });
                }
            }

            rows.Sort(comparer.FileNameComparer);

            ListView listView = new ListView();
            listView.Columns.AddRange(new[] { "Name", "Size", "Modified", "Group", "Folder" }.Select(name => new ColumnHeader { Text = name }).ToArray());
            listView.Items.AddRange(rows.Select(row => new ListViewItem(row)).ToArray());
            if (args.Length > 2)
            {
                // Under Mono the ListView sorts only once its handle exists.
                listView.CreateControl();
                listView.ListViewItemSorter = new ListViewItemComparer(int.Parse(args[2]), !(args.Length > 3 && args[3] == "desc"));
                listView.Sort();
            }

            foreach (ListViewItem item in listView.Items)
            {
                Console.WriteLine(string.Join("\t", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text)));
            }

            return 0;
        }
    }
}
