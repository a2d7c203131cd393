/*
 * Builds a delimited-text export of a DataTable and shows it in a read-only preview that is
 * rebuilt after every option change. The constructor stores the table and the sort settings. The
 * Load handler sets the defaults, fills the encoding list and the column grid, and then builds the
 * first preview. Every handler then routes through refreshView, which writes the lines to both
 * textPreview and result_text. The flag resource_update is shared by all the handlers; while it is
 * set, their refreshes are suppressed. The OK button fixes the chosen encoding, and
 * StringSortComparer orders the data lines by one chosen column.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.ComponentModel;
using GalriVia;

namespace ManageDataBase
{
    /// <summary>
    /// Dialog for data base exporting options
    /// </summary>
    public partial class ExportDataBase : Form
    {
        /// <summary>
        /// While true, the option handlers return at once, so batch updates such as the Load
        /// defaults or Select All rebuild the preview only once, at the end.
        /// </summary>
        private bool resource_update = false;

        /// <summary>
        /// resulting text as string array
        /// </summary>
        public string[] result_text;

        /// <summary>
        /// character encoding to use in file labelled in combobox
        /// </summary>
        public Encoding encoding = Encoding.Default;
        /// <summary>
        /// Source of both the grid rows and the exported values; refreshView indexes it by the
        /// original column positions stored in the grid's cell tags.
        /// </summary>
        private System.Data.DataTable table = null;
        /// <summary>
        /// Original column index whose value in each data row becomes that row's sort key; with -1
        /// no key is collected.
        /// </summary>
        private int SelectIndex = -1;
        /// <summary>
        /// Zero leaves the row order of the table unchanged; a negative value sorts the data lines
        /// descending, a positive one ascending.
        /// </summary>
        private int SortIndex = 0;

        /// <summary>
        /// Chooses the window title, the header text of the checkbox column and the help topic.
        /// </summary>
        private bool is_trans_table = false;

        /// <summary>
        /// Show export menu for a given data table
        /// </summary>
        /// <param name="data_table">data table</param>
        /// <param name="s_index">external column index to count as selected</param>
        public ExportDataBase( DataTable data_table, int s_index, int _sort_index_, bool is_trans_table )
        {
            // The grid header is changed before the translation calls below, so that the replaced
            // text is passed through them with the rest of the controls.
            InitializeComponent();
            table = data_table;
            SelectIndex = s_index;
            SortIndex = _sort_index_;
            this.is_trans_table = is_trans_table;
            if (this.is_trans_table)
            {
                Text = SharedResources.TransProg("~LabelTranslationTable");
                dataGridViewColumns.Columns["DoExportAttrib"].HeaderText = "~OptionDoExportLanguage";
            }
            else Text = "~LabelProductDataBase";

            SharedResources.TranslateControls(this);
            SharedResources.ReplaceHelpButton(this, buttonHelp, buttonHelp_HelpRequested);

            SharedResources.TransProg(dataGridViewColumns.Columns);
            // The quote characters are appended only after translation, so they are never part of
            // the text given to the translation calls.
            DoExportQuote.Text += " (\")";
            DoExportQuote1.Text += " (')";
        }

        /// <summary>
        /// Fills the grid with one row per table column, in table order, each checked for export by
        /// default; any exception leaves the grid as far as it got.
        /// </summary>
        private void resetColumns()
        {
            dataGridViewColumns.Rows.Clear();
            try
            {
                string cap;
                foreach (DataColumn c in table.Columns)
                {
                    cap = SharedResources.TransProg(c.Caption);
                    dataGridViewColumns.Rows.Add(new object[] { cap, true });
                }

                // Each first cell is tagged with its original column index; the tag moves with its
                // row when the scroll bar reorders rows, so refreshView can map grid order back to
                // table columns.
                int nextTag = 0;
                foreach (DataGridViewRow row in dataGridViewColumns.Rows) row.Cells[0].Tag = nextTag++;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns the current options into one text line per data row, plus an optional header line,
        /// with columns written in grid row order. Any exception leaves the preview and result_text
        /// unchanged.
        /// </summary>
        private void refreshView()
        {
            // column delimiter character
            char colDelim = ';';
            // The 'other' delimiter is used only when it holds exactly one character; otherwise
            // the semicolon default remains.
            if (radioDelimTab.Checked) colDelim = '\t';
            else if (radioDelimComma.Checked) colDelim = ',';
            else if (radioDelimOther.Checked && textDelimOther.Text.Length == 1 && textDelimOther.Text.Length > 0) colDelim = textDelimOther.Text[0];

            // special text identifier
            // none: \0  double quote ": "\""  single quote ': "\'"
            char specialTextChar = '\0';
            if (DoExportQuote.Checked) specialTextChar = '\"';
            else if (DoExportQuote1.Checked) specialTextChar = '\'';

            try
            {
                // export column boolean array
                bool[] exportColumn = null; // boolean as true if column shall not be exported
                // Indexed by original column index and true for columns to skip, which is why each
                // entry is the negation of the grid checkbox.
                exportColumn = new bool[table.Columns.Count];
                int rowIndex = 0;
                foreach ( DataGridViewRow row in dataGridViewColumns.Rows )
                {
                    DataGridViewCheckBoxCell cbCell = (DataGridViewCheckBoxCell)row.Cells[ 1 ];
                    exportColumn[ (int)dataGridViewColumns.Rows[ rowIndex ].Cells[ 0 ].Tag ] = ! (bool)cbCell.Value;
                    rowIndex++;
                }

                // text output
                // first row of dataGridView as attribute header row
                List<string> rowOutput = new List<string>( ( table.Rows.Count + 1 ) );
                if ( textAddAttribute.Checked )
                {
                    // header
                    StringBuilder sbAttributeRow = new StringBuilder();
                    // Walks grid rows rather than table columns, so the header follows the order
                    // the user arranged. With the double-quote option and columns Name and Size,
                    // it yields "Name";"Size".
                    for ( int x = 0; x < table.Columns.Count; x++ )
                    {
                        int indexColumnOriginal = (int)dataGridViewColumns.Rows[ x ].Cells[ 0 ].Tag;
                        if ( !exportColumn[ indexColumnOriginal ] )
                        {
                            if ( specialTextChar != '\0' )
                                sbAttributeRow.Append( specialTextChar );
                            sbAttributeRow.Append( SharedResources.TransProg( table.Columns[ indexColumnOriginal ].Caption ) );
                            if ( specialTextChar != '\0' )
                                sbAttributeRow.Append( specialTextChar );
                            sbAttributeRow.Append( colDelim );
                        }
                    }
                    // Every field is followed by the delimiter, so the trailing one is cut; if no
                    // column is selected the header line is left out.
                    if ( sbAttributeRow.Length > 0 )
                    {
                        sbAttributeRow.Remove( sbAttributeRow.Length - 1, 1 );
                        rowOutput.Add( sbAttributeRow.ToString() );
                    }
                }

                List<string> selectedValues = new List<string>();

                // data
                foreach ( DataRow row in table.Rows )
                {
                    StringBuilder sbCurrentLine = new StringBuilder();
                    // Position cIndex is the grid position, so grid row cIndex decides which table
                    // column is written at this place.
                    for ( int cIndex = 0; cIndex < row.ItemArray.Length; cIndex++ )
                    {
                        int indexColumnOriginal = (int)dataGridViewColumns.Rows[ cIndex ].Cells[ 0 ].Tag;
                        // The sort key is collected whether or not its column is exported, so
                        // sorting by a hidden column still works.
                        if ( indexColumnOriginal == SelectIndex ) selectedValues.Add( row.ItemArray[ indexColumnOriginal ].ToString() );
                        if ( !exportColumn[ indexColumnOriginal ] )
                        {
                            if ( specialTextChar != '\0' )
                                sbCurrentLine.Append( specialTextChar );
                            sbCurrentLine.Append( row.ItemArray[ indexColumnOriginal ].ToString() );
                            if ( specialTextChar != '\0' )
                                sbCurrentLine.Append( specialTextChar );
                            sbCurrentLine.Append( colDelim );
                        }
                    }
                    if ( sbCurrentLine.Length > 0 )
                    {
                        sbCurrentLine.Remove( sbCurrentLine.Length - 1, 1 );
                        rowOutput.Add( sbCurrentLine.ToString() );
                    }
                }

                // The last selectedValues.Count lines are taken as the data lines, which relies on
                // one output line per data row. Array.Sort then reorders those lines by their
                // keys, and only then are they put back after the kept header line.
                if ( SortIndex != 0 )
                {
                    string[] strAttributes = new string[ selectedValues.Count ];
                    rowOutput.CopyTo( rowOutput.Count - selectedValues.Count, strAttributes, 0, selectedValues.Count );
                    string oldFirstLine = rowOutput[0];
                    try
                    {
                        // The comparer sorts descending when SortIndex is negative. For example,
                        // keys b, a, c with SortIndex -1 put the lines in the order c, b, a.
                        Array.Sort<string, string>( selectedValues.ToArray(), strAttributes, new StringSortComparer( SortIndex < 0, false ) );
                    }
                    catch
                    {
                    }
                    // A surplus line can only be the header, which stays in first place.
                    if ( rowOutput.Count > selectedValues.Count )
                    {
                        rowOutput.Clear();
                        rowOutput.Add( oldFirstLine );
                    }
                    else
                        rowOutput.Clear();
                    rowOutput.AddRange( strAttributes );
                }

                // result_text holds exactly the lines shown in the preview.
                textPreview.Lines = result_text = rowOutput.ToArray();

            }
            catch
            {
            }
        }

        private void DataExport_Load(object sender, EventArgs e)
        {
            // Setting the defaults below raises CheckedChanged; the flag keeps each of those
            // events from building a preview.
            resource_update = true;

            radioDelimSemicolon.Checked = true;
            DoExportQuoteNone.Checked = true;
            textAddAttribute.Checked = true;

            string selected = null;
            foreach ( EncodingInfo ei in Encoding.GetEncodings() )
            {
                string n;
                // Each item begins with its code page number followed by a space, the format
                // SetCharacterEncoding parses back.
                comboBoxCharacterCode.Items.Add( n = ei.CodePage.ToString() + " " + ei.DisplayName );
                if ( System.Text.Encoding.Default.CodePage == ei.CodePage ) selected = n;
            }
            // Falls back to the first entry when no listed encoding has the default code page.
            if (selected != null) comboBoxCharacterCode.SelectedItem = selected; else comboBoxCharacterCode.SelectedIndex = 0;
            resetColumns();
            refreshView();
            resource_update = false;
        }

        /// <summary>
        /// Flips the checkbox value itself and rebuilds the preview; the header row (index -1) and
        /// the caption column are ignored.
        /// </summary>
        private void dataGridViewColumns_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ( resource_update ) return;
            try
            {
                if ( e.ColumnIndex == 1 && e.RowIndex >= 0 )
                {
                    DataGridViewCheckBoxCell cbCell = (DataGridViewCheckBoxCell)dataGridViewColumns.Rows[ e.RowIndex ].Cells[ 1 ];
                    cbCell.Value = !((bool)cbCell.Value);
                    refreshView();
                }
            }
            catch
            {
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            if ( resource_update ) return;
            // The flag is set around the loop and cleared before refreshView, so the preview is
            // built once after all rows change.
            resource_update = true;
            int i = 0;
            foreach ( DataGridViewRow row in dataGridViewColumns.Rows )
            {
                DataGridViewCheckBoxCell cbCell = (DataGridViewCheckBoxCell)row.Cells[ 1 ];
                cbCell.Value = true;
                i++;
            }
            resource_update = false;
            refreshView();
        }

        private void buttonInvertSelection_Click(object sender, EventArgs e)
        {
            if ( resource_update ) return;
            // Same pattern as Select All: every checkbox is flipped, then one refresh follows.
            resource_update = true;
            int i = 0;
            foreach ( DataGridViewRow row in dataGridViewColumns.Rows )
            {
                DataGridViewCheckBoxCell cbCell = (DataGridViewCheckBoxCell)row.Cells[ 1 ];
                cbCell.Value = ! ((bool)cbCell.Value);
                i++;
            }
            resource_update = false;
            refreshView();
        }

        private void checkBoxShowAttributes_CheckedChanged(object sender, EventArgs e)
        {
            if ( resource_update ) return;
            refreshView();
        }

        /// <summary>
        /// CheckedChanged fires for the button losing its check and for the one gaining it;
        /// refreshing only on the checked one avoids a second rebuild.
        /// </summary>
        private void radioDelim_CheckedChanged(object sender, EventArgs e)
        {
            if ( resource_update ) return;
            RadioButton rb = (RadioButton)sender;
            if ( rb.Checked ) refreshView();
        }

        /// <summary>
        /// Refreshes even when the 'other' option is not active; refreshView then ignores this
        /// text.
        /// </summary>
        private void textDelimOther_TextChanged(object sender, EventArgs e)
        {
            if ( resource_update ) return;
            refreshView();
        }

        
        private void DoExportQuote_CheckedChanged(object sender, EventArgs e)
        {
            if ( resource_update ) return;
            RadioButton rb = (RadioButton)sender;
            if ( rb.Checked ) refreshView();
        }

        /// <summary>
        /// Moves each contiguous block of selected grid rows one place, which changes the exported
        /// column order. An increment moves the blocks down, and a decrement moves them up.
        /// </summary>
        private void vScrollBarColumns_Scroll(object sender, ScrollEventArgs e)
        {
            int dir = 0;
            if ( e.Type == ScrollEventType.SmallIncrement || e.Type == ScrollEventType.LargeIncrement ) dir = -1;
            else if ( e.Type == ScrollEventType.SmallDecrement || e.Type == ScrollEventType.LargeDecrement ) dir = 1;

            if ( dir != 0 && dataGridViewColumns.SelectedRows.Count > 0 )
            {
                int nextTag = 0;
                foreach ( DataGridViewRow row in dataGridViewColumns.Rows )
                {
                    // Rows get tags 0, 10, 20, and so on, which leaves room to place one row just
                    // before or after a block.
                    row.Tag = nextTag * 10;
                    nextTag++;
                }
                int group = -1;
                if ( dir < 0 )
                {
                    // For rows A, B, C and D with B and C selected, D after the block gets tag 20
                    // - 1... more precisely group 10 - 1 = 9, so the sort gives A, D, B, C. A
                    // block at the end has no following row and stays put.
                    foreach ( DataGridViewRow row in dataGridViewColumns.Rows )
                    {
                        if ( row.Selected )
                        {
                            if ( group < 0 ) group = (int)row.Tag;
                        }
                        else if ( group >= 0 )
                        {
                            row.Tag = group - 1;
                            group = -1;
                        }
                    }
                }
                else
                {
                    // Scanning backwards, the row above a block gets the block's last tag plus
                    // one. With B and C selected, A gets 21, giving B, C, A, D.
                    for ( int i = dataGridViewColumns.Rows.Count - 1; i >= 0; i-- )
                    {
                        DataGridViewRow row = dataGridViewColumns.Rows[ i ];
                        if ( row.Selected )
                        {
                            if ( group < 0 ) group = (int)row.Tag;
                        }
                        else if ( group >= 0 )
                        {
                            row.Tag = group + 1;
                            group = -1;
                        }
                    }
                }
                DataGridViewRow[] rows = new DataGridViewRow[ dataGridViewColumns.Rows.Count ];
                dataGridViewColumns.Rows.CopyTo( rows, 0 );
                // The selection is saved before the rows are cleared, because clearing the grid
                // drops it.
                DataGridViewRow[] selRows = null;
                if ( dataGridViewColumns.SelectedRows.Count > 0 )
                {
                    selRows = new DataGridViewRow[dataGridViewColumns.SelectedRows.Count];
                    dataGridViewColumns.SelectedRows.CopyTo(selRows, 0);
                }

                Array.Sort<DataGridViewRow>( rows, delegate(DataGridViewRow x, DataGridViewRow y)
                {
                    return (int)x.Tag - (int)y.Tag;
                } );

                DataGridViewCell currentCell = dataGridViewColumns.CurrentCell;
                // The same row objects are re-added in sorted order, so their cell values and
                // original index tags are kept.
                dataGridViewColumns.Rows.Clear();
                dataGridViewColumns.Rows.AddRange( rows );
                dataGridViewColumns.ClearSelection();
                dataGridViewColumns.CurrentCell = currentCell;
                if ( selRows != null )
                {
                    foreach ( DataGridViewRow row in selRows ) row.Selected = true;
                }
                refreshView();
            }
        }

        /// <summary>
        /// Runs on OK and reads the number before the first space, so an item such as "65001
        /// Unicode (UTF-8)" gives code page 65001. Any failure to parse or look up the code page
        /// falls back to the default encoding.
        /// </summary>
        private void SetCharacterEncoding( object sender, EventArgs e )
        {
            try
            {
                string selected = comboBoxCharacterCode.Text;
                int codePage = int.Parse( selected.Split( ' ' )[ 0 ] );
                this.encoding = System.Text.Encoding.GetEncoding( codePage );
            }
            catch
            {
                this.encoding = System.Text.Encoding.Default;
            }
        }

        /// <summary>
        /// The help topic depends on whether a translation table or the product data base is being
        /// exported.
        /// </summary>
        private void buttonHelp_Click( object sender, EventArgs e )
        {
            if ( is_trans_table )
            {
                SharedResources.OpenHelp( this, "dlg-export-translation-table" );
                return;
            }
        SharedResources.OpenHelp( this, "dlg-export-product-db" );
        }

        /// <summary>
        /// Cancels the event's default handling and opens the same topic as the help button.
        /// </summary>
        private void buttonHelp_HelpRequested( object sender, CancelEventArgs e )
        {
            e.Cancel = true;
            buttonHelp_Click( sender, new EventArgs() );
        }

        /// <summary>
        /// string comparer for sorting exported lines
        /// </summary>
        public class StringSortComparer : IComparer<string>
        {
            private bool descending;
            private bool convert;

            public StringSortComparer( bool descending, bool convert )
            {
                this.descending = descending;
                this.convert = convert;
            }

            public int Compare( string a, string b )
            {
                // In this dialog convert is always passed as false, so the keys are compared as
                // they stand.
                if ( convert )
                {
                    a = FTConvert._f30bb_( a );
                    b = FTConvert._f30bb_( b );
                }
                if ( descending ) return string.Compare( b, a );
                return string.Compare( a, b );
            }
        }
    }
}
