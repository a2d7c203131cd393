/*
 * Shows options and a scaled preview for bringing a DXF drawing into a circuit. Load reads the
 * circuit's extent, picks the orientation from its shape and selects A4, which writes the page
 * size into the circuit's PageFormat. Each option control updates a field or PageFormat and then
 * redraws through RenderView, which fits a bitmap of the circuit into the preview box, while the
 * Paint handler outlines the page in red. The three include checkboxes reload the file through the
 * DXF object, replacing the circuit and its extent. When fitting is on, RecalcFitGrid turns the
 * page-to-extent ratio into the scale percentage.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using GalriVia;


namespace EvviVan
{
	/// <summary>
	/// Dialog with options and preview for importing a DXF file.
	/// </summary>
	public partial class ImportDXFDlg : System.Windows.Forms.Form
	{
        // Fluid-Draw circuit orientation differs to this dialog
        //
        private double _w_dlg
        {
            // In portrait (_f2600_ false) the dialog width is _ff61_, in landscape _ff62_, so the
            // page sides swap with the orientation.
            get
            {
                if (!circ.PageFormat._f2600_) return circ.PageFormat._ff61_;
                return circ.PageFormat._ff62_;
            }

            set
            {
                // Stores four times the given value in whichever page field matches the current
                // orientation.
                if (circ.PageFormat._f2600_)
                    circ.PageFormat._f25ff_ = value * 4.0;
                else 
                    circ.PageFormat._f1407_ = value * 4.0;
            }
        }
        /// <summary>
        /// Height counterpart of _w_dlg: _ff62_ in portrait, _ff61_ in landscape.
        /// </summary>
        private double _h_dlg
        {
            get
            {
                if (!circ.PageFormat._f2600_) return circ.PageFormat._ff62_;
                return circ.PageFormat._ff61_;
            }

            set
            {
                if (circ.PageFormat._f2600_)
                    circ.PageFormat._f1407_ = value * 4.0;
                else 
                    circ.PageFormat._f25ff_ = value * 4.0;
            }
        }

        // --- public ---
        public bool includeHidden = false;
        /// <summary>
        /// A ratio, not a percent: the spin box value divided by 100, so the default 100 gives 1.0.
        /// </summary>
        public double scale = 1.0;              // scale factor
        /// <summary>
        /// This flag, use_DXF_modelspace and includeHidden follow their checkboxes and are passed
        /// to the DXF loader on every reload.
        /// </summary>
        public bool use_DXF_paper = true;       // Import paper size of DXF file ?
        public bool use_DXF_modelspace = true;  // Import model space of DXF ?

        // --- private ---
        private FTCircuit circ = null;          // the circuit, a empty one...
        private _c15f_ dxf = null;               // the DXF-Object
        private ComponentLibrary kernel = null;
        private double zoom = 1.0;              // zoom level in master
        /// <summary>
        /// Static, so the chosen unit is shared by all instances and is preselected in the combo
        /// the next time the dialog opens.
        /// </summary>
        static FTUnitLength unit = FTUnitLength.Unit_mm;

        /// <summary>
        /// Set in Load and after each reload; RenderView does nothing while either side is below 1,
        /// and RecalcFitGrid divides by both sides.
        /// </summary>
        RectangleD _Extent = new RectangleD();  // extent of the DXF file

        public ImportDXFDlg(FTCircuit ct, _c15f_ _dxf, ComponentLibrary _ftKB, double _zoom)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Translated menu text with trailing dots trimmed, so a text ending in "..." becomes a
            // plain title.
            this.Text =
                SharedResources.TransProg("~MenuItemImportDXF").TrimEnd(".".ToCharArray());
            SharedResources.TranslateControls(this);

            SharedResources.ReplaceHelpButton(this, bHelp, buttonHelp_Click);

            circ = ct;
            dxf = _dxf;
            kernel = _ftKB;
            zoom = _zoom;
            // Setting an index here raises SelectedIndexChanged, which calls RenderView before
            // Load has read the extent.
            switch (unit)
            {
                case FTUnitLength.Unit_mm: comboBoxUnit.SelectedIndex = 0; break;
                case FTUnitLength.Unit_cm: comboBoxUnit.SelectedIndex = 1; break;
                case FTUnitLength.Unit_in: comboBoxUnit.SelectedIndex = 2; break;
            }
        }

        private void ImportDXF_Load(object sender, System.EventArgs e)
        {
            // Landscape is only switched on here, never off, so a wide extent forces landscape
            // while a tall one keeps whatever PageFormat already held.
            _Extent = circ.GetRealExtent();
            // Default circuit paper orientation
            if (_Extent.Width > _Extent.Height) circ.PageFormat._f2600_ = true;

            // Setting these raises radioOrientationA3_CheckedChanged, which copies the landscape
            // state back into PageFormat and redraws.
            radioOrientationLandscape.Checked = circ.PageFormat._f2600_;
            radioOrientationPortrait.Checked = !circ.PageFormat._f2600_;

            // Selecting A4 writes its size into PageFormat through
            // comboBoxPaperSize_SelectedIndexChanged, which also refits and redraws.
            comboBoxPaperSize.SelectedIndex = 1;// Default DIN A4 210 x 297 mm...

            RenderView();
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            SharedResources.OpenHelp(this, "circio-dxf");
        }
        /// <summary>
        /// Takes CancelEventArgs, cancels the event and opens the same help topic as a button
        /// click.
        /// </summary>
        private void buttonHelp_Click(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
        }
        private void ImportDXFDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                System.Drawing.Bitmap bm = null;
                // The image is detached before it is disposed, so the PictureBox no longer refers
                // to a disposed bitmap.
                if (pictureBoxPreview.Image != null)
                {
                    bm = (System.Drawing.Bitmap)pictureBoxPreview.Image;
                    pictureBoxPreview.Image = null;
                    bm.Dispose();
                    bm = null;
                }
            }
            catch { }
        }

        private void ImportDXF_Resize(object sender, EventArgs e)
        {
            RenderView();
        }
        private void RenderView()
        {
            try
            {
                if (_Extent.Width < 1 || _Extent.Height < 1) return;

                Bitmap bm = null;
                if (pictureBoxPreview.Image != null)
                {
                    bm = (Bitmap)pictureBoxPreview.Image;
                    pictureBoxPreview.Image = null;
                    bm.Dispose();
                    bm = null;
                }
                // z is the smaller of the two box-to-page ratios, so the whole page fits. Example:
                // box 350 x 299 and page 210 x 297 give zx 1.67 and zy 1.01, so z is 1.01.
                double zx = (double)pictureBoxPreview.Width / _w_dlg;
                double zy = (double)pictureBoxPreview.Height / _h_dlg;
                double z = zx;
                if (zy < zx) z = zy;
                // The bitmap covers the drawing's extent, not the page, at the fit ratio times the
                // user scale: an extent 1000 wide with z 0.3 and scale 0.5 gives 150 pixels.
                bm = circ.GetBitmap((int)(_Extent.Width * z * scale),
                    (int)(_Extent.Height * z * scale), 24);
                pictureBoxPreview.Image = bm;

                // The extent is divided by 4.0, converted to the selected unit by
                // FTConvert._f2fe8_, multiplied by scale and then rounded to two decimals.
                double domx = FTConvert._f2fe8_(_Extent.Width / 4.0, unit) * scale;
                double domy = FTConvert._f2fe8_(_Extent.Height / 4.0, unit) * scale;

                tbPaperHeight.Text = string.Format("{0:G}", Math.Round(domx,2));
                tbPaperWidth.Text = string.Format("{0:G}", Math.Round(domy,2));
            }
            catch { }
        }
        private void upDownScale_ValueChanged(object sender, EventArgs e)
        {
            // Example: 250 in the spin box gives a scale of 2.5.
            scale = (double)(double)upDownScale.Value / 100.0;
            RenderView();
        }

        void comboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The indices follow the order of the "mm", "cm" and "in" items.
            if (comboBoxUnit.SelectedIndex == 0) unit = FTUnitLength.Unit_mm;
            else if (comboBoxUnit.SelectedIndex == 1) unit = FTUnitLength.Unit_cm;
            else if (comboBoxUnit.SelectedIndex == 2) unit = FTUnitLength.Unit_in;
            RenderView();
        }

        private void upDownScale_KeyUp(object sender, KeyEventArgs e)
        {
            // Reading Value here also picks up digits typed into the box, which do not raise
            // ValueChanged on their own.
            scale = (double)(double)upDownScale.Value / 100.0;
            RenderView();
        }
        private void pictureBoxPreview_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Same fit ratio as in RenderView, applied to the page itself, so the red frame
                // marks the page outline at preview scale.
                double zx = (double)pictureBoxPreview.Width / _w_dlg;
                double zy = (double)pictureBoxPreview.Height / _h_dlg;
                double z = zx;
                if (zy < zx) z = zy;
                int w = (int)(_w_dlg * z);
                int h = (int)(_h_dlg * z);

                // One pixel smaller, because DrawRectangle draws a frame one pixel wider and
                // taller than the given size.
                Rectangle rect = new Rectangle(0, 0, w - 1, h - 1);
                e.Graphics.DrawRectangle(System.Drawing.Pens.Red, rect);
            }
            catch { }
        }

        private void comboBoxPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // DIN A5: 148 x  210 mm
                if (comboBoxPaperSize.SelectedIndex == 0) { circ.PageFormat._f1407_ = 148; circ.PageFormat._f25ff_ = 210; circ.PageFormat.unit = FTUnitLength.Unit_mm; }
                else if (comboBoxPaperSize.SelectedIndex == 1) { circ.PageFormat._f1407_ = 210; circ.PageFormat._f25ff_ = 297; circ.PageFormat.unit = FTUnitLength.Unit_mm; }
                else if (comboBoxPaperSize.SelectedIndex == 2) { circ.PageFormat._f1407_ = 297; circ.PageFormat._f25ff_ = 420; circ.PageFormat.unit = FTUnitLength.Unit_mm; }
                else if (comboBoxPaperSize.SelectedIndex == 3) { circ.PageFormat._f1407_ = 420; circ.PageFormat._f25ff_ = 594; circ.PageFormat.unit = FTUnitLength.Unit_mm; }
                else if (comboBoxPaperSize.SelectedIndex == 4) { circ.PageFormat._f1407_ = 594; circ.PageFormat._f25ff_ = 841; circ.PageFormat.unit = FTUnitLength.Unit_mm; }
                else if (comboBoxPaperSize.SelectedIndex == 5) { circ.PageFormat._f1407_ = 841; circ.PageFormat._f25ff_ = 1189; circ.PageFormat.unit = FTUnitLength.Unit_mm; }
                // US A (Letter): 8.5 x 11 in
                else if (comboBoxPaperSize.SelectedIndex == 6) { circ.PageFormat._f1407_ = 8.5; circ.PageFormat._f25ff_ = 11; circ.PageFormat.unit = FTUnitLength.Unit_in; }
                // Legal: 8.5 x 14 in
                else if (comboBoxPaperSize.SelectedIndex == 7) { circ.PageFormat._f1407_ = 8.5; circ.PageFormat._f25ff_ = 14; circ.PageFormat.unit = FTUnitLength.Unit_in; }
                // US B: 11 x 17 in
                else if (comboBoxPaperSize.SelectedIndex == 8) { circ.PageFormat._f1407_ = 11; circ.PageFormat._f25ff_ = 17; circ.PageFormat.unit = FTUnitLength.Unit_in; }
                // US C: 17 x 22 in
                else if (comboBoxPaperSize.SelectedIndex == 9) { circ.PageFormat._f1407_ = 17; circ.PageFormat._f25ff_ = 22; circ.PageFormat.unit = FTUnitLength.Unit_in; }
                // US D: 22 x 34 in
                else if (comboBoxPaperSize.SelectedIndex == 10) { circ.PageFormat._f1407_ = 22; circ.PageFormat._f25ff_ = 34; circ.PageFormat.unit = FTUnitLength.Unit_in; }
                // US E: 34 x 44 in
                else if (comboBoxPaperSize.SelectedIndex == 11) { circ.PageFormat._f1407_ = 34; circ.PageFormat._f25ff_ = 44; circ.PageFormat.unit = FTUnitLength.Unit_in; }
            }
            catch { }
            // Refits after the page changes, so a checked fit option follows the new size.
            RecalcFitGrid();
            RenderView();
        }
        private void cbFitToPaper_CheckedChanged(object sender, EventArgs e)
        {
            RecalcFitGrid();
        }

        private void RecalcFitGrid()
        {
            double zx;
            double zy;
            double zz;

            try
            {
                if (cbFitToPaper.Checked)
                {
                    // Example: page 840 x 1188 and extent 1000 x 2000 give zx 0.84 and zy 0.594,
                    // so the scale becomes 59. Setting Value raises ValueChanged, which updates
                    // scale and redraws; a result outside 1 to 1000 makes the spin box throw, and
                    // that exception is swallowed here.
                    zx = _w_dlg / _Extent.Width;
                    zy = _h_dlg / _Extent.Height;
                    zz = Math.Min(zx, zy);
                    upDownScale.Value = (decimal)(int)Math.Round(zz * 100.0);
                    // Disabled so the fitted value cannot be edited until fitting is unchecked.
                    upDownScale.Enabled = false;
                }
                else
                {
                    upDownScale.Enabled = true;
                }
            }
            catch { }
        }

        private void radioOrientationA3_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so one switch fires it twice, once for each
            // button; both calls read the same landscape state.
            circ.PageFormat._f2600_ = radioOrientationLandscape.Checked;
            if (cbFitToPaper.Checked)
                RecalcFitGrid();
            RenderView();
        }

        private void ReloadFile()
        {
            // load again with import options
            //
            string fn = circ.file_name;
            // The loader returns a new circuit object; its extent is read again, and the file name
            // and orientation are copied back onto it from the old circuit and the radio button.
            // With nothing to import under these options it returns null and the last drawing stays.
            FTCircuit reloaded = dxf._f2ca2_(fn, kernel, zoom, use_DXF_paper, use_DXF_modelspace, includeHidden);
            if (reloaded == null) return;
            circ = reloaded;
            circ.file_name = fn;
            // The extent is read before the refit and the redraw because both depend on it.
            _Extent = circ.GetRealExtent();
            circ.PageFormat._f2600_ = radioOrientationLandscape.Checked;
            if (cbFitToPaper.Checked) RecalcFitGrid();
            RenderView();
        }

        // Include paper size of DXF-File.
        private void cbIncludePaper_CheckedChanged(object sender, EventArgs e)
        {
            // Each include checkbox stores its state and then reloads the file, so the preview
            // always shows the drawing as imported with the current options.
            use_DXF_paper = cbIncludePaper.Checked;
            ReloadFile();
        }

        private void checkBoxModelSppace_CheckedChanged(object sender, EventArgs e)
        {
            use_DXF_modelspace = checkBoxUseDXF.Checked;
            ReloadFile();
        }

        private void cbOptIncludeHidden_CheckedChanged(object sender, EventArgs e)
        {
            includeHidden = cbIncludeHidden.Checked;
            ReloadFile();
        }
    }
}
