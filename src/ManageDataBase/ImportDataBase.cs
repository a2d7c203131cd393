/*
 * Reads a delimited text file into a DataTable, letting the user pick encoding, separator, quote
 * character, header row, first data row, and which columns to keep, with which attribute and data
 * type. Load fills the encoding list, guesses settings from the first three lines, fills the combo
 * cell templates, then calls updateDLG. updateDLG runs readFile three times: headers only, to
 * reset the ticks and auto-assign attributes; a full parse, to untick columns with no values; and
 * a final parse that binds the preview grid. Every readFile call re-reads the whole file and
 * rebuilds the column grid from its first line, restoring ticks, attributes and types from
 * SelectedColumns, Assignments and Assignments2, all keyed by the column name in grid column 0.
 * blockEvents makes readFile and updateDLG return at once while it is set, so handlers raised by
 * the code's own control changes do not start another parse; buttonOK_Click detaches the bound
 * table into newDataTable.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalriVia;


namespace ManageDataBase
{
    /// <summary>
    /// Dialog inputing product data base (ASCII files). 
    /// Encoding is set. First row is set by user. Then it is set columns using 
    /// <br/> the first row (table header). Columns separation, first row is header, 
    /// <br/> text identificator settings can be set by user (automaticall checking implemented).  
    /// </summary>
    public partial class ImportDataBase : Form
    {

        /// <summary>
        /// Datatable product database after import
        /// </summary>
        public DataTable newDataTable;
        /// <summary>
        /// Filename of product database (csv - format)
        /// </summary>
        private string filename;
        /// <summary>
        /// Setting if it is product database or translation table
        /// </summary>
        private bool isTranslationTable = false;
        /// <summary>
        /// Block generating events (It is used when system change settings and inside user can not change)
        /// </summary>
        private bool blockEvents = false;
        /// <summary>
        /// Caption of error window (message using dialog)
        /// </summary>
        private string caption_trans_proj;
        /// <summary>
        /// Headers of table
        /// </summary>
        private string[] headerList;

        // SelectedColumns - key is col.Name, value boolean (true - columns are dispayed)
        private Hashtable SelectedColumns = new Hashtable();
        // Assignments - key is col.Name, value is string (name of predefined parameter)
        private Hashtable Assignments = new Hashtable();
        // Assignments2 - key is col.Name, value is string (datatype)
        private Hashtable Assignments2 = new Hashtable();
        // default table name
        private string destTabName = FTConst._f2f59_;
        // Predefined attributes or predefined languages
        private string[] lsAtt = new string[] {
            "",
            FTConst._f2f65_, 
            FTConst._f2f5b_, 
            FTConst._f2f5e_, 
            FTConst._f2f5d_, 
            FTConst._f2f62_, 
            FTConst._f2f61_, 
            FTConst._f2f6c_,
            FTConst._f2f60_,
            FTConst._f2f64_,
            FTConst._f2f7d_,
            FTConst._f2f68_
        };
        // Predefined attributes of version 6
        private string[] descList = new string[] {
            "", 
            FTConst._f2f65_, 
            FTConst._f2f5b_, 
            FTConst._f2f5e_, 
            FTConst._f2f5d_, 
            FTConst._f2f62_, 
            FTConst._f2f61_, 
            FTConst._f2f6c_,
            FTConst._f2f60_,
            FTConst._f2f64_,
            FTConst._f2f7d_,
            FTConst._f2f68_,
            FTConst.DI_Attribute1,
            FTConst.DI_Attribute2,
            FTConst.DI_Attribute3,
            FTConst.DI_Attribute4,
            FTConst.DI_Attribute5,
            FTConst.DI_Attribute6,
            FTConst.DI_Attribute7,
            FTConst.DI_Attribute8
        };
        // headerTranslations - key is translated header, value is original header
        private Hashtable headerTranslations = new Hashtable();



        /// <summary>
        /// Make conversion of product database. Show dialog.
        /// </summary>
        /// <param name="file_name">Filename (csv - format)</param>
        public ImportDataBase(string file_name, bool is_trans_table, GalriVia.DkiDatabase.LanguageEntry[] ld_list, string caption_trans_proj)
        {
            // The designer creates the grid columns, so this must run before their header texts
            // and visibility are changed below.
            InitializeComponent();

            // Used as the title of the warning boxes shown when loading fails, at Load and at OK.
            this.caption_trans_proj = caption_trans_proj;

            // in case translation table
            if (is_trans_table)
            {
                // Set to a tilde key like the designer texts, before TranslateControls runs on the
                // form further down.
                this.Text = "~LabelTranslationTable";
                // destTabName names the DataTable built in readFile and is the key used to find it
                // again in updateDLG and buttonOK_Click.
                destTabName = FTConst._f2f56_;
                dataGridViewColumns.Columns["DoImportAttrib"].HeaderText = "~OptionDoImportLanguage";
                dataGridViewColumns.Columns["Attribute"].HeaderText = "~OptionPredefinedLanguage";
                // Hiding the type column means the user cannot pick data types here, so columns
                // only get a type other than the default string through the forced file-link case
                // in comboBox_SelectedChanged.
                dataGridViewColumns.Columns["Type"].Visible = false;
                // With no language list, only the empty entry and the fixed first entry are
                // offered.
                if (ld_list != null)
                {
                    // predefined languages    
                    List<string> lp = new List<string>(ld_list.Length + 2);
                    // headerList[0] is the empty choice; readFile shows it in the attribute combo
                    // for every column that has no assignment.
                    lp.Add("");
                    lp.Add(FTConst._f2f57_);
                    // Each language ident follows the two fixed entries, which is why the capacity
                    // is the list length plus two.
                    foreach (DkiDatabase.LanguageEntry ld in ld_list) lp.Add(ld.ident);
                    headerList = lp.ToArray();
                }
                else headerList = new string[] { "", FTConst._f2f57_ };
            }
            else // input is product database
            {
                this.Text = "~LabelProductDataBase";
                // Chooses between descList (20 entries, the 12 of lsAtt plus the eight
                // DI_Attribute entries) and lsAtt (12 entries).
                if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
                    headerList = descList;
                else
                    headerList = lsAtt;
            }

            SharedResources.TranslateControls(this);
            SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(OnHelpRequested));

            // Trailing or leading dots are removed from the title after translation.
            this.Text = this.Text.Trim('.');
            // Applied to the column headers set above, including the replaced texts in the
            // translation-table case.
            SharedResources.TransProg(dataGridViewColumns.Columns);

            // The quote character is appended after translation so it stays outside the translated
            // text.
            radioButtonDoubleQuote.Text += " (\")";
            radioButtonSingleQuote.Text += " (')";

            // Only stored here; the file is first opened in the Load handler, so nothing is read
            // until the dialog is shown.
            this.filename = file_name;
            this.isTranslationTable = is_trans_table;
        }

        /// <summary>
        /// Show dialog form ancd make initial settings
        /// </summary>
        private void dialogueProdDBLoad(object sender, EventArgs e)
        {
            // Selecting the encoding, ticking the header box and checking radio buttons below all
            // raise handlers that call readFile or updateDLG; with the flag set they return at
            // once, and the single updateDLG at the end does the parse.
            blockEvents = true;
            // select encoding, default is system encoding
            string curr = null;
            // Each item has the form "code page, space, display name"; readFile takes the number
            // before the first space, so this format must be kept.
            foreach (EncodingInfo enc in Encoding.GetEncodings())
            {
                string en = enc.CodePage + " " + enc.DisplayName;
                comboBoxEncoding.Items.Add(en);
                if (Encoding.Default.CodePage == enc.CodePage) curr = en;
            }

            // Falls back to the first list item when the system default code page is not among the
            // listed encodings.
            if (curr != null) comboBoxEncoding.SelectedItem = curr;
            else comboBoxEncoding.SelectedIndex = 0;

            //try to get settings from file
            if (File.Exists(this.filename))
            {
                try
                {
                    // Opened with the system default encoding and byte-order-mark detection on.
                    StreamReader sr = new StreamReader(this.filename, Encoding.Default, true);
                    if (sr != null)
                    {

                        // Three lines feed the guesses below: line1 gives the separator, line2 and
                        // line3 the quote character, and all three lengths the header check. The
                        // header box is ticked when the signs of (l1-l2)*(l2-l3) and
                        // (l1-l3)*(l2-l3) agree, e.g. lengths 20, 50, 52 give 60 and 64, both
                        // positive, so it is ticked; 50, 48, 52 give -8 and 8, so it is not. With
                        // fewer than three lines ReadLine returns null, Length throws, and the
                        // catch shows the warning, skipping the remaining guesses.
                        String line1 = sr.ReadLine();
                        String line2 = sr.ReadLine();
                        String line3 = sr.ReadLine();

                        try
                        {
                            // StreamReader reports a byte order mark encoding only after the first
                            // read, so this must come after the ReadLine calls. The item is found by
                            // its code page, as the list's names need not be the encoding's name.
                            if (sr.CurrentEncoding != null)
                                comboBoxEncoding.SelectedIndex = comboBoxEncoding.FindString(sr.CurrentEncoding.CodePage + " ");
                        }
                        catch { }

                        // The reader is closed before the guesses, which only use the three lines
                        // in memory.
                        sr.Close();

                        // check first row as name
                        if (Math.Sign((line1.Length - line2.Length) * (line2.Length - line3.Length)) == Math.Sign((line1.Length - line3.Length) * (line2.Length - line3.Length)))
                            checkBoxIsHeader.Checked = true;

                        // search Delimiter
                        if (line1.Contains("\t")) { radioButtonTabulator.Checked = true; }
                        else if (line1.Contains(";")) { radioButtonSemicolon.Checked = true; }
                        else { radioButtonComma.Checked = true; }
                        // search Text identificator
                        if (line2.StartsWith("\"") && line3.StartsWith("\"")) radioButtonDoubleQuote.Checked = true;
                        else if (line2.StartsWith("'") && line3.StartsWith("'")) radioButtonSingleQuote.Checked = true;
                        else radioButtonTextNone.Checked = true;

                    }
                }
                catch
                {
                    // Shown for any exception while reading or guessing; whatever settings were
                    // already made remain in place.
                    MessageBox.Show(filename + "\n" + SharedResources.TransProg("~MessageFailedToLoadFile"), this.caption_trans_proj, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Items go into the cell templates, so every row readFile adds later offers the same
            // choices.
            DataGridViewTextBoxCell txt = (DataGridViewTextBoxCell)(dataGridViewColumns.Columns[0].CellTemplate);
            DataGridViewComboBoxCell combo2 = (DataGridViewComboBoxCell)(dataGridViewColumns.Columns[2].CellTemplate);

            // headerTranslations maps each translated text back to its key; Add throws on a
            // repeated key, so two entries that translate to the same text cannot both be added.
            foreach (String str in this.headerList)
            {
                string st = str;
                string tr = SharedResources.TransProg(st);
                headerTranslations.Add(tr, st);
                combo2.Items.Add(tr);
            }

            // readFile matches these translated strings by text to choose the DataColumn type, so
            // the texts here and there must come from the same keys.
            DataGridViewComboBoxCell combo3 = (DataGridViewComboBoxCell)(dataGridViewColumns.Columns[3].CellTemplate);
            // The file-link type is offered only when the FluidDrawV6 check is true.
            if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6) == false)
                combo3.Items.AddRange(new string[] { SharedResources.TransProg("~DataTypeString"), SharedResources.TransProg("~DataTypeNumber"), SharedResources.TransProg("~DataTypeInteger") });
            else
                combo3.Items.AddRange(new string[] { SharedResources.TransProg("~DataTypeString"), SharedResources.TransProg("~DataTypeNumber"), SharedResources.TransProg("~DataTypeInteger"), SharedResources.TransProg("~DataTypeFileLink") });


            this.blockEvents = false;

            // Runs with the guessed settings now that events are unblocked.
            updateDLG();

        }



        private void updateDLG()
        {
            // Does nothing during Load setup or while readFile is running.
            if (blockEvents) return;
            // The _c1ca_ object is shown with a translated waiting title and given values from 0
            // to 100 as the three passes advance.
            GalriVia._c1ca_ ld = new _c1ca_(SharedResources.TransProg("~TitleWaitWhileLoading"));
            ld.SetValue(0);
            ld.Show(this);

            // Both tables are reset, so a full update drops manual attribute choices and ticks;
            // only Assignments2 (types) survives.
            this.Assignments = new Hashtable();
            this.SelectedColumns = new Hashtable(dataGridViewColumns.Rows.Count);
            // read table
            try
            {
                // Header-only pass: rebuilds the grid rows from the first line; as SelectedColumns
                // is empty, every row starts unticked.
                readFile(false, true);
                ld.SetValue(15);
                // A column whose name equals a translated header gets that header's key, e.g. a
                // file column named exactly like a translated attribute is assigned that
                // attribute. Every name is ticked so the next pass includes all columns, which
                // makes DataColumn index equal grid row index.
                foreach (DataGridViewRow row in dataGridViewColumns.Rows)
                {
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)row.Cells[0];
                    if (headerTranslations.ContainsKey((string)cell.Value) && (!this.Assignments.ContainsKey((string)cell.Value)))
                        this.Assignments.Add((string)cell.Value, headerTranslations[(string)cell.Value]);
                    SelectedColumns.Add((string)cell.Value, true);
                }
            }
            catch
            {
            }

            // Errors in the header pass are ignored and the update continues.
            ld.SetValue(20);
            // read again for exclusion
            try
            {
                // Returns null if the file is missing, parsing failed, or readFile was blocked;
                // the loop below is then skipped.
                DataSet ds = readFile(false, false);
                // Handlers raised while the grid is inspected return early until the flag is
                // cleared after the catch.
                this.blockEvents = true;

                ld.SetValue(40);

                if (ds != null)
                {
                    // Row index i below is used as a column index into this table, relying on
                    // every column having been included in this pass.
                    DataTable dt = ds.Tables[destTabName];
                    foreach (DataGridViewRow row in dataGridViewColumns.Rows)
                    {
                        // A column is kept if any row in the parsed table has non-empty text in
                        // it; a column whose cells are all empty is removed from SelectedColumns,
                        // so the final pass shows it unticked and leaves it out.
                        DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)row.Cells[0];
                        // row index
                        int i = row.Index;
                        // flag if row has some value
                        bool used = false;
                        // search for any value
                        foreach (DataRow row2 in dt.Rows)
                            if (row2.ItemArray[i].ToString().Length > 0) { used = true; break; }
                        // exclude not used columns
                        if (!used) SelectedColumns.Remove((string)cell.Value);
                    }
                }
            }
            catch { }
            // Cleared after the catch as well, so an exception above cannot leave events blocked.
            this.blockEvents = false;

            // Final pass with the adjusted selection binds the preview grid.
            ld.SetValue(60);
            // read again for real
            readFile(true, false);
            ld.SetValue(100);
            ld.Close();

        }
        /// <summary>
        /// read csv file
        /// </summary>
        private DataSet readFile(bool fill_data_grid_view, bool only_headers)
        {
            // Also guards against re-entry: the grid rebuild and the Maximum change below can
            // raise handlers that call readFile again.
            if (blockEvents) return null;
            blockEvents = true;

            // Hidden at the start of each parse; it is shown again only if a data line has more
            // fields than the first line.
            labelError.Visible = false;

            // Any exception leaves the preview without columns and returns null.
            try
            {
                // check if selected file exist
                if (File.Exists(this.filename))
                {
                    // remember last positions
                    int cpa = dataGridViewColumns.FirstDisplayedScrollingColumnIndex;
                    // Scroll positions and selected rows are saved because the column grid is
                    // cleared and rebuilt, and the preview rebound, below.
                    int rpa = dataGridViewColumns.FirstDisplayedScrollingRowIndex;
                    int cp = dataGridViewPreview.FirstDisplayedScrollingColumnIndex;
                    int rp = dataGridViewPreview.FirstDisplayedScrollingRowIndex;
                    // Selected rows are restored by index, so they map to the same positions even
                    // if the column names change.
                    List<int> rows = new List<int>(dataGridViewColumns.SelectedRows.Count);
                    foreach (DataGridViewRow row in dataGridViewColumns.SelectedRows)
                        rows.Add(row.Index);

                    // Sized from the field count of the first line; true marks a field that gets
                    // no DataColumn.
                    bool[] columnsExcluded = null;

                    // read parameters
                    string str = comboBoxEncoding.Text;
                    // Tab is the default; Other with an empty text box leaves tab in place, while
                    // Other with "|" gives '|'.
                    char seperator = '\t';
                    if (radioButtonSemicolon.Checked) seperator = ';';
                    else if (radioButtonComma.Checked) seperator = ',';
                    if (radioButtonOther.Checked && this.textBoxSeperator.Text.Length > 0) seperator = this.textBoxSeperator.Text[0];
                    // '\0' means no text identificator; otherwise each field has that character
                    // trimmed from both ends. Splitting happens first, so a separator inside
                    // quotes still splits the field.
                    char delimiter = '\0';
                    if (radioButtonDoubleQuote.Checked) delimiter = '\"';
                    else if (radioButtonSingleQuote.Checked) delimiter = '\'';

                    // An item "1252 Western European (Windows)" gives 1252; text with no number
                    // makes Parse throw and the catch clears the preview.
                    int tmp_int = Int32.Parse(str.Split(' ')[0]);
                    Encoding EncoderText = Encoding.GetEncoding(tmp_int);
                    // The whole file is read on every call. Setting Maximum to the line count
                    // below can lower the first-row value, which raises ValueChanged; that
                    // handler's readFile returns at once because the flag is set.
                    string[] lines = File.ReadAllLines(this.filename, EncoderText);
                    // possible change of numeric settings
                    this.numericUpDownFirstRow.Maximum = lines.Length;

                    // create table
                    DataTable dt;
                    DataSet ds = new DataSet();
                    dt = new DataTable(destTabName);
                    // countRow is the 1-based line number, used for the first-row check and the
                    // error message.
                    int countRow = 0;
                    int minRow = (int)numericUpDownFirstRow.Value;
                    bool has_header = checkBoxIsHeader.Checked;
                    // An empty line splits into one empty field.
                    foreach (String line in lines)
                    {
                        // log row index
                        countRow = countRow + 1;
                        // split
                        String[] items = line.Split(seperator);
                        // remove delimiters (text identificators)
                        if (delimiter != '\0')
                            for (int i = 0; i < items.Length; i++)
                                items[i] = items[i].Trim(delimiter);
                        // first row
                        if (countRow == 1)
                        {
                            // initializing
                            dt.Columns.Clear();
                            // The column grid is rebuilt from the first line on every call.
                            dataGridViewColumns.Rows.Clear();
                            columnsExcluded = new bool[items.Length];
                            // Does two columns they have the same name?
                            Hashtable ht = new Hashtable(items.Length);
                            // headerIndex is shared across all columns, so generated suffixes keep
                            // rising across the row.
                            int headerIndex = 1;
                            for (int i = 0; i < items.Length; i++)
                            {
                                string col_name = items[i];
                                // Without a header, fields get C_1, C_2, C_3: each new "C_1" hits
                                // the set and the loop moves headerIndex on. With a header, a
                                // second "A" becomes "A_2".
                                if ((col_name.Length < 1) || (!has_header))
                                {
                                    col_name = "C_" + headerIndex.ToString();
                                }
                                while (ht.ContainsKey(col_name))
                                {
                                    headerIndex++;
                                    col_name = (has_header ? items[i] : "C") + "_" + headerIndex.ToString();
                                }

                                // The set holds names used in this row, so every grid row key is
                                // unique.
                                ht.Add(col_name, true);

                                // Ticks are matched by name, so a column whose name changes, e.g.
                                // when the header setting is toggled, loses its tick.
                                if (!this.SelectedColumns.ContainsKey(col_name))
                                    columnsExcluded[i] = true;

                                // tmp2 is the untranslated assigned key or null; tmp0 is the text
                                // shown in the attribute combo, empty when there is no assignment.
                                string tmp0 = (string)headerList[0];
                                string tmp2 = (string)Assignments[col_name];
                                if (this.Assignments.Contains(col_name))
                                    tmp0 = SharedResources.TransProg(tmp2);

                                // Columns with no stored type show the translated string type.
                                string tmp3 = SharedResources.TransProg("~DataTypeString");
                                if (this.Assignments2.Contains(col_name))
                                    tmp3 = (string)this.Assignments2[col_name];

                                // Cell order follows the designer columns: name, import tick,
                                // attribute, type.
                                dataGridViewColumns.Rows.Add(new object[] { col_name, !columnsExcluded[i], tmp0, tmp3 });
                                // Selection and scroll restores run on every added row, each
                                // guarded by the current row or column count.
                                DataGridViewRow row = dataGridViewColumns.Rows[dataGridViewColumns.Rows.Count - 1];
                                // selected rows
                                if (rows.Contains(row.Index)) row.Selected = true; else row.Selected = false;
                                if ((cpa >= 0) && (cpa < dataGridViewColumns.Columns.Count)) dataGridViewColumns.FirstDisplayedScrollingColumnIndex = cpa;
                                if ((rpa >= 0) && (rpa < dataGridViewColumns.Rows.Count)) dataGridViewColumns.FirstDisplayedScrollingRowIndex = rpa;

                                // now results
                                // add col if not excluded
                                if (!columnsExcluded[i])
                                {
                                    // The DataColumn is named after the assigned key if any,
                                    // otherwise the column name. On a clash a suffix from _2 is
                                    // added, using the translated text for assigned columns: two
                                    // columns assigned key K with translation T become "K" and
                                    // "T_2".
                                    int j = 1;
                                    string s = (tmp2 != null && tmp2.Length > 0) ? tmp2 : col_name;
                                    while (dt.Columns.Contains(s))
                                    {
                                        j++;
                                        s = ((tmp2 != null && tmp2.Length > 0) ? tmp0 : col_name) + "_" + j.ToString();
                                    }
                                    // Columns are added in first-line order for non-excluded
                                    // fields only, which the value loop below relies on.
                                    DataColumn dc = dt.Columns.Add(s);

                                    // Without a stored type the new column keeps the DataColumn
                                    // default type, string.
                                    if (this.Assignments2.Contains(col_name))
                                    {
                                        if (dc.ExtendedProperties.ContainsKey("link-type"))
                                            dc.ExtendedProperties.Remove("link-type");
                                        // The stored value is the translated text chosen in the
                                        // combo, so it is matched against the same translations.
                                        string tmp = (string)this.Assignments2[col_name];
                                        if (tmp == GalriVia.SharedResources.TransProg("~DataTypeString"))
                                            dc.DataType = typeof(string);
                                        else if (tmp == GalriVia.SharedResources.TransProg("~DataTypeNumber"))
                                            dc.DataType = typeof(Double);
                                        else if (tmp == GalriVia.SharedResources.TransProg("~DataTypeInteger"))
                                            dc.DataType = typeof(Int32);
                                        else if (tmp == GalriVia.SharedResources.TransProg("~DataTypeFileLink"))
                                        {
                                            // A file link is stored as text, marked by the
                                            // "link-type" extended property with value "url".
                                            dc.DataType = typeof(string);
                                            dc.ExtendedProperties["link-type"] = "url";
                                        }
                                    }
                                }
                            }
                            // exit if only header is required
                            if (only_headers)
                            {
                                // The flag is reset before the early return, since the common
                                // reset below is skipped.
                                blockEvents = false;
                                return null;
                            }
                        }

                        // next rows - data
                        if (countRow >= minRow)
                        {
                            // vals gets one value per included field, so vals.Count is always the
                            // index of the DataColumn for the current field.
                            List<object> vals = new List<object>(items.Length);
                            // Reported once per call, at the first data line with more fields than
                            // the first line; the extra fields are dropped by the Math.Min bound
                            // below.
                            if ((columnsExcluded.Length < items.Length) && (!labelError.Visible))
                            {
                                // #Line# is replaced by the 1-based line number.
                                string tmp = SharedResources.TransProg("~MessageWarningTableErrorInLine").Replace("#Line#", countRow.ToString());
                                labelError.Text = tmp;
                                labelError.Visible = true;
                            }
                            // excluded
                            for (int i = 0; i < Math.Min(columnsExcluded.Length, items.Length); i++)
                            {
                                // Lines with fewer fields give a shorter array; the trailing
                                // columns of that row keep their defaults.
                                if ((columnsExcluded == null) || (!columnsExcluded[i]))
                                {
                                    // When parsing fails the column's DefaultValue is stored, e.g.
                                    // "abc" in a Number column, while "3.5" becomes 3.5.
                                    object curValue = dt.Columns[vals.Count].DefaultValue;
                                    Type dataType = dt.Columns[vals.Count].DataType;
                                    if (dataType == typeof(string)) curValue = items[i];
                                    else if (dataType == typeof(Double))
                                    {
                                        double tmp4;
                                        // TryParse here uses the current culture's number format.
                                        if (Double.TryParse(items[i], out tmp4)) curValue = tmp4;
                                    }
                                    else if (dataType == typeof(Int32))
                                    {
                                        int tmp5;
                                        if (Int32.TryParse(items[i], out tmp5)) curValue = tmp5;
                                    }
                                    vals.Add(curValue);
                                }
                            }
                            // One DataRow is added per line from minRow on, including empty lines.
                            dt.Rows.Add(vals.ToArray());
                        }

                    }
                    // The table is returned only through this DataSet; buttonOK_Click later
                    // detaches it.
                    ds.Tables.Add(dt);
                    if (fill_data_grid_view)
                    {
                        // Old columns are removed before binding so the preview takes its columns
                        // from the new table.
                        dataGridViewPreview.Columns.Clear();
                        // buttonOK_Click reads the DataSet back from this DataSource.
                        dataGridViewPreview.DataSource = ds;
                        dataGridViewPreview.DataMember = destTabName;
                        SharedResources.TransProg(dataGridViewPreview.Columns);
                    }

                    // Preview scroll positions are restored only if still within the new column
                    // and row counts.
                    if ((cp >= 0) && (cp < dataGridViewPreview.Columns.Count)) dataGridViewPreview.FirstDisplayedScrollingColumnIndex = cp;
                    if ((rp >= 0) && (rp < dataGridViewPreview.Rows.Count)) dataGridViewPreview.FirstDisplayedScrollingRowIndex = rp;

                    blockEvents = false;
                    return ds;
                }
            }
            catch
            {
                dataGridViewPreview.Columns.Clear();
            }
            // Reached when the file does not exist or after an exception.
            blockEvents = false;
            return null;
        }

        /// <summary>
        /// Update table - event
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only re-parses; ticks and assignments are kept, since updateDLG is not called.
            readFile(true, false);
        }

        /// <summary>
        /// Update table - radio button event
        /// </summary>
        private void radioButton_CheckedChange(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button being unchecked as well, so only the newly
            // checked one triggers a parse.
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
                readFile(true, false);
        }
        /// <summary>
        /// Update table - event
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // A changed separator gives new columns, so the full update resets ticks and
            // assignments.
            updateDLG();
        }

        /// <summary>
        /// Update table - radio button event
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // As with the separator, a new quote setting runs the full update, but only from the
            // newly checked button.
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
                updateDLG();
        }

        /// <summary>
        /// Update table - event
        /// </summary>
        private void dataGridViewPreview_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignored while a parse is rebuilding the grid; only clicks in the tick column of data
            // rows, not the header, are handled.
            if (blockEvents) return;
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dataGridViewColumns.Rows[e.RowIndex].Cells[1];
                // The tick is flipped in the cell, then SelectedColumns is rebuilt from every
                // row's tick so the parse uses the new state.
                cell.Value = !(bool)(cell.Value);
                this.SelectedColumns = new Hashtable(dataGridViewColumns.Rows.Count);
                foreach (DataGridViewRow row in dataGridViewColumns.Rows)
                {
                    DataGridViewCheckBoxCell cell2 = (DataGridViewCheckBoxCell)row.Cells[1];
                    if ((bool)cell2.Value)
                    {
                        DataGridViewTextBoxCell cell3 = (DataGridViewTextBoxCell)row.Cells[0];
                        this.SelectedColumns.Add((string)cell3.Value, true);
                    }
                }
                readFile(true, false);
            }
        }

        /// <summary>
        /// Update table - event
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the first data row in step with the header box: unticking moves 2 to 1,
            // ticking moves 1 to 2; other values are left alone.
            try
            {
                if (checkBoxIsHeader.Checked == false)
                {
                    // Setting Value raises numericUpDownFirstRow_ValueChanged, which parses once
                    // before updateDLG runs.
                    if (numericUpDownFirstRow.Value == 2) numericUpDownFirstRow.Value = 1;
                }
                else
                {
                    if (numericUpDownFirstRow.Value == 1) numericUpDownFirstRow.Value = 2;
                }
            }
            catch { }
            // Toggling the header changes the column names, so ticks and assignments are rebuilt
            // by the full update.
            updateDLG();
        }

        /// <summary>
        /// Update table - event
        /// </summary>
        private void numericUpDownFirstRow_ValueChanged(object sender, EventArgs e)
        {
            // Only the data rows change, so ticks and assignments are kept.
            readFile(true, false);
        }

        /// <summary>
        /// Assign all attributes
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Every row's name is put in the selection, so the next parse ticks and imports
                // all columns.
                this.SelectedColumns = new Hashtable(dataGridViewColumns.Rows.Count);
                foreach (DataGridViewRow row in dataGridViewColumns.Rows)
                {
                    DataGridViewCheckBoxCell cell2 = (DataGridViewCheckBoxCell)row.Cells[1];
                    DataGridViewTextBoxCell cell3 = (DataGridViewTextBoxCell)row.Cells[0];
                    SelectedColumns.Add((string)cell3.Value, true);
                }
            }
            catch { }
            readFile(true, false);
        }

        /// <summary>
        /// Update table - event
        /// </summary>
        private void buttonInvert_Click(object sender, EventArgs e)
        {
            try
            {
                // Names of unticked rows become the new selection, so ticked and unticked swap.
                this.SelectedColumns = new Hashtable(dataGridViewColumns.Rows.Count);
                foreach (DataGridViewRow row in dataGridViewColumns.Rows)
                {
                    DataGridViewCheckBoxCell cell2 = (DataGridViewCheckBoxCell)row.Cells[1];
                    if (!(bool)cell2.Value)
                    {
                        DataGridViewTextBoxCell cell3 = (DataGridViewTextBoxCell)row.Cells[0];
                        this.SelectedColumns.Add((string)cell3.Value, true);
                    }
                }
            }
            catch { }
            readFile(true, false);
        }

        /// <summary>
        /// Table generated
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws if the preview has no bound DataSet; the catch then shows the warning and
                // newDataTable stays unset.
                DataSet ds = (DataSet)dataGridViewPreview.DataSource;
                newDataTable = ds.Tables[destTabName];
                // The table is removed from its DataSet so it can be handed out on its own before
                // the set is disposed.
                ds.Tables.Remove(newDataTable);
                // Unbinding first stops the grid from using the DataSet after it is disposed.
                dataGridViewPreview.DataSource = null;
                ds.Dispose();
            }
            catch
            {
                MessageBox.Show(filename + "\n" + SharedResources.TransProg("~MessageFailedToLoadFile"), this.caption_trans_proj, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Identify predefined cells
        /// </summary>
        private void dataGridViewPreview_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its combo editing control across cells, so the handler is removed
            // before being added to avoid doubled calls; Tag records which cell is being edited.
            try
            {
                if (e.Control is ComboBox)
                {
                    ComboBox a = (e.Control as ComboBox);
                    if (a != null)
                    {
                        a.SelectedIndexChanged -= new EventHandler(comboBox_SelectedChanged);
                        a.SelectedIndexChanged += new EventHandler(comboBox_SelectedChanged);
                        a.Tag = ((DataGridView)sender).CurrentCell;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Get new values
        /// </summary>
        private void comboBox_SelectedChanged(object sender, EventArgs e)
        {
            // Acts only once the drop-down is closed and the edited cell is known. sn is the new
            // selection, needed because the cell's Value may not hold it yet.
            try
            {
                ComboBox comboBox = (ComboBox)sender;
                string sn = (string)((ComboBox)sender).SelectedItem;
                if (comboBox.DroppedDown == false && comboBox.Tag is DataGridViewComboBoxCell)
                {
                    bool change = false;
                    DataGridViewComboBoxCell rowCell = (DataGridViewComboBoxCell)comboBox.Tag;
                    // Column 2 rebuilds Assignments for every row: the edited cell uses sn, other
                    // rows their cell Value; the text is mapped back to a headerList key.
                    if (rowCell.ColumnIndex == 2)
                    // predefined attributes
                    {
                        Hashtable tmpAss = new Hashtable((IDictionary)this.Assignments);
                        this.Assignments = new Hashtable(dataGridViewColumns.Rows.Count);
                        foreach (DataGridViewRow row in dataGridViewColumns.Rows)
                        {
                            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[2];
                            // Rows whose attribute text is empty get no entry, which is how an
                            // assignment is cleared.
                            string tmp = (cell != rowCell || sn == null) ? (string)cell.Value : sn;
                            if (!String.IsNullOrEmpty(tmp))
                            {
                                DataGridViewTextBoxCell cell2 = (DataGridViewTextBoxCell)row.Cells[0];
                                for (int i = 0; i < headerList.Length; i++)
                                {
                                    // The first headerList entry whose translation equals the text
                                    // is used.
                                    if (SharedResources.TransProg(headerList[i]) == tmp)
                                    {
                                        string tmp2 = (string)cell2.Value;
                                        this.Assignments.Add(tmp2, headerList[i]);

                                        // link type is forced
                                        if (FTConst._f2f71_(headerList[i]))
                                        {
                                            // When FTConst._f2f71_ is true for the chosen key, the
                                            // type cell and Assignments2 are set to file link;
                                            // errors here are ignored.
                                            try
                                            {
                                                DataGridViewComboBoxCell cell3 = (DataGridViewComboBoxCell)row.Cells[3];
                                                cell3.Value = SharedResources.TransProg("~DataTypeFileLink");
                                                Assignments2[tmp2] = cell3.Value;
                                            }
                                            catch { }
                                        }

                                        // Both values are typed object, so == compares references;
                                        // unchanged entries match because both come from
                                        // headerList elements.
                                        if (Assignments[tmp2] == tmpAss[tmp2]) break;
                                        change = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // A different count means an assignment was added or cleared.
                        if (Assignments.Count != tmpAss.Count) change = true;
                    }
                    else if (rowCell.ColumnIndex == 3)
                    // data types
                    {
                        // Column 3 rebuilds Assignments2 for every row, storing the edited cell's
                        // sn or each cell's current value, including null.
                        Hashtable tmpAss = new Hashtable((IDictionary)this.Assignments2);
                        this.Assignments2 = new Hashtable(dataGridViewColumns.Rows.Count);
                        foreach (DataGridViewRow row in dataGridViewColumns.Rows)
                        {
                            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[3];
                            DataGridViewTextBoxCell cell2 = (DataGridViewTextBoxCell)row.Cells[0];
                            string key = (string)cell2.Value;
                            if (cell == rowCell && sn != null) Assignments2.Add(key, sn);
                            else Assignments2.Add(key, cell.Value);

                            if (Assignments2[key] != tmpAss[key]) change = true;
                        }
                    }
                    // The parse is left to the timer tick, 500 ms after start.
                    if (change) timerUpdateTable.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// Wait before updating tabel after last selection changed
        /// </summary>
        private void timerUpdateTable_Tick(object sender, EventArgs e)
        {
            // Stopped first so each start gives a single parse.
            timerUpdateTable.Stop();

            readFile(true, false);
        }

        /// <summary>
        /// Help requested
        /// </summary>
        private void OnHelpRequested(object sender, CancelEventArgs e)
        {
            // The event is marked cancelled and the same help as the button is opened.
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Open help
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help topic depends on whether the dialog imports a translation table or a
            // product database.
            if (isTranslationTable)
            {
                GalriVia.SharedResources.OpenHelp(this, "dlg-import-translation-table");
            }
            else
            {
                GalriVia.SharedResources.OpenHelp(this, "dlg-import-product-db");
            }
        }
    }
}
