namespace DuplicateFinder.Comparers
{
    using System;
    using System.Collections;
    using System.IO;

    /// <summary>
    /// Compares the size of two Files.
    /// </summary>
    public class FileListComparer : IComparer
    {
        /// <summary>
        /// Private member to store the folder of the first file.
        /// </summary>
        private string m_FirstFolder = string.Empty;

        /// <summary>
        /// Initializes a new instance of the FileListComparer class.
        /// </summary>
        /// <param name="firstFolder">Name of the first folder.</param>        
        public FileListComparer(string firstFolder)
        {
            // Folder text is matched against lowercased paths.
            this.m_FirstFolder = firstFolder.ToLower();
        }

        #region IComparer Members

        /// <summary>
        /// Compares two files based on the file's Length (Size) property.
        /// </summary>
        /// <param name="x">The first file to compare.</param>
        /// <param name="y">The second file to compare</param>
        /// <returns>
        /// 0    x equals y
        /// -1   x is less then y
        /// 1    x is greater than y
        /// </returns>
        public int Compare(object x, object y)
        {
            // Returns 0 only when both are null; otherwise both must be FileInfo instances.
            if (x == null && y == null)
            {
                return 0;
            }

            long sizeX = ((FileInfo)x).Length;
            long sizeY = ((FileInfo)y).Length;

            return sizeX.CompareTo(sizeY);
        }
        #endregion

        /// <summary>
        /// Each array needs at least five entries: index 0 and 4 form the full path, and index 3 is
        /// the group key.
        /// </summary>
        public int FileNameComparer(string[] fileInfoA, string[] fileInfoB)
        {
            // The same folder and name always compare equal, even when that entry lies in the
            // preferred folder.
            if (fileInfoA[4] + "\\" + fileInfoA[0] == fileInfoB[4] + "\\" + fileInfoB[0])
            {
                return 0;
            }

            string stringA = fileInfoA[3] + fileInfoA[4].ToLower();
            string stringB = fileInfoB[3] + fileInfoB[4].ToLower();
            // Group keys decide first, so preferred-folder entries are only moved ahead within
            // their own group.
            if (fileInfoA[3] != fileInfoB[3])
            {
                return fileInfoA[3].CompareTo(fileInfoB[3]);
            }

            // A preferred-folder entry goes ahead of one outside it; when both lie in it, or
            // neither, the fallback order decides.
            if (fileInfoA[4].ToLower().Contains(this.m_FirstFolder) && !fileInfoB[4].ToLower().Contains(this.m_FirstFolder))
            {
                return -1;
            }

            if (fileInfoB[4].ToLower().Contains(this.m_FirstFolder) && !fileInfoA[4].ToLower().Contains(this.m_FirstFolder))
            {
                return 1;
            }

            // This is the fallback order: the group key, then the lowercased folder.
            return stringA.CompareTo(stringB);
        }

        /// <summary>
        /// Orders files by size, smallest first, for use as a Comparison delegate.
        /// </summary>
        public static int FileSizeComparer(FileInfo fileA, FileInfo fileB)
        {
            return fileA.Length.CompareTo(fileB.Length);
        }
    }
}
