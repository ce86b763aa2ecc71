namespace DuplicateFinder.Comparers
{
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        /// <summary>
        ///  Private member to store the column to sort by.
        /// </summary>
        private int m_Column;

        /// <summary>
        /// Private memeber to store the ascending/descending options.
        /// </summary>
        private bool m_ColumnSortOrder;

        /// <summary>
        /// Constructor. Initializes the values of both private memebers 'm_Column' 
        /// and 'm_ColumnSortOrder' in its default value.
        /// </summary>
        public ListViewItemComparer()
        {
            // Sorts by the first column, ascending.
            this.m_Column = 0;
            this.m_ColumnSortOrder = true;
        }

        public ListViewItemComparer(int column, bool AscendingOrder) 
        {
            this.m_Column = column;
            this.m_ColumnSortOrder = AscendingOrder;
        }

        public int Compare(object x, object y)
        {
            long xNumber;
            long yNumber;

            if (this.m_ColumnSortOrder)
            {                
                // Columns 0, 2 and 4 are compared as text. Every other column is parsed as a long.
                if (m_Column == 0 || m_Column == 4 || m_Column == 2)
                {
                    return string.Compare(((ListViewItem)x).SubItems[this.m_Column].Text, ((ListViewItem)y).SubItems[this.m_Column].Text);
                }
                else
                {
                    // A cell in a numeric column that is not plain integer text throws a
                    // FormatException from long.Parse.
                    xNumber = long.Parse(((ListViewItem)x).SubItems[this.m_Column].Text);
                    yNumber = long.Parse(((ListViewItem)y).SubItems[this.m_Column].Text);
                    return xNumber.CompareTo(yNumber);
                }
            }
            else
            {
                if (m_Column == 0 || m_Column == 4 || m_Column == 2)
                {
                    // Negating the text result reverses the order for descending sorts. For
                    // example, "a" against "b" gives 1 instead of -1.
                    return -1 * string.Compare(((ListViewItem)x).SubItems[this.m_Column].Text, ((ListViewItem)y).SubItems[this.m_Column].Text);
                }
                else
                {
                    xNumber = long.Parse(((ListViewItem)x).SubItems[this.m_Column].Text);
                    yNumber = long.Parse(((ListViewItem)y).SubItems[this.m_Column].Text);
                    return yNumber.CompareTo(xNumber);
                }
            }
        }
    }    
}
