/*
 * Setup stores the circuit, project, catalogue list, translations and parts-list settings.
 * BuildRows then turns the parts-list text into cell arrays kept in rows, and FillGrid shows them
 * in a read-only grid. The same rows feed ExportText and DrawPage, so Setup must run before either
 * gives output; with no rows both produce nothing. DrawPage is called once per page with the same
 * column_start and row_start variables until it returns false. The toolbar hands settings editing
 * and export to the delegates given to the constructor, and a confirmed edit rebuilds the rows
 * through _f3fc_.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalriVia;

namespace PartsListCtrl
{
    /// <summary>
    /// Parts-list view of a circuit: shows the rows GalriVia builds for the parts-list settings
    /// (FTCircuit._f2216_, the same text a parts-list object in the drawing gets), draws them as a
    /// table page by page and exports them as delimited text.
    /// </summary>
    public class PartsListControl : UserControl
    {
        /// <summary>
        /// Callback signatures the host supplies. Only the edit and export callbacks are kept by
        /// this control.
        /// </summary>
        public delegate void UpdateGuiDelegate();
        public delegate void InvalidateAllViewsDelegate(FTCircuit circ, bool force_refresh);
        public delegate bool EditPartsListDelegate(FTCircuit._c100_ settings, PartsListControl parts_list, FTCircuit ref_circ, FTComponent parts_list_object);
        public delegate void ExportPartsListDelegate(PartsListControl parts_list, FTCircuit ref_circ);
        public delegate void SetCircuitViewDelegate(FTCircuit circ);
        public delegate bool UpdateCircuitDelegate(FTCircuit circ, bool force_refresh);
        public delegate void SetupPartsListDelegate(PartsListControl parts_list, FTComponent parts_list_object, FTCircuit ref_circ);
        public delegate void SetChangedFlagDelegate();

        private EditPartsListDelegate editPartsList;
        private ExportPartsListDelegate exportPartsList;

        /// <summary>
        /// Settings the current rows were built with. DrawPage may swap it for the length of one
        /// call, and it always restores it.
        /// </summary>
        private FTCircuit._c100_ settings;
        private FTCircuit circ;
        private FTProject prj;
        private List<FTFileIO.CatalogArticle> dkiDb;
        private SharedResources.LanguageColumn translations;
        /// <summary>
        /// Header cells first, then one array of cells per row; a cell may hold several lines.
        /// </summary>
        private List<string[]> rows = new List<string[]>();

        private ToolStrip toolStrip;
        private ToolStripButton buttonSettings;
        private ToolStripButton buttonExport;
        private DataGridView grid;

        /// <summary>
        /// Stores the edit and export callbacks. Both must be non-null before the toolbar buttons
        /// are used.
        /// </summary>
        public PartsListControl(UpdateGuiDelegate update_gui, InvalidateAllViewsDelegate invalidate_all_views,
            EditPartsListDelegate edit_parts_list, ExportPartsListDelegate export_parts_list,
            SetCircuitViewDelegate set_circuit_view, UpdateCircuitDelegate update_circuit,
            SetupPartsListDelegate setup_parts_list, SetChangedFlagDelegate set_changed_flag,
            string app_name, int page_index, TelriBex.ConnectionKnowledgeBase lkb, ManageDataBase.ManageDataBaseDialog manage_data_base)
        {
            editPartsList = edit_parts_list;
            exportPartsList = export_parts_list;
            InitializeComponent();
        }

        /// <summary>
        /// Builds the rows of the parts list of circ with the given settings and shows them.
        /// </summary>
        public void Setup(FTCircuit._c100_ parts_list_settings, FTCircuit ref_circ, FTProject project, List<FTFileIO.CatalogArticle> dki_db, SharedResources.LanguageColumn translation)
        {
            settings = parts_list_settings;
            circ = ref_circ;
            prj = project;
            dkiDb = dki_db;
            translations = translation;
            // BuildRows reads the fields assigned above, so they must be set first.
            rows = BuildRows();
            FillGrid();
        }

        /// <summary>
        /// Builds the rows again from the last Setup.
        /// </summary>
        public void _f3fc_()
        {
            // Does nothing until Setup has supplied both a circuit and settings.
            if (circ != null && settings != null)
                Setup(settings, circ, prj, dkiDb, translations);
        }

        private List<string[]> BuildRows()
        {
            List<string[]> result = new List<string[]>();
            // With no circuit or settings the result is an empty list, which FillGrid shows as an
            // empty grid.
            if (circ == null || settings == null)
                return result;
            try
            {
                // A parts-list text object that is not part of the circuit receives the text.
                FTComponent list_obj = new FTComponent(FTObject.ObjectType.Text);
                // _f2776_ is switched on and the settings are attached before _f2216_ runs,
                // because the list text is read back from Lines of this same text box.
                list_obj.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox();
                list_obj.GraphProps.text_box._f2776_ = true;
                list_obj.GraphProps.text_box.PartsListSettings = settings;
                FTCircuit.ComponentList<FTComponent> comps = new FTCircuit.ComponentList<FTComponent>();
                comps.Add(list_obj);
                FTCircuit._f2216_(comps, circ, prj, dkiDb, translations, circ._f212a_(prj), null);
                string[] lines = list_obj.GraphProps.text_box.Lines;
                if (lines == null)
                    return result;
                foreach (string line in lines)
                {
                    // Cells are tab separated, and the first line becomes the header.
                    string[] cells = line.Split('\t');
                    // A line starting with "¶" holds the further lines of the multi-line cells of
                    // the row before it.
                    if (cells.Length > 0 && cells[0].StartsWith("¶") && result.Count > 1)
                    {
                        // Example: after the header and the row "K1\tRelay", the line "¶\tcoil"
                        // leaves cell 0 alone, since it is empty once the ¶ is stripped, and makes
                        // cell 1 "Relay\ncoil". Because result.Count must exceed 1, a ¶ line
                        // directly after the header is added as a row of its own.
                        string[] prev = result[result.Count - 1];
                        cells[0] = cells[0].Substring(1);
                        // Cells beyond the previous row's length are dropped, and empty cells add
                        // nothing.
                        for (int i = 0; i < cells.Length && i < prev.Length; i++)
                            if (cells[i].Length > 0)
                                prev[i] += "\n" + cells[i];
                        continue;
                    }
                    result.Add(cells);
                }
            }
            catch
            {
            }
            // Also reached after an exception, which returns whatever rows were collected before
            // it.
            return result;
        }

        private void FillGrid()
        {
            grid.SuspendLayout();
            // Columns are rebuilt from the header on each fill, so settings with a different
            // column set show correctly.
            grid.Rows.Clear();
            grid.Columns.Clear();
            if (rows.Count > 0)
            {
                foreach (string header in rows[0])
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    column.HeaderText = header;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    grid.Columns.Add(column);
                }
                for (int r = 1; r < rows.Count; r++)
                {
                    // Each value array is sized to the column count. A shorter row leaves trailing
                    // cells null, and a longer one is cut.
                    object[] values = new object[grid.Columns.Count];
                    for (int c = 0; c < values.Length && c < rows[r].Length; c++)
                        values[c] = rows[r][c];
                    grid.Rows.Add(values);
                }
                // Sizing runs after all rows are added, so AllCells measures the full content,
                // including wrapped multi-line cells.
                grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                grid.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
            }
            grid.ResumeLayout();
        }

        /// <summary>
        /// Writes the rows as text: cells separated by delimiter (after every cell), optionally in
        /// quotes, with the header line first when with_header is set. to_clipboard puts the text
        /// on the clipboard instead of into file_name.
        /// </summary>
        public void ExportText(string file_name, bool with_header, bool quote, char delimiter, bool to_clipboard, Encoding encoding)
        {
            // Any exception from building the text, setting the clipboard or writing the file is
            // caught, and the call simply returns.
            try
            {
                StringBuilder text = new StringBuilder();
                // Starting at index 1 skips the header line.
                for (int r = with_header ? 0 : 1; r < rows.Count; r++)
                {
                    foreach (string c in rows[r])
                    {
                        // Line breaks inside a cell, such as joined continuation lines, become
                        // spaces so each row stays on one text line. Example with delimiter ';'
                        // and quote on: cells "K1" and "Relay\ncoil" give "K1";"Relay coil";
                        // followed by a newline.
                        string cell = c.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
                        if (quote)
                            text.Append("\"" + cell + "\"" + delimiter);
                        else
                            text.Append(cell + delimiter);
                    }
                    text.Append(Environment.NewLine);
                }
                // A null or empty file name also sends the text to the clipboard, and empty text
                // leaves the clipboard untouched. When writing a file, a null encoding falls back
                // to Encoding.Default.
                if (to_clipboard || string.IsNullOrEmpty(file_name))
                {
                    if (text.Length > 0)
                        Clipboard.SetText(text.ToString());
                }
                else
                    File.WriteAllText(file_name, text.ToString(), encoding ?? Encoding.Default);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws one page of the parts list built with parts_list_settings into rect. row_start
        /// and column_start say where the page begins and are moved to where the next page begins;
        /// the result is true while rows or columns remain for further pages. The title is the
        /// settings' title lines or, without them, title.
        /// </summary>
        public bool DrawPage(FTCircuit._c100_ parts_list_settings, string title, Graphics g, ref int column_start, ref int row_start, Rectangle rect, double scale, bool flag)
        {
            // For settings other than the control's own, the rows are rebuilt for this one call.
            // Nothing is cached, so every page of such a list rebuilds them. The finally blocks
            // restore rows and settings even if drawing throws, so the grid, export and later
            // calls keep the control's own list.
            if (parts_list_settings != null && !object.ReferenceEquals(parts_list_settings, settings) && circ != null)
            {
                FTCircuit._c100_ old = settings;
                settings = parts_list_settings;
                try
                {
                    List<string[]> own_rows = rows;
                    rows = BuildRows();
                    try
                    {
                        return DrawPage(parts_list_settings, title, g, ref column_start, ref row_start, rect, scale);
                    }
                    finally
                    {
                        rows = own_rows;
                    }
                }
                finally
                {
                    settings = old;
                }
            }
            // Null settings mean the control's own. Passing that same object also draws the stored
            // rows without rebuilding.
            return DrawPage(parts_list_settings ?? settings, title, g, ref column_start, ref row_start, rect, scale);
        }

        private bool DrawPage(FTCircuit._c100_ s, string title, Graphics g, ref int column_start, ref int row_start, Rectangle rect, double scale)
        {
            // Returns false without drawing when there is no graphics object, no settings or not
            // even a header row.
            if (g == null || s == null || rows.Count < 1)
                return false;
            // A scale of 0 or below counts as 1. Example: a _fadd_ of 8 at scale 1.5 gives a
            // 12-point font, and a result of 0 or less falls back to 10.
            if (scale <= 0) scale = 1;
            float font_size = (float)(s._fadd_ * scale);
            if (font_size <= 0) font_size = 10;
            using (Font font = new Font(string.IsNullOrEmpty(s.font_name) ? "Arial" : s.font_name, font_size, s._fade_, GraphicsUnit.Point))
            using (Font title_font = new Font(font, FontStyle.Bold))
            using (Brush text_brush = new SolidBrush(s._fadf_))
            using (Brush header_brush = new SolidBrush(s.header_bg_color))
            using (Pen line_pen = new Pen(s._f1b14_))
            {
                // A fully transparent line colour turns cell borders off, because DrawRow then
                // gets a null pen.
                bool draw_lines = s._f1b14_.A != 0;
                // Padding is a factor of the font size. Example: 0.25 at 12 points gives 3. The
                // result is never below 2 horizontally or 1 vertically.
                float pad_x = (float)Math.Max(2, s._f1b13_ * font.Size);
                float pad_y = (float)Math.Max(1, s._f1b12_ * font.Size);
                // The header's cell count fixes the number of columns, so extra cells in longer
                // rows are never measured or drawn. Each width is the widest cell of its column
                // over all rows plus padding, so every page uses the same widths.
                int column_count = rows[0].Length;
                float[] widths = new float[column_count];
                foreach (string[] row in rows)
                    for (int c = 0; c < column_count && c < row.Length; c++)
                        widths[c] = Math.Max(widths[c], g.MeasureString(row[c].Length > 0 ? row[c] : " ", font).Width + 2 * pad_x);
                // Out-of-range start values are reset, so 0 for both works as a first call.
                // row_start counts from 1 because row 0 is the header.
                if (column_start < 0 || column_start >= column_count) column_start = 0;
                if (row_start < 1 || row_start >= rows.Count) row_start = 1;

                // Columns of this page: as many as fit, at least one.
                int column_end = column_start;
                float table_width = 0;
                // Example: with widths 50, 80 and 60 in a 150-wide rect from column 0, 50 fits and
                // 130 fits, but 190 does not. Columns 0 and 1 go on this page and column_end
                // becomes 2. A first column wider than the rect is still taken alone.
                while (column_end < column_count && (column_end == column_start || table_width + widths[column_end] <= rect.Width))
                    table_width += widths[column_end++];

                float y = rect.Top;
                // The _f1b17_ lines of the settings take precedence over title. A null line draws
                // nothing but still moves down by the height of a space.
                string[] title_lines = s._f1b17_ != null && s._f1b17_.Length > 0 ? s._f1b17_ : (string.IsNullOrEmpty(title) ? new string[0] : new string[] { title });
                foreach (string line in title_lines)
                {
                    g.DrawString(line ?? "", title_font, text_brush, rect.Left, y);
                    y += g.MeasureString(line ?? " ", title_font).Height;
                }

                // Header row on every page.
                y += DrawRow(g, rows[0], column_start, column_end, widths, rect.Left, y, font, text_brush, header_brush, draw_lines ? line_pen : null, pad_x, pad_y);
                int r = row_start;
                while (r < rows.Count)
                {
                    float h = RowHeight(g, rows[r], column_start, column_end, widths, font, pad_y);
                    // A row that does not fit ends the page. The first row of a page is always
                    // drawn, even if it overflows, so every call makes progress.
                    if (y + h > rect.Bottom && r > row_start)
                        break;
                    y += DrawRow(g, rows[r], column_start, column_end, widths, rect.Left, y, font, text_brush, null, draw_lines ? line_pen : null, pad_x, pad_y);
                    r++;
                }

                // Pages run through all rows of one column band before moving to the next band.
                // Example with 25 body rows, 10 per page and two bands: the first two calls return
                // row_start 11 and 21. The third moves column_start on and resets row_start to 1.
                // The sixth call resets both and returns false.
                if (r < rows.Count)
                {
                    row_start = r;
                    return true;
                }
                row_start = 1;
                if (column_end < column_count)
                {
                    column_start = column_end;
                    return true;
                }
                column_start = 0;
                return false;
            }
        }

        /// <summary>
        /// Height of the tallest cell in the page's columns plus top and bottom padding. An empty
        /// or missing cell is measured as a space, so a row never has zero height.
        /// </summary>
        private float RowHeight(Graphics g, string[] row, int column_start, int column_end, float[] widths, Font font, float pad_y)
        {
            float h = 0;
            for (int c = column_start; c < column_end; c++)
            {
                string cell = c < row.Length && row[c].Length > 0 ? row[c] : " ";
                h = Math.Max(h, g.MeasureString(cell, font).Height);
            }
            return h + 2 * pad_y;
        }

        /// <summary>
        /// Draws each cell of the page's columns side by side from x and returns the row height,
        /// which the caller adds to y. A cell missing from a short row still gets its background
        /// and border but no text.
        /// </summary>
        private float DrawRow(Graphics g, string[] row, int column_start, int column_end, float[] widths, float x, float y,
            Font font, Brush text_brush, Brush background, Pen line_pen, float pad_x, float pad_y)
        {
            float h = RowHeight(g, row, column_start, column_end, widths, font, pad_y);
            for (int c = column_start; c < column_end; c++)
            {
                RectangleF cell = new RectangleF(x, y, widths[c], h);
                if (background != null)
                    g.FillRectangle(background, cell);
                if (line_pen != null)
                    g.DrawRectangle(line_pen, cell.X, cell.Y, cell.Width, cell.Height);
                if (c < row.Length)
                    g.DrawString(row[c], font, text_brush, x + pad_x, y + pad_y);
                x += widths[c];
            }
            return h;
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            // A true result from the host means the settings were changed, and _f3fc_ rebuilds
            // from them. It does nothing if Setup never ran.
            if (editPartsList(settings, this, circ, null))
                _f3fc_();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            exportPartsList(this, circ);
        }

        /// <summary>
        /// The grid is added before the tool strip, so the strip docks first at the top and the
        /// fill-docked grid takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            buttonSettings = new ToolStripButton();
            buttonExport = new ToolStripButton();
            grid = new DataGridView();
            SuspendLayout();
            buttonSettings.Text = "~ButtonProperties";
            buttonSettings.Click += new EventHandler(buttonSettings_Click);
            buttonExport.Text = "~ButtonExport";
            buttonExport.Click += new EventHandler(buttonExport_Click);
            toolStrip.Items.AddRange(new ToolStripItem[] { buttonSettings, buttonExport });
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.BackgroundColor = SystemColors.Window;
            Controls.Add(grid);
            Controls.Add(toolStrip);
            Name = "PartsListControl";
            Size = new Size(600, 400);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
