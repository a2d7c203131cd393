/*
 * A dialog that lets the user pick one of the carts passed in, shows that cart's catalog lines in
 * a grid with a checkbox per line, and on OK collects the checked lines into result. Load restores
 * the saved window position and size from options, then selects the first cart, which fills the
 * grid through comboBoxCarts_SelectedIndexChanged and FillGrid. While the dialog is open, every
 * change to column width or order is written back to options. OK writes the window state back, and
 * Cancel leaves result unset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using GalriVia;

namespace EvviVan
{
    public class DialogInsertDKICart : Form
    {
        /// <summary>
        /// Each entry becomes one combo item in Load, and the selected item's lines are the rows
        /// FillGrid builds.
        /// </summary>
        private ApplicationWindow._s9_[] _carts;
        private LibraryWindow _package;
        /// <summary>
        /// Set while FillGrid rebuilds the columns, so the width and display-index events that the
        /// rebuild raises do not overwrite the saved layout in options.
        /// </summary>
        private bool _ignoreresize;
        private ApplicationWindow.ApplicationOptions options;
        private string lang;
        /// <summary>
        /// Null until OK succeeds. It then holds the checked entries of the selected cart's lines,
        /// in list order. If anything in ButtonOK_Click throws, it is set back to null.
        /// </summary>
        public System.Collections.ArrayList result;
        public System.Collections.ArrayList _ff80_ { get { return result; } }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridViewLines;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.ComboBox comboBoxCarts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxDate;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Button buttonInvertSelection;
        public System.Windows.Forms.Button buttonHelp;

        /// <summary>
        /// en-US format, so '.' is the decimal separator when SortCompare parses price text after
        /// turning commas into dots.
        /// </summary>
        private static NumberFormatInfo inv = new CultureInfo("en-US", false).NumberFormat;

        /// <summary>
        /// The options passed here must not be null, because Load and FillGrid read them without a
        /// check. TranslateControls and ReplaceHelpButton run before the fields are stored, and the
        /// fields are first used in Load.
        /// </summary>
        public DialogInsertDKICart(ApplicationWindow._s9_[] list, LibraryWindow package, string language, ApplicationWindow.ApplicationOptions opts)
        {
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new System.ComponentModel.CancelEventHandler(buttonHelp_HelpRequested));
            _carts = list;
            _package = package;
            options = opts;
            lang = language;
        }

        private void DialogInsertDKICart_Load(object sender, System.EventArgs e)
        {
            // The designer's location and size are the fallbacks for any value that was not saved.
            Point p = this.Location;
            int xopts = p.X;
            Point p2 = this.Location;
            int yopts = p2.Y;
            Size sz = this.Size;
            int wopts = sz.Width;
            Size sz2 = this.Size;
            int hopts = sz2.Height;
            bool maxopts = options.doc_template_shopping_basket_maximized;
            // A saved value of -65535 or less means "not saved", and each of the four values falls
            // back on its own. For example, a saved location of (-65535, 200) keeps the designer's
            // X but uses Y = 200.
            if (options.doc_template_shopping_basket_location.X > -65535)
                xopts = options.doc_template_shopping_basket_location.X;
            if (options.doc_template_shopping_basket_location.Y > -65535)
                yopts = options.doc_template_shopping_basket_location.Y;
            if (options.doc_template_shopping_basket_size.Width > -65535)
                wopts = options.doc_template_shopping_basket_size.Width;
            if (options.doc_template_shopping_basket_size.Height > -65535)
                hopts = options.doc_template_shopping_basket_size.Height;
            this.Size = new Size(wopts, hopts);
            Location = GalriVia._c1ab_._f30bc_(new Point(xopts, yopts));
            // Maximizing after the size is set means that restoring the window returns it to the
            // saved size.
            if (maxopts)
                WindowState = FormWindowState.Maximized;
            foreach (ApplicationWindow._s9_ o in _carts)
                comboBoxCarts.Items.Add(o);
            // Selecting index 0 raises SelectedIndexChanged, which fills the grid. This assumes
            // _carts has at least one entry.
            comboBoxCarts.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds all twelve columns on each call. Each column's Tag is its resource key, used
        /// both to translate the header and as the key into the saved width and display-index
        /// dictionaries.
        /// </summary>
        private void FillGrid(System.Collections.Generic.List<GalriVia.FTFileIO.CatalogArticle> list)
        {
            _ignoreresize = true;
            dataGridViewLines.Columns.Clear();
            int a = 12;
            DataGridViewColumn[] columns = new DataGridViewColumn[a];
            int i;
            for (i = 0; i < a; i++)
                columns[i] = new DataGridViewTextBoxColumn();
            // The assignment inside the call stores the key in Tag first, and its value is then
            // passed to TranslateTo.
            columns[0].HeaderText = SharedResources.TranslateTo((string)(columns[0].Tag = "~DKIAmountOfItems"), lang);
            columns[1].HeaderText = SharedResources.TranslateTo((string)(columns[1].Tag = FTConst._f2f5b_), lang);
            columns[2].HeaderText = SharedResources.TranslateTo((string)(columns[2].Tag = FTConst._f2f5c_), lang);
            columns[3].HeaderText = SharedResources.TranslateTo((string)(columns[3].Tag = FTConst._f2f5d_), lang);
            columns[4].HeaderText = SharedResources.TranslateTo((string)(columns[4].Tag = FTConst._f2f62_), lang);
            columns[5].HeaderText = SharedResources.TranslateTo((string)(columns[5].Tag = FTConst._f2f64_), lang);
            columns[6].HeaderText = SharedResources.TranslateTo((string)(columns[6].Tag = "~DKIxStroke"), lang);
            columns[7].HeaderText = SharedResources.TranslateTo((string)(columns[7].Tag = FTConst._f2f65_), lang);
            columns[8].HeaderText = SharedResources.TranslateTo((string)(columns[8].Tag = FTConst._f2f66_), lang);
            columns[9].HeaderText = SharedResources.TranslateTo((string)(columns[9].Tag = FTConst._f2f7d_), lang);
            columns[10].HeaderText = SharedResources.TranslateTo((string)(columns[10].Tag = "~DKITotalPriceEUR"), lang);
            columns[11].HeaderText = SharedResources.TranslateTo((string)(columns[11].Tag = "~DKIItemSelection"), lang);
            dataGridViewLines.Columns.AddRange(columns);
            for (i = 0; i < dataGridViewLines.Columns.Count; i++)
            {
                dataGridViewLines.Columns[i].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                dataGridViewLines.Columns[i].ReadOnly = true;
                // Columns that have no saved entry keep their default width and position.
                if (options.doc_template_shopping_basket_column_widths.ContainsKey((string)dataGridViewLines.Columns[i].Tag))
                    dataGridViewLines.Columns[i].Width = (int)options.doc_template_shopping_basket_column_widths[(string)dataGridViewLines.Columns[i].Tag];
                if (options.doc_template_shopping_basket_column_indices.ContainsKey((string)dataGridViewLines.Columns[i].Tag))
                    dataGridViewLines.Columns[i].DisplayIndex = (int)options.doc_template_shopping_basket_column_indices[(string)dataGridViewLines.Columns[i].Tag];
            }
            // Only the checkbox column can be edited; every other column is read-only.
            dataGridViewLines.Columns[11].ReadOnly = false;
            dataGridViewLines.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewRow[] rows = new DataGridViewRow[list.Count];
            int a2 = 0;
            foreach (GalriVia.FTFileIO.CatalogArticle dti in list)
            {
                DataGridViewRow r = new DataGridViewRow();
                // The row remembers its position in the list, so ButtonOK_Click can map a row back
                // to its line after the user has sorted the grid.
                r.Tag = a2;
                DataGridViewCell[] cells = new DataGridViewCell[a];
                cells[0] = new DataGridViewTextBoxCell();
                cells[0].Value = dti.count.ToString();
                cells[1] = new DataGridViewTextBoxCell();
                cells[1].Value = dti.partno;
                cells[2] = new DataGridViewTextBoxCell();
                // Joins the _f37d9_ values of the entries with "/": entries "A" and "B" give
                // "A/B", and a null collection gives an empty cell.
                string anstring = "";
                if (dti._fbf7_ != null)
                {
                    foreach (GalriVia.FTFileIO.CatalogArticle._c1f2_ anc in dti._fbf7_)
                    {
                        if (anstring.Length > 0)
                            anstring += "/";
                        anstring += anc._f37d9_;
                    }
                }
                cells[2].Value = anstring;
                cells[3] = new DataGridViewTextBoxCell();
                cells[3].Value = dti.type;
                cells[4] = new DataGridViewTextBoxCell();
                cells[4].Value = dti._f14c1_;
                cells[5] = new DataGridViewTextBoxCell();
                cells[5].Value = dti._f14c4_;
                cells[6] = new DataGridViewTextBoxCell();
                cells[6].Value = dti._ffd1_;
                cells[7] = new DataGridViewTextBoxCell();
                cells[7].Value = dti._f940_;
                cells[8] = new DataGridViewTextBoxCell();
                cells[8].Value = dti._f941_;
                cells[9] = new DataGridViewTextBoxCell();
                // The price cells can hold the translated "on request" text rather than a number.
                // SortCompare ranks such text as -1.
                cells[9].Value = GalriVia._c1a8_.Price(dti._f37e3_, SharedResources.TranslateTo("~DKIOnRequest", lang));
                cells[10] = new DataGridViewTextBoxCell();
                cells[10].Value = GalriVia._c1a8_.Price(dti._f37fe_, SharedResources.TranslateTo("~DKIOnRequest", lang));
                cells[11] = new DataGridViewCheckBoxCell();
                // Every line starts out checked.
                cells[11].Value = true;
                // Runs once per row, so with an empty list the two price columns stay visible
                // whatever the option says.
                if (!options._f110f_)
                    dataGridViewLines.Columns[9].Visible = dataGridViewLines.Columns[10].Visible = false;
                r.Cells.AddRange(cells);
                rows[a2++] = r;
            }
            dataGridViewLines.Rows.AddRange(rows);
            _ignoreresize = false;
        }

        /// <summary>
        /// Clears the rows, shows the cart's date and refills the grid. Any exception is swallowed,
        /// which can leave the grid empty or partly built.
        /// </summary>
        private void comboBoxCarts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            dataGridViewLines.SuspendLayout();
            dataGridViewLines.Rows.Clear();
            if (comboBoxCarts.SelectedIndex >= 0)
            {
                try
                {
                    ApplicationWindow._s9_ s = (ApplicationWindow._s9_)comboBoxCarts.SelectedItem;
                    // An eight-character value is read as a four-digit year, a two-digit month and
                    // a two-digit day. If parsing fails or the date is invalid (month 13, for
                    // example), the raw text is shown instead.
                    if (s._f1530_.Length == 8)
                    {
                        try
                        {
                            int y = int.Parse(s._f1530_.Substring(0, 4));
                            int m = int.Parse(s._f1530_.Substring(4, 2));
                            int d = int.Parse(s._f1530_.Substring(6, 2));
                            DateTime dt = new DateTime(y, m, d);
                            // Formatted in the current culture's short date pattern.
                            textBoxDate.Text = dt.ToShortDateString();
                        }
                        catch
                        {
                            textBoxDate.Text = s._f1530_;
                        }
                    }
                    else
                        textBoxDate.Text = s._f1530_;
                    FillGrid(s.lines);
                }
                catch
                {
                }
            }
            dataGridViewLines.ResumeLayout();
        }

        /// <summary>
        /// Runs before the form closes, because ButtonOK has DialogResult.OK. It assumes the grid
        /// has one row per line, as FillGrid builds. If there are fewer rows, the indexer throws
        /// and result ends up null.
        /// </summary>
        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (comboBoxCarts.SelectedIndex >= 0)
                {
                    ApplicationWindow._s9_ s = (ApplicationWindow._s9_)comboBoxCarts.SelectedItem;
                    result = new System.Collections.ArrayList(s.lines.Count);
                    for (int i = 0; i < s.lines.Count; i++)
                    {
                        DataGridViewRow r = dataGridViewLines.Rows[i];
                        // Rows are read in display order, but the Tag set in FillGrid gives the
                        // line's original index, so sorting does not change which lines are
                        // picked.
                        int j = r.Tag is int ? (int)r.Tag : i;
                        DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)r.Cells[11];
                        if ((bool)c.Value)
                            result.Add(s.lines[j]);
                    }
                }
                // Window geometry is saved only here, so Cancel keeps the previous values. Column
                // layout, by contrast, is saved live in dataGridViewLines_ColumnChanged.
                if (options != null)
                {
                    options.doc_template_shopping_basket_maximized = WindowState == FormWindowState.Maximized;
                    options.doc_template_shopping_basket_minimized = WindowState == FormWindowState.Minimized;
                    options.doc_template_shopping_basket_location = Location;
                    options.doc_template_shopping_basket_size = Size;
                }
            }
            catch
            {
                result = null;
            }
        }

        /// <summary>
        /// Whenever parsing fails, Handled stays false and the grid falls back to its own
        /// comparison for that pair.
        /// </summary>
        private void dataGridViewLines_SortCompare(object sender, System.Windows.Forms.DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == 0 || e.Column.Index == 1)
            {
                try
                {
                    // Compares as integers, so "12" sorts after "3" (12 - 3 = 9). Any part number
                    // that is not an integer throws and uses the default comparison.
                    e.SortResult = int.Parse((string)e.CellValue1) - int.Parse((string)e.CellValue2);
                    e.Handled = true;
                }
                catch
                {
                }
            }
            else if (e.Column.Index == 9 || e.Column.Index == 10)
            {
                try
                {
                    // A value containing any of these characters counts as not a number and sorts
                    // as -1, below every non-negative price.
                    char[] notallowed = "~abcdfghijklmnopqrstuvwxyzABCDFGHIJKLMNOPQRSTUVWXYZ/*".ToCharArray();
                    double n = -1;
                    double m = -1;
                    if (e.CellValue1.ToString().IndexOfAny(notallowed) < 0)
                        n = double.Parse(e.CellValue1.ToString().Replace(',', '.'), inv);
                    if (e.CellValue2.ToString().IndexOfAny(notallowed) < 0)
                        m = double.Parse(e.CellValue2.ToString().Replace(',', '.'), inv);
                    // The difference is scaled by 100 and truncated. Prices less than a cent apart
                    // compare equal: 12.50 against 12.499 gives 0.1, which truncates to 0. An "on
                    // request" cell against 5.00 gives (-1 - 5) * 100 = -600.
                    e.SortResult = (int)((n - m) * 100);
                    e.Handled = true;
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    string v1 = e.CellValue1 == null ? "" : e.CellValue1.ToString();
                    string v2 = e.CellValue2 == null ? "" : e.CellValue2.ToString();
                    // A culture-sensitive comparison, with null cells treated as empty strings.
                    e.SortResult = String.Compare(v1, v2);
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Wired to both ColumnWidthChanged and ColumnDisplayIndexChanged. It rebuilds both saved
        /// dictionaries from scratch, keyed by each column's Tag. The check ColumnCount &gt; 1
        /// skips the designer's single placeholder column, which has no Tag.
        /// </summary>
        private void dataGridViewLines_ColumnChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            if (!_ignoreresize)
            {
                try
                {
                    if (dataGridViewLines.ColumnCount > 1)
                    {
                        // Clearing first means each Tag is added only once per rebuild.
                        options.doc_template_shopping_basket_column_widths.Clear();
                        options.doc_template_shopping_basket_column_indices.Clear();
                        foreach (DataGridViewColumn c in dataGridViewLines.Columns)
                        {
                            options.doc_template_shopping_basket_column_widths.Add((string)c.Tag, c.Width);
                            options.doc_template_shopping_basket_column_indices.Add((string)c.Tag, c.DisplayIndex);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The column-count check skips the placeholder grid, which has no checkbox column at index
        /// 11.
        /// </summary>
        private void buttonSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dataGridViewLines.ColumnCount > 1)
                {
                    foreach (DataGridViewRow r in dataGridViewLines.Rows)
                    {
                        DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)r.Cells[11];
                        c.Value = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Flips every row's checkbox. Any exception is swallowed and can stop the loop partway
        /// through.
        /// </summary>
        private void buttonInvertSelection_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dataGridViewLines.ColumnCount > 1)
                {
                    foreach (DataGridViewRow r in dataGridViewLines.Rows)
                    {
                        DataGridViewCheckBoxCell c = (DataGridViewCheckBoxCell)r.Cells[11];
                        c.Value = !(bool)c.Value;
                    }
                }
            }
            catch
            {
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
            => SharedResources.OpenHelp(this, "dialog-insert-dki-cart");

        /// <summary>
        /// Registered through ReplaceHelpButton in the constructor. Cancelling suppresses the
        /// default help handling, and the same help topic opens as for a click.
        /// </summary>
        private void buttonHelp_HelpRequested(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Disposes the designer's component container, if there is one, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The texts starting with '~' are resource keys like the ones FillGrid
        /// translates; the constructor calls TranslateControls right after this. AcceptButton and
        /// CancelButton bind Enter and Esc to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewLines = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.comboBoxCarts = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonInvertSelection = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLines)).BeginInit();
            this.SuspendLayout();
            //
            // dataGridViewLines
            //
            this.dataGridViewLines.AllowUserToAddRows = false;
            this.dataGridViewLines.AllowUserToDeleteRows = false;
            this.dataGridViewLines.AllowUserToOrderColumns = true;
            this.dataGridViewLines.AllowUserToResizeRows = false;
            this.dataGridViewLines.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridViewLines.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLines.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLines.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column2 });
            this.dataGridViewLines.Location = new System.Drawing.Point(12, 73);
            this.dataGridViewLines.MinimumSize = new System.Drawing.Size(100, 50);
            this.dataGridViewLines.Name = "dataGridViewLines";
            this.dataGridViewLines.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLines.Size = new System.Drawing.Size(760, 348);
            this.dataGridViewLines.TabIndex = 6;
            this.dataGridViewLines.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewLines_ColumnChanged);
            this.dataGridViewLines.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewLines_ColumnChanged);
            this.dataGridViewLines.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewLines_SortCompare);
            //
            // Column2
            //
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            //
            // ButtonCancel
            //
            this.ButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(616, 427);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 8;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            //
            // ButtonOK
            //
            this.ButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(535, 427);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 7;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            //
            // comboBoxCarts
            //
            this.comboBoxCarts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCarts.FormattingEnabled = true;
            this.comboBoxCarts.Location = new System.Drawing.Point(110, 17);
            this.comboBoxCarts.Name = "comboBoxCarts";
            this.comboBoxCarts.Size = new System.Drawing.Size(318, 21);
            this.comboBoxCarts.TabIndex = 1;
            this.comboBoxCarts.SelectedIndexChanged += new System.EventHandler(this.comboBoxCarts_SelectedIndexChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~LabelShoppingBasket";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "~LabelDate";
            //
            // textBoxDate
            //
            this.textBoxDate.Location = new System.Drawing.Point(110, 44);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.ReadOnly = true;
            this.textBoxDate.Size = new System.Drawing.Size(119, 20);
            this.textBoxDate.TabIndex = 3;
            //
            // buttonSelectAll
            //
            this.buttonSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSelectAll.Location = new System.Drawing.Point(480, 44);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(143, 23);
            this.buttonSelectAll.TabIndex = 4;
            this.buttonSelectAll.Text = "~ButtonSelectAll";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            //
            // buttonInvertSelection
            //
            this.buttonInvertSelection.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonInvertSelection.Location = new System.Drawing.Point(629, 44);
            this.buttonInvertSelection.Name = "buttonInvertSelection";
            this.buttonInvertSelection.Size = new System.Drawing.Size(143, 23);
            this.buttonInvertSelection.TabIndex = 5;
            this.buttonInvertSelection.Text = "~ButtonInvertSelection";
            this.buttonInvertSelection.UseVisualStyleBackColor = true;
            this.buttonInvertSelection.Click += new System.EventHandler(this.buttonInvertSelection_Click);
            //
            // buttonHelp
            //
            this.buttonHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonHelp.Location = new System.Drawing.Point(697, 427);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 24;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            //
            // DialogInsertDKICart
            //
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonInvertSelection);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.textBoxDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxCarts);
            this.Controls.Add(this.dataGridViewLines);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "DialogInsertDKICart";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleInsertShoppingBasket";
            this.Load += new System.EventHandler(this.DialogInsertDKICart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
