using System;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

using GalriVia;


namespace EvviVan
{
	public partial class ExportCircuitDialog : System.Windows.Forms.Form
	{
		#region properties
		/* parameters for dialog and results */
		public int pixelWidth = -1;			/* width component of the image specification */
		public int pixelHeight = -1;			/* height component of the image specification */
		public int mmWidth = -1;			/* width component of the drawing specification */
		public int mmHeight = -1;			/* height component of the drawing specification */

		public string filename = null;	/* filename for image export */
		public string defaultPath= null;	/* default path for saving the image file */

		public bool aspect = true;			/* aspect ratio for absolute dimensions */
		public int scale = 100;				/* scaling factor */
		public bool setScalePercent = true;		/* selects scale specification */
		public bool setAbsPixel = false;		/* selects absolute pixel specification */
		public bool setAbsMillimeter = false;		/* selects absolute millimeter specification */
		public int res = 300;				/* image resolution */

		public bool exportLinks = true;		/* export cross-reference links */
		public bool encodeUnicode = false;		/* export unicode characters */
		public string format = "TIF";		/* export file format (case sensitive) */
		public bool overrideLinkColor = true;		/* override link color */
		public System.Drawing.Color linkColor = System.Drawing.Color.MediumBlue;	/* override color */

		public int colorDepth = 24;			/* color depth for image export (24, 16, 8, 4 or 1 bits per pixel) */

		private string regKey;	/* key into registry */
		private int refWidth;		/* x-resolution of drawing */
		private int refHeight;		/* y-resolution of drawing */

		private bool inputReady;		/* input initialized */
		private bool allowPdfExport;		/* allow PDF export */
		public bool allowHtmlExport = true;		/* allow HTML export */
		private bool allowWmfExport = true;		/* allow WMF export */
		private bool allowDxfExport = true;		/* allow DXF export */
		private bool exportAllProject = false;		/* export all circuit options invisibly */
		#endregion

		#region runtime variables
		private System.Windows.Forms.Timer previewTimer = null;		/* circuit timer */

		private bool previewRequested;		/* force circuit drawing for preview */
		public bool ExportProjectFiles
		{
			get
			{
				// A caller-forced project export wins; otherwise the checkbox only counts while
				// the circuit list is enabled.
				if (exportAllProject) return true;
				if (circuitListBox.Enabled) return exportProjectCheckBox.Checked;
				return false;
			}
			set { exportAllProject = value; }
		}
		private bool PreviewRequest
		{
			get { return previewRequested; }

			set { 
				// Setting the request restarts the timer, so rapid successive requests collapse
				// into one preview render on the next tick.
				if (previewTimer != null) previewTimer.Stop();
				previewRequested = value; 
				if (previewRequested && previewTimer != null) {
					previewTimer.Start();
					// The old preview is cleared at once so a stale drawing is not shown while the
					// new one is pending.
					pictureBox1.Image = null;
				}
			}
		}
		#endregion

		#region preview vars
		private struct PreviewEntry
		{ 
			public System.Drawing.Bitmap bitmap;
		}
		System.Collections.Generic.Dictionary<long, PreviewEntry> previewCache = new System.Collections.Generic.Dictionary<long, PreviewEntry>();
		#endregion

		#region privates
		private GalriVia.FTCircuit circ;
		private long logoBoxId;
		public GalriVia.FTProject prj;
		#endregion

		public ExportCircuitDialog( string reg_key, int ref_w, int ref_h, 
					GalriVia.FTCircuit circuit, long circuit_logo_box_id, GalriVia.FTProject project, bool allow_pdf_export )		
		{
			InitializeComponent();

			SharedResources.TranslateControls( this );

			// replace standard help button
			SharedResources.ReplaceHelpButton(this, ButtonHelp, helpButton_HelpRequested);
		
			absMmRadioButton.Text += " (mm)";
			absPixelRadioButton.Text += " (" + SharedResources.TransProg( "~ImagePixel" ) + ")";

			regKey = reg_key;
			LoadSettings();

			refWidth = ref_w;
			refHeight = ref_h;

			allowPdfExport = allow_pdf_export;

			try {
				filename = System.IO.Path.GetFullPath( circuit != null ? circuit.file_name : project.file_name );
				if (defaultPath != null && System.IO.Directory.Exists (defaultPath))
					filename = System.IO.Path.Combine (defaultPath, System.IO.Path.GetFileName (filename));
			}
			catch {
			}

			circ = circuit;
			logoBoxId = circuit_logo_box_id;
			prj = project;
		}

		#region functions

		// check for valid entries for project print and fills
		void CheckValidity()
		{
			try {
				// OK needs either at least one circuit chosen for project export or a single
				// circuit for plain export; a null prj throws and is swallowed, leaving the
				// previous state.
				if ((exportProjectCheckBox.Checked && prj.print_collection.Count > 0) || (!exportProjectCheckBox.Checked && circ != null))
					ButtonOK.Enabled = true; else ButtonOK.Enabled = false;

				if (SharedResources._f24ff_(SharedResources._f24f9_.ExportPDFLinks)) {
					// Link options apply only to multi-circuit PDF project exports, since links
					// cross between circuits.
					if (pdfRadioButton.Checked && exportProjectCheckBox.Checked && prj.print_collection.Count > 1) {
						linksGroupBox.Enabled = true;
						exportLinksCheckBox.Enabled = true;
						linkColorControl.Enabled = true;
					} else {
						linksGroupBox.Enabled = false;
						exportLinksCheckBox.Enabled = false;
						linkColorControl.Enabled = false;
					}
				}
			}
			catch
			{
			}
		}

		// get currently active file format (radio button group)
		string GetSelectedFormat()
		{
			// PNG is the fallback when no enabled radio button is checked, e.g. a stored format
			// whose button is hidden.
			string ext = "PNG";
			if (bmpRadioButton.Checked) ext = "BMP";
			else if (gifRadioButton.Checked) ext = "GIF";
			else if (pngRadioButton.Checked) ext = "PNG";
			else if (tifRadioButton.Checked) ext = "TIF";
			else if (jpgRadioButton.Checked) ext = "JPG";
			else if (allowWmfExport && wmfRadioButton.Checked) ext = "WMF";
			else if (allowDxfExport && dxfRadioButton.Checked) ext = "DXF";
			else if (allowPdfExport && pdfRadioButton.Checked) ext = "PDF";
			return ext;
		}

		void SaveSettings()
		{
		}
		// get values from registry
		void LoadSettings()
		{
			if (regKey != null) {
				RegistryKey rk = GalriVia._c1af_.OpenSubKey( regKey );
				if (rk != null) {						// if the subkey does not exist, assume default values
					try {
						// Any value of the wrong registry type throws and aborts the remaining
						// reads, so later settings keep their defaults.
						scale = (int)rk.GetValue("Scale", scale);
						pixelWidth = (int)rk.GetValue("AbsPixelWidth", pixelWidth);
						pixelHeight = (int)rk.GetValue("AbsPixelHeight", pixelHeight);
						mmWidth = (int)rk.GetValue("AbsMillimeterWidth", mmWidth);
						mmHeight = (int)rk.GetValue("AbsMillimeterHeight", mmHeight);
						setScalePercent = bool.Parse((string)rk.GetValue("SetScalePercent", setScalePercent.ToString()));
						setAbsPixel = bool.Parse((string)rk.GetValue("SetAbsPixel", setAbsPixel.ToString()));
						// The value name is spelled "SetAbsMillimiter" and must stay that way to
						// read existing stored settings.
						setAbsMillimeter = bool.Parse((string)rk.GetValue("SetAbsMillimiter", setAbsMillimeter.ToString()));
						aspect = bool.Parse((string)rk.GetValue("MaintainAspectRatio", aspect.ToString()));
						res = (int)rk.GetValue("Resolution", res);
						format = (string)rk.GetValue("FileFormat", format);
						defaultPath = (string)rk.GetValue("DefaultPath", defaultPath);
						colorDepth = (int)rk.GetValue("ColorDepth", colorDepth);
						exportLinks = bool.Parse((string)rk.GetValue("ExportCrossReferenceLinks", exportLinks.ToString()));
						overrideLinkColor = bool.Parse((string)rk.GetValue("OverrideLinkColor", overrideLinkColor.ToString()));
						linkColor = System.Drawing.Color.FromArgb( (int)rk.GetValue("LinkColor", linkColor.ToArgb()) );
                        encodeUnicode = bool.Parse((string)rk.GetValue("EncodeUnicodeCharacters", encodeUnicode.ToString()));
					} catch {
					}
					rk.Close();
				}
			}
		}

		// get and check all values, and keep values consistent between the selected radiobutton and all textboxes
		bool GetValues()
		{
			// Before Load has filled the text boxes, every TextChanged handler is blocked here, as
			// parsing empty boxes would fail.
			if (inputReady) {
				try {
					scale = int.Parse(scaleTextBox.Text);
					pixelWidth = int.Parse(pixelWidthTextBox.Text);
					pixelHeight = int.Parse(pixelHeightTextBox.Text);
					mmWidth = int.Parse(mmWidthTextBox.Text);
					mmHeight = int.Parse(mmHeightTextBox.Text);
					res = int.Parse(resolutionTextBox.Text);
					// Aspect ratio is always forced on, whatever was read from the registry.
					aspect = true;		// maintain aspect ratio
					setScalePercent = scaleRadioButton.Checked;
					setAbsPixel = absPixelRadioButton.Checked;
					setAbsMillimeter = absMmRadioButton.Checked;

					exportLinks = exportLinksCheckBox.Checked;
					overrideLinkColor = overrideColorCheckBox.Checked;
					linkColor = linkColorControl.color;
					encodeUnicode = encodeUnicodeCheckBox.Checked;
					return true;
				} 
				catch
				{
					;
				}
			}
			return false;
		}

		// end modal dialog and close form
		void ButtonOK_Click(object sender, System.EventArgs e)
		{
			// append missing extension to file
			format = GetSelectedFormat();		// first update from radiobutton object
			try {
				string ext = System.IO.Path.GetExtension( filename );
				// Any existing extension is replaced by the selected format, e.g. "plan.txt" with
				// PDF becomes "plan.pdf".
				ext = "." + format.ToLower();
				filename = System.IO.Path.ChangeExtension(filename, ext);
			} catch {
			}

			if (GetValues()) {		// check size and resolution rounded to integers
									// if everything is ok dialog is closed
									// otherwise display and error message
				try {
					// The project's export flag is set before range checking, so it is kept even
					// when the input is rejected.
					if (prj != null) prj.locked = exportProjectCheckBox.Checked;

					format = GetSelectedFormat();		// first update from radiobutton object
					bool chk = true;
					// the scale limit for the vector formats is set to a realistic value, since scaling factors 0 or -
					// are not exported by the vector format objects
					if (dxfRadioButton.Checked) {
						// DXF ignores size and resolution, so only the scale is range checked (1
						// to 1000 %).
						if (Math.Abs(scale) > 1000 || Math.Abs(scale) < 1) chk = false;
					}
					else {
						if ( (Math.Abs(scale) > 1000 || Math.Abs(scale) < 1)		
							|| Math.Abs(mmWidth) > 10000 || Math.Abs(mmWidth) < 1		
							|| Math.Abs(mmHeight) > 10000 || Math.Abs(mmHeight) < 1 
							|| Math.Abs(pixelWidth) > 50000 || Math.Abs(pixelWidth) < 10 
							|| Math.Abs(pixelHeight) > 50000 || Math.Abs(pixelHeight) < 10 
							|| res < 10 || res > 2400)
							chk = false;
					}
					// Clearing DialogResult keeps the modal dialog open.
					if (!chk) DialogResult = DialogResult.None;
					else {
						SaveSettings();
						// The resolution is overwritten only after validation, so the user's dpi
						// entry is still checked against its range first.
						if (dxfRadioButton.Checked)		// the export object uses an empirical resolution factor for dxf, 
							res = 100;			// which is however the same for all resolution settings.
						DialogResult = DialogResult.OK;	// the OK button presets none: under Mono a preset result closes the dialog before this check
						return;	// if no exceptions were raised value checking was ok, and modal dialog can be closed
					}
				} 
				catch {
					DialogResult = DialogResult.None;
				}
			}
			else DialogResult = DialogResult.None;
			MessageBox.Show( SharedResources.TransProg("~ErrorInvalidInput"), "FluidDraw Demo", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		// clear all circuit bitmaps in dictionary
		void ClearPreviewCache()
		{
			foreach (long key in previewCache.Keys) {
				PreviewEntry t = previewCache[ key ];
				if (t.bitmap != null) t.bitmap.Dispose();
			}
			previewCache.Clear();
		}

		// export project checkbox
		void exportProjectCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			circuitListBox.Enabled = exportProjectCheckBox.Checked;
			selectAllButton.Enabled = exportProjectCheckBox.Checked;
			invertSelectionButton.Enabled = exportProjectCheckBox.Checked;

			if (exportProjectCheckBox.Checked) {
				// With nothing selected, the first circuit is selected so the preview has
				// something to show.
				if (circuitListBox.SelectedIndex < 0 && circuitListBox.Items.Count > 0) {		// empty project
					circuitListBox.SelectedIndex = 0;
				}
				circuitListBox_SelectedIndexChanged(sender, e);
			}
			CheckValidity();
			PreviewRequest = true;	// recheck circ validity, request Preview

			try {
				filename = System.IO.Path.GetFullPath( exportProjectCheckBox.Checked ? prj.file_name : circ.file_name );
				if (defaultPath != null && System.IO.Directory.Exists (defaultPath))
					filename = System.IO.Path.Combine (defaultPath, System.IO.Path.GetFileName (filename));
			} catch {
			}
		}
		// circuit in project clicked
		void circuitListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try {
				if (prj != null) {
					// The print collection is rebuilt from the checked items on every change, so
					// its order follows the list, not the click order.
					prj.print_collection.Clear();
					for (int i = 0; i < circuitListBox.Items.Count; i++) {
						if (circuitListBox.GetItemChecked(i) == true)
							prj.print_collection.Add((GalriVia.FTCircuit._cef_)circuitListBox.Items[i]);
					}
					CheckValidity();
					PreviewRequest = true;	// recheck circ validity, request Preview
				}
			}
			catch {
			}
		}
		// select all
		void selectAllButton_Click(object sender, System.EventArgs e)
		{
			if (circuitListBox.CheckedItems.Count < circuitListBox.Items.Count) {
				for (int i = 0; i < circuitListBox.Items.Count; i++) 
					circuitListBox.SetItemChecked(i, true);
				circuitListBox_SelectedIndexChanged(sender, e);	// update project selection
			}
			CheckValidity();
			PreviewRequest = true;	// recheck circ validity, request Preview
		}
		// invert selection
		void invertSelectionButton_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < circuitListBox.Items.Count; i++) 
				circuitListBox.SetItemChecked(i, !circuitListBox.GetItemChecked(i));
			circuitListBox_SelectedIndexChanged(sender, e);	// update project selection
			CheckValidity();
			PreviewRequest = true;	// recheck circ validity, request Preview
		}

		// check if circuit is in project view
		bool IsInPrintCollection( System.Collections.Generic.List<GalriVia.FTCircuit._cef_> print_collection, 
			GalriVia.FTCircuit circ, long boxId )
		{
			try {
				// Only the circuit reference is compared; boxId is not used.
				foreach (GalriVia.FTCircuit._cef_ entry in print_collection) {
					if (entry.circ == circ)
						return true;
				}
			}
			catch {
			}
			return false;
		}
		
		void ExportCircuitDialog_Load(object sender, System.EventArgs e)
		{
			bmpRadioButton.Checked = (format == "BMP");
			gifRadioButton.Checked = (format == "GIF");
			pngRadioButton.Checked = (format == "PNG");
			tifRadioButton.Checked = (format == "TIF");
			jpgRadioButton.Checked = (format == "JPG");
			if (allowWmfExport) wmfRadioButton.Checked = (format == "WMF");
			else				wmfRadioButton.Visible = false;
			if (allowDxfExport) dxfRadioButton.Checked = (format == "DXF");
			else				dxfRadioButton.Visible = false;

			encodeUnicodeCheckBox.Checked = encodeUnicode;

			if (allowPdfExport) {
				pdfRadioButton.Checked = (format == "PDF");

				exportLinksCheckBox.Checked = exportLinks;
				overrideColorCheckBox.Checked = overrideLinkColor;
				linkColorControl.color = linkColor;
			} else {
				pdfRadioButton.Visible = false;
				linksGroupBox.Visible = false;
				exportLinksCheckBox.Visible = false;
				linkColorControl.Visible = false;
			}

			// hide link options if this feature is not available
			if (! SharedResources._f24ff_( SharedResources._f24f9_.ExportPDFLinks) ) {
				linksGroupBox.Visible = false;
				exportLinksCheckBox.Visible = false;
				linkColorControl.Visible = false;
			}

			// Sizes are derived before the radio buttons are checked, because checking them fires
			// events that rely on consistent values.
			UpdateSizes();
			scaleRadioButton.Checked = setScalePercent;
			absPixelRadioButton.Checked = setAbsPixel;
			absMmRadioButton.Checked = setAbsMillimeter;

			scaleTextBox.Text = scale.ToString();
			pixelWidthTextBox.Text = pixelWidth.ToString();
			pixelHeightTextBox.Text = pixelHeight.ToString();
			mmWidthTextBox.Text = mmWidth.ToString();
			mmHeightTextBox.Text = mmHeight.ToString();
			resolutionTextBox.Text = res.ToString();
			if (colorDepth > 16)				colorDepthComboBox.SelectedIndex = 0;			// 24 bpp (24 bit)
			else if (colorDepth > 8)			colorDepthComboBox.SelectedIndex = 1;			// 16 bpp (16 bit)
			else if (colorDepth > 4)			colorDepthComboBox.SelectedIndex = 2;			//  8 bpp (256 color)
			else if (colorDepth > 1)			colorDepthComboBox.SelectedIndex = 3;			//  4 bpp (16 color)
			else							colorDepthComboBox.SelectedIndex =4;			//  1 bpp (2 color, monochrome)

			// From here on, text changes recompute the dependent sizes.
			inputReady = true;		// allow local calculations (events introduced on checking radiobuttons

			// populate circuit lists if available
			bool project_export = false;
			if (prj != null && prj.ProjectTree != null) {
				project_export = prj.locked;

				if (prj.print_collection == null)	// for safety reasons only
					prj.print_collection = new System.Collections.Generic.List<GalriVia.FTCircuit._cef_>(prj.ProjectTree.AllCircuits.Count);

				foreach (GalriVia.FTCircuit c in prj.ProjectTree) {
					// Circuits with _f2009_ set are left out of the list.
					if (c._f2009_ == false)
						circuitListBox.Items.Add(new GalriVia.FTCircuit._cef_(c, null), (prj.print_collection != null && IsInPrintCollection(prj.print_collection, c, -1)) );
				}
			} else {
				exportProjectCheckBox.Enabled = false;	// disable project export option
			}
			if (circ != null) {
				circuitListBox.Enabled = project_export;
				// Checking the box fires its handler, which reads the list's enabled state, so the
				// order of these two lines matters.
				exportProjectCheckBox.Checked = project_export;	// must be set after listbox.Enabled
			} else if (exportProjectCheckBox.Enabled) {
				exportProjectCheckBox.Checked = true;
				// Without a single circuit only project export is possible, so the option is fixed
				// on.
				exportProjectCheckBox.Enabled = false;				// fix a project export
			}

			invertSelectionButton.Enabled = exportProjectCheckBox.Checked;
			selectAllButton.Enabled = exportProjectCheckBox.Checked;

			previewTimer = new System.Windows.Forms.Timer();
			previewTimer.Tick += new System.EventHandler(previewTimer_Tick);
			// The short interval lets the dialog paint first and run the preview on the UI thread
			// just after.
			previewTimer.Interval = 10;

			CheckValidity();			// check validity
			PreviewRequest = true;		// preview
		}

		public void previewTimer_Tick( object state, System.EventArgs EventArgs )
		{
			if (PreviewRequest) {
				PreviewRequest = false;
				pictureBox1.Image = CreatePreviewBitmap( null );
			}
		}

		// ensure consistent settings when preview bitmap is created showing a different drawing
		public void UpdateSizes(int w, int h)
		{
			refWidth = w;
			refHeight = h;
			UpdateSizes();
		}

		// make all size ratios consistent with settings
		public void UpdateSizes()
		{
			if (setAbsMillimeter) {				// Size in millimeters, calculate pixel size and scaling factor
				// Width is the master value: height is rederived from the drawing's reference
				// aspect, then scale and pixels follow. Example: refWidth 1000, refHeight 500,
				// mmWidth 200 gives mmHeight 100. All the int products here divide as integers
				// before the +0.5, so the rounding term only matters where a double (25.4) enters.
				if (aspect) mmHeight = (int)(mmWidth * refHeight / refWidth + 0.5);
				// Scale is a percentage with refWidth taken as hundredths of an inch. Example:
				// mmWidth 254, refWidth 1000 gives 254*10000/25.4/1000 = 100 %.
				scale = (int)(mmWidth * 10000 / 25.4 / refWidth + 0.5);
				pixelWidth = (int)(mmWidth * res / 25.4 + 0.5);
				pixelHeight = (int)(mmHeight * res / 25.4 + 0.5);
			} else if (setAbsPixel) {			// Size in pixels, calculate mm size and scaling factor
				// Integer arithmetic: pixelWidth*refHeight/refWidth truncates before +0.5 is
				// added, so the result is floored, not rounded.
				if (aspect) pixelHeight = (int)(pixelWidth * refHeight / refWidth + 0.5);
				// Integer division throughout; example pixelWidth 3000, res 300, refWidth 1000
				// gives 3000*10000/300/1000 = 100 %.
				scale = (int)(pixelWidth * 10000 / res / refWidth + 0.5);
				mmWidth = (int)(pixelWidth * 25.4 / res + 0.5);
				mmHeight = (int)(pixelHeight* 25.4 / res + 0.5);
			} else {						// Size in scale %, calculate pixel and mm size
				// Any state with neither absolute mode set is treated as percent mode and the flag
				// is forced on.
				setScalePercent = true;
				// scale*res*refWidth is computed in int before dividing, so large scale,
				// resolution and drawing sizes can overflow; example 100 % at 300 dpi with
				// refWidth 1000 gives 3000 pixels.
				pixelWidth = (int)(scale * res * refWidth / 10000 + 0.5);
				pixelHeight = (int)(scale * res * refHeight / 10000 + 0.5);
				mmWidth = (int)(scale * 25.4 * refWidth / 10000.0 + 0.5);
				mmHeight = (int)(scale * 25.4 * refHeight / 10000.0 + 0.5);
			}
		}

		// selection of different export file formats
		void formatRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			// JPG, GIF, WMF, DXF and PDF take a fixed colour depth: 8 bit for GIF, 24 bit for the
			// others.
			if (!wmfRadioButton.Checked && !jpgRadioButton.Checked && !dxfRadioButton.Checked && !gifRadioButton.Checked && !pdfRadioButton.Checked)	// jpg allowed 24 bit only	
				colorDepthComboBox.Enabled = true;
			else {
				colorDepthComboBox.Enabled = false;
				if (gifRadioButton.Checked)		// GIF supports 8 bit only
					colorDepthComboBox.SelectedIndex = 2;
				else
					colorDepthComboBox.SelectedIndex = 0;
			}
			resolutionTextBox.Enabled = !dxfRadioButton.Checked;
			// Unicode encoding only applies to DXF export.
			encodeUnicodeCheckBox.Enabled = dxfRadioButton.Checked;
			
			CheckValidity();
		}
		// recalculate sizes after editing contents of height in pixels (only maintain aspect ratio methods)
		void UpdateHeightsFromWidths(object sender, System.EventArgs e)	// -UNUSED-
		{
			if (GetValues()) {
				pixelHeight = (int)(pixelWidth * refHeight / refWidth + 0.5);
				pixelHeightTextBox.Text = pixelHeight.ToString();
				mmHeight = (int)(mmWidth * refHeight / refWidth + 0.5);
				mmHeightTextBox.Text = mmHeight.ToString();
			}
		}

		// recalculate other sizes by dependency of the selected ratio, and display with integer rounding only
		// ratio percent
		void scaleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (scaleRadioButton.Checked && GetValues()) {			// check values by GetValues() required if text is changed subsequently with (AspectRatio && checked)
				pixelWidth = (int)(scale * res * refWidth / 10000 + 0.5);
				pixelWidthTextBox.Text = pixelWidth.ToString();
				mmWidth = (int)(scale * 25.4 * refWidth / 10000.0 + 0.5);
				mmWidthTextBox.Text = mmWidth.ToString();
				pixelHeight = (int)(scale * res * refHeight / 10000 + 0.5);
				pixelHeightTextBox.Text = pixelHeight.ToString();
				mmHeight = (int)(scale * 25.4 * refHeight / 10000.0 + 0.5);
				mmHeightTextBox.Text = mmHeight.ToString();
			}
		}
		// ratio image pixel
		void pixelWidthTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (absPixelRadioButton.Checked && GetValues()) {
				// Only the box being typed in drives its partner; the programmatic update of the
				// other box then finds it unfocused and does not bounce back.
				if (aspect && pixelWidthTextBox.Focused) {
					pixelHeight = (int)(pixelWidth * refHeight / refWidth + 0.5);
					pixelHeightTextBox.Text = pixelHeight.ToString();
				}
				scale = (int)(pixelWidth * 10000 / res / refWidth + 0.5);
				scaleTextBox.Text = scale.ToString();
				mmWidth = (int)( pixelWidth * 25.4 / res + 0.5);
				mmWidthTextBox.Text = mmWidth.ToString();
			}
		}
		void pixelHeightTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (absPixelRadioButton.Checked && GetValues()) {
				if (aspect && pixelHeightTextBox.Focused) {
					pixelWidth = (int)(pixelHeight * refWidth / refHeight + 0.5);
					pixelWidthTextBox.Text = pixelWidth.ToString();
				}
				mmHeight = (int)( pixelHeight * 25.4 / res + 0.5);
				mmHeightTextBox.Text = mmHeight.ToString();
			}
		}
		// ratio drawing mm
		void mmWidthTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (absMmRadioButton.Checked && GetValues()) {
				if (aspect && mmWidthTextBox.Focused) {
					mmHeight = (int)(mmWidth * refHeight / refWidth + 0.5);
					mmHeightTextBox.Text = mmHeight.ToString();
				}
				scale = (int)(mmWidth * 10000 / 25.4 / refWidth + 0.5);
				scaleTextBox.Text = scale.ToString();
				pixelWidth = (int)(mmWidth * res / 25.4 + 0.5);
				pixelWidthTextBox.Text = pixelWidth.ToString();
			}
		}
		void mmHeightTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (absMmRadioButton.Checked && GetValues()) {
				if (aspect && mmHeightTextBox.Focused) {
					mmWidth = (int)(mmHeight * refWidth / refHeight + 0.5);
					mmWidthTextBox.Text = mmWidth.ToString();
				}
				pixelHeight = (int)( mmHeight * res / 25.4 + 0.5);
				pixelHeightTextBox.Text = pixelHeight.ToString();
			}
		}

		// resolution
		void resolutionTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Only user edits recompute sizes; setting the text during Load does not.
			if (resolutionTextBox.Focused && GetValues()) {		// according to the size radiobutton
				if (setAbsPixel) {
					scale = (int)(pixelWidth * 10000 / res / refWidth + 0.5);
					scaleTextBox.Text = scale.ToString();
					mmWidth = (int)( pixelWidth * 25.4 / res + 0.5);
					mmWidthTextBox.Text = mmWidth.ToString();
					mmHeight = (int)( pixelHeight * 25.4 / res + 0.5);
					mmHeightTextBox.Text = mmHeight.ToString();
				} else if (setScalePercent) {
					pixelWidth = (int)(scale * res * refWidth / 10000 + 0.5);
					pixelWidthTextBox.Text = pixelWidth.ToString();
					pixelHeight = (int)(scale * res * refHeight / 10000 + 0.5);
					pixelHeightTextBox.Text = pixelHeight.ToString();
				} else {
					pixelWidth = (int)( mmWidth * res / 25.4 + 0.5);
					pixelWidthTextBox.Text = pixelWidth.ToString();
					pixelHeight = (int)( mmHeight * res / 25.4 + 0.5);
					pixelHeightTextBox.Text = pixelHeight.ToString();
				}
			}
		}
		// color depth
		void colorDepthComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (colorDepthComboBox.SelectedIndex == 0) colorDepth = 24;			// 24 bpp (24 bit)
			else if (colorDepthComboBox.SelectedIndex == 1) colorDepth = 16;	// 16 bpp (16 bit)
			else if (colorDepthComboBox.SelectedIndex == 2) colorDepth = 8;		//  8 bpp (256 color)
			else if (colorDepthComboBox.SelectedIndex == 3) colorDepth = 4;		//  4 bpp (16 color)
			else if (colorDepthComboBox.SelectedIndex == 4) colorDepth = 1;		//  1 bpp (2 color, monochrome)
		}
		// selector for size scale, pixel and drawing
		void sizeMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (scaleRadioButton.Checked) {
				pixelHeightTextBox.Enabled = pixelWidthTextBox.Enabled = mmWidthTextBox.Enabled = mmHeightTextBox.Enabled = false;
				scaleTextBox.Enabled = true;
			} else if (absPixelRadioButton.Checked) {
				scaleTextBox.Enabled = mmWidthTextBox.Enabled = mmHeightTextBox.Enabled = false;
				pixelHeightTextBox.Enabled = pixelWidthTextBox.Enabled = true;
			} else if (absMmRadioButton.Checked) {
				scaleTextBox.Enabled = pixelHeightTextBox.Enabled = pixelWidthTextBox.Enabled = false;
				mmWidthTextBox.Enabled = mmHeightTextBox.Enabled = true;
			}
		}

		#endregion

		#region help buttons

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			SharedResources.OpenHelp(this, "dialog-export-circ");
		}

		private void helpButton_HelpRequested(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the standard help handling so only the dialog's own help page
			// opens.
			e.Cancel = true;
			buttonHelp_Click(sender, new EventArgs());
		}

		#endregion

		#region preview functions

		private void ExportCircuitDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try {
				ClearPreviewCache();
			}
			catch {
			}
		}
		private void exportLinksCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (exportLinksCheckBox.Checked) {
				overrideColorCheckBox.Enabled = true;
				linkColorControl.Enabled = overrideColorCheckBox.Checked;
			} else {
				overrideColorCheckBox.Enabled = linkColorControl.Enabled = false;
			}
		}

		private void overrideColorCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			linkColorControl.Enabled = overrideColorCheckBox.Checked;
		}

		private System.Drawing.Bitmap CreatePreviewBitmap( System.ComponentModel.BackgroundWorker worker )
		{
			// The whole cache is dropped at once rather than evicting single entries; bitmaps
			// handed to pictureBox1 from the cache are disposed with it.
			if (previewCache.Count > 100) ClearPreviewCache();	// if number of circuit bitmaps exceeds 100, discard all circuit bitmaps

			try {
				GalriVia.FTCircuit circuit;
				long boxId;
				circuit = circ;
				boxId = logoBoxId;
				if (exportProjectCheckBox.Checked) {
					if (circuitListBox.SelectedIndex >= 0) {
						circuit = ((GalriVia.FTCircuit._cef_)circuitListBox.SelectedItem).circ;
						boxId = (((GalriVia.FTCircuit._cef_)circuitListBox.SelectedItem)._f2a6_);
					} else circuit = null;
				}
				if (circuit != null) {
					// Cache key is circuit ID XOR box ID, so different (circuit, box) pairs can
					// map to the same key and share a bitmap.
					if ( previewCache.ContainsKey( circuit.ID ^ boxId ) == true ) {
						return previewCache[ circuit.ID ^ boxId ].bitmap;
					} else {
						int w = pictureBox1.Width;
						int h = pictureBox1.Height;
						// Preview is always rendered at the picture box size with 24 bit depth,
						// independent of the export settings, so one cache entry serves every size
						// and format choice.
						System.Drawing.Bitmap bmp = circuit.GetBitmap( 
							null, w, h, boxId, 0.0, false, 24,
							null );								// do not invoke the ProgressWindow
						PreviewEntry s;
						s.bitmap = bmp;
						previewCache[ circuit.ID ^ boxId ] = s;
						return bmp;
					}
				}
			}
			catch {
				;
			}
			return null;
		}
		#endregion
	}
}
