/*
 * Filters a two-dimensional string table as the user types and shows the matching rows in a
 * DataGridView, doing the search on a background worker. LoadList builds a three-level index
 * (prefix length, then lowercase prefix, then full lowercase cell text, then row numbers) and
 * starts a search. Each text change cancels any running search, and the completion handler then
 * restarts the search with the current text. DoWork looks up row indexes with Search and builds
 * grid rows with _GetDGVRows, and RunWorkerCompleted puts them in the grid. Grid layout (sort,
 * selected row, column order and width percentages) is captured as a ListViewState on user actions
 * and reapplied after every search. Exceptions are mostly caught and kept in Error rather than
 * thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace FTSearchListCtrl
{
    public partial class FTSearchListCtrl : UserControl
    {
        /// <summary>
        /// Each column's layout is stored in ColInfo as a run of this many ints: column index,
        /// display index, width in percent of the total width.
        /// </summary>
        private const int SIZE_OF_SET_FOR_COL = 3;
        /// <summary>
        /// Equals the count of leading fields that SetDGVSettings(string) reads before the column
        /// groups: sort column, sort order, first displayed row and row to select.
        /// </summary>
        private const int NUM_OF_HEADER_PARAMS = 4;

        /// <summary>
        /// Offsets inside one three-int column set: offset 0 holds the column index and offset 2
        /// holds the width percentage.
        /// </summary>
        private const int COL_IDX_COLUMN = 0;
        private const int COL_IDX_WIDTH = 2;

        public event EventHandler<SelectionEventArgs> ButtonOKPressed;
        public event EventHandler<EventArgs> ButtonClosePressed;
        /// <summary>
        /// Raised on the UI thread at the end of every RunWorkerCompleted, including runs that were
        /// cancelled and restarted.
        /// </summary>
        public event EventHandler<EventArgs> SearchFinished;
        public event EventHandler<EventArgs> SearchStarted;
        public event EventHandler<SelectionEventArgs> UserSelectedItem;

        /// <summary>
        /// Rows of cells as passed to LoadList; every row has the same number of columns, which
        /// IsDataInCorrectFormat checks before each search.
        /// </summary>
        private string[][] _searchData = null;

        /// <summary>
        /// Search index keyed by int level k; each level maps the first k+1 lowercase characters of
        /// a cell to a Hashtable of full lowercase cell text to a List&lt;int&gt; of row numbers.
        /// </summary>
        private Hashtable hashParts = null;
        /// <summary>
        /// First-column value mapped to the grid row built for it in the last search;
        /// SetDGVSettings uses it to reselect a row by its GotoRow text.
        /// </summary>
        private Hashtable hashLastCreatedRows = null;

        /// <summary>
        /// Ascending, distinct indexes into _searchData for the rows currently displayed; null
        /// while a search is running or after a failed one.
        /// </summary>
        private int[] _resultRowIndexes = null;
        private string[] _columnNames = null;
        /// <summary>
        /// True while the grid is being refilled, so the selection and column-width handlers ignore
        /// the events that refill raises.
        /// </summary>
        private bool _loadingResults = false;
        private Exception _error = null;
        /// <summary>
        /// Optional per-column flags; a value below 1 leaves that column out of the index, but only
        /// when the array length equals the row's column count.
        /// </summary>
        private int[] _searchActiveInCols = null;
        /// <summary>
        /// Last captured grid layout; it is reapplied after each search, so sort, selection and
        /// column widths survive a new filter.
        /// </summary>
        private ListViewState initialSettings = null;

        public FTSearchListCtrl()
        {
            InitializeComponent();

            // Form controls should be updated here
            this.UpdateControls();
        }


        /// <summary>
        /// Runs on the UI thread: it resets the previous result, checks the data, raises
        /// SearchStarted and hands text, index and data to the worker.
        /// </summary>
        private void PerformSearch()
        {
            try
            {
                string strUserInput = this.txtSearch.Text.Trim();

                // clear up somne data from prev searches
                this.lblNumResults.Text = "0";
                this._resultRowIndexes = null;
                // Error is cleared here, so after a search it holds only a failure from the latest
                // run.
                this.Error = null;

                // When no data is loaded (_searchData is null) this also fails, so typing before
                // LoadList only sets Error.
                if (!IsDataInCorrectFormat())
                {
                    this.Error = new Exception("Error in list of words!");
                    return;
                }

                ListDataEventArgs ep = new ListDataEventArgs();
                ep.Text = strUserInput;
                ep.Items = this.hashParts;
                ep.RowValues = this._searchData;

                OnSearchStarted(this, EventArgs.Empty);

                // start the search in bcgnd worker with params passed
                this.bcgndWorker.RunWorkerAsync(ep);
            }
            catch (Exception ex)
            {
                // This includes the InvalidOperationException that RunWorkerAsync throws when the
                // worker is still busy, which is why callers check IsBusy first.
                this.Error = ex;
            }
        }


        /// <summary>
        /// Returns 0..n-1 for n rows, for example [0,1,2] for three rows; returns null when the
        /// data is null, empty or its first row is null.
        /// </summary>
        private int[] GetAllRowIndexes(string[][] allData)
        {
            int[] indexes = null;

            try
            {
                if (allData != null && allData.Length > 0 && allData[0] != null)
                {
                    List<int> lstTemp = new List<int>(allData.Length);
                    for (int i = 0; i < allData.Length; i++)
                        lstTemp.Add(i);

                    indexes = lstTemp.ToArray();
                }
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }

            return indexes;
        }

        /// <summary>
        /// An empty array of rows passes; otherwise every row must be non-null and have the same,
        /// non-zero length as the first row.
        /// </summary>
        private bool IsDataInCorrectFormat()
        {
            bool res = false;
            try
            {
                if (_searchData == null)
                    return false;
                int numCols = 0;
                foreach (string[] aRow in _searchData)
                {
                    // We need at least 1 column in each row
                    if (aRow == null || aRow.Length < 1)
                        return false;

                    // If we don't have the number of columns set yet, use this array
                    if (numCols < 1)
                        numCols = aRow.Length;

                    // For example, rows of lengths 2, 2 and 3 fail at the third row.
                    if (aRow.Length != numCols)
                        return false;
                }
                res = true;
            }
            catch (Exception ex)
            {
                this.Error = ex;
                return false;
            }

            return res;
        }

        private void InvokeEventOKPressed(object sender, EventArgs e)
        {
            SelectionEventArgs args = GetCurrentSelection();
            InvokeEventOKPressed(sender, args);
        }

        /// <summary>
        /// The args come from GetCurrentSelection and can be null when reading the selection
        /// failed.
        /// </summary>
        private void InvokeEventOKPressed(object sender, SelectionEventArgs e)
        {
            if (ButtonOKPressed != null)
                ButtonOKPressed(sender, e);
        }

        private void FTSearchCtrl_ButtonClosePressed(object sender, EventArgs e)
        {
            OnButtonClose(sender, e);
        }

        private void OnButtonClose(object sender, EventArgs e)
        {
            if (ButtonClosePressed != null)
                ButtonClosePressed(sender, e);
        }

        private void OnSearchFinished(object sender, EventArgs e)
        {
            if (SearchFinished != null)
                SearchFinished(sender, e);
        }

        private void OnSearchStarted(object sender, EventArgs e)
        {
            if (SearchStarted != null)
                SearchStarted(sender, e);
        }


        /// <summary>
        /// Refreshes the control before notifying listeners.
        /// </summary>
        private void InvokeEventUserSelectedItem(object sender, SelectionEventArgs e)
        {
            this.UpdateControls();

            if (UserSelectedItem != null)
                UserSelectedItem(sender, e);
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending; IsBusy stays true until RunWorkerCompleted
        /// runs on this same UI thread, so a busy worker skips PerformSearch here and the
        /// completion handler restarts the search with the newest text.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (this.bcgndWorker.IsBusy)
                this.bcgndWorker.CancelAsync();

            if (!this.bcgndWorker.IsBusy)
                PerformSearch();
        }


        /// <summary>
        /// Searches the list of rows and filles resultRows array with all matching rows.
        /// Method searches only those rows which contain all words that user inputed.
        /// Beginning of the words is being looked up.
        /// </summary>
        private void bcgndWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a pool thread and reads only the values packed into the argument plus the
            // shared index and row map; cancellation or a missing argument leaves Result null,
            // which makes RunWorkerCompleted start a new search.
            try
            {
                // create empty event params 
                ListDataEventArgs ep = null;
                int[] indexes = null;

                // if passed parameters are ok, proceed searching
                if (e.Argument is ListDataEventArgs)
                {
                    ep = (ListDataEventArgs)e.Argument;
                    // Row indexes come first, and grid rows are then built only for those indexes,
                    // so the UI thread just adds finished rows.
                    indexes = this.Search(ep.Text, ep.Items, ep.Count);
                    ep.RowIndexes = indexes;

                    ep.GridRows = _GetDGVRows(ep.RowValues, indexes);
                }

                // Checked after both steps because Search and _GetDGVRows return early, with
                // partial or null data, when cancellation is requested.
                if (this.bcgndWorker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = null;
                }
                else
                    e.Result = ep;
            }
            catch (Exception ex)
            {
                // Result stays null here, so RunWorkerCompleted treats a failed run like a
                // cancelled one and searches again.
                this.Error = ex;
            }
        }
        /// <summary>
        /// This metohd is called after searching has finished. It displays retult in dgv->lvResults.
        /// </summary>
        private void bcgndWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once DoWork returns; a good result is shown, otherwise the
            // search is restarted so the grid follows the latest text.
            try
            {
                if (!e.Cancelled && e.Result != null)
                {
                    if (e.Result is ListDataEventArgs)
                    {
                        ListDataEventArgs ep = (ListDataEventArgs)e.Result;
                        this._DisplayDGVSearchResults(ep.RowValues, ep.GridRows);

                        this._resultRowIndexes = ep.RowIndexes;
                    }
                }
                else
                {
                    // PerformSearch starts a fresh run with the current text box value; the layout
                    // below is still applied to the rows currently shown.
                    PerformSearch();
                }

                // Reapplies the saved sort, selection and column widths; when nothing has been
                // saved yet, SetDGVSettings falls back to defaults.
                this.SetDGVSettings(initialSettings);

                OnSearchFinished(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }
        }

        /// <summary>
        /// Updates the label with the number of rows in the result list.
        /// </summary>
        private void lvResults_ItemSelectionChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Wired to RowStateChanged, so the count follows rows as AddRange inserts them; when
            // the label is hidden it stays at the "0" set by PerformSearch.
            if (lblNumResults.Visible)
                this.lblNumResults.Text = this.dgvResults.RowCount.ToString();
        }



        /// <summary>
        /// Performs search by looking up indexes table and getting all identical rows.
        /// </summary>
        /// <param name="strUserInput">String value that represents user input to match.</param>
        /// <param name="hashPartLength"> Hashtable with part lengths.</param>
        private int[] Search(string strUserInput, Hashtable hashPartLength, int fromRow)
        {
            try
            {
                // Stavlja sve na lowercase, ali da se * ne dira
                strUserInput = strUserInput.ToLower().TrimEnd('*');
                // Keeps a leading '*' so the substring mode can be detected below; strUserInput is
                // then the bare text.
                string origSearchStr = strUserInput;

                // A lone "*" or "**" becomes empty and returns every row.
                strUserInput = strUserInput.Trim('*');

                // if user input is empty, display all search data
                // else process user request

                if (string.IsNullOrEmpty(strUserInput))
                    return this.GetAllRowIndexes(_searchData);

                int iInputLength = strUserInput.Length;

                // Ako je nesto proslo krivo return null
                if (iInputLength < 1)
                    return null;

                int iMaxKey = _GetMaxKey(hashPartLength);
                int iMinKey = _GetMinKey(hashPartLength);

                /* code for calculating key length:
                    - key length needs to be smaller than input length, but it cant be smaller than lowest key number;
                    - if search table doesn't contains searched key, use a lower one.
                 */
                int iTmp = Math.Max(iMinKey, iInputLength - 1);
                // The level is the input length minus one, clamped to the built levels: with
                // levels 0..2, "a" uses level 0 (prefix "a"), "ab" level 1 ("ab"), and "abcdef"
                // level 2 ("abc").
                int iMaxSearchLength = Math.Min(iTmp, iMaxKey);

                Hashtable hashPartials = (Hashtable)hashPartLength[iMaxSearchLength];
                if (hashPartials != null)
                {
                    // Row numbers from all matching buckets are gathered here and may hold
                    // duplicates until the end.
                    List<int> lstRowIndexes = new List<int>();
                    // Buckets to scan: with a leading '*' every prefix bucket of this level is
                    // scanned, otherwise only the one bucket for the input's prefix.
                    List<Hashtable> lstIns = new List<Hashtable>();

                    // kreće sa strUserInput = "*"
                    if (origSearchStr.StartsWith("*"))
                        foreach (Hashtable searchInst in hashPartials.Values)
                            lstIns.Add(searchInst);
                    else
                    {
                        // The length is level + 1, which never exceeds the input length because
                        // the level is at most the input length minus one; a missing bucket yields
                        // null and is skipped below.
                        string strKey2 = strUserInput.Substring(0, iMaxSearchLength + 1);
                        Hashtable searchInst = (Hashtable)hashPartials[strKey2];
                        lstIns.Add(searchInst);
                    }

                    // Within each bucket every full cell text is tested, since the bucket only
                    // narrows by prefix; for example "pine" and "pineapple" share bucket "pin" at
                    // level 2.
                    foreach (Hashtable aInsSrchRows in lstIns)
                        if (aInsSrchRows != null)
                        {
                            List<int> lstPartRows = new List<int>(aInsSrchRows.Count);

                            // sastavlja rijednike u hashu aInsSrchRows u obliku
                            //      KEY               VALUE
                            // {abc def}:    [2]
                            // {abd efg}:    [3,4]
                            // 
                            foreach (string aCompareKey in aInsSrchRows.Keys)
                            {
                                List<int> aRows = (List<int>)aInsSrchRows[aCompareKey];
                                // The '*' form is passed on so DataMatched switches to a substring
                                // test; otherwise it tests that the whole lowercase cell text
                                // starts with the input.
                                string tmpKey = origSearchStr.StartsWith("*") ? origSearchStr : strUserInput;

                                if (DataMatched(tmpKey, aCompareKey))
                                    lstPartRows.AddRange(aRows);

                                // Checked per entry so a long scan stops soon after the user types
                                // again; DoWork then marks the run cancelled.
                                if (bcgndWorker.CancellationPending)
                                    return null;
                            }

                            lstRowIndexes.AddRange(lstPartRows.ToArray());
                        }
                    // spupalo u jedan u nizu foundrow

                    lstRowIndexes.Sort();

                    // One row can match through several columns or texts, so the sorted list is
                    // made distinct: [3,1,3] becomes [1,3].
                    return lstRowIndexes.Distinct().ToArray();
                }
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }

            return null;
        }




        /// <summary>
        /// Checks whether the compared string matches the user input (prefix, or substring when input starts with '*').
        /// </summary>
        private bool DataMatched(string strUserInput, string strCompare)
        {
            bool bRet = false;
            try
            {
                // A leading '*' means the text may appear anywhere in strCompare; without it,
                // strCompare must begin with the text. Callers pass lowercase strings on both
                // sides.
                strUserInput = strUserInput.TrimEnd('*');
                if (strUserInput.StartsWith("*"))
                {
                    strUserInput = strUserInput.TrimStart('*');
                    bRet = strCompare.Contains(strUserInput);
                }
                else
                    bRet = strCompare.StartsWith(strUserInput);
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }

            return bRet;
        }


        /// <summary>
        /// Returns the length of the longest (first) item that we need to match by.
        /// </summary>
        private static int _GetMaxKey(Hashtable hashParts)
        {
            // Returns 0 for a null or empty table; keys must be ints, otherwise the cast throws
            // and the maximum found so far is returned.
            int iMax = 0;
            try
            {
                if (hashParts != null)
                {
                    foreach (int aKey in hashParts.Keys)
                        if (aKey > iMax)
                            iMax = aKey;
                }
            }
            catch
            {
            }

            return iMax;
        }



        /// <summary>
        /// Returns the length of the shortest item that we match by.
        /// </summary>
        private static int _GetMinKey(Hashtable hashParts)
        {
            // Returns -1 for a null or empty table, which the -1 start value also marks as not yet
            // set.
            int iMinKey = -1;
            try
            {
                if (hashParts != null)
                {
                    foreach (int aKey in hashParts.Keys)
                        if (aKey < iMinKey || iMinKey == -1)
                            iMinKey = aKey;
                }
            }
            catch
            {
            }

            return iMinKey;
        }

        /// <summary>
        /// creates a list of searchable contents that is stored in hashParts Hashtable.
        /// </summary>
        /// <param name="_searchData">List of data for which we'll create search table. Each item is a row, and each item is a column.</param>
        /// <param name="fromCharIndex">Start character index (first character is zero)</param>
        /// <param name="toCharIndex">End character index (to this size of first word will be taken :  "abcdefg" will be converted to "abc" if we pass 2 as end index)</param>
        private bool _CreatePartsList(string[][] _searchData, int fromCharIndex, int toCharIndex)
        {
            if (hashParts == null)
                hashParts = new Hashtable();
            hashParts = new Hashtable();

            try
            {
                // Levels run inclusive, so fromCharIndex 0 and toCharIndex 2 build prefixes of 1,
                // 2 and 3 characters.
                if (fromCharIndex > toCharIndex)
                    throw new Exception("Error in parameters for start and end position for creating indexes.");

                for (int iCurrKey = fromCharIndex; iCurrKey <= toCharIndex; iCurrKey++)
                {
                    Hashtable hashPartials = new Hashtable();

                    for (int i = 0; i < _searchData.Length; i++)
                    {
                        // A null row or cell throws here; the catch turns that into false with
                        // Error set, and LoadList then keeps its previous data.
                        string[] aRow = _searchData[i];

                        //Each row can be searched by more than one column index, but not all
                        for (int j = 0; j < aRow.Length; j++)
                            if (!(_searchActiveInCols != null && _searchActiveInCols.Length == aRow.Length && _searchActiveInCols[j] < 1))
                            {
                                int fromIndex = 0;
                                // Short texts keep their full length: "ab" at level 2 is filed
                                // under "ab".
                                int toIndex = Math.Min(iCurrKey + 1, aRow[j].Length);
                                // The prefix and the full text are both lowercased, so matching in
                                // Search ignores case once the input is lowercased too.
                                string strKey = aRow[j].Substring(fromIndex, toIndex).ToLower();

                                Hashtable insDataRows = null;
                                if (hashPartials.ContainsKey(strKey))
                                    insDataRows = (Hashtable)hashPartials[strKey];
                                else
                                {
                                    insDataRows = new Hashtable();
                                    hashPartials.Add(strKey, insDataRows);
                                }

                                // Rows with the same text share one list, and a text in two
                                // columns of one row adds that row twice; Search removes such
                                // duplicates.
                                string strDataKey = aRow[j].ToLower();
                                if (!insDataRows.ContainsKey(strDataKey))
                                {
                                    List<int> lstRows = new List<int>();
                                    lstRows.Add(i);
                                    insDataRows.Add(strDataKey, lstRows);
                                }
                                else
                                {
                                    List<int> lstTmp = (List<int>)insDataRows[strDataKey];
                                    lstTmp.Add(i);
                                }
                            }
                    }

                    // result is inserted into hashpartlengths
                    // structure of result is in the following format:
                    // iCurrKey is key for rows
                    // example: 
                    // {"p"}: (
                    //      {pi}:
                    //          {pi1}: [0,1,2]
                    //       {pi2}: [3,4]
                    //       {pi3}: [5]
                    //  )
                    //
                    if (!hashParts.ContainsKey(iCurrKey))
                        hashParts.Add(iCurrKey, hashPartials);
                }
            }
            catch (Exception ex)
            {
                this.Error = new Exception("Error while indexing words!\n" + ex.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Creates datagrid view rows from string[][] array passed as parameter.
        /// </summary>
        /// <param name="_searchData">A string[][] array that is used for creating datagrid view rows.</param>
        /// <returns>DGV rows.</returns>
        private DataGridViewRow[] _GetDGVRows(string[][] _searchData, int[] indexes)
        {
            // Runs on the worker thread; it builds one grid row per index with a cell for each
            // column of the first data row, or returns null when the data or indexes are missing.
            List<DataGridViewRow> lst = null;
            DataGridViewRow dgvRow = null;

            try
            {
                if (_searchData == null || _searchData.Length < 1 ||
                    _searchData[0] == null || _searchData[0].Length < 1 ||
                    indexes == null)
                    return null;

                // A template row with one text cell per column is cloned for each result, so the
                // cell layout is created only once.
                dgvRow = new DataGridViewRow();
                if (hashLastCreatedRows == null)
                    hashLastCreatedRows = new Hashtable(_searchData.Length);
                hashLastCreatedRows.Clear();

                for (int i = 0; i < _searchData[0].Length; i++)
                    dgvRow.Cells.Add(new DataGridViewTextBoxCell());

                lst = new List<DataGridViewRow>(_searchData.Length);
                foreach (int i in indexes)
                {
                    DataGridViewRow aNewRow = (DataGridViewRow)dgvRow.Clone();
                    lst.Add(aNewRow);

                    for (int j = 0; j < _searchData[0].Length; j++)
                    {
                        aNewRow.Cells[j].Value = _searchData[i][j];
                        // Every cell carries its source row index, so GetCurrentSelection can map
                        // any selected cell back to _searchData.
                        aNewRow.Cells[j].Tag = i;
                    }

                    // Only the first row with a given first-column value is kept, so a GotoRow
                    // text selects the earliest such row.
                    if (!hashLastCreatedRows.ContainsKey(_searchData[i][0]))
                        hashLastCreatedRows.Add(_searchData[i][0], aNewRow);

                    // A cancelled run returns the rows built so far; DoWork then discards them.
                    if (bcgndWorker != null && bcgndWorker.CancellationPending)
                        return lst.ToArray();
                }
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }

            return lst.ToArray();
        } // _GetDGVROws()


        /// <summary>
        /// Loads the data (search list) into dgvResults control. Data e sque in two-dim. array's structure, and each
        /// column gets it's own header.
        /// </summary>
        /// <param name="_searchData">Data that needs to be loaded</param>
        private void _DisplayDGVSearchResults(string[][] _searchData, DataGridViewRow[] rows)
        {
            try
            {
                // Rows and columns are rebuilt on every search, so header text is reapplied from
                // _columnNames below.
                this.dgvResults.RowCount = 0;
                this.dgvResults.Columns.Clear();

                // The finally block resets this flag even on the early return and on failure.
                _loadingResults = true;


                if (_searchData == null || _searchData.Length < 1 ||
                    _searchData[0] == null || _searchData[0].Length < 1)
                    return;

                // Create the coumns with requested header and values
                for (int i = 0; i < _searchData[0].Length; i++)
                    this.dgvResults.Columns.Add(i.ToString(), i.ToString());

                // place the column names set by user as headers
                this.ColumnNames = this._columnNames;

                // Rows arrive fully built from the worker, so only this insert runs on the UI
                // thread; it raises RowStateChanged, which updates the count label.
                this.dgvResults.Rows.AddRange(rows);
                // No row is selected until SetDGVSettings chooses one.
                this.dgvResults.ClearSelection();
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }
            finally
            {
                _loadingResults = false;
            }
        }

        /// <summary>
        /// Returns user data, data that he selected in dgvResults. Returns two-dim array of selected values.
        /// </summary>
        public SelectionEventArgs GetCurrentSelection()
        {
            // Returns null when reading the selection throws; the args carry distinct source row
            // indexes and the first-column text of the selected rows.
            SelectionEventArgs args = null;
            try
            {
                if (this.dgvResults.SelectedRows != null && this.dgvResults.SelectedCells != null)
                {

                    List<int> resultInts = new List<int>(this.dgvResults.SelectedRows.Count);
                    List<string> resultStrings = new List<string>(this.dgvResults.SelectedRows.Count);
                    // With full-row selection every cell of a selected row is visited, so indexes
                    // are de-duplicated and text is taken only from column 0, one per row.
                    foreach (DataGridViewCell selCell in this.dgvResults.SelectedCells)
                    {
                        if (!resultInts.Contains((int)selCell.Tag))
                            resultInts.Add((int)selCell.Tag);
                        if ((selCell.Value != null) && (selCell.ColumnIndex == 0))
                            resultStrings.Add(selCell.Value.ToString());
                    }
                    args = new SelectionEventArgs(resultInts.ToArray(), resultStrings.ToArray());
                }
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }

            return args;
        }

        /// <summary>
        /// Notifies parent that user selected an item in dgvResults.
        /// </summary>
        private void dgvResults_SelectionChanged(object sender, EventArgs e)
        {
            // Selection changes made while results are loaded are not user actions and are not
            // reported.
            if (this._loadingResults)
                return;

            try
            {
                // Moves the current cell to the first cell of the first selected row; the
                // inequality check avoids setting it again when the change came from this handler.
                if (this.dgvResults.SelectedRows != null && this.dgvResults.SelectedRows.Count > 0 && this.dgvResults.CurrentCell != this.dgvResults.Rows[this.dgvResults.SelectedRows[0].Index].Cells[0])
                    this.dgvResults.CurrentCell = this.dgvResults.Rows[this.dgvResults.SelectedRows[0].Index].Cells[0];

                // Saves the layout including the selected row, so the next search reselects it
                // when the row is still in the results.
                this.initialSettings = this.GetCurrentDGVSettings();
        
                SelectionEventArgs args = GetCurrentSelection();
                InvokeEventUserSelectedItem(this, args);                
            } 
            catch (Exception ex)
            {
                this.Error = ex;
            }       
        }

        private void dgvResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header clicks, which must not count as choosing an item.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            try
            {
                SelectionEventArgs args = GetCurrentSelection();
                InvokeEventUserSelectedItem(this, args);
                // A double-click reports the selection and then confirms it, with the same args
                // for both events.
                InvokeEventOKPressed(sender, args);
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }
         }


        private void FTSearchCtrl_Load(object sender, EventArgs e)
        {
            OnFTSearchCtrl_Load();
        }



        /// <summary>
        /// Updates selection info, program titles etc.
        /// </summary>
        private void UpdateControls()
        {
            // Update number of selected items
            int iSelected = this.dgvResults.SelectedCells.Count;
        }

        private void OnFTSearchCtrl_Load()
        {
        }

        public ListViewState GetCurrentDGVSettings()
        {
            // Returns null on failure; the result holds the sort column (-1 when unsorted), sort
            // order, first visible row, selected text and column layouts keyed by column count.
            ListViewState dgvUserSettings = null;

            try
            {
                int sortColIdx = -1;
                string savePos = "";

                if (this.dgvResults.SortedColumn != null)
                    sortColIdx = this.dgvResults.SortedColumn.Index;

                // The selected text is the value of the first entry in SelectedCells; with no
                // selection the previous GotoRow is carried over, so it is not lost between
                // searches.
                if (this.dgvResults.SelectedRows != null && this.dgvResults.SelectedRows.Count > 0 && this.dgvResults.SelectedCells[0].Value != null)
                    savePos = this.dgvResults.SelectedCells[0].Value.ToString();
                else if (initialSettings != null)
                    savePos = initialSettings.GotoRow;


                dgvUserSettings = new ListViewState(sortColIdx, this.dgvResults.SortOrder, this.dgvResults.FirstDisplayedScrollingRowIndex, savePos);

                // Layouts saved for other column counts are copied, so loading data of a different
                // width does not discard them.
                if (this.initialSettings != null)
                    foreach (int intKey in this.initialSettings.ColInfo.Keys)
                        dgvUserSettings.ColInfo.Add(intKey, this.initialSettings.ColInfo[intKey]);

                // Get col info for current table
                List<int> dgvColInfo = new List<int>(this.dgvResults.Columns.Count * 3);

                int totalColWidth = 0;
                foreach (DataGridViewColumn aCol in this.dgvResults.Columns)
                    totalColWidth += aCol.Width;

                foreach (DataGridViewColumn aCol in this.dgvResults.Columns)
                {
                    // Widths are stored as percentages of the total: widths 100 and 300 give 25
                    // and 75, so a two-column grid is stored as [0,0,25,1,1,75].
                    dgvColInfo.AddRange(new int[] { aCol.Index, aCol.DisplayIndex, (int)Math.Round((double)(aCol.Width * 100) / totalColWidth) });
                }


                // With no columns nothing is stored for the current count.
                if (dgvColInfo != null && dgvColInfo.Count > 0)
                    dgvUserSettings.ColInfo[this.dgvResults.Columns.Count] = dgvColInfo.ToArray();
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }

            return dgvUserSettings;
        }

        public void SetDGVSettings(ListViewState dgvUserSettings)
        {
            // Applies sort, selection, scroll position and column layout; a null argument or any
            // failure applies a default layout instead, by calling this method again with
            // generated settings.
            bool pickDefault = false;
            try
            {
                DataGridViewRow selectCurrRow = null;
                string savePos = null;
                // Stored before applying, so later searches reuse these settings.
                this.initialSettings = dgvUserSettings;

                if (dgvUserSettings != null)
                {
                    savePos = dgvUserSettings.GotoRow;
                    // SortOrder.Descending sorts descending; any other order, including None,
                    // sorts ascending.
                    if (dgvUserSettings.SorterColumnIndex > -1 && this.dgvResults.Columns.Count > dgvUserSettings.SorterColumnIndex)
                    {
                        ListSortDirection direction = ListSortDirection.Ascending;
                        if (dgvUserSettings.SortOrder == SortOrder.Descending)
                            direction = ListSortDirection.Descending;
                        this.dgvResults.Sort(this.dgvResults.Columns[dgvUserSettings.SorterColumnIndex], direction);
                    }

                    if (this.dgvResults.RowCount > 0)
                    {
                        // The row is looked up by first-column text in the rows built by the last
                        // search; if it is not there, the first row is selected instead.
                        if (!string.IsNullOrEmpty(dgvUserSettings.GotoRow) && hashLastCreatedRows != null && hashLastCreatedRows.ContainsKey(dgvUserSettings.GotoRow))
                            selectCurrRow = (DataGridViewRow)hashLastCreatedRows[dgvUserSettings.GotoRow];

                        // Clearing savePos marks the row as found, so GotoRow is not written back
                        // at the end.
                        if (selectCurrRow == null)
                            selectCurrRow = this.dgvResults.Rows[0];
                        else
                            savePos = "";

                        // Selecting a row raises SelectionChanged, which can replace
                        // initialSettings with a layout pointing at this row.
                        selectCurrRow.Selected = true;
                        this.dgvResults.CurrentCell = selectCurrRow.Cells[0];

                        if (this.dgvResults.SelectedRows != null && this.dgvResults.SelectedRows.Count > 0)
                        {
                            // In multiselect mode earlier selections stay, so all rows but the
                            // target are deselected.
                            foreach (DataGridViewRow aSelectedRow in this.dgvResults.SelectedRows)
                                if (aSelectedRow != selectCurrRow)
                                    aSelectedRow.Selected = false;
                        }
                    }
                    
                    // Scroll failures are ignored so they don't trigger the default layout.
                    try
                    {
                        if (selectCurrRow != null)
                            this.dgvResults.FirstDisplayedScrollingRowIndex = selectCurrRow.Index;
                    }
                    catch
                    {
                    }

                    int dgvCount = this.dgvResults.Columns.Count;
                    // Only the layout stored for exactly the current column count is used; layouts
                    // for other counts are left alone.
                    if (dgvUserSettings.ColInfo != null && dgvUserSettings.ColInfo.ContainsKey(dgvCount) && dgvUserSettings.ColInfo[dgvCount].Length > 0)
                    {
                        int totalWidth = 0;
                        foreach (DataGridViewColumn aCol in this.dgvResults.Columns)
                            totalWidth += aCol.Width;

                        for (int i = 0; i < dgvUserSettings.ColInfo[dgvCount].Length; i += SIZE_OF_SET_FOR_COL)
                        {
                            // An incomplete last set of three ints is skipped.
                            if (i + SIZE_OF_SET_FOR_COL - 1 < dgvUserSettings.ColInfo[dgvCount].Length)
                            {
                                if (this.dgvResults.Columns.Count > dgvUserSettings.ColInfo[dgvCount][i] && this.dgvResults.Columns.Count > dgvUserSettings.ColInfo[dgvCount][i + 1] && dgvUserSettings.ColInfo[dgvCount][i] > -1 && this.dgvResults.Columns.Count > dgvUserSettings.ColInfo[dgvCount][i])
                                {
                                    // postavlja poredak kolona
                                    try
                                    {
                                        // The display index is clamped to 0..Count-1.
                                        int newDisplayIndx = Math.Max(0, Math.Min(this.dgvResults.Columns.Count - 1, dgvUserSettings.ColInfo[dgvCount][i + 1]));
                                        this.dgvResults.Columns[dgvUserSettings.ColInfo[dgvCount][i]].DisplayIndex = newDisplayIndx;
                                    }
                                    catch
                                    {
                                        pickDefault = true;
                                    }

                                    try
                                    {
                                        // The percent is clamped to 5..1000 and scaled by the
                                        // current total width: with a total of 400, 25 gives width
                                        // 100.
                                        int newWidth = Math.Max(5, Math.Min(1000, dgvUserSettings.ColInfo[dgvCount][i + COL_IDX_WIDTH]));
                                        this.dgvResults.Columns[dgvUserSettings.ColInfo[dgvCount][i]].Width = (int)Math.Round((double)(newWidth * totalWidth) / 100);
                                    }
                                    catch
                                    {
                                        pickDefault = true;
                                    }
                                }
                            }
                        }
                    }

                    // When the wanted row was missing and row 0 was selected instead, this writes
                    // the wanted text back into initialSettings, which the selection handler may
                    // have replaced, so a later search containing that row selects it again.
                    if (!string.IsNullOrEmpty(savePos))
                        this.initialSettings.GotoRow = savePos;
                }
                else
                    pickDefault = true;
            }
            catch (Exception ex)
            {
                this.Error = ex;
                pickDefault = true;
            }

            if (pickDefault)
            {
                try
                {
                    // Default: sort by column 0 ascending, no selected text, columns in natural
                    // order, each 100/n percent wide, so three columns get 33 each.
                    ListViewState dgvS = new ListViewState(0, SortOrder.Ascending, 0, "");
                    int defWidth = 50;
                    if (this.dgvResults.Columns.Count > 0)
                        defWidth = 100 / this.dgvResults.Columns.Count;

                    List<int> dgvColInfo = new List<int>();
                    for (int i = 0; i < this.dgvResults.Columns.Count; i++)
                        dgvColInfo.AddRange(new int[] { i, i, defWidth });
                    dgvS.ColInfo[this.dgvResults.Columns.Count] = dgvColInfo.ToArray();

                    SetDGVSettings(dgvS);
                }
                catch (Exception ex)
                {
                    this.Error = ex;
                }
            }
        }

        public void SetDGVSettings(string settings)
        {
            if (string.IsNullOrEmpty(settings))
                return;

            try
            {
                // Parse parameters
                string[] sPars = settings.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                // Defaults used when a field is missing or not a number: unsorted, order 1, first
                // row 0, no row to select.
                int sortBy = -1;
                int sortOrder = 1;
                int firstDispRowIndex = 0;
                string gotoRow = "";
                Dictionary<int, int[]> dgvColInfo = new Dictionary<int, int[]>();

                if (sPars != null)
                {
                    if (sPars.Length > 0)
                        try { sortBy = int.Parse(sPars[0]); }
                        catch { }

                    if (sPars.Length > 1)
                        try { sortOrder = int.Parse(sPars[1]); }
                        catch { }

                    if (sPars.Length > 2)
                        try { firstDispRowIndex = int.Parse(sPars[2]); }
                        catch { }

                    if (sPars.Length > 3)
                        try { gotoRow = sPars[3]; }
                        catch { }

                    // Each following group is a column count n and then 3n ints; for example
                    // "1;2;0;Apple;2;0;1;40;1;0;60" sorts by column 1, selects "Apple" and stores
                    // [0,1,40,1,0,60] for two columns.
                    if (sPars.Length - 4 > 0)
                        try
                        {

                            string[] sColInfo = new string[sPars.Length - 4];
                            Array.Copy(sPars, 4, sColInfo, 0, sPars.Length - 4);

                            for (int i = 0; i < sColInfo.Length; )
                            {
                                int numPars = int.Parse(sColInfo[i++]);

                                // The array is added before it is filled, so when a value fails to
                                // parse the group stays in the dictionary with zeros in its unread
                                // slots, and later groups are not read.
                                dgvColInfo[numPars] = new int[numPars * SIZE_OF_SET_FOR_COL];
                                for (int j = 0; j < numPars * SIZE_OF_SET_FOR_COL; j++)
                                    dgvColInfo[numPars][j] = int.Parse(sColInfo[i++]);
                            }
                        }
                        catch { }

                    // The number is cast to SortOrder as is, so 2 means Descending and 1
                    // Ascending.
                    ListViewState dgvUserSettings = new ListViewState(sortBy, (SortOrder)sortOrder, firstDispRowIndex, gotoRow);
                    dgvUserSettings.ColInfo = dgvColInfo;

                    this.SetDGVSettings(dgvUserSettings);
                }
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }
        }

        public void LoadList(string[][] searchData, int[] searchActiveInCols)
        {

            // Set before the index is built, because _CreatePartsList reads it.
            this._searchActiveInCols = searchActiveInCols;


            try
            {
                // The grid is cleared even when searchData is null or indexing fails.
                this.dgvResults.Rows.Clear();
                this.dgvResults.Columns.Clear();

                // The index covers levels 0 to 2, meaning prefixes of one to three characters;
                // Search clamps longer inputs to level 2.
                bool bRet = false;

                if (searchData != null)
                    bRet = this._CreatePartsList(searchData, 0, 2);

                if (bRet)
                {
                    this._searchData = searchData;
                    // A running search is cancelled; RunWorkerCompleted then searches the new data.
                    if (this.bcgndWorker.IsBusy)
                        this.bcgndWorker.CancelAsync();
                    else
                        PerformSearch();
                }
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }
        }

        private void dgvResults_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Wired to ColumnHeaderMouseClick: after a header click the sort state is saved so the
            // next search keeps it.
            initialSettings = GetCurrentDGVSettings();
        }

        private void dgvResults_ColumnSortModeChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Wired to ColumnWidthChanged; widths change while columns are rebuilt during loading,
            // and those changes must not overwrite the saved layout.
            if (!_loadingResults)
                initialSettings = GetCurrentDGVSettings();
        }



        public int[] ResultRowIndexes
        {
            // Indexes into the array passed to LoadList, not grid positions, so they stay valid
            // after the user sorts the grid.
            get { return this._resultRowIndexes; }
        }

        public Exception Error
        {
            // The most recent caught exception; PerformSearch sets it back to null.
            get { return this._error; }
            set { this._error = value; }
        }

        public int NumResults
        {
            get
            {
                // Parses the count label, so it stays 0 while ShowResultCount is false, because
                // the label is then not updated.
                int iRet = 0;

                if (!string.IsNullOrEmpty(this.lblNumResults.Text))
                {
                    try
                    {
                        iRet = int.Parse(this.lblNumResults.Text);
                    }
                    catch (Exception ex)
                    {
                        this.Error = ex;
                    }
                }

                return iRet;
            }
        }

        public string[] ColumnNames
        {
            get { return this._columnNames; }
            set
            {
                string[] strVal = value;
                try
                {
                    if (strVal != null)
                    {
                        // Only as many headers as both the names and the existing columns allow
                        // are set; extra names are kept for when more columns exist.
                        for (int i = 0; i < strVal.Length; i++)
                            if (this.dgvResults.Columns.Count > i)
                                this.dgvResults.Columns[i].HeaderText = strVal[i];
                    }

                    // Stored even without matching columns so _DisplayDGVSearchResults can apply
                    // it after rebuilding the grid.
                    this._columnNames = strVal;
                }
                catch (Exception ex)
                {
                    this.Error = ex;
                }
            }
        }


        public bool MultiselectActive
        {
            get { return this.dgvResults.MultiSelect; }
            set { this.dgvResults.MultiSelect = value; }
        }

        public Color TableColor
        {
            get { return this.dgvResults.BackgroundColor; }
            set { this.dgvResults.BackgroundColor = value; }
        }

        public bool RowHeadersVisible
        {
            get { return this.dgvResults.RowHeadersVisible; }
            set { this.dgvResults.RowHeadersVisible = value; }
        }

        public bool ColumnHeadersVisible
        {
            get { return this.dgvResults.ColumnHeadersVisible; }
            set { this.dgvResults.ColumnHeadersVisible = value; }
        }

        public bool ShowResultCount
        {
            get { return this.lblNumResults.Visible; }
            set { this.lblNumResults.Visible = value; }
        }

        public bool ShowSearchLabel
        {
            get { return this.lblSearch.Visible; }
            set { this.lblSearch.Visible = value; }
        }

        public string SearchText
        {
            // Reads and writes the caption label above the box, not the text being searched.
            get { return this.lblSearch.Text; }
            set { this.lblSearch.Text = value; }
        }




        /// <summary>
        /// Reposition components on resize
        /// </summary>
        private void FTSearchCtrl_Resize(object sender, EventArgs e)
        {
            // The grid fills the width minus its margins and extends from its top to the bottom:
            // at width 300 with margins of 3 it is 294 wide.
            this.dgvResults.Width = this.ClientRectangle.Width - this.dgvResults.Margin.Left - this.dgvResults.Margin.Right;
            this.dgvResults.Height = this.ClientRectangle.Height - this.dgvResults.Top - this.dgvResults.Margin.Top - this.dgvResults.Margin.Bottom;

            // The search box leaves room for the count label, and the label is right-aligned: at
            // width 300 the label's left edge is 300 - 100 - 3 = 197.
            this.txtSearch.Width = this.ClientRectangle.Width - this.lblNumResults.Width - this.txtSearch.Margin.Right - this.lblNumResults.Margin.Left - 4;
            this.lblNumResults.Left = this.ClientRectangle.Width - this.lblNumResults.Width - this.lblNumResults.Margin.Right;

        }

        private void FTSearchCtrl_SizeChanged(object sender, EventArgs e)
        {
            // Wired to Load, so the layout is also applied once when the control first loads.
            this.FTSearchCtrl_Resize(sender, e);
        }

        private void FTSearchCtrl_ClientSizeChanged(object sender, EventArgs e)
        {
            // Wired to SizeChanged, repeating the layout after each size change.
            this.FTSearchCtrl_Resize(sender, e);
        }
    }
}
