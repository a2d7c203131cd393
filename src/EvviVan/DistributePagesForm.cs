/*
 * Dialog that lets the user split a row of component clusters across several pages. On load it
 * merges each cluster's component rectangles into one bounding box, shifts all boxes so the
 * leftmost starts at x = 0, and keeps their right edges and the overall bounds. Page breaks are x
 * positions in that shifted space; they come from the page count spinner (evenly spaced), from
 * dragging a break line in the preview, or from one page per cluster. UpdatePreview turns the
 * breaks into the Pages list and snaps each break to its page's right edge. The preview is a
 * bitmap of cloned components fitted to the panel, with break lines painted over it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using GalriVia;


namespace EvviVan
{
    public partial class DistributePagesForm : Form
    {
        public FTUnitLength UnitLength;
        public bool DrawConnectionLines = true;
        public bool InsertSingleInterruptions = true;
        /// <summary>
        /// Rebuilt by every UpdatePreview call; each entry holds the clusters grouped onto one page
        /// and their combined bounds.
        /// </summary>
        public List<DistributedPage> Pages = new List<DistributedPage>();
        private ComponentLibrary knowledge_base;
        private List<List<FTComponent>> clusters;
        /// <summary>
        /// Keyed by component ID; these rectangles are not shifted, unlike the cluster boxes built
        /// from them.
        /// </summary>
        private Dictionary<long, RectangleD> component_rects;
        public double BlockDistance = 96;
        public NumberFormatInfo NumberFormat = new CultureInfo("en-US", false).NumberFormat;
        /// <summary>
        /// X positions in shifted content coordinates, converted to screen pixels with ToScreenX
        /// when painted or hit-tested.
        /// </summary>
        private List<double> page_breaks = new List<double>();
        double view_scale = 1.0;
        RectangleD total_rect = new RectangleD();
        /// <summary>
        /// Index into page_breaks of the line being dragged, or -1 when no drag is active.
        /// </summary>
        int drag_index = -1;
        private Bitmap preview_bitmap;
        /// <summary>
        /// Right edge of each cluster in shifted coordinates, in cluster order; painted as thin
        /// grey guide lines.
        /// </summary>
        private double[] cluster_rights;
        private double view_offset;
        private double symbol_scale = 1;


        public DistributePagesForm(ComponentLibrary kb, List<List<FTComponent>> cluster_list, Dictionary<long, RectangleD> rects, FTUnitLength unit, double scale)
        {
            InitializeComponent();
            knowledge_base = kb;
            clusters = cluster_list;
            component_rects = rects;
            UnitLength = unit;
            symbol_scale = scale;
        }
        

        private void Form_Load(object sender, EventArgs e)
        {
            SharedResources.TranslateControls(this);
            SharedResources.ReplaceHelpButton(this, ButtonHelp, Form_HelpButtonClicked);
            Text = SharedResources.TransProg("~MenuItemDistributeToMultiplePages").TrimEnd('.');

            double minx = double.MaxValue;
            Dictionary<List<FTComponent>, RectangleD> cluster_rects = new Dictionary<List<FTComponent>, RectangleD>();
            foreach (List<FTComponent> cluster in clusters)
            {
                RectangleD cluster_r = new RectangleD();
                foreach (FTComponent cmp in cluster)
                {
                    FTComponent cmp2 = cmp.Clone(true, false, true);
                    // A width under 1 marks the still-unset rectangle, so the first component's
                    // rect is taken as it is and later ones are merged into it.
                    if (cluster_r.Width < 1)
                        cluster_r = component_rects[cmp2.ID];
                    else
                        cluster_r.Combine(component_rects[cmp2.ID]);
                }

                this.cluster_rects[cluster] = cluster_r;
                if (cluster_r.Left < minx)
                    minx = cluster_r.Left;
            }
            cluster_rights = new double[clusters.Count];
            total_rect = new RectangleD();

            int ix= 0;
            foreach (List<FTComponent> cluster in clusters)
            {
                RectangleD cluster_r = this.cluster_rects[cluster];
                // Moves every cluster left by the smallest left edge, e.g. with minx = 250 a
                // cluster spanning 250..400 becomes 0..150, so breaks and cluster_rights share an
                // origin at 0.
                cluster_r.Offset(-minx, 0);
                this.cluster_rects[cluster] = cluster_r;
                cluster_rights[ix++] = cluster_r.Right;

                if (total_rect.Width < 1)
                    total_rect = cluster_r;
                else
                    total_rect.Combine(cluster_r);
            }

            // Raising the spinner to the cluster count fires NumericPages_ValueChanged whenever
            // the count is not 1, which sets evenly spaced breaks; UpdatePreview(false) below then
            // replaces them with one page per cluster.
            numericPages.Maximum = clusters.Count;
            numericPages.Value = (decimal)clusters.Count;

            checkConnectionLines.Checked = DrawConnectionLines;
            checkSingleInterruptions.Checked = InsertSingleInterruptions;

            // units
            comboUnit.Items.Add("M");

            // Set before the unit is selected; the TextChanged handler parses it with the current
            // UnitLength, and the unit change below parses it again.
            textDistance.Text = string.Format("{0:G}", Math.Round(GetDisplayDistance(), 2));
            // Indices 0 to 2 are the designer's mm, cm and in items, and 3 is the "M" item added
            // just above.
            if (UnitLength == FTUnitLength.Unit_mm)
                comboUnit.SelectedIndex = 0;
            else if (UnitLength == FTUnitLength.Unit_cm)
                comboUnit.SelectedIndex = 1;
            else if (UnitLength == FTUnitLength.Unit_in)
                comboUnit.SelectedIndex = 2;
            else if (UnitLength == FTUnitLength.Unit_Modul)
                comboUnit.SelectedIndex = 3;
            // Hooked only after setup, so the initial values set above do not reach this handler.
            numericPages.TextChanged += this.NumericPages_TextChanged;
            UpdatePreview(false);
        }
        private double GetDisplayDistance()
        {
            // Module branch of GetDisplayDistance and ToPixels are exact inverses: with
            // BlockDistance 96 and symbol_scale 1, 96 / 1 / 1.5 / 4 = 16, and 16 * 1.5 * 1 * 4 =
            // 96.
            if (UnitLength == FTUnitLength.Unit_Modul)
                return (BlockDistance / symbol_scale / 1.5 / 4);

            // Other units divide by 4 before converting, matching the multiply by 4 after
            // converting in ToPixels.
            return FTConvert._f2fe8_(BlockDistance / 4, UnitLength);
        }
        public double ToPixels(double val)
        {
            if (UnitLength == FTUnitLength.Unit_Modul)
                return (val * 1.5 * symbol_scale * 4);

            return (FTConvert._f2fe7_(val, UnitLength) * 4);
        }

        /// <summary>
        /// Content x to panel pixel: with view_scale 0.5 and view_offset 10, x = 100 gives 60, and
        /// FromScreenX(60) gives back (60 - 10) / 0.5 = 100.
        /// </summary>
        int ToScreenX(double x)
        {
            return (int)Math.Round(x * view_scale + view_offset);
        }
        double FromScreenX(int x)
        {
            return (x - view_offset) / view_scale;
        }
        private void UpdatePreview(bool consider_user_breaks)
        {
            try
            {
                FTCircuit ci = new FTCircuit(knowledge_base);
                int pagec = 0;

                int cw = panelPreview.Width;
                int ch = panelPreview.Height;

                page_breaks.Sort();
                Pages.Clear();
                
                if (consider_user_breaks)
                {
                    // Appends the overall right edge when the last break lies more than 2 units
                    // short of it, so clusters past the last break still get a page; an empty list
                    // throws here and the catch leaves no preview bitmap.
                    if (page_breaks[page_breaks.Count - 1] + 2 < total_rect.Right)
                        page_breaks.Add(total_rect.Right);

                    List<List<FTComponent>> clusters2 = new List<List<FTComponent>>(clusters);

                    for (int pagec2 = 0; pagec2 < page_breaks.Count; pagec2++)
                    {
                        double maxx = page_breaks[pagec2];
                        RectangleD page_rect = new RectangleD();

                        DistributedPage p = new DistributedPage();
                        foreach (List<FTComponent> cluster in clusters2)
                        {
                            RectangleD cluster_rect = cluster_rects[cluster];
                            // With a 5 unit tolerance a cluster goes to the first break past its
                            // right edge: right edge 100 fits a break at 103 (95 < 103) but not
                            // one at 94.
                            if (cluster_rect.Right - 5 < maxx)
                            {
                                p.Clusters.Add(cluster);
                                if (page_rect.Width < 1)
                                    page_rect = cluster_rect;
                                else
                                    page_rect.Combine(cluster_rect);
                            }
                        }
                        // Removing placed clusters from the copy keeps each cluster on exactly one
                        // page, since breaks are visited in ascending order after the sort.
                        foreach (List<FTComponent> cluster in p.Clusters)
                            clusters2.Remove(cluster);

                        p.Bounds = page_rect;
                        // Breaks that capture no cluster yield no page.
                        if (p.Clusters.Count > 0)
                            Pages.Add(p);

                    }
                }
                else
                {
                    foreach (List<FTComponent> cluster in clusters)
                    {
                        DistributedPage p = new DistributedPage();
                        p.Bounds = cluster_rects[cluster];
                        p.Clusters.Add(cluster);
                        Pages.Add(p);
                    }
                }
                // Breaks are rebuilt below from each page's right edge, which is what snaps a
                // dragged line onto a cluster boundary after release.
                page_breaks.Clear();

                double gap = BlockDistance * 0;
                // Fits the shifted total bounds into the panel by the tighter of the height and
                // width ratios; gap is always zero here, so only the total width counts.
                double scale = Math.Min(ch / total_rect.Height, cw / (total_rect.Width + gap * clusters.Count));
                // Centres the content horizontally when the height ratio limits the scale; clamped
                // at 0 so content never starts left of the panel.
                double diff = (cw - scale * (total_rect.Width + gap * clusters.Count)) / 2;
                if (diff < 0)
                    diff = 0;

                // Screen mapping uses 99% of the fit scale, while the bitmap below is drawn with
                // the full scale.
                view_scale = scale * 0.99;
                view_offset = diff;


                foreach (DistributedPage p in Pages)
                {
                    if (p.Clusters.Count <= 0)
                        continue;
                    foreach (List<FTComponent> cluster in p.Clusters)
                    {
                        foreach (FTComponent cmp in cluster)
                        {
                            // Components are cloned into a temporary circuit only for rendering;
                            // its component list is set to null after the bitmap is made.
                            FTComponent cmp2 = cmp.Clone(true, false, true);
                            ci.Components.Add(cmp2);
                        }
                        pagec++;
                    }
                    page_breaks.Add(p.Bounds.Right);
                }
                using (Graphics gr = panelPreview.CreateGraphics())
                {
                    Bitmap bmp = ci.GetBitmap(gr, cw, ch, scale);
                    // The previous bitmap is disposed only after the new one exists, so
                    // Preview_Paint never sees a disposed image on success.
                    if (preview_bitmap != null)
                        preview_bitmap.Dispose();
                    preview_bitmap = bmp;
                }
                ci.Components = null;
            }
            catch
            {
                preview_bitmap = null;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            SharedResources.OpenHelp(this, "dlg-renumber-pages");
        }

        private void Form_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult OK is set in the designer; this handler only copies the check boxes
                // into the public fields.
                DrawConnectionLines = checkConnectionLines.Checked;
                InsertSingleInterruptions = checkSingleInterruptions.Checked;
            }
            catch
            {
            }
        }

        private void Preview_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (preview_bitmap != null)
                    e.Graphics.DrawImage(preview_bitmap, new Point(0, 0));

                foreach (double x in cluster_rights)
                {
                    // Thin grey lines mark every cluster's right edge; thick blue lines mark the
                    // current page breaks.
                    e.Graphics.DrawLine(SharedResources.GetPen(Color.DarkGray, 1), ToScreenX(x), 0, ToScreenX(x), panelPreview.Height);
                }

                foreach (double x in page_breaks)
                {
                    e.Graphics.DrawLine(SharedResources.GetPen(Color.Blue, 3), ToScreenX(x), 0, ToScreenX(x), panelPreview.Height);
                }
            }
            catch
            {
            }
        }

        private void Preview_Resize(object sender, EventArgs e)
        {
            // Recomputes the fit scale for the new panel size, keeping the current breaks.
            UpdatePreview(true);
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (preview_bitmap != null)
                    preview_bitmap.Dispose();
                preview_bitmap = null;
            }
            catch
            {
            }
        }

        private void Preview_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (drag_index >= 0 && drag_index < page_breaks.Count && HasCapture())
                {
                    // While dragging, the break follows the cursor freely; it snaps to a cluster
                    // edge only on mouse up.
                    page_breaks[drag_index] = FromScreenX(e.Location.X);
                    panelPreview.Invalidate();
                }
                for (int ii = 0; ii < page_breaks.Count; ii++)
                {
                    double x = page_breaks[ii];
                    int ix = ToScreenX(x);
                    // Hit tolerance is 5 pixels scaled by the display DPI factor, the same test
                    // Preview_MouseDown uses.
                    if (Math.Abs(e.Location.X - ix) < 5 * SharedResources.dpi_scale)
                    {
                        Cursor = Cursors.VSplit;
                        return;
                    }
                }
            }
            catch
            {
            }
            Cursor = Cursors.Default;
        }

        public void SetCapture(bool capture)
        {
            panelPreview.Capture = capture;
        }
        public bool HasCapture()
        {
            return panelPreview.Capture;
        }
        private void Preview_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                for (int ii = 0; ii < page_breaks.Count; ii++)
                {
                    double x = page_breaks[ii];
                    int ix = ToScreenX(x);
                    if (Math.Abs(e.Location.X - ix) < 5 * SharedResources.dpi_scale)
                    {
                        // Picks the first break within tolerance; a later break at the same spot
                        // is never chosen.
                        drag_index = ii;
                        return;
                    }
                }
            }
            catch
            {
            }
            SetCapture(true);
        }
        private void Preview_MouseUp(object sender, MouseEventArgs e)
        {
            drag_index = -1;
            SetCapture(false);
            // Regrouping with the dragged break in place moves it onto the right edge of its
            // page's last cluster.
            UpdatePreview(true);
            panelPreview.Invalidate();
        }
        private void Preview_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void NumericPages_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int pages = (int)numericPages.Value;
                // Spreads breaks evenly over the total width and truncates each to a whole unit,
                // e.g. width 1000 and 4 pages give 250, 500, 750, 1000; the spinner minimum of 1
                // keeps pages above 0.
                double px_per_page = total_rect.Width / pages;
                page_breaks = new List<double>();
                for (int ii = 0; ii < pages; ii++)
                {
                    page_breaks.Add((int)((ii + 1) * px_per_page));
                }
            }
            catch
            {
            }
            UpdatePreview(true);
            panelPreview.Invalidate();
        }

        private void NumericPages_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same computation as NumericPages_ValueChanged, so typed digits take effect
                // without the spinner losing focus.
                int pages = (int)numericPages.Value;
                double px_per_page = total_rect.Width / pages;
                page_breaks = new List<double>();
                for (int ii = 0; ii < pages; ii++)
                {
                    page_breaks.Add((int)((ii + 1) * px_per_page));
                }
            }
            catch
            {
            }
            UpdatePreview(true);
            panelPreview.Invalidate();
        }

        private void TextDistance_TextChanged(object sender, EventArgs e)
        {
            double val;
            // Commas become dots and the en-US number format is used, so "1,5" and "1.5" both read
            // as 1.5; unparsable text leaves BlockDistance unchanged.
            if (double.TryParse(textDistance.Text.Replace(",", "."), NumberStyles.Float, NumberFormat, out val))
                BlockDistance = Math.Round(ToPixels(val), 2);

            UpdatePreview(true);
            panelPreview.Invalidate();
        }

        private void ComboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboUnit.SelectedIndex == 0)
                UnitLength = FTUnitLength.Unit_mm;
            else if (comboUnit.SelectedIndex == 1)
                UnitLength = FTUnitLength.Unit_cm;
            else if (comboUnit.SelectedIndex == 2)
                UnitLength = FTUnitLength.Unit_in;
            else if (comboUnit.SelectedIndex == 3)
                UnitLength = FTUnitLength.Unit_Modul;
            // The typed number is not converted on a unit change; it is reread in the new unit,
            // e.g. "16" under module with symbol_scale 1 becomes 96.
            double val;
            if (double.TryParse(textDistance.Text.Replace(",", "."), NumberStyles.Float, NumberFormat, out val))
                BlockDistance = Math.Round(ToPixels(val), 2);
            UpdatePreview(true);
            panelPreview.Invalidate();
        }

        Dictionary<List<FTComponent>, RectangleD> cluster_rects = new Dictionary<List<FTComponent>, RectangleD>();
        /// <summary>
        /// Bounds is the union of the page's cluster boxes in shifted coordinates.
        /// </summary>
        public class DistributedPage
        {
            public RectangleD Bounds;
            public List<List<FTComponent>> Clusters = new List<List<FTComponent>>();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Designer layout: comboUnit gets mm, cm and in at indices 0 to 2, numericPages has a
        /// minimum of 1, and both check boxes start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.numericPages = new System.Windows.Forms.NumericUpDown();
            this.checkConnectionLines = new System.Windows.Forms.CheckBox();
            this.panelPreview = new LibraryWindow._c15_();
            this.label2 = new System.Windows.Forms.Label();
            this.comboUnit = new System.Windows.Forms.ComboBox();
            this.textDistance = new System.Windows.Forms.TextBox();
            this.checkSingleInterruptions = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericPages)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonHelp.Location = new System.Drawing.Point(749, 345);
            this.ButtonHelp.Name = "ButtonHelp";
            this.ButtonHelp.Size = new System.Drawing.Size(75, 23);
            this.ButtonHelp.TabIndex = 10;
            this.ButtonHelp.Text = "~ButtonHelp";
            this.ButtonHelp.UseVisualStyleBackColor = true;
            this.ButtonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(668, 345);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 9;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(587, 345);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 8;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 257);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "~LabelNumberOfPages";
            // 
            // numericPages
            // 
            this.numericPages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericPages.Location = new System.Drawing.Point(219, 255);
            this.numericPages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPages.Name = "numericPages";
            this.numericPages.Size = new System.Drawing.Size(72, 20);
            this.numericPages.TabIndex = 2;
            this.numericPages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericPages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPages.ValueChanged += new System.EventHandler(this.NumericPages_ValueChanged);
            // 
            // checkConnectionLines
            // 
            this.checkConnectionLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkConnectionLines.AutoSize = true;
            this.checkConnectionLines.Checked = true;
            this.checkConnectionLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkConnectionLines.Location = new System.Drawing.Point(12, 316);
            this.checkConnectionLines.Name = "checkConnectionLines";
            this.checkConnectionLines.Size = new System.Drawing.Size(168, 17);
            this.checkConnectionLines.TabIndex = 6;
            this.checkConnectionLines.Text = "~OptionDrawConnectionLines";
            this.checkConnectionLines.UseVisualStyleBackColor = true;
            // 
            // panelPreview
            // 
            this.panelPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPreview.BackColor = System.Drawing.SystemColors.Window;
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Location = new System.Drawing.Point(12, 12);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(812, 237);
            this.panelPreview.TabIndex = 0;
            this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.Preview_Paint);
            this.panelPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Preview_MouseDown);
            this.panelPreview.MouseLeave += new System.EventHandler(this.Preview_MouseLeave);
            this.panelPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Preview_MouseMove);
            this.panelPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Preview_MouseUp);
            this.panelPreview.Resize += new System.EventHandler(this.Preview_Resize);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 289);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "~LabelDistanceBetweenBlocks";
            // 
            // comboUnit
            // 
            this.comboUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUnit.FormattingEnabled = true;
            this.comboUnit.Items.AddRange(new object[] {
            "mm",
            "cm",
            "in"});
            this.comboUnit.Location = new System.Drawing.Point(283, 286);
            this.comboUnit.Name = "comboUnit";
            this.comboUnit.Size = new System.Drawing.Size(108, 21);
            this.comboUnit.TabIndex = 5;
            this.comboUnit.SelectedIndexChanged += new System.EventHandler(this.ComboUnit_SelectedIndexChanged);
            // 
            // textDistance
            // 
            this.textDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textDistance.Location = new System.Drawing.Point(219, 286);
            this.textDistance.Name = "textDistance";
            this.textDistance.Size = new System.Drawing.Size(58, 20);
            this.textDistance.TabIndex = 4;
            this.textDistance.TextChanged += new System.EventHandler(this.TextDistance_TextChanged);
            // 
            // checkSingleInterruptions
            // 
            this.checkSingleInterruptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkSingleInterruptions.AutoSize = true;
            this.checkSingleInterruptions.Checked = true;
            this.checkSingleInterruptions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSingleInterruptions.Location = new System.Drawing.Point(12, 339);
            this.checkSingleInterruptions.Name = "checkSingleInterruptions";
            this.checkSingleInterruptions.Size = new System.Drawing.Size(177, 17);
            this.checkSingleInterruptions.TabIndex = 7;
            this.checkSingleInterruptions.Text = "~OptionInsertSingleInterruptions";
            this.checkSingleInterruptions.UseVisualStyleBackColor = true;
            // 
            // DistributePagesForm
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(836, 380);
            this.Controls.Add(this.checkSingleInterruptions);
            this.Controls.Add(this.comboUnit);
            this.Controls.Add(this.textDistance);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.checkConnectionLines);
            this.Controls.Add(this.numericPages);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "DistributePagesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleDistributeObjects";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericPages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer container disposed in Dispose; the preview bitmap is released separately in
        /// Form_FormClosed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public Button ButtonHelp;
        public Button ButtonCancel;
        public Button ButtonOK;
        private Label label1;
        private NumericUpDown numericPages;
        private CheckBox checkConnectionLines;
        private LibraryWindow._c15_ panelPreview;
        private Label label2;
        private ComboBox comboUnit;
        private TextBox textDistance;
        private CheckBox checkSingleInterruptions;

    }
}
