/*
 * Holds the data passed between a list control and its callers. ListViewState records the sort
 * column, sort order, displayed row, search text and per-key integer arrays, and ToString flattens
 * them into one semicolon-separated string. ListDataEventArgs bundles row values, row indexes,
 * grid rows and column indexes for one event, as public fields the sender fills.
 * SelectionEventArgs wraps parallel arrays of selected indexes and values and exposes the first of
 * each.
 */
using System.Collections.Generic;

namespace FTSearchListCtrl
{
    public class ListViewState
    {
        public int SorterColumnIndex;
        public System.Windows.Forms.SortOrder SortOrder;
        public int DisplayedRow;
        public int DisplayedColumn;
        public int ScrollOffset;
        public string GotoRow = "";
        public Dictionary<int, int[]> ColInfo = new Dictionary<int, int[]>();

        /// <summary>
        /// DisplayedColumn and ScrollOffset are not set here and stay 0, while ColInfo starts
        /// empty.
        /// </summary>
        public ListViewState(int indexOfSorterColumn, System.Windows.Forms.SortOrder dgvSortOrder, int displayedRow, string searchText)
        {
            SorterColumnIndex = indexOfSorterColumn;
            SortOrder = dgvSortOrder;
            DisplayedRow = displayedRow;
            GotoRow = searchText;
        }

        public override string ToString()
        {
            string result = "";

            // Any exception is swallowed, and the text built so far is returned.
            try
            {
                string current = result;
                // Example: column 2, SortOrder.Ascending (1), row 5, text abc and ColInfo {3: [10,
                // 20]} give 2;1;5;abc;3;10;20;. DisplayedColumn and ScrollOffset are not written.
                result = current + SorterColumnIndex.ToString() + ";" + ((int)SortOrder).ToString() + ";" + DisplayedRow.ToString() + ";" + GotoRow + ";";

                if (ColInfo != null)
                {
                    foreach (int key in ColInfo.Keys)
                    {
                        result = result + key.ToString() + ";";

                        foreach (int i in ColInfo[key])
                            result = result + i.ToString() + ";";
                    }
                }
            }
            catch
            {
            }

            return result;
        }
    }

    public class ListDataEventArgs : System.EventArgs
    {
        public System.Collections.Hashtable Items;
        public string[][] RowValues;
        public int[] RowIndexes;
        public int Count;
        public System.Windows.Forms.DataGridViewRow[] GridRows;
        public int[] ColumnIndexes;
        public string Text = "";

        public ListDataEventArgs()
        {
        }
    }

    public class SelectionEventArgs : System.EventArgs
    {
        public int[] SelectedRowIndexes;
        public string[] SelectedRowValues;

        public int SelectedRowIndex
        {
            get
            {
                // Returns -1 when the array is null or empty, and otherwise only its first entry.
                int result = -1;

                if (SelectedRowIndexes != null && SelectedRowIndexes.Length > 0)
                    result = SelectedRowIndexes[0];

                return result;
            }
        }

        public string SelectedRowValue
        {
            get
            {
                string result = null;

                if (SelectedRowValues != null && SelectedRowValues.Length > 0)
                    result = SelectedRowValues[0];

                return result;
            }
        }

        public SelectionEventArgs(int[] selectedRowIndexes, string[] selectedRowValues)
        {
            SelectedRowIndexes = selectedRowIndexes;
            SelectedRowValues = selectedRowValues;
        }
    }
}
