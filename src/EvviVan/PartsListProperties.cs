using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Resources;
using System.Globalization;

using GalriVia;

namespace EvviVan
{
    public partial class PartsListProperties : System.Windows.Forms.Form
    {
	    private System.Windows.Forms.CheckedListBox circuitsCheckedList;
	    private GalriVia.FTCircuit._c100_ partsListData ;
        public System.Windows.Forms.Button ButtonCancel;
	    private GalriVia.FTCircuit ref_circ;
	    private GalriVia.FTProject prj;
	    private GalriVia.FTComponent partsListComponent;
        public System.Windows.Forms.Button ButtonOK;
	    public System.Windows.Forms.RadioButton radioButtonThisCircuitOnly;
	    public System.Windows.Forms.RadioButton radioButtonAllProjectFiles;
	    public System.Windows.Forms.RadioButton radioButtonSelectedFiles;
	    private System.Windows.Forms.TabControl tabControl;
	    private System.Windows.Forms.TabPage tabPageCircuitFiles;
	    private System.Windows.Forms.TabPage tabPageAttributes;
	    private System.Windows.Forms.TabPage tabPagePrintOptions;
	    private System.Windows.Forms.CheckedListBox attributesList;
	    public System.Windows.Forms.RadioButton radioButtonSelectedAttributes;
	    private PartsListCtrl.PartsListControl partsListRenderer;
	    public System.Windows.Forms.RadioButton radioButtonAllAttributes;
	    private System.Windows.Forms.TextBox textBoxCellSpacing;
	    private System.Windows.Forms.Label label2;
	    private System.Windows.Forms.TextBox textBoxLineSpacing;
	    private System.Windows.Forms.Label label1;
	    private System.Windows.Forms.Button buttonFont;
	    private System.Windows.Forms.CheckBox checkBoxDrawLattice;
	    private LineCtrls.ColorPicker latticeColorCtrl;
	    private System.Windows.Forms.GroupBox groupBoxLattice;
	    private System.Windows.Forms.Label label3;
	    private System.Windows.Forms.GroupBox groupBox1;
	    private System.Windows.Forms.CheckBox checkBoxRepeatHeader;
	    private System.Windows.Forms.Label labelPercent2;
	    private System.Windows.Forms.Label labelPercent1;
	    private System.Windows.Forms.FontDialog fontDialog;
	    private System.Windows.Forms.Button buttonColor;
	    private System.Windows.Forms.ColorDialog colorDialog;
	    private System.Windows.Forms.PictureBox PreviewBox;

	    public System.Drawing.FontStyle font_style;
	    public string[] report_title ;
	    public bool align_right ;
	    public bool align_bottom ;

	    private System.Windows.Forms.Button buttonInvertSelection;
	    private System.Windows.Forms.Button buttonSelectAll;
	    public System.Windows.Forms.RadioButton radioButtonAccumulated;
	    public System.Windows.Forms.RadioButton radioButtonSinglePosition;
        public List<long> circuitIds;
        public List<string> circuitFileNames;
        public List<string> listedAttributes;
	    public System.Windows.Forms.Button buttonHelp;
	    public System.Windows.Forms.CheckBox checkBoxSortAsNumber;
	    private System.Windows.Forms.GroupBox groupBoxPageHeader;
	    public System.Windows.Forms.TextBox textBoxPageHeader;
	    public System.Windows.Forms.CheckBox checkBoxAdoptDescription;
	    private System.Windows.Forms.TabPage tabPageDrawing ;
	    private System.Windows.Forms.GroupBox groupBoxScale;
	    private System.Windows.Forms.Label labelY;
	    private System.Windows.Forms.Label labelX;
	    private System.Windows.Forms.TextBox textBoxScaleX;
	    private System.Windows.Forms.TextBox textBoxScaleY;
	    private System.Windows.Forms.Label labelDegrees;
	    private System.Windows.Forms.Label labelRotation;
	    private System.Windows.Forms.TextBox textBoxRotation;
	    private System.Windows.Forms.GroupBox groupBoxAnchor;
	    private System.Windows.Forms.GroupBox groupBoxVertical;
	    private System.Windows.Forms.RadioButton radioButtonTop;
	    private System.Windows.Forms.RadioButton radioButtonBottom;
	    private System.Windows.Forms.GroupBox groupBoxHorizontal;
	    private System.Windows.Forms.RadioButton radioButtonRight;
	    private System.Windows.Forms.RadioButton radioButtonLeft;
	    private System.Windows.Forms.Button buttonReset;
	    private GroupBox groupBoxColumnHeader;
	    private LineCtrls.ColorPicker headerColorCtrl;
	    private System.Windows.Forms.Label labelBackgroundColor;
	    private ComboBox comboBoxLayer;
	    private Label labelLayer;
	    private bool loading = true;
	    public string font_name = "Arial";
	    public double font_size = 10;
	    public double line_spacing = 1;
	    public double cell_spacing = 1;
	    public System.Drawing.Color lattice_color = Color.Black;
	    public System.Drawing.Color header_bg_color = Color.LightGray;
	    public System.Drawing.Color font_color = Color.Black;
	    public bool repeat_header = true;
        public double scale_x = 1;
        public double scale_y = 1;
        public int layer = 1;
        private List<TabPage> removedPages = new List<TabPage>();
        TabPage tabPageLanguage;
        CheckBox checkBoxInheritLanguage;
        ComboBox comboBoxLanguage;
        Label labelLanguage;
	    GroupBox groupBoxNote;
	    public string language;
	    bool error = false;
	    private System.Windows.Forms.Label labelNote;
        System.Windows.Forms.CheckBox checkBoxUserAttribsOverride;
	    private NumericUpDown numericUpDownLinesPerPage;
	    private CheckBox checkBoxLinesPerPage;
	    public int lines_per_page;
	    public double rotation = 0;
        private string lang;
        private System.ComponentModel.IContainer components = null;

        private GalriVia.DkiDatabase.LanguageEntry[] languages = null;

        public enum StartTab { TabPages, ListedAttributes, PrintOptions, DrawingProperties }
        StartTab selectedTab = StartTab.TabPages;

	    public bool user_attribs_override_catalog_data
	    {
		    get => partsListData.user_attribs_override_catalog_data;
	    }

	    void RemoveTabPage(System.Windows.Forms.TabPage page)
	    {
		    if (tabControl.TabPages.Contains(page))
		    {
			    tabControl.TabPages.Remove(page);
			    if (!removedPages.Contains(page)) removedPages.Add(page);
		    }
	    }

        public PartsListProperties(GalriVia.FTCircuit._c100_ dpl, GalriVia.FTCircuit circuit, 
            GalriVia.FTComponent pl_obj, GalriVia.FTProject project, 
            PartsListCtrl.PartsListControl plf, GalriVia.DkiDatabase.LanguageEntry[] dlangs, StartTab selected_tab)
        {
			InitializeComponent();
			SharedResources.TranslateControls(this);
			SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(buttonHelp_Cancel));
			partsListData = dpl;
            ref_circ = circuit;
			prj = project;
            partsListRenderer = plf;
            partsListComponent = pl_obj;
            if(partsListComponent != null) layer = partsListComponent.GraphProps.layer;
            lang = ref_circ._f212a_(prj);
            languages = dlangs;

            selectedTab = selected_tab;
		}

        /// <summary>
        /// Rebuilds the attribute choices from the fixed keys plus the attributes found in the
        /// included circuits. It returns while loading is true, because radio buttons set during
        /// Load raise CheckedChanged before the circuit list is filled. Stored selections come
        /// first and stay checked, and the rest follow checked only under "all attributes".
        /// </summary>
        public void PopulateAttributeList()
        {
            if (loading) return;
            attributesList.SuspendLayout();
            attributesList.Items.Clear();
            // circuitIds is refilled from the checked circuits on every call, so it follows the
            // current file choice.
            circuitIds = new List<long>(circuitsCheckedList.CheckedItems.Count);
            foreach (FTCircuit nCirc in circuitsCheckedList.CheckedItems) circuitIds.Add(nCirc.ID);
            ArrayList list = new ArrayList();
            list.Add(FTConst._f2f83_);
            list.Add(FTConst._f2f73_);
            list.Add(FTConst._f2f74_);
            Hashtable hashtable = new Hashtable();
            if (!radioButtonThisCircuitOnly.Checked)
            {
                if (prj != null && prj.ProjectTree != null)
                {
                    foreach (FTCircuit circuit in prj.ProjectTree)
                        if (circuitIds.Contains(circuit.ID))
                        {
                            FTCircuit._s10_[] rllist = circuit._f210a_._f2087_;
                            if (rllist != null)
                            {
                                foreach (FTCircuit._s10_ t in rllist)
                                    if (t._f91c_ != null)
                                    {
                                        if (!list.Contains(t._f91c_)) list.Add(t._f91c_);
                                    }
                                    else if (!list.Contains(t.text) && !hashtable.ContainsKey(t.text)) list.Add(t.text);
                            }
                        }
                }
            }
            else
            {
                FTCircuit._s10_[] rllist = ref_circ._f210a_._f2087_;
                if (rllist != null)
                {
                    foreach (FTCircuit._s10_ t in rllist)
                        if (t._f91c_ != null)
                        {
                            if (!list.Contains(t._f91c_)) list.Add(t._f91c_);
                        }
                        else if (!list.Contains(t.text) && !hashtable.ContainsKey(t.text)) list.Add(t.text);
                }
            }
            // The fixed entries go at the ends: one is appended, and two are inserted at the
            // front, the second insert landing before the first.
            list.Add(FTConst._f2f72_);
            list.Insert(0,FTConst._f2f75_);
            list.Insert(0,FTConst._f2f7c_);
            // Tracks the keys already added, so no entry is listed twice when it is both stored
            // and found.
            Dictionary<string, bool> dico = new Dictionary<string, bool>();
            if (partsListData._f20e1_() > 0)
            {
                foreach (string str in partsListData.SelectedAttributes)
                    if (list.Contains(str) && !dico.ContainsKey(str))
                    {
                        attributesList.Items.Add(new AttributeItem(str, lang), true);
                        dico[str] = true;
                        // With the override option on, the translated form of the key is also
                        // marked as added, so an entry with that text is not listed again.
                        if (partsListData.user_attribs_override_catalog_data)
                            dico[SharedResources.TranslateTo(str, lang)] = true;
                    }
            }
            foreach (string str in list)
                if (!partsListData._f20e3_(str, lang) && !dico.ContainsKey(str))
                {
                    attributesList.Items.Add(new AttributeItem(str, lang), radioButtonAllAttributes.Checked);
                    dico[str] = true;
                    if (partsListData.user_attribs_override_catalog_data)
                        dico[SharedResources.TranslateTo(str, lang)] = true;
                }
            attributesList.ResumeLayout();
        }

        /// <summary>
        /// Fills the layer box with layers 1 to 255, where list index equals layer minus one;
        /// ButtonOK_Click relies on that mapping. Empty layer slots on the circuit get a new layer
        /// object, so this changes ref_circ.
        /// </summary>
        void PopulateLayerList()
        {
            if (partsListComponent != null)
            {
                comboBoxLayer.SuspendLayout();
                comboBoxLayer.Items.Clear();
                for (int i = 1; i < 256; i++)
                {
                    if (ref_circ.Layers[i] == null) ref_circ.Layers[i] = new GalriVia.FTCircuit.DrawingLayer();
                    string s = ref_circ.Layers[i].description != null ? ref_circ.Layers[i].description : "";
                    comboBoxLayer.Items.Add(i.ToString() + " " + s);
                }
                int n = partsListComponent.GraphProps.layer;
                // A stored layer outside 0 to 255 falls back to 1.
                if (n < 0 || n > 255) n = 1;
                // Layer 0 gives index -1, which leaves the box with no selection.
                comboBoxLayer.SelectedIndex = n - 1;
                comboBoxLayer.ResumeLayout();
            }
            else
            {
                // Without a placed component there is no layer to choose, so the control is
                // hidden.
                comboBoxLayer.Visible = labelLayer.Visible = false;
            }
        }

	    /// <summary>
	    /// Copies the stored settings into the controls. loading stays true until the radio buttons
	    /// and the circuit list are set, and only then is the attribute list built.
	    /// </summary>
	    private void PartsListProperties_Load(object sender, System.EventArgs e)
	    {
		  circuitsCheckedList.SuspendLayout();

		    radioButtonAllProjectFiles.Checked = partsListData.CircuitSelection == GalriVia.FTCircuit._c100_.CircuitSelectionType.AllCircuits;
		    radioButtonSelectedFiles.Checked = partsListData.CircuitSelection == GalriVia.FTCircuit._c100_.CircuitSelectionType.SelectedCircuits;
		    radioButtonThisCircuitOnly.Checked = partsListData.CircuitSelection == GalriVia.FTCircuit._c100_.CircuitSelectionType.CurrentCircuit;

		    // Files can only be chosen when ref_circ belongs to the project's circuit collection;
		    // otherwise only this circuit is available.
		    if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
		    {
			    foreach (FTCircuit circuit in prj.ProjectTree)
				    if (!circuit._f2009_) 
					    circuitsCheckedList.Items.Add(circuit,
						    radioButtonAllProjectFiles.Checked || partsListData._f20a1_(circuit, prj));
		    }
		    else
		    {
		    	radioButtonThisCircuitOnly.Checked = true;
			    radioButtonAllProjectFiles.Enabled = radioButtonSelectedFiles.Enabled = false;
		    }

		    circuitsCheckedList.Enabled = radioButtonSelectedFiles.Checked;
		    circuitsCheckedList.ResumeLayout();

		    radioButtonAllAttributes.Checked = partsListData._f20d8_ == GalriVia.FTCircuit._c100_._f20d7_._ea3_;
            radioButtonSelectedAttributes.Checked = partsListData._f20d8_ == GalriVia.FTCircuit._c100_._f20d7_.ListSelectedAttribs;
            checkBoxUserAttribsOverride.Checked = partsListData.user_attribs_override_catalog_data;

		    loading = false;
            PopulateAttributeList();
            PopulateLayerList();

            fontDialog.Font = SharedResources._f25ba_(null, font_name, font_size, font_style);
            // Spacing factors are shown as whole percent: 1.25 shows as "125". The value is
            // rounded to the nearest whole percent.
            textBoxLineSpacing.Text = String.Format("{0:D}", (int)Math.Round(line_spacing * 100));
            textBoxCellSpacing.Text = String.Format("{0:D}", (int)Math.Round(cell_spacing * 100));

            // Transparent stands for no lattice, so any other colour ticks the box.
            if (lattice_color != Color.Transparent)
            {
				checkBoxDrawLattice.Checked = true;
                latticeColorCtrl.color = lattice_color;
            }
            latticeColorCtrl.Enabled = checkBoxDrawLattice.Checked;
			
		    latticeColorCtrl.ColorCallBack = new LineCtrls.ColorCallBackDelegate(this.LatticeColorChanged);
            headerColorCtrl.color = header_bg_color;
            headerColorCtrl.ColorCallBack = new LineCtrls.ColorCallBackDelegate(this.HeaderColorChanged);

            // With a placed component the language tab and page header are removed and the
            // lines-per-page controls move into the space left by the repeat-header box. Without
            // one, the drawing tab is removed. ButtonOK_Click and drawingTextBox_TextChanged test
            // which tab remains.
            if (partsListComponent != null)
            {
                RemoveTabPage(tabPageLanguage);
				tabPagePrintOptions.Text = SharedResources.TransProg("~TabPartsListAppearance");
                groupBoxPageHeader.Visible = false;
                checkBoxRepeatHeader.Visible = false;
                // Shifts both lines-per-page controls left by the same offset, so they keep their
                // spacing.
                int n = checkBoxLinesPerPage.Left - checkBoxRepeatHeader.Left;
                checkBoxLinesPerPage.Left = checkBoxRepeatHeader.Left;
                numericUpDownLinesPerPage.Left -= n;
                numericUpDownLinesPerPage.Value = partsListData._f1b18_;
                if (partsListData._f1b18_ > 0) checkBoxLinesPerPage.Checked = true;
                numericUpDownLinesPerPage.Enabled = checkBoxLinesPerPage.Checked;
                checkBoxLinesPerPage.Visible = numericUpDownLinesPerPage.Visible = true;
                radioButtonLeft.Checked = !partsListData._f517_;
                radioButtonRight.Checked = partsListData._f517_;
                radioButtonTop.Checked = !partsListData._f518_;
                radioButtonBottom.Checked = partsListData._f518_;
                // Scale and rotation use en-US formatting so they parse back the same way in
                // ButtonOK_Click.
                textBoxScaleX.Text = String.Format((IFormatProvider)numberFormat, "{0:G}", partsListComponent.GraphProps._f0_);
                textBoxScaleY.Text = String.Format((IFormatProvider)numberFormat, "{0:G}", partsListComponent.GraphProps._f1_);
                textBoxRotation.Text = String.Format((IFormatProvider)numberFormat, "{0:G}", partsListComponent.GraphProps.rotation);
            }
            else
            {
                RemoveTabPage(tabPageDrawing);
                checkBoxRepeatHeader.Checked = repeat_header;
                textBoxPageHeader.Enabled = !checkBoxAdoptDescription.Checked;
                checkBoxLinesPerPage.Visible = numericUpDownLinesPerPage.Visible = false;
                if (languages != null)
                    foreach (GalriVia.DkiDatabase.LanguageEntry langTitleRec in languages)
                    {
                        GalriVia.DkiDatabase.LanguageEntry langTitleRec0 = new GalriVia.DkiDatabase.LanguageEntry();
                        langTitleRec0.ident = langTitleRec.ident;
                        langTitleRec0._f1fc4_ = langTitleRec._f1fc4_;
                        langTitleRec0._f1fc5_ = SharedResources.TranslateTo(langTitleRec._f1fc4_, langTitleRec.ident);
                        comboBoxLanguage.Items.Add(langTitleRec0);
                        if (lang == langTitleRec0.ident) comboBoxLanguage.SelectedItem = langTitleRec0;
                    }
                // A null language on the circuit means it is inherited.
                if(ref_circ._f110c_ == null)
                {
                    checkBoxInheritLanguage.Checked = true;
                    comboBoxLanguage.Enabled = false;
                }
            }
            // Only tabs that were not removed can be selected at start.
            try
            {
                if (selectedTab == StartTab.ListedAttributes && tabControl.TabPages.Contains(tabPageAttributes)) tabControl.SelectedTab = tabPageAttributes;
                if (selectedTab == StartTab.PrintOptions && tabControl.TabPages.Contains(tabPagePrintOptions)) tabControl.SelectedTab = tabPagePrintOptions;
            }
            catch{ }
	    }


	    /// <summary>
	    /// Shared handler for both the file and the attribute radio groups. Leaving "selected" mode
	    /// forces every item checked (for "all") or unchecked, so the checked items always match
	    /// the mode.
	    /// </summary>
	    private void radioButton_CheckedChanged(object sender, System.EventArgs e)
	    {
		    circuitsCheckedList.Enabled = radioButtonSelectedFiles.Checked;

		    if (! radioButtonSelectedFiles.Checked)
		    {
			    bool value = radioButtonAllProjectFiles.Checked;
			    for (int i = 0; i < circuitsCheckedList.Items.Count; ++i) 
				    circuitsCheckedList.SetItemChecked(i, value);
		    }
		    PopulateAttributeList();
		
		    attributesList.Enabled = radioButtonSelectedAttributes.Checked;
		    if (! radioButtonSelectedAttributes.Checked)
		    {
			    bool value = radioButtonAllAttributes.Checked;
			    for (int i = 0; i < attributesList.Items.Count; ++i) 
				    attributesList.SetItemChecked(i, value);
		    }
	    }


	    private void buttonSelectAll_Click(object sender, System.EventArgs e)
	    {
		    radioButtonSelectedAttributes.Checked = true;
		    for (int i = 0; i < attributesList.Items.Count; ++i) 
			    attributesList.SetItemChecked(i, true);
	    }

	    private void buttonInvertSelection_Click(object sender, System.EventArgs e)
	    {
		    radioButtonSelectedAttributes.Checked = true;
		    for (int i = 0; i < attributesList.Items.Count; ++i) 
			    attributesList.SetItemChecked(i, ! attributesList.CheckedIndices.Contains(i));
	    }

	    /// <summary>
	    /// Copies the control values back into public fields for the caller. Each parse has its own
	    /// try, so bad input in one group leaves those fields at their earlier values and does not
	    /// stop the rest.
	    /// </summary>
	    private void ButtonOK_Click(object sender, System.EventArgs e)
	    {
            partsListData.user_attribs_override_catalog_data = checkBoxUserAttribsOverride.Checked;

		    if (radioButtonSelectedFiles.Checked)
		    {
			    circuitIds = new List<long>(circuitsCheckedList.CheckedItems.Count);
                circuitFileNames = new List<string>(circuitsCheckedList.CheckedItems.Count);
			    foreach (FTCircuit circuit in circuitsCheckedList.CheckedItems)
			    {
				    circuitIds.Add(circuit.ID);
                    // The file name comes from the project where there is one, otherwise from the
                    // reference circuit.
                    if(prj!=null && prj.ProjectTree != null) circuitFileNames.Add(prj.ProjectTree._f3279_(circuit));
                    else circuitFileNames.Add(ref_circ._f2105_);
			    }
		    }
		    listedAttributes = new List<string>(attributesList.CheckedItems.Count);
		    foreach (AttributeItem item in attributesList.CheckedItems)
			    listedAttributes.Add(item.str);

            try
            {
                // Percent becomes a factor: "150" gives 1.5. A result of 10 or more in magnitude
                // is ignored.
                double f = double.Parse(textBoxLineSpacing.Text) / 100;
                if (Math.Abs(f) < 10) line_spacing = f;
                double r = double.Parse(textBoxCellSpacing.Text) / 100;
                if (Math.Abs(r) < 10) cell_spacing = r;
            }
            catch { }

		    if (checkBoxDrawLattice.Checked)
				lattice_color = latticeColorCtrl.color;
		    else
				lattice_color = Color.Transparent;

			header_bg_color = headerColorCtrl.color;
			repeat_header = checkBoxRepeatHeader.Checked;
		    // A null report_title means the description is used as the header.
		    report_title = checkBoxAdoptDescription.Checked ? null : textBoxPageHeader.Lines;

            try
            {
                if(partsListComponent != null)
                    if(checkBoxLinesPerPage.Checked) lines_per_page = (int)numericUpDownLinesPerPage.Value; else lines_per_page = 0;
            }
            catch { }

            try
            {
                if (tabControl.TabPages.Contains(tabPageDrawing))
                {
                    align_right = radioButtonRight.Checked;
                    align_bottom = radioButtonBottom.Checked;
                    // Commas become points before parsing with en-US format, so "1,5" reads as
                    // 1.5.
                    scale_x = Double.Parse(textBoxScaleX.Text.Replace(',', '.'),
                        (IFormatProvider)numberFormat);
                    scale_y = Double.Parse(textBoxScaleY.Text.Replace(',', '.'),
                        (IFormatProvider)numberFormat);
                    rotation = Double.Parse(textBoxRotation.Text.Replace(',', '.'),
                        (IFormatProvider)numberFormat);
                }
            }
			catch {}

            // Index plus one gives the layer. If the box is hidden with no items, this gives 0.
            layer = comboBoxLayer.SelectedIndex + 1;

            if (tabControl.TabPages.Contains(tabPageLanguage))
            {
                language = ref_circ._f110c_;
                if (checkBoxInheritLanguage.Checked)
                {
                    // Inherit is saved as a null language. The early return is safe only because
                    // this is the last step.
                    language = null;
                    return;
                }
                if(comboBoxLanguage.SelectedItem != null && comboBoxLanguage.SelectedItem is GalriVia.DkiDatabase.LanguageEntry)
                {
                    language = ((GalriVia.DkiDatabase.LanguageEntry)comboBoxLanguage.SelectedItem).ident;
                }
            }
	    }

	    private void buttonFont_Click(object sender, System.EventArgs e)
	    {
		    try
		    {
			    DialogResult rezult = fontDialog.ShowDialog(this);
			    if (rezult == DialogResult.OK)
			    {
				    font_name = fontDialog.Font.Name;
				    font_size = fontDialog.Font.Size;
				    font_style = fontDialog.Font.Style;
				    UpdatePreview();
			    }
		    }
		    catch {}
	    }

	    private void checkBoxDrawLattice_CheckedChanged(object sender, System.EventArgs e)
	    {
		    latticeColorCtrl.Enabled = checkBoxDrawLattice.Checked;
            UpdatePreview();
	    }

	    private void buttonColor_Click(object sender, System.EventArgs e)
	    {
		    try
		    {
			    if (colorDialog.ShowDialog(this) == DialogResult.OK)
			    {
				    font_color = colorDialog.Color;
				    UpdatePreview();
			    }
		    }
		    catch {}
	    }

	    /// <summary>
	    /// Draws the preview by setting the dialog's pending values on the shared parts list data,
	    /// rendering into a bitmap, then restoring every saved field. The data object is the
	    /// caller's, so a field set here but left out of the restore would leak unconfirmed edits
	    /// even on Cancel. Keep the save, set and restore lists in step.
	    /// </summary>
	    private void UpdatePreview()
	    {
		    System.Drawing.Graphics graphics = PreviewBox.CreateGraphics();

		    try
		    {
			    int Xst = 0, Yst = 0;

			    int w = PreviewBox.ClientRectangle.Width;
			    Rectangle r = PreviewBox.ClientRectangle;
			    var bitmap = new Bitmap(w, r.Height);
			    Graphics gr = Graphics.FromImage(bitmap);
			    gr.Clear(Color.FromKnownColor(KnownColor.Window));

			    string fN = partsListData.font_name;
			    double fS = partsListData._fadd_;
			    FontStyle fSt = partsListData._fade_;
			    Color fClr = partsListData._fadf_;
			    double lfCoef = partsListData._f1b12_;
			    double csCoef = partsListData._f1b13_;
			    Color ltClr = partsListData._f1b14_;
				Color clBgClr = partsListData.header_bg_color;
			    bool dhl = partsListData._f1b16_;
			    bool accumulated = partsListData._f20de_;
			    string[] rptTtl = partsListData._f1b17_;

			    partsListData.font_name = font_name;
			    partsListData._fadd_ = font_size;
			    partsListData._fade_ = font_style;
			    partsListData._fadf_ = font_color;
			    partsListData._f1b12_ = line_spacing;
			    partsListData._f1b13_ = cell_spacing;
			    // The lattice colour is only applied while the box is ticked; Transparent means no
			    // lattice.
			    partsListData._f1b14_ = checkBoxDrawLattice.Checked ? lattice_color : Color.Transparent;
				partsListData.header_bg_color = header_bg_color;
			    partsListData._f1b16_ = repeat_header;
			    // A null title means the circuit description is used for the page header.
			    partsListData._f1b17_ = checkBoxAdoptDescription.Checked ? null : report_title;
			    partsListData._f20de_ = radioButtonAccumulated.Checked;

			    // The renderer draws from the origin into the whole preview rectangle at scale 1;
			    // Xst and Yst start at zero for each call.
			    partsListRenderer.DrawPage(partsListData, ref_circ._f2105_, 
				    gr, ref Xst, ref Yst, PreviewBox.ClientRectangle, 1, false);

			    partsListData.font_name = fN;
			    partsListData._fadd_ = fS;
			    partsListData._fade_ = fSt;
			    partsListData._fadf_ = fClr;
			    partsListData._f1b12_ = lfCoef;
			    partsListData._f1b13_ = csCoef;
			    partsListData._f1b14_ = ltClr;
			    partsListData.header_bg_color = clBgClr;
			    partsListData._f1b16_ = dhl;
			    partsListData._f1b17_ = rptTtl;
			    partsListData._f20de_ = accumulated;
			
			    gr.Dispose();

			    PreviewBox.Image = bitmap;
		    }
		    catch {}

		    graphics.Dispose();
	    }
		
		public void LatticeColorChanged(Color color)
		{
			lattice_color = color;
			UpdatePreview();
		}

		public void HeaderColorChanged(Color color)
		{
			header_bg_color = color;
			UpdatePreview();
		}


	    /// <summary>
	    /// Bad or out-of-range input keeps the last valid spacing, but the preview still redraws.
	    /// </summary>
	    private void textBoxLineSpacing_TextChanged(object sender, System.EventArgs e)
	    {
		    try
		    {
			    double f = double.Parse(textBoxLineSpacing.Text) / 100;
			    if (Math.Abs(f) < 10) line_spacing = f;
		    }
		    catch {};
		    UpdatePreview();
	    }

	    private void textBoxCellSpacing_TextChanged(object sender, System.EventArgs e)
	    {
		    try
		    {
			    double r = double.Parse(textBoxCellSpacing.Text) / 100;
			    if (Math.Abs(r) < 10) cell_spacing = r;
		    }
		    catch {};
		    UpdatePreview();
	    }

	    private void checkBoxRepeatHeader_CheckedChanged(object sender, System.EventArgs e)
	    {
		    UpdatePreview();
	    }

	    private void textBoxPageHeader_TextChanged(object sender, System.EventArgs e)
	    {
		    report_title = textBoxPageHeader.Lines;
		    UpdatePreview();
	    }

	    private void buttonHelp_Click(object sender, System.EventArgs e)
	    {
			SharedResources.OpenHelp(this, "dialog-partslist-props");
	    }
		
	    /// <summary>
	    /// The replaced help button cancels its default action and opens the dialog's help page.
	    /// </summary>
	    private void buttonHelp_Cancel(object sender, CancelEventArgs e)
	    {
		    e.Cancel = true;
		    buttonHelp_Click(sender, new EventArgs());
	    }

	    private void radioButtonAccumulated_CheckedChanged(object sender, System.EventArgs e)
	    {
	    	if (tabControl.SelectedTab == tabPagePrintOptions) UpdatePreview();
	    }

	    private void radioButtonSinglePosition_CheckedChanged(object sender, System.EventArgs e)
	    {
		    if (tabControl.SelectedTab == tabPagePrintOptions) UpdatePreview();
	    }

	    /// <summary>
	    /// Enter must add a new line in the multiline header, so the accept button is cleared while
	    /// it has focus.
	    /// </summary>
	    private void textBoxPageHeader_Enter(object sender, System.EventArgs e)
	    {
		    this.AcceptButton = null;
	    }

	    private void textBoxPageHeader_Leave(object sender, System.EventArgs e)
	    {
		    this.AcceptButton = ButtonOK;
	    }

	    private void checkBoxAdoptDescription_CheckedChanged(object sender, System.EventArgs e)
	    {
		    if (partsListComponent == null)
		    {
		    	textBoxPageHeader.Enabled = ! checkBoxAdoptDescription.Checked;
			    if (! checkBoxAdoptDescription.Checked) report_title = textBoxPageHeader.Lines;
			    UpdatePreview();
		    }
	    }

	    private void buttonReset_Click(object sender, System.EventArgs e)
	    {
		    this.textBoxScaleX.Text = "1";
		    this.textBoxScaleY.Text = "1";
		    this.textBoxRotation.Text = "0";
		    this.radioButtonLeft.Checked = true;
		    this.radioButtonTop.Checked = true;
	    }

	    /// <summary>
	    /// Scale must lie between 0.01 and 100 in magnitude, and rotation at most 360 degrees.
	    /// Empty text counts as 0, which passes for rotation but not for scale. Failures turn the
	    /// text red and set error.
	    /// </summary>
	    private void ValidateTextBox(TextBox textBox)
	    {
		    try
		    {
                    double k = textBox.Text.Length < 1 ? 0 :
                        Double.Parse(textBox.Text.Replace(',', '.'),
                        (IFormatProvider)numberFormat);
			    if (textBox == this.textBoxScaleX || textBox == this.textBoxScaleY)
			    {
				    if (Math.Abs(k) < 0.01 || Math.Abs(k) > 100)
				    {
					    textBox.ForeColor = Color.Red;
					    error = true;
					    return;
				    }
			    }
			    else 
                    if (textBox == this.textBoxRotation && Math.Abs(k) > 360)
				    {
					    textBox.ForeColor = Color.Red;
					    error = true;
					    return;
				    }
                textBox.ForeColor = Control.DefaultForeColor;
		    }
		    catch
		    {
			    textBox.ForeColor = Color.Red;
			    error = true;
		    }
	    }

	    /// <summary>
	    /// error is reset and all three boxes checked on each edit, so OK is enabled only when
	    /// every value is valid.
	    /// </summary>
	    private void drawingTextBox_TextChanged(System.Object sender, System.EventArgs e)
	    {
            if (partsListComponent != null && tabControl.TabPages.Contains(tabPageDrawing))
            {
                error = false;
                this.ValidateTextBox(this.textBoxScaleX);
                this.ValidateTextBox(this.textBoxScaleY);
                this.ValidateTextBox(this.textBoxRotation);
                ButtonOK.Enabled = ! error;
            }
	    }

        /// <summary>
        /// Finds the effective language by clearing the circuit language for a moment when inherit
        /// is ticked, then puts it back. The combo then shows the inherited language. "ENUS" is
        /// used when there is no circuit.
        /// </summary>
        private void checkBoxInheritLanguage_CheckedChanged(System.Object sender, EventArgs e)
        {
            if (tabControl.TabPages.Contains(tabPageLanguage))
            {
                string lang = "ENUS";
                if (ref_circ != null)
                {
                    string circuitLanguage = ref_circ._f110c_;
                    if (checkBoxInheritLanguage.Checked) ref_circ._f110c_ = null;
                    lang = ref_circ._f212a_(prj);
                    ref_circ._f110c_ = circuitLanguage;
                }
                foreach (GalriVia.DkiDatabase.LanguageEntry langTitleRec in comboBoxLanguage.Items)
                {
                    if (langTitleRec.ident == lang)
                    {
                        comboBoxLanguage.SelectedItem = langTitleRec;
                        break;
                    }
                }
               comboBoxLanguage.Enabled = ! checkBoxInheritLanguage.Checked;
            }

        }

        private void checkBoxLinesPerPage_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownLinesPerPage.Enabled = checkBoxLinesPerPage.Checked;
        }

        /// <summary>
        /// A count of 0 turns the limit off, which matches lines_per_page being 0 when unticked.
        /// </summary>
        private void numericUpDownLinesPerPage_ValueChanged(object sender, EventArgs e)
        {
            checkBoxLinesPerPage.Checked = numericUpDownLinesPerPage.Value > 0;
        }

	    /// <summary>
	    /// Removed tab pages are not owned by the tab control, so they would not be disposed with
	    /// the form. Pages still shown are dropped from the list first, then the rest are disposed
	    /// here.
	    /// </summary>
	    private void PartsListProperties_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
	    {
		    foreach(TabPage t in tabControl.TabPages)
			    if(removedPages.Contains(t)) removedPages.Remove(t);
		    foreach(TabPage t in removedPages) t.Dispose();
	    }
		
		/// <summary>
		/// Writes straight to the shared data, because PopulateAttributeList reads the flag from
		/// there.
		/// </summary>
		private void checkBoxUserAttribsOverride_CheckedChanged(object sender, System.EventArgs e)
		{
			partsListData.user_attribs_override_catalog_data = checkBoxUserAttribsOverride.Checked;
			PopulateAttributeList();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }


	private void InitializeComponent()
	{
            this.circuitsCheckedList = new System.Windows.Forms.CheckedListBox();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.radioButtonThisCircuitOnly = new System.Windows.Forms.RadioButton();
            this.radioButtonAllProjectFiles = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectedFiles = new System.Windows.Forms.RadioButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageCircuitFiles = new System.Windows.Forms.TabPage();
            this.tabPageAttributes = new System.Windows.Forms.TabPage();
            this.buttonInvertSelection = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.radioButtonSelectedAttributes = new System.Windows.Forms.RadioButton();
            this.radioButtonAllAttributes = new System.Windows.Forms.RadioButton();
            this.attributesList = new System.Windows.Forms.CheckedListBox();
            this.tabPagePrintOptions = new System.Windows.Forms.TabPage();
            this.checkBoxLinesPerPage = new System.Windows.Forms.CheckBox();
            this.numericUpDownLinesPerPage = new System.Windows.Forms.NumericUpDown();
            this.groupBoxColumnHeader = new System.Windows.Forms.GroupBox();
            this.headerColorCtrl = new LineCtrls.ColorPicker();
            this.labelBackgroundColor = new System.Windows.Forms.Label();
            this.groupBoxPageHeader = new System.Windows.Forms.GroupBox();
            this.checkBoxAdoptDescription = new System.Windows.Forms.CheckBox();
            this.textBoxPageHeader = new System.Windows.Forms.TextBox();
            this.PreviewBox = new System.Windows.Forms.PictureBox();
            this.buttonColor = new System.Windows.Forms.Button();
            this.checkBoxRepeatHeader = new System.Windows.Forms.CheckBox();
            this.groupBoxLattice = new System.Windows.Forms.GroupBox();
            this.checkBoxDrawLattice = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.latticeColorCtrl = new LineCtrls.ColorPicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelPercent2 = new System.Windows.Forms.Label();
            this.labelPercent1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLineSpacing = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCellSpacing = new System.Windows.Forms.TextBox();
            this.buttonFont = new System.Windows.Forms.Button();
            this.tabPageDrawing = new System.Windows.Forms.TabPage();
            this.buttonReset = new System.Windows.Forms.Button();
            this.groupBoxAnchor = new System.Windows.Forms.GroupBox();
            this.groupBoxVertical = new System.Windows.Forms.GroupBox();
            this.radioButtonTop = new System.Windows.Forms.RadioButton();
            this.radioButtonBottom = new System.Windows.Forms.RadioButton();
            this.groupBoxHorizontal = new System.Windows.Forms.GroupBox();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.groupBoxScale = new System.Windows.Forms.GroupBox();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.textBoxScaleX = new System.Windows.Forms.TextBox();
            this.textBoxScaleY = new System.Windows.Forms.TextBox();
            this.labelDegrees = new System.Windows.Forms.Label();
            this.labelRotation = new System.Windows.Forms.Label();
            this.textBoxRotation = new System.Windows.Forms.TextBox();
            this.tabPageLanguage = new System.Windows.Forms.TabPage();
            this.groupBoxNote = new System.Windows.Forms.GroupBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.checkBoxInheritLanguage = new System.Windows.Forms.CheckBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.radioButtonAccumulated = new System.Windows.Forms.RadioButton();
            this.radioButtonSinglePosition = new System.Windows.Forms.RadioButton();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.checkBoxSortAsNumber = new System.Windows.Forms.CheckBox();
            this.comboBoxLayer = new System.Windows.Forms.ComboBox();
            this.labelLayer = new System.Windows.Forms.Label();
            this.checkBoxUserAttribsOverride = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.tabPageCircuitFiles.SuspendLayout();
            this.tabPageAttributes.SuspendLayout();
            this.tabPagePrintOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLinesPerPage)).BeginInit();
            this.groupBoxColumnHeader.SuspendLayout();
            this.groupBoxPageHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).BeginInit();
            this.groupBoxLattice.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageDrawing.SuspendLayout();
            this.groupBoxAnchor.SuspendLayout();
            this.groupBoxVertical.SuspendLayout();
            this.groupBoxHorizontal.SuspendLayout();
            this.groupBoxScale.SuspendLayout();
            this.tabPageLanguage.SuspendLayout();
            this.groupBoxNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // circuitsCheckedList
            // 
            this.circuitsCheckedList.CheckOnClick = true;
            this.circuitsCheckedList.FormattingEnabled = true;
            this.circuitsCheckedList.Location = new System.Drawing.Point(3, 70);
            this.circuitsCheckedList.Name = "circuitsCheckedList";
            this.circuitsCheckedList.Size = new System.Drawing.Size(572, 259);
            this.circuitsCheckedList.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(442, 429);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(361, 429);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // radioButtonThisCircuitOnly
            // 
            this.radioButtonThisCircuitOnly.AutoSize = true;
            this.radioButtonThisCircuitOnly.Location = new System.Drawing.Point(6, 6);
            this.radioButtonThisCircuitOnly.Name = "radioButtonThisCircuitOnly";
            this.radioButtonThisCircuitOnly.Size = new System.Drawing.Size(246, 17);
            this.radioButtonThisCircuitOnly.TabIndex = 12;
            this.radioButtonThisCircuitOnly.TabStop = true;
            this.radioButtonThisCircuitOnly.Text = "~OptionDoIncludeThisCircuitsComponentsOnly";
            this.radioButtonThisCircuitOnly.UseVisualStyleBackColor = true;
            this.radioButtonThisCircuitOnly.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonAllProjectFiles
            // 
            this.radioButtonAllProjectFiles.AutoSize = true;
            this.radioButtonAllProjectFiles.Location = new System.Drawing.Point(6, 27);
            this.radioButtonAllProjectFiles.Name = "radioButtonAllProjectFiles";
            this.radioButtonAllProjectFiles.Size = new System.Drawing.Size(177, 17);
            this.radioButtonAllProjectFiles.TabIndex = 13;
            this.radioButtonAllProjectFiles.TabStop = true;
            this.radioButtonAllProjectFiles.Text = "~OptionDoIncludeAllProjectFiles";
            this.radioButtonAllProjectFiles.UseVisualStyleBackColor = true;
            this.radioButtonAllProjectFiles.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonSelectedFiles
            // 
            this.radioButtonSelectedFiles.AutoSize = true;
            this.radioButtonSelectedFiles.Location = new System.Drawing.Point(6, 48);
            this.radioButtonSelectedFiles.Name = "radioButtonSelectedFiles";
            this.radioButtonSelectedFiles.Size = new System.Drawing.Size(175, 17);
            this.radioButtonSelectedFiles.TabIndex = 14;
            this.radioButtonSelectedFiles.TabStop = true;
            this.radioButtonSelectedFiles.Text = "~OptionDoIncludeSelectedFiles";
            this.radioButtonSelectedFiles.UseVisualStyleBackColor = true;
            this.radioButtonSelectedFiles.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageCircuitFiles);
            this.tabControl.Controls.Add(this.tabPageAttributes);
            this.tabControl.Controls.Add(this.tabPagePrintOptions);
            this.tabControl.Controls.Add(this.tabPageDrawing);
            this.tabControl.Controls.Add(this.tabPageLanguage);
            this.tabControl.Location = new System.Drawing.Point(12, 62);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(586, 361);
            this.tabControl.TabIndex = 15;
            // 
            // tabPageCircuitFiles
            // 
            this.tabPageCircuitFiles.Controls.Add(this.radioButtonThisCircuitOnly);
            this.tabPageCircuitFiles.Controls.Add(this.radioButtonSelectedFiles);
            this.tabPageCircuitFiles.Controls.Add(this.circuitsCheckedList);
            this.tabPageCircuitFiles.Controls.Add(this.radioButtonAllProjectFiles);
            this.tabPageCircuitFiles.Location = new System.Drawing.Point(4, 22);
            this.tabPageCircuitFiles.Name = "tabPageCircuitFiles";
            this.tabPageCircuitFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCircuitFiles.Size = new System.Drawing.Size(578, 335);
            this.tabPageCircuitFiles.TabIndex = 0;
            this.tabPageCircuitFiles.Text = "~TabIncludedCircuitFiles";
            this.tabPageCircuitFiles.UseVisualStyleBackColor = true;
            // 
            // tabPageAttributes
            // 
            this.tabPageAttributes.Controls.Add(this.checkBoxUserAttribsOverride);
            this.tabPageAttributes.Controls.Add(this.buttonInvertSelection);
            this.tabPageAttributes.Controls.Add(this.buttonSelectAll);
            this.tabPageAttributes.Controls.Add(this.radioButtonSelectedAttributes);
            this.tabPageAttributes.Controls.Add(this.radioButtonAllAttributes);
            this.tabPageAttributes.Controls.Add(this.attributesList);
            this.tabPageAttributes.Location = new System.Drawing.Point(4, 22);
            this.tabPageAttributes.Name = "tabPageAttributes";
            this.tabPageAttributes.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAttributes.Size = new System.Drawing.Size(578, 335);
            this.tabPageAttributes.TabIndex = 1;
            this.tabPageAttributes.Text = "~TabListedAttributes";
            this.tabPageAttributes.UseVisualStyleBackColor = true;
            // 
            // buttonInvertSelection
            // 
            this.buttonInvertSelection.Location = new System.Drawing.Point(429, 23);
            this.buttonInvertSelection.Name = "buttonInvertSelection";
            this.buttonInvertSelection.Size = new System.Drawing.Size(143, 23);
            this.buttonInvertSelection.TabIndex = 19;
            this.buttonInvertSelection.Text = "~ButtonInvertSelection";
            this.buttonInvertSelection.UseVisualStyleBackColor = true;
            this.buttonInvertSelection.Click += new System.EventHandler(this.buttonInvertSelection_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(280, 23);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(143, 23);
            this.buttonSelectAll.TabIndex = 18;
            this.buttonSelectAll.Text = "~ButtonSelectAll";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // radioButtonSelectedAttributes
            // 
            this.radioButtonSelectedAttributes.AutoSize = true;
            this.radioButtonSelectedAttributes.Location = new System.Drawing.Point(6, 29);
            this.radioButtonSelectedAttributes.Name = "radioButtonSelectedAttributes";
            this.radioButtonSelectedAttributes.Size = new System.Drawing.Size(179, 17);
            this.radioButtonSelectedAttributes.TabIndex = 17;
            this.radioButtonSelectedAttributes.TabStop = true;
            this.radioButtonSelectedAttributes.Text = "~OptionDoListSelectedAttributes";
            this.radioButtonSelectedAttributes.UseVisualStyleBackColor = true;
            this.radioButtonSelectedAttributes.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonAllAttributes
            // 
            this.radioButtonAllAttributes.AutoSize = true;
            this.radioButtonAllAttributes.Location = new System.Drawing.Point(6, 6);
            this.radioButtonAllAttributes.Name = "radioButtonAllAttributes";
            this.radioButtonAllAttributes.Size = new System.Drawing.Size(148, 17);
            this.radioButtonAllAttributes.TabIndex = 16;
            this.radioButtonAllAttributes.TabStop = true;
            this.radioButtonAllAttributes.Text = "~OptionDoListAllAttributes";
            this.radioButtonAllAttributes.UseVisualStyleBackColor = true;
            this.radioButtonAllAttributes.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // attributesList
            // 
            this.attributesList.CheckOnClick = true;
            this.attributesList.FormattingEnabled = true;
            this.attributesList.Location = new System.Drawing.Point(3, 55);
            this.attributesList.Name = "attributesList";
            this.attributesList.Size = new System.Drawing.Size(572, 244);
            this.attributesList.TabIndex = 0;
            // 
            // tabPagePrintOptions
            // 
            this.tabPagePrintOptions.Controls.Add(this.checkBoxLinesPerPage);
            this.tabPagePrintOptions.Controls.Add(this.numericUpDownLinesPerPage);
            this.tabPagePrintOptions.Controls.Add(this.groupBoxColumnHeader);
            this.tabPagePrintOptions.Controls.Add(this.groupBoxPageHeader);
            this.tabPagePrintOptions.Controls.Add(this.PreviewBox);
            this.tabPagePrintOptions.Controls.Add(this.buttonColor);
            this.tabPagePrintOptions.Controls.Add(this.checkBoxRepeatHeader);
            this.tabPagePrintOptions.Controls.Add(this.groupBoxLattice);
            this.tabPagePrintOptions.Controls.Add(this.groupBox1);
            this.tabPagePrintOptions.Controls.Add(this.buttonFont);
            this.tabPagePrintOptions.Location = new System.Drawing.Point(4, 22);
            this.tabPagePrintOptions.Name = "tabPagePrintOptions";
            this.tabPagePrintOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePrintOptions.Size = new System.Drawing.Size(578, 335);
            this.tabPagePrintOptions.TabIndex = 2;
            this.tabPagePrintOptions.Text = "~TabPrintOptions";
            this.tabPagePrintOptions.UseVisualStyleBackColor = true;
            // 
            // checkBoxLinesPerPage
            // 
            this.checkBoxLinesPerPage.AutoSize = true;
            this.checkBoxLinesPerPage.Location = new System.Drawing.Point(290, 222);
            this.checkBoxLinesPerPage.Name = "checkBoxLinesPerPage";
            this.checkBoxLinesPerPage.Size = new System.Drawing.Size(130, 17);
            this.checkBoxLinesPerPage.TabIndex = 20;
            this.checkBoxLinesPerPage.Text = "~OptionLinesPerPage";
            this.checkBoxLinesPerPage.UseVisualStyleBackColor = true;
            this.checkBoxLinesPerPage.Visible = false;
            this.checkBoxLinesPerPage.CheckedChanged += new System.EventHandler(this.checkBoxLinesPerPage_CheckedChanged);
            // 
            // numericUpDownLinesPerPage
            // 
            this.numericUpDownLinesPerPage.Location = new System.Drawing.Point(461, 221);
            this.numericUpDownLinesPerPage.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownLinesPerPage.Name = "numericUpDownLinesPerPage";
            this.numericUpDownLinesPerPage.Size = new System.Drawing.Size(69, 20);
            this.numericUpDownLinesPerPage.TabIndex = 19;
            this.numericUpDownLinesPerPage.Visible = false;
            this.numericUpDownLinesPerPage.ValueChanged += new System.EventHandler(this.numericUpDownLinesPerPage_ValueChanged);
            // 
            // groupBoxColumnHeader
            // 
            this.groupBoxColumnHeader.Controls.Add(this.headerColorCtrl);
            this.groupBoxColumnHeader.Controls.Add(this.labelBackgroundColor);
            this.groupBoxColumnHeader.Location = new System.Drawing.Point(11, 78);
            this.groupBoxColumnHeader.Name = "groupBoxColumnHeader";
            this.groupBoxColumnHeader.Size = new System.Drawing.Size(259, 44);
            this.groupBoxColumnHeader.TabIndex = 1;
            this.groupBoxColumnHeader.TabStop = false;
            this.groupBoxColumnHeader.Text = "~LabelColumnHeader";
            // 
            // headerColorCtrl
            // 
            this.headerColorCtrl.color = System.Drawing.Color.Black;
            this.headerColorCtrl.Location = new System.Drawing.Point(129, 17);
            this.headerColorCtrl.Name = "headerColorCtrl";
            this.headerColorCtrl.Size = new System.Drawing.Size(124, 21);
            this.headerColorCtrl.TabIndex = 1;
            // 
            // labelBackgroundColor
            // 
            this.labelBackgroundColor.AutoSize = true;
            this.labelBackgroundColor.Location = new System.Drawing.Point(14, 21);
            this.labelBackgroundColor.Name = "labelBackgroundColor";
            this.labelBackgroundColor.Size = new System.Drawing.Size(122, 13);
            this.labelBackgroundColor.TabIndex = 0;
            this.labelBackgroundColor.Text = "~LabelBackgroundColor";
            // 
            // groupBoxPageHeader
            // 
            this.groupBoxPageHeader.Controls.Add(this.checkBoxAdoptDescription);
            this.groupBoxPageHeader.Controls.Add(this.textBoxPageHeader);
            this.groupBoxPageHeader.Location = new System.Drawing.Point(11, 203);
            this.groupBoxPageHeader.Name = "groupBoxPageHeader";
            this.groupBoxPageHeader.Size = new System.Drawing.Size(259, 104);
            this.groupBoxPageHeader.TabIndex = 3;
            this.groupBoxPageHeader.TabStop = false;
            this.groupBoxPageHeader.Text = "~LabelPageHeader";
            // 
            // checkBoxAdoptDescription
            // 
            this.checkBoxAdoptDescription.AutoSize = true;
            this.checkBoxAdoptDescription.Location = new System.Drawing.Point(17, 84);
            this.checkBoxAdoptDescription.Name = "checkBoxAdoptDescription";
            this.checkBoxAdoptDescription.Size = new System.Drawing.Size(145, 17);
            this.checkBoxAdoptDescription.TabIndex = 1;
            this.checkBoxAdoptDescription.Text = "~OptionAdoptDescription";
            this.checkBoxAdoptDescription.UseVisualStyleBackColor = true;
            this.checkBoxAdoptDescription.CheckedChanged += new System.EventHandler(this.checkBoxAdoptDescription_CheckedChanged);
            // 
            // textBoxPageHeader
            // 
            this.textBoxPageHeader.Location = new System.Drawing.Point(6, 19);
            this.textBoxPageHeader.Multiline = true;
            this.textBoxPageHeader.Name = "textBoxPageHeader";
            this.textBoxPageHeader.Size = new System.Drawing.Size(247, 59);
            this.textBoxPageHeader.TabIndex = 0;
            this.textBoxPageHeader.TextChanged += new System.EventHandler(this.textBoxPageHeader_TextChanged);
            this.textBoxPageHeader.Enter += new System.EventHandler(this.textBoxPageHeader_Enter);
            this.textBoxPageHeader.Leave += new System.EventHandler(this.textBoxPageHeader_Leave);
            // 
            // PreviewBox
            // 
            this.PreviewBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PreviewBox.Location = new System.Drawing.Point(279, 35);
            this.PreviewBox.Name = "PreviewBox";
            this.PreviewBox.Size = new System.Drawing.Size(293, 294);
            this.PreviewBox.TabIndex = 17;
            this.PreviewBox.TabStop = false;
            // 
            // buttonColor
            // 
            this.buttonColor.Location = new System.Drawing.Point(396, 6);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(111, 23);
            this.buttonColor.TabIndex = 6;
            this.buttonColor.Text = "~ButtonColor";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // checkBoxRepeatHeader
            // 
            this.checkBoxRepeatHeader.AutoSize = true;
            this.checkBoxRepeatHeader.Location = new System.Drawing.Point(17, 313);
            this.checkBoxRepeatHeader.Name = "checkBoxRepeatHeader";
            this.checkBoxRepeatHeader.Size = new System.Drawing.Size(233, 17);
            this.checkBoxRepeatHeader.TabIndex = 4;
            this.checkBoxRepeatHeader.Text = "~OptionRepeatColumnHeaderOnEachPage";
            this.checkBoxRepeatHeader.UseVisualStyleBackColor = true;
            this.checkBoxRepeatHeader.CheckedChanged += new System.EventHandler(this.checkBoxRepeatHeader_CheckedChanged);
            // 
            // groupBoxLattice
            // 
            this.groupBoxLattice.Controls.Add(this.checkBoxDrawLattice);
            this.groupBoxLattice.Controls.Add(this.label3);
            this.groupBoxLattice.Controls.Add(this.latticeColorCtrl);
            this.groupBoxLattice.Location = new System.Drawing.Point(11, 128);
            this.groupBoxLattice.Name = "groupBoxLattice";
            this.groupBoxLattice.Size = new System.Drawing.Size(259, 69);
            this.groupBoxLattice.TabIndex = 2;
            this.groupBoxLattice.TabStop = false;
            this.groupBoxLattice.Text = "~LabelTableLattice";
            // 
            // checkBoxDrawLattice
            // 
            this.checkBoxDrawLattice.AutoSize = true;
            this.checkBoxDrawLattice.Location = new System.Drawing.Point(17, 19);
            this.checkBoxDrawLattice.Name = "checkBoxDrawLattice";
            this.checkBoxDrawLattice.Size = new System.Drawing.Size(135, 17);
            this.checkBoxDrawLattice.TabIndex = 0;
            this.checkBoxDrawLattice.Text = "~OptionDoDrawLattice";
            this.checkBoxDrawLattice.UseVisualStyleBackColor = true;
            this.checkBoxDrawLattice.CheckedChanged += new System.EventHandler(this.checkBoxDrawLattice_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "~LabelColor";
            // 
            // latticeColorCtrl
            // 
            this.latticeColorCtrl.color = System.Drawing.Color.Black;
            this.latticeColorCtrl.Location = new System.Drawing.Point(129, 42);
            this.latticeColorCtrl.Name = "latticeColorCtrl";
            this.latticeColorCtrl.Size = new System.Drawing.Size(124, 21);
            this.latticeColorCtrl.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelPercent2);
            this.groupBox1.Controls.Add(this.labelPercent1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxLineSpacing);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxCellSpacing);
            this.groupBox1.Location = new System.Drawing.Point(11, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(259, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~LabelLineandCellSpacing";
            // 
            // labelPercent2
            // 
            this.labelPercent2.AutoSize = true;
            this.labelPercent2.Location = new System.Drawing.Point(223, 42);
            this.labelPercent2.Name = "labelPercent2";
            this.labelPercent2.Size = new System.Drawing.Size(15, 13);
            this.labelPercent2.TabIndex = 5;
            this.labelPercent2.Text = "%";
            // 
            // labelPercent1
            // 
            this.labelPercent1.AutoSize = true;
            this.labelPercent1.Location = new System.Drawing.Point(223, 16);
            this.labelPercent1.Name = "labelPercent1";
            this.labelPercent1.Size = new System.Drawing.Size(15, 13);
            this.labelPercent1.TabIndex = 2;
            this.labelPercent1.Text = "%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~LabelAdditionalTableLineSpacing";
            // 
            // textBoxLineSpacing
            // 
            this.textBoxLineSpacing.Location = new System.Drawing.Point(176, 13);
            this.textBoxLineSpacing.Name = "textBoxLineSpacing";
            this.textBoxLineSpacing.Size = new System.Drawing.Size(41, 20);
            this.textBoxLineSpacing.TabIndex = 1;
            this.textBoxLineSpacing.TextChanged += new System.EventHandler(this.textBoxLineSpacing_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "~AdditionalTableCellSpacing";
            // 
            // textBoxCellSpacing
            // 
            this.textBoxCellSpacing.Location = new System.Drawing.Point(176, 39);
            this.textBoxCellSpacing.Name = "textBoxCellSpacing";
            this.textBoxCellSpacing.Size = new System.Drawing.Size(41, 20);
            this.textBoxCellSpacing.TabIndex = 4;
            this.textBoxCellSpacing.TextChanged += new System.EventHandler(this.textBoxCellSpacing_TextChanged);
            // 
            // buttonFont
            // 
            this.buttonFont.Location = new System.Drawing.Point(279, 6);
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Size = new System.Drawing.Size(111, 23);
            this.buttonFont.TabIndex = 5;
            this.buttonFont.Text = "~ButtonFont";
            this.buttonFont.UseVisualStyleBackColor = true;
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // tabPageDrawing
            // 
            this.tabPageDrawing.Controls.Add(this.buttonReset);
            this.tabPageDrawing.Controls.Add(this.groupBoxAnchor);
            this.tabPageDrawing.Controls.Add(this.groupBoxScale);
            this.tabPageDrawing.Controls.Add(this.labelDegrees);
            this.tabPageDrawing.Controls.Add(this.labelRotation);
            this.tabPageDrawing.Controls.Add(this.textBoxRotation);
            this.tabPageDrawing.Location = new System.Drawing.Point(4, 22);
            this.tabPageDrawing.Name = "tabPageDrawing";
            this.tabPageDrawing.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDrawing.Size = new System.Drawing.Size(578, 335);
            this.tabPageDrawing.TabIndex = 3;
            this.tabPageDrawing.Text = "~TabDrawingProperties";
            this.tabPageDrawing.UseVisualStyleBackColor = true;
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(454, 306);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(118, 23);
            this.buttonReset.TabIndex = 15;
            this.buttonReset.Text = "~ButtonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // groupBoxAnchor
            // 
            this.groupBoxAnchor.Controls.Add(this.groupBoxVertical);
            this.groupBoxAnchor.Controls.Add(this.groupBoxHorizontal);
            this.groupBoxAnchor.Location = new System.Drawing.Point(6, 6);
            this.groupBoxAnchor.Name = "groupBoxAnchor";
            this.groupBoxAnchor.Size = new System.Drawing.Size(300, 102);
            this.groupBoxAnchor.TabIndex = 0;
            this.groupBoxAnchor.TabStop = false;
            this.groupBoxAnchor.Text = "~LabelAnchorPosition";
            // 
            // groupBoxVertical
            // 
            this.groupBoxVertical.Controls.Add(this.radioButtonTop);
            this.groupBoxVertical.Controls.Add(this.radioButtonBottom);
            this.groupBoxVertical.Location = new System.Drawing.Point(152, 19);
            this.groupBoxVertical.Name = "groupBoxVertical";
            this.groupBoxVertical.Size = new System.Drawing.Size(140, 74);
            this.groupBoxVertical.TabIndex = 1;
            this.groupBoxVertical.TabStop = false;
            this.groupBoxVertical.Text = "~VerticalAlignment";
            // 
            // radioButtonTop
            // 
            this.radioButtonTop.AutoSize = true;
            this.radioButtonTop.Location = new System.Drawing.Point(6, 19);
            this.radioButtonTop.Name = "radioButtonTop";
            this.radioButtonTop.Size = new System.Drawing.Size(97, 17);
            this.radioButtonTop.TabIndex = 0;
            this.radioButtonTop.TabStop = true;
            this.radioButtonTop.Text = "~TopAlignment";
            this.radioButtonTop.UseVisualStyleBackColor = true;
            // 
            // radioButtonBottom
            // 
            this.radioButtonBottom.AutoSize = true;
            this.radioButtonBottom.Location = new System.Drawing.Point(6, 43);
            this.radioButtonBottom.Name = "radioButtonBottom";
            this.radioButtonBottom.Size = new System.Drawing.Size(111, 17);
            this.radioButtonBottom.TabIndex = 1;
            this.radioButtonBottom.TabStop = true;
            this.radioButtonBottom.Text = "~BottomAlignment";
            this.radioButtonBottom.UseVisualStyleBackColor = true;
            // 
            // groupBoxHorizontal
            // 
            this.groupBoxHorizontal.Controls.Add(this.radioButtonRight);
            this.groupBoxHorizontal.Controls.Add(this.radioButtonLeft);
            this.groupBoxHorizontal.Location = new System.Drawing.Point(6, 19);
            this.groupBoxHorizontal.Name = "groupBoxHorizontal";
            this.groupBoxHorizontal.Size = new System.Drawing.Size(140, 74);
            this.groupBoxHorizontal.TabIndex = 0;
            this.groupBoxHorizontal.TabStop = false;
            this.groupBoxHorizontal.Text = "~HorizontalAlignment";
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.AutoSize = true;
            this.radioButtonRight.Location = new System.Drawing.Point(6, 43);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(103, 17);
            this.radioButtonRight.TabIndex = 1;
            this.radioButtonRight.TabStop = true;
            this.radioButtonRight.Text = "~RightAlignment";
            this.radioButtonRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.AutoSize = true;
            this.radioButtonLeft.Location = new System.Drawing.Point(6, 19);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(96, 17);
            this.radioButtonLeft.TabIndex = 0;
            this.radioButtonLeft.TabStop = true;
            this.radioButtonLeft.Text = "~LeftAlignment";
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            // 
            // groupBoxScale
            // 
            this.groupBoxScale.Controls.Add(this.labelY);
            this.groupBoxScale.Controls.Add(this.labelX);
            this.groupBoxScale.Controls.Add(this.textBoxScaleX);
            this.groupBoxScale.Controls.Add(this.textBoxScaleY);
            this.groupBoxScale.Location = new System.Drawing.Point(6, 114);
            this.groupBoxScale.Name = "groupBoxScale";
            this.groupBoxScale.Size = new System.Drawing.Size(300, 46);
            this.groupBoxScale.TabIndex = 1;
            this.groupBoxScale.TabStop = false;
            this.groupBoxScale.Text = "~LabelScale";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(150, 22);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(12, 13);
            this.labelY.TabIndex = 2;
            this.labelY.Text = "y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(4, 22);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(12, 13);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "x";
            // 
            // textBoxScaleX
            // 
            this.textBoxScaleX.Location = new System.Drawing.Point(22, 19);
            this.textBoxScaleX.Name = "textBoxScaleX";
            this.textBoxScaleX.Size = new System.Drawing.Size(87, 20);
            this.textBoxScaleX.TabIndex = 1;
            this.textBoxScaleX.TextChanged += new System.EventHandler(this.drawingTextBox_TextChanged);
            // 
            // textBoxScaleY
            // 
            this.textBoxScaleY.Location = new System.Drawing.Point(168, 19);
            this.textBoxScaleY.Name = "textBoxScaleY";
            this.textBoxScaleY.Size = new System.Drawing.Size(87, 20);
            this.textBoxScaleY.TabIndex = 3;
            this.textBoxScaleY.TextChanged += new System.EventHandler(this.drawingTextBox_TextChanged);
            // 
            // labelDegrees
            // 
            this.labelDegrees.AutoSize = true;
            this.labelDegrees.Location = new System.Drawing.Point(250, 175);
            this.labelDegrees.Name = "labelDegrees";
            this.labelDegrees.Size = new System.Drawing.Size(90, 13);
            this.labelDegrees.TabIndex = 4;
            this.labelDegrees.Text = "~AngularDegrees";
            // 
            // labelRotation
            // 
            this.labelRotation.AutoSize = true;
            this.labelRotation.Location = new System.Drawing.Point(33, 175);
            this.labelRotation.Name = "labelRotation";
            this.labelRotation.Size = new System.Drawing.Size(80, 13);
            this.labelRotation.TabIndex = 2;
            this.labelRotation.Text = "~LabelRotation";
            // 
            // textBoxRotation
            // 
            this.textBoxRotation.Location = new System.Drawing.Point(157, 172);
            this.textBoxRotation.Name = "textBoxRotation";
            this.textBoxRotation.Size = new System.Drawing.Size(87, 20);
            this.textBoxRotation.TabIndex = 3;
            this.textBoxRotation.TextChanged += new System.EventHandler(this.drawingTextBox_TextChanged);
            // 
            // tabPageLanguage
            // 
            this.tabPageLanguage.Controls.Add(this.groupBoxNote);
            this.tabPageLanguage.Controls.Add(this.checkBoxInheritLanguage);
            this.tabPageLanguage.Controls.Add(this.comboBoxLanguage);
            this.tabPageLanguage.Controls.Add(this.labelLanguage);
            this.tabPageLanguage.Location = new System.Drawing.Point(4, 22);
            this.tabPageLanguage.Name = "tabPageLanguage";
            this.tabPageLanguage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLanguage.Size = new System.Drawing.Size(578, 335);
            this.tabPageLanguage.TabIndex = 4;
            this.tabPageLanguage.Text = "~TabOptionsLanguage";
            this.tabPageLanguage.UseVisualStyleBackColor = true;
            // 
            // groupBoxNote
            // 
            this.groupBoxNote.Controls.Add(this.labelNote);
            this.groupBoxNote.Location = new System.Drawing.Point(6, 84);
            this.groupBoxNote.Name = "groupBoxNote";
            this.groupBoxNote.Size = new System.Drawing.Size(385, 141);
            this.groupBoxNote.TabIndex = 34;
            this.groupBoxNote.TabStop = false;
            // 
            // labelNote
            // 
            this.labelNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNote.Location = new System.Drawing.Point(6, 16);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(373, 122);
            this.labelNote.TabIndex = 5;
            this.labelNote.Text = "~NoteChangePartsListLanguage";
            // 
            // checkBoxInheritLanguage
            // 
            this.checkBoxInheritLanguage.AutoSize = true;
            this.checkBoxInheritLanguage.Location = new System.Drawing.Point(6, 22);
            this.checkBoxInheritLanguage.Name = "checkBoxInheritLanguage";
            this.checkBoxInheritLanguage.Size = new System.Drawing.Size(173, 17);
            this.checkBoxInheritLanguage.TabIndex = 33;
            this.checkBoxInheritLanguage.Text = "~OptionInheritFromParentNode";
            this.checkBoxInheritLanguage.UseVisualStyleBackColor = true;
            this.checkBoxInheritLanguage.CheckedChanged += new System.EventHandler(this.checkBoxInheritLanguage_CheckedChanged);
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(97, 57);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(165, 21);
            this.comboBoxLanguage.TabIndex = 32;
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(3, 60);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(88, 13);
            this.labelLanguage.TabIndex = 31;
            this.labelLanguage.Text = "~LabelLanguage";
            // 
            // radioButtonAccumulated
            // 
            this.radioButtonAccumulated.AutoSize = true;
            this.radioButtonAccumulated.Checked = true;
            this.radioButtonAccumulated.Location = new System.Drawing.Point(22, 12);
            this.radioButtonAccumulated.Name = "radioButtonAccumulated";
            this.radioButtonAccumulated.Size = new System.Drawing.Size(165, 17);
            this.radioButtonAccumulated.TabIndex = 0;
            this.radioButtonAccumulated.TabStop = true;
            this.radioButtonAccumulated.Text = "~OptionAccumulatedPartsList";
            this.radioButtonAccumulated.UseVisualStyleBackColor = true;
            this.radioButtonAccumulated.CheckedChanged += new System.EventHandler(this.radioButtonAccumulated_CheckedChanged);
            // 
            // radioButtonSinglePosition
            // 
            this.radioButtonSinglePosition.AutoSize = true;
            this.radioButtonSinglePosition.Location = new System.Drawing.Point(22, 35);
            this.radioButtonSinglePosition.Name = "radioButtonSinglePosition";
            this.radioButtonSinglePosition.Size = new System.Drawing.Size(169, 17);
            this.radioButtonSinglePosition.TabIndex = 2;
            this.radioButtonSinglePosition.TabStop = true;
            this.radioButtonSinglePosition.Text = "~OptionSinglePositionPartsList";
            this.radioButtonSinglePosition.UseVisualStyleBackColor = true;
            this.radioButtonSinglePosition.CheckedChanged += new System.EventHandler(this.radioButtonSinglePosition_CheckedChanged);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(523, 429);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // checkBoxSortAsNumber
            // 
            this.checkBoxSortAsNumber.AutoSize = true;
            this.checkBoxSortAsNumber.Location = new System.Drawing.Point(233, 13);
            this.checkBoxSortAsNumber.Name = "checkBoxSortAsNumber";
            this.checkBoxSortAsNumber.Size = new System.Drawing.Size(132, 17);
            this.checkBoxSortAsNumber.TabIndex = 1;
            this.checkBoxSortAsNumber.Text = "~OptionSortAsNumber";
            this.checkBoxSortAsNumber.UseVisualStyleBackColor = true;
            // 
            // comboBoxLayer
            // 
            this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayer.FormattingEnabled = true;
            this.comboBoxLayer.Location = new System.Drawing.Point(349, 36);
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
            this.comboBoxLayer.TabIndex = 17;
            // 
            // labelLayer
            // 
            this.labelLayer.AutoSize = true;
            this.labelLayer.Location = new System.Drawing.Point(263, 39);
            this.labelLayer.Name = "labelLayer";
            this.labelLayer.Size = new System.Drawing.Size(66, 13);
            this.labelLayer.TabIndex = 16;
            this.labelLayer.Text = "~LabelLayer";
            // 
            // checkBoxUserAttribsOverride
            // 
            this.checkBoxUserAttribsOverride.AutoSize = true;
            this.checkBoxUserAttribsOverride.Location = new System.Drawing.Point(6, 312);
            this.checkBoxUserAttribsOverride.Name = "checkBoxUserAttribsOverride";
            this.checkBoxUserAttribsOverride.Size = new System.Drawing.Size(255, 17);
            this.checkBoxUserAttribsOverride.TabIndex = 20;
            this.checkBoxUserAttribsOverride.Text = "~OptionUserAttributesOverrideCatalogData";
            this.checkBoxUserAttribsOverride.UseVisualStyleBackColor = true;
            this.checkBoxUserAttribsOverride.CheckedChanged += new System.EventHandler(this.checkBoxUserAttribsOverride_CheckedChanged);
            // 
            // PartsListProperties
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(610, 464);
            this.Controls.Add(this.comboBoxLayer);
            this.Controls.Add(this.labelLayer);
            this.Controls.Add(this.checkBoxSortAsNumber);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.radioButtonSinglePosition);
            this.Controls.Add(this.radioButtonAccumulated);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartsListProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitlePartsListProperties";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PartsListProperties_FormClosed);
            this.Load += new System.EventHandler(this.PartsListProperties_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageCircuitFiles.ResumeLayout(false);
            this.tabPageCircuitFiles.PerformLayout();
            this.tabPageAttributes.ResumeLayout(false);
            this.tabPageAttributes.PerformLayout();
            this.tabPagePrintOptions.ResumeLayout(false);
            this.tabPagePrintOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLinesPerPage)).EndInit();
            this.groupBoxColumnHeader.ResumeLayout(false);
            this.groupBoxColumnHeader.PerformLayout();
            this.groupBoxPageHeader.ResumeLayout(false);
            this.groupBoxPageHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).EndInit();
            this.groupBoxLattice.ResumeLayout(false);
            this.groupBoxLattice.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageDrawing.ResumeLayout(false);
            this.tabPageDrawing.PerformLayout();
            this.groupBoxAnchor.ResumeLayout(false);
            this.groupBoxVertical.ResumeLayout(false);
            this.groupBoxVertical.PerformLayout();
            this.groupBoxHorizontal.ResumeLayout(false);
            this.groupBoxHorizontal.PerformLayout();
            this.groupBoxScale.ResumeLayout(false);
            this.groupBoxScale.PerformLayout();
            this.tabPageLanguage.ResumeLayout(false);
            this.tabPageLanguage.PerformLayout();
            this.groupBoxNote.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

	}

	    /** Locale number format */
	    public static NumberFormatInfo numberFormat =
		    (new CultureInfo("en-US", false)).NumberFormat;

	    /// <summary>
	    /// List entry for the attributes box; ToString gives the shown text, and str keeps the raw
	    /// key that ButtonOK_Click copies into listedAttributes.
	    /// </summary>
	    private class AttributeItem
	    {
		    public string str;
		    string language;
		    public override string ToString()
		    {
			    if (str == FTConst._f2f72_)
			    	return SharedResources.TransProg("~OptionFindTargetButton");
			    // Keys starting with "~" are translated in the list's own language; any other
			    // string is shown as a user-defined attribute.
			    if (str.StartsWith("~"))
				    return SharedResources.TranslateTo(str, language);
			    return str + " ("+SharedResources.TransProg("~OptionUserDefinedAttribute")+")";
		    }
		    public AttributeItem(string s, string lang)
		    {
			    str = s;
			    language = lang;
		    }
	    }
    }
}
