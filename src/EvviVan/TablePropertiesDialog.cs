/*
 * Edits the look, placement and data source of one table component in a circuit, and shows a live
 * preview of settings that are not yet applied. The constructor stores the component ID and
 * chooses the title and options from the table type, and Form_Load hides the tab pages that do not
 * apply. Each activation calls _f72_, which copies the stored values into the working fields and
 * the controls. Change handlers update those fields and redraw through UpdatePreview, which edits
 * a clone. ButtonApply_Click writes everything back between circ.Lock and circ.Unlock, records an
 * undo step and reloads through _f72_.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using GalriVia;

namespace EvviVan {
    /// <summary>
    /// Properties dialog for one table component (terminal assignment diagram, cable map, cable
    /// list, tube list or wiring list). The component is looked up by ID each time it is needed, so
    /// the dialog keeps only the ID and closes itself once the lookup returns null.
    /// </summary>
    public class TablePropertiesDialog : Form {
        /// <summary>
        /// Fixed en-US number format so that scale and rotation are always written and read with
        /// '.' as the decimal separator, whatever the user's culture. Apply also turns ',' into '.'
        /// before parsing, so "1,5" and "1.5" both give 1.5.
        /// </summary>
        public static NumberFormatInfo _f3a_ = (new CultureInfo("en-US", false)).NumberFormat;

        /// <summary>
        /// Set once in the constructor and exposed read-only through _f5d_. Nearly every handler
        /// resolves it again through circ._f3e2_ before touching the component.
        /// </summary>
        private long component_id;
        /// <summary>
        /// Owner window. The constructor adds this dialog to OpenDialogs and Form_FormClosed
        /// removes it. It also supplies the shared settings, the name lookups _f1596_ and _f1597_,
        /// and the view refresh.
        /// </summary>
        private EvviVan.ApplicationWindow main_wnd;
        /// <summary>
        /// Circuit that holds the component. It is locked around the edits in _f72_,
        /// ButtonApply_Click and buttonProperties_Click, and it is passed to _f222f_ as the data
        /// source when the preview is drawn.
        /// </summary>
        private GalriVia.FTCircuit circ;
        /// <summary>
        /// Comes from main_wnd.FindOwningProject and may be null. When it is null,
        /// PopulateCircuitList offers only the current-circuit mode and ButtonApply_Click skips
        /// prj.SetChangedFlag.
        /// </summary>
        private GalriVia.FTProject prj;

        /// <summary>
        /// Circuit IDs taken from the checked list, rebuilt by ButtonApply_Click only in
        /// selected-files mode and then passed to SelectedCircuitIds of a cable, tube or wiring
        /// list.
        /// </summary>
        public List<long> _f1b0f_;

        /// <summary>
        /// Read-only view of component_id.
        /// </summary>
        public long _f5d_ {
            get { return component_id; }
        }

        /// <summary>
        /// Layout file name chosen by the compact layout checkbox: a fixed file name while it is
        /// checked, null otherwise. UpdatePreview and ButtonApply_Click copy it into TAD.template
        /// or TD.template. Cable maps and cable lists never receive it.
        /// </summary>
        private string template;

        /// <summary>
        /// Detaches a page from the tab control and remembers it, so it can be disposed when the
        /// form closes. A page already detached is skipped, so it is never added to hidden_pages
        /// twice.
        /// </summary>
        private void HideTabPage(TabPage page) {
            if (tabControl.TabPages.Contains(page)) {
                tabControl.TabPages.Remove(page);
                if (!hidden_pages.Contains(page))
                    hidden_pages.Add(page);
            }
        }

        /// <summary>
        /// Working copies of the table's text and drawing settings. _f72_ fills them from the
        /// component, and the pickers and spacing boxes change them. UpdatePreview copies them into
        /// the preview clone. The initial values here matter only until the first _f72_.
        /// </summary>
        public string font_name = "Arial";
        /// <summary>
        /// Font size taken from fontDialog.Font.Size. Together with font_name and _fade_ it
        /// rebuilds fontDialog.Font in _f72_.
        /// </summary>
        public double _fadd_ = 10.0;
        /// <summary>
        /// Font style flags from fontDialog.Font.Style. The default value of the enum is Regular.
        /// </summary>
        public FontStyle _fade_;
        /// <summary>
        /// Line spacing factor. textBoxLineSpacing_TextChanged replaces it only while the typed
        /// percentage is below 1000 in absolute value.
        /// </summary>
        public double _f1b12_ = 1.0;
        /// <summary>
        /// Cell spacing factor, kept under the same rule by textBoxCellSpacing_TextChanged.
        /// </summary>
        public double _f1b13_ = 1.0;
        /// <summary>
        /// Lattice colour, set by _f72_ and by the colour box callback _f1b2c_. It keeps the last
        /// colour while the lattice checkbox is off, so ticking the box again brings that colour
        /// back in the preview.
        /// </summary>
        public Color _f1b14_ = Color.Black;
        /// <summary>
        /// Header background colour, set by _f72_ and by _fae3_. ButtonApply_Click reads
        /// colorBoxHeaderBackground.color directly and does not use this field.
        /// </summary>
        public Color header_bg_color = Color.LightGray;
        /// <summary>
        /// Text colour from colorDialog. _f72_ also copies it into colorDialog.Color, so the picker
        /// opens on the stored colour.
        /// </summary>
        public Color _fadf_ = Color.Black;
        /// <summary>
        /// Anchor flags behind the two radio pairs, together with _f518_. Only _f72_ writes them.
        /// ButtonApply_Click reads radioButtonRight and radioButtonBottom directly.
        /// </summary>
        public bool _f517_;
        public bool _f518_;
        /// <summary>
        /// Repeat-header flag, true before the first load. UpdatePreview copies this field, while
        /// ButtonApply_Click copies checkBoxRepeatHeader.Checked.
        /// </summary>
        public bool _f1b16_ = true;

        /// <summary>
        /// X scale factor. The default of 1.0 holds only until _f72_ copies the stored value.
        /// </summary>
        public double _f0_ = 1.0;
        /// <summary>
        /// Scale factors and rotation are copied from the component in _f72_ and shown as text.
        /// Apply reads them back from the text boxes, not from these fields.
        /// </summary>
        public double _f1_ = 1.0;

        /// <summary>
        /// Rotation in degrees, as the drawing tab labels it. It is written to textBoxRotation with
        /// the en-US format in _f3a_.
        /// </summary>
        public double rotation;

        /// <summary>
        /// While true, Form_Activated does not reload the fields from the component. Focus coming
        /// back from the modal font or colour dialog, or from a colour box, would otherwise
        /// overwrite the value the user just picked.
        /// </summary>
        private bool lock_update;

        /// <summary>
        /// Start tab passed in by the caller. It is kept because the tab pages are rearranged only
        /// in Form_Load, which reads it there.
        /// </summary>
        private ComponentPropertiesDialog.StartTab selected_tab;

        /// <summary>
        /// Pages detached by HideTabPage. They are no longer children of tabControl, so the form
        /// does not dispose them, and Form_FormClosed disposes them itself.
        /// </summary>
        private List<TabPage> hidden_pages = new List<TabPage>();

        /// <summary>
        /// The table type is worked out from whichever text_box sub-object is non-null. The order
        /// of the checks matters because only the first match sets the title and layout.
        /// </summary>
        public TablePropertiesDialog(EvviVan.ApplicationWindow parent_wnd, FTCircuit ref_circ, long id, ComponentPropertiesDialog.StartTab selected_tab = ComponentPropertiesDialog.StartTab._e48_) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Starts hidden. Form_Load may show it.
            buttonExport.Visible = false;

            // comp may be null if the ID is not found. The try/catch below then skips the
            // type-specific setup, and Form_Load closes the dialog.
            FTComponent comp = ref_circ._f3e2_(id);

            // main_wnd is assigned before FindOwningProject is called on it, and circ before the
            // lookup uses it.
            main_wnd = parent_wnd;
            circ = ref_circ;
            prj = main_wnd.FindOwningProject(circ);
            // This registration is undone in Form_FormClosed.
            main_wnd.OpenDialogs.Add(this);
            component_id = id;

            this.selected_tab = selected_tab;

            // Tube lists and wiring lists both use ConnectionList and are told apart by _f277c_
            // and _f277d_, tested in that order. A ConnectionList with neither flag keeps the
            // designer title.
            try {
                if (comp.GraphProps.text_box.CableMap != null) {
                    this.Text = "~MenuItemDrawElectricCableMap";
                    // For a cable map the selector lists cables, so its label is given the cable
                    // title.
                    labelTerminalStrip.Text = "~TabElectricCable";
                }
                else if (comp.GraphProps.text_box.CableList != null)
                    this.Text = "~MenuItemDrawElectricCableList";
                else if (comp.GraphProps.text_box.ConnectionList != null && comp.GraphProps.text_box._f277c_) {
                    this.Text = "~MenuItemDrawPneumaticTubeList";
                    // The compact layout option exists only for tube lists and terminal assignment
                    // diagrams. It starts checked when the stored template is non-null.
                    checkBoxCompactLayout.Visible = true;
                    // Setting Checked to true raises checkBoxCompactLayout_CheckedChanged, which
                    // looks up the component through circ and sets the template field to the fixed
                    // compact file name. This is why circ is assigned above before this point.
                    checkBoxCompactLayout.Checked = comp.GraphProps.text_box.ConnectionList.template != null;
                }
                else if (comp.GraphProps.text_box.ConnectionList != null && comp.GraphProps.text_box._f277d_)
                    this.Text = "~MenuItemDrawElectricWiringList";
                else if (comp.GraphProps.text_box.TerminalAssignmentDiagram != null) {
                    // Terminal assignment diagrams keep the title set in InitializeComponent.
                    checkBoxCompactLayout.Visible = true;
                    checkBoxCompactLayout.Checked = comp.GraphProps.text_box.TerminalAssignmentDiagram.template != null;
                }
            }
            catch {
            }

            // Runs after the titles and labels above are assigned, so it sees their final text.
            SharedResources.TranslateControls(this);
            // The help button is tied to Form_HelpButtonClicked, which passes the request on to
            // buttonHelp_Click.
            SharedResources.ReplaceHelpButton(this, _f29_, new CancelEventHandler(Form_HelpButtonClicked));
        }

        /// <summary>
        /// Export is offered only when the component already holds both a table header and table
        /// rows.
        /// </summary>
        private void Form_Load(object sender, EventArgs e) {
            // A dialog opened for a missing ID ends here, before it is shown.
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            // Read from the same two attributes that ExportTable later writes out.
            string header = comp.GetAttributeValue("~TableHeader");
            string rows = comp.GetAttributeValue("~TableRows");
            if (!string.IsNullOrEmpty(header) && !string.IsNullOrEmpty(rows))
                buttonExport.Visible = true;

            // Colour boxes call _f951_ to set lock_update while their own picker is open, for the
            // same reason as the font and colour buttons.
            colorBoxHeaderBackground.ActivateCallBack = new LineCtrls.ActivateCallBackDelegate(_f951_);
            colorBoxLattice.ActivateCallBack = new LineCtrls.ActivateCallBackDelegate(_f951_);
            // The general appearance page is always hidden. The included-files page is kept only
            // for cable, tube and wiring lists, which cover several circuits instead of one
            // terminal strip.
            HideTabPage(tabPageGeneralAppearance);
            // Cable lists and connection lists have no single target, so the selector, its label
            // and the properties button are hidden for them.
            if (comp.GraphProps.text_box.CableList != null) {
                labelTerminalStrip.Visible = false;
                comboBoxTerminalStrip.Visible = false;
                buttonProperties.Visible = false;
            }
            else if (comp.GraphProps.text_box.ConnectionList != null) {
                labelTerminalStrip.Visible = false;
                comboBoxTerminalStrip.Visible = false;
                buttonProperties.Visible = false;
            }
            else
                HideTabPage(tabPageIncludedFiles);

            // An exception while selecting the tab is swallowed, and the default page stays
            // selected.
            try {
                // _e52_ opens the dialog on the appearance page. Any other value leaves the
                // designer's default tab selected.
                if (selected_tab == ComponentPropertiesDialog.StartTab._e52_ && tabControl.TabPages.Contains(tabPageAppearance))
                    tabControl.SelectedTab = tabPageAppearance;
            }
            catch {
            }
        }

        /// <summary>
        /// Fills the strip selector for a terminal assignment diagram. If the stored name is not in
        /// the list returned by _f2059_, it is added and selected, so it is not replaced silently.
        /// When no name is stored, the first entry is picked.
        /// </summary>
        private void PopulateTerminalStripList() {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }
            
            // The items are rebuilt from scratch on every call, so entries for strips that no
            // longer exist do not remain.
            comboBoxTerminalStrip.SuspendLayout();
            comboBoxTerminalStrip.Items.Clear();
            // An unset name becomes the empty string, so the lookup below and the IsNullOrEmpty
            // checks always get a string.
            string template = "";
            if (comp.GraphProps.text_box.TerminalAssignmentDiagram._f65a_ != null)
                template = comp.GraphProps.text_box.TerminalAssignmentDiagram._f65a_;
            List<string> template_list = new List<string>();
            // _f2059_ fills template_list, and its result is used as an index into that list,
            // negative when the stored name is not found. Example: list [X1, X2] with stored name
            // X3 gives a negative result, so X3 is appended at index 2 and selected.
            int template_index = FTCircuit._f2059_(prj, circ, template, -1, template_list);

            foreach (string s in template_list)
                comboBoxTerminalStrip.Items.Add(s);

            // Three cases in order: the name was found, the name is stored but unknown, or no name
            // is stored. With an empty list and no name, nothing is selected.
            if (template_index >= 0)
                comboBoxTerminalStrip.SelectedIndex = template_index;
            else if (!string.IsNullOrEmpty(template))
                comboBoxTerminalStrip.SelectedIndex = comboBoxTerminalStrip.Items.Add(template);
            else if (comboBoxTerminalStrip.Items.Count > 0)
                comboBoxTerminalStrip.SelectedIndex = 0;
            // The properties button needs a name to look up, so it is disabled while the selector
            // is empty.
            buttonProperties.Enabled = !string.IsNullOrEmpty(comboBoxTerminalStrip.Text);
            // comboBoxTerminalStrip uses DropDownList style, so its Text is either the selected
            // item or empty. This is what the Enabled test above relies on.
            comboBoxTerminalStrip.ResumeLayout();
        }

        /// <summary>
        /// Same as PopulateTerminalStripList, but for a cable map, listing cables through _f205c_.
        /// </summary>
        private void PopulateCableList() {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            // Same rebuild as the terminal strip list. The shared combo box now holds cable names.
            comboBoxTerminalStrip.SuspendLayout();
            comboBoxTerminalStrip.Items.Clear();
            string template = "";
            // The stored cable name lives in CableMap._f2099_. ButtonApply_Click writes it back
            // from the combo text.
            if (comp.GraphProps.text_box.CableMap._f2099_ != null)
                template = comp.GraphProps.text_box.CableMap._f2099_;
            List<string> template_list = new List<string>();
            // Unlike _f2059_, _f205c_ takes no extra numeric argument. Its result is read the same
            // way, as an index into template_list.
            int template_index = FTCircuit._f205c_(prj, circ, template, template_list);

            foreach (string s in template_list)
                comboBoxTerminalStrip.Items.Add(s);

            if (template_index >= 0)
                comboBoxTerminalStrip.SelectedIndex = template_index;
            else if (!string.IsNullOrEmpty(template))
                comboBoxTerminalStrip.SelectedIndex = comboBoxTerminalStrip.Items.Add(template);
            else if (comboBoxTerminalStrip.Items.Count > 0)
                comboBoxTerminalStrip.SelectedIndex = 0;
            buttonProperties.Enabled = !string.IsNullOrEmpty(comboBoxTerminalStrip.Text);
            comboBoxTerminalStrip.ResumeLayout();
        }

        /// <summary>
        /// Offers layers 1 to 255 (slot 0 is not listed), and creates any missing layer entry so
        /// every row has a description. Combo index = layer - 1, so layer 5 selects index 4. Apply
        /// adds the 1 back. Stored values outside 0..255 are shown as layer 1.
        /// </summary>
        private void PopulateLayerList(FTComponent c) {
            comboBoxLayer.SuspendLayout();
            comboBoxLayer.Items.Clear();
            // Starts at 1, so Layers must have at least 256 slots. Slot 0 is never read or created
            // here.
            for (int i = 1; i < 256; i++) {
                // The missing entries are created in the real circuit, so they remain even if the
                // dialog is cancelled.
                if (circ.Layers[i] == null)
                    circ.Layers[i] = new FTCircuit.DrawingLayer();
                string description = circ.Layers[i].description != null ? circ.Layers[i].description : "";
                comboBoxLayer.Items.Add(i.ToString() + " " + description);
            }

            // A stored layer of 0 passes this check and gives SelectedIndex -1, which clears the
            // selection. ButtonApply_Click then computes -1 + 1 = 0, so the layer stays 0.
            int layer = c.GraphProps.layer;
            if (layer < 0 || layer > 255)
                layer = 1;
            comboBoxLayer.SelectedIndex = layer - 1;
            comboBoxLayer.ResumeLayout();
        }

        /// <summary>
        /// Reflects the include mode of a cable list in the three radio buttons and lists every
        /// project circuit for which _f2009_ is false. In all-files mode every circuit is checked.
        /// Otherwise only those that _f20a1_ reports as included are checked.
        /// </summary>
        private void PopulateCircuitList(FTCircuit._cfd_ CD, FTProject prj) {
            if (CD != null) {
                checkedListBoxCircuits.SuspendLayout();
                checkedListBoxCircuits.Items.Clear();
                // Checking one radio unchecks the other two in the same page. Each change raises
                // radioButtonInclude_CheckedChanged while the list is still empty.
                _f1b3d_.Checked = CD._f20d4_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits;
                _f1b3e_.Checked = CD._f20d4_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits;
                _f1b3c_.Checked = CD._f20d4_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit;
                if (prj != null && prj.ProjectTree != null) {
                    // The loop variable circ hides the field circ inside this loop. Items are
                    // FTCircuit objects, so the list shows their ToString text and
                    // ButtonApply_Click reads .ID back from CheckedItems.
                    foreach (FTCircuit circ in prj.ProjectTree)
                        if (!circ._f2009_)
                            checkedListBoxCircuits.Items.Add(circ, _f1b3d_.Checked || CD._f20d4_._f20a1_(circ, prj));
                }
                else {
                    // Without a project tree only the current circuit can be included, so the
                    // all-files and selected-files radios are disabled.
                    _f1b3c_.Checked = true;
                    _f1b3d_.Enabled = _f1b3e_.Enabled = false;
                }
                // The list is editable only in the selected-files mode.
                checkedListBoxCircuits.Enabled = _f1b3e_.Checked;
                checkedListBoxCircuits.ResumeLayout();
            }
        }

        /// <summary>
        /// Same as the overload above, for a tube or wiring list, whose settings live in _f20d5_.
        /// </summary>
        private void PopulateCircuitList(FTCircuit._cfe_ TD, FTProject prj) {
            // Same steps as the cable list overload, reading the include mode from TD._f20d5_.
            if (TD != null) {
                checkedListBoxCircuits.SuspendLayout();
                checkedListBoxCircuits.Items.Clear();
                _f1b3d_.Checked = TD._f20d5_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits;
                _f1b3e_.Checked = TD._f20d5_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits;
                _f1b3c_.Checked = TD._f20d5_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit;
                // In all-files mode every item is added checked, whatever _f20a1_ reports.
                if (prj != null && prj.ProjectTree != null) {
                    foreach (FTCircuit circ in prj.ProjectTree)
                        if (!circ._f2009_)
                            checkedListBoxCircuits.Items.Add(circ, _f1b3d_.Checked || TD._f20d5_._f20a1_(circ, prj));
                }
                else {
                    _f1b3c_.Checked = true;
                    _f1b3d_.Enabled = _f1b3e_.Enabled = false;
                }
                checkedListBoxCircuits.Enabled = _f1b3e_.Checked;
                checkedListBoxCircuits.ResumeLayout();
            }
        }

        /// <summary>
        /// Loads every control from the component. This runs on each activation (unless lock_update
        /// is set) and after Apply, so edits that have not been applied are replaced by stored
        /// values at those points.
        /// </summary>
        public void _f72_() {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            // Paired with circ.Unlock() at the end of this method.
            circ.Lock();

            // Called while the circuit is locked and before any table setting is read below.
            FTCircuit._f743_(circ, prj, main_wnd._f808_);

            // Paired with ResumeLayout(false) and PerformLayout near the end, so the control moves
            // and value changes below lay out once.
            SuspendLayout();

            PopulateLayerList(comp);

            // At most one branch below runs. The chain takes the first non-null object in the
            // order TAD, CM, CD, TD.
            FTCircuit._cf7_ TAD = comp.GraphProps.text_box.TerminalAssignmentDiagram;
            FTCircuit._cf8_ CM = comp.GraphProps.text_box.CableMap;
            FTCircuit._cfd_ CD = comp.GraphProps.text_box.CableList;
            FTCircuit._cfe_ TD = comp.GraphProps.text_box.ConnectionList;

            if (TAD != null) {
                // The selector is rebuilt on each load, so a strip added elsewhere shows up after
                // the dialog is reactivated.
                PopulateTerminalStripList();
                font_name = TAD.font_name;
                _fadd_ = TAD._fadd_;
                _fade_ = TAD._fade_;
                _fadf_ = TAD._fadf_;
                _f1b12_ = TAD._f1b12_;
                _f1b13_ = TAD._f1b13_;
                _f1b14_ = TAD._f1b14_;
                header_bg_color = TAD.header_bg_color;
                _f517_ = TAD._f517_;
                _f518_ = TAD._f518_;
                _f1b16_ = TAD._f1b16_;

                // Moves the lines-per-page checkbox to the x of the repeat-header checkbox and
                // shifts the number box by the same amount. With the designer values, d = 290 - 17
                // = 273 and the box moves from 461 to 188. On later calls d is 0, so running this
                // again changes nothing.
                int d = checkBoxLinesPerPage.Left - checkBoxRepeatHeader.Left;
                checkBoxLinesPerPage.Left = checkBoxRepeatHeader.Left;
                numericUpDownLinesPerPage.Left -= d;
                // 0 means no page limit. A positive count turns the checkbox on, but 0 does not
                // turn it off here.
                numericUpDownLinesPerPage.Value = TAD._f1b18_;
                if (TAD._f1b18_ > 0)
                    checkBoxLinesPerPage.Checked = true;
                numericUpDownLinesPerPage.Enabled = checkBoxLinesPerPage.Checked;
            }
            else if (CM != null) {
                // Same steps as the terminal strip branch, reading from the cable map and filling
                // the selector with cables.
                PopulateCableList();
                font_name = CM.font_name;
                _fadd_ = CM._fadd_;
                _fade_ = CM._fade_;
                _fadf_ = CM._fadf_;
                _f1b12_ = CM._f1b12_;
                _f1b13_ = CM._f1b13_;
                _f1b14_ = CM._f1b14_;
                header_bg_color = CM.header_bg_color;
                _f517_ = CM._f517_;
                _f518_ = CM._f518_;
                _f1b16_ = CM._f1b16_;

                // Same position shift as in the terminal strip branch. It also has no effect after
                // the first call.
                int d = checkBoxLinesPerPage.Left - checkBoxRepeatHeader.Left;
                checkBoxLinesPerPage.Left = checkBoxRepeatHeader.Left;
                numericUpDownLinesPerPage.Left -= d;
                numericUpDownLinesPerPage.Value = CM._f1b18_;
                if (CM._f1b18_ > 0)
                    checkBoxLinesPerPage.Checked = true;
                numericUpDownLinesPerPage.Enabled = checkBoxLinesPerPage.Checked;
            }
            else if (CD != null) {
                // Cable lists fill the included-files page instead of the selector.
                PopulateCircuitList(CD, prj);
                font_name = CD.font_name;
                _fadd_ = CD._fadd_;
                _fade_ = CD._fade_;
                _fadf_ = CD._fadf_;
                _f1b12_ = CD._f1b12_;
                _f1b13_ = CD._f1b13_;
                _f1b14_ = CD._f1b14_;
                header_bg_color = CD.header_bg_color;
                _f517_ = CD._f517_;
                _f518_ = CD._f518_;
                _f1b16_ = CD._f1b16_;

                int d = checkBoxLinesPerPage.Left - checkBoxRepeatHeader.Left;
                checkBoxLinesPerPage.Left = checkBoxRepeatHeader.Left;
                numericUpDownLinesPerPage.Left -= d;
                numericUpDownLinesPerPage.Value = CD._f1b18_;
                if (CD._f1b18_ > 0)
                    checkBoxLinesPerPage.Checked = true;
                numericUpDownLinesPerPage.Enabled = checkBoxLinesPerPage.Checked;
            }
            else if (TD != null) {
                // Tube and wiring lists fill the included-files page through the _cfe_ overload.
                PopulateCircuitList(TD, prj);
                font_name = TD.font_name;
                _fadd_ = TD._fadd_;
                _fade_ = TD._fade_;
                _fadf_ = TD._fadf_;
                _f1b12_ = TD._f1b12_;
                _f1b13_ = TD._f1b13_;
                _f1b14_ = TD._f1b14_;
                header_bg_color = TD.header_bg_color;
                _f517_ = TD._f517_;
                _f518_ = TD._f518_;
                _f1b16_ = TD._f1b16_;

                int d = checkBoxLinesPerPage.Left - checkBoxRepeatHeader.Left;
                checkBoxLinesPerPage.Left = checkBoxRepeatHeader.Left;
                numericUpDownLinesPerPage.Left -= d;
                numericUpDownLinesPerPage.Value = TD._f1b18_;
                if (TD._f1b18_ > 0)
                    checkBoxLinesPerPage.Checked = true;
                numericUpDownLinesPerPage.Enabled = checkBoxLinesPerPage.Checked;
            }
            // The lines-per-page controls are shown only when one of the four table types is
            // present.
            checkBoxLinesPerPage.Visible = numericUpDownLinesPerPage.Visible = CD != null || TD != null || TAD != null || CM != null;

            // Rebuilds the font dialog's start font from the stored name, size and style, so the
            // picker opens on the current font.
            fontDialog.Font = SharedResources._f25ba_(null, font_name, _fadd_, _fade_);
            colorDialog.Color = _fadf_;
            // Spacing is stored as a factor and edited as a percentage rounded to a whole number:
            // 1.0 is shown as "100", and 1.15 as "115".
            textBoxLineSpacing.Text = string.Format("{0:D}", (int)Math.Round(_f1b12_ * 100));
            textBoxCellSpacing.Text = string.Format("{0:D}", (int)Math.Round(_f1b13_ * 100));
            // A transparent lattice colour means no lattice is drawn, so any other colour turns
            // the checkbox on.
            if (_f1b14_ != Color.Transparent) {
                // A Transparent colour leaves both the checkbox and the colour box as they were,
                // with no else branch to clear them.
                checkBoxDrawLattice.Checked = true;
                colorBoxLattice.color = _f1b14_;
            }
            colorBoxLattice.Enabled = checkBoxDrawLattice.Checked;
            // Both colour boxes report picks through these callbacks, which change only the
            // working field and the preview, not the component.
            colorBoxLattice.ColorCallBack = new LineCtrls.ColorCallBackDelegate(_f1b2c_);
            colorBoxHeaderBackground.color = header_bg_color;
            colorBoxHeaderBackground.ColorCallBack = new LineCtrls.ColorCallBackDelegate(_fae3_);

            // These three values only feed the text boxes below.
            _f0_ = comp.GraphProps._f0_;
            _f1_ = comp.GraphProps._f1_;
            rotation = comp.GraphProps.rotation;

            // The page header group and the repeat-header option are hidden. Apply still stores
            // checkBoxRepeatHeader.Checked.
            groupBoxPageHeader.Visible = false;

            checkBoxRepeatHeader.Visible = false;
            checkBoxRepeatHeader.Checked = _f1b16_;
            // One flag per axis drives each radio pair: _f517_ set means right, and _f518_ set
            // means bottom.
            radioButtonLeft.Checked = !_f517_;
            radioButtonRight.Checked = _f517_;
            radioButtonTop.Checked = !_f518_;
            radioButtonBottom.Checked = _f518_;

            // {0:G} with the en-US format writes 1.5 as "1.5" and 2.0 as "2". ButtonApply_Click
            // reads the text back with the same format.
            textBoxScaleX.Text = string.Format(_f3a_, "{0:G}", _f0_);
            textBoxScaleY.Text = string.Format(_f3a_, "{0:G}", _f1_);
            textBoxRotation.Text = string.Format(_f3a_, "{0:G}", rotation);

            ResumeLayout(false);
            PerformLayout();
            // Unlock runs before UpdatePreview, so the preview is built with the circuit unlocked.
            circ.Unlock();
            UpdatePreview(comp);
        }

        /// <summary>
        /// Draws the component with the dialog's current, unapplied settings into a new bitmap of
        /// the preview size. A deep clone is edited, so the real component does not change until
        /// Apply. Any failure leaves the previous image in place.
        /// </summary>
        private void UpdatePreview(FTComponent comp) {
            using (PreviewBox.CreateGraphics()) {
                try {
                    // The previous image is disposed after it is replaced, so repeated edits do
                    // not pile up GDI bitmaps.
                    Bitmap old_bitmap = (Bitmap)PreviewBox.Image;
                    // The bitmap takes the current client size. A zero width or height makes the
                    // Bitmap constructor throw, and the catch then leaves the old image in place.
                    Bitmap bitmap = new Bitmap(PreviewBox.ClientRectangle.Width, PreviewBox.ClientRectangle.Height);
                    using (Graphics g = Graphics.FromImage(bitmap)) {
                        // Fills the bitmap with the system window colour before drawing.
                        g.Clear(Color.FromKnownColor(KnownColor.Window));
                        // A separate circuit that holds only the clone, so nothing else from the
                        // real drawing appears in the preview.
                        FTCircuit ref_circ = new FTCircuit(main_wnd._f808_);
                        FTComponent c = comp.Clone(true, true, true);
                        // The anchor flags, the lines-per-page limit and the layer are not copied
                        // to the clone, so they do not change the preview.
                        if (c.GraphProps.text_box.TerminalAssignmentDiagram != null) {
                            FTCircuit._cf7_ TAD = c.GraphProps.text_box.TerminalAssignmentDiagram;
                            TAD.font_name = font_name;
                            TAD._fadd_ = _fadd_;
                            TAD._fade_ = _fade_;
                            TAD._fadf_ = _fadf_;
                            TAD._f1b12_ = _f1b12_;
                            TAD._f1b13_ = _f1b13_;
                            // Lattice colour Transparent means "no lattice", the same encoding
                            // Apply uses.
                            TAD._f1b14_ = checkBoxDrawLattice.Checked ? _f1b14_ : Color.Transparent;
                            TAD.header_bg_color = header_bg_color;
                            TAD._f1b16_ = _f1b16_;
                            // Copied even when null, so unchecking the compact layout shows the
                            // full layout.
                            TAD.template = template;
                        }
                        else if (c.GraphProps.text_box.CableMap != null) {
                            // Cable maps and cable lists take every setting except the layout
                            // template.
                            FTCircuit._cf8_ CM = c.GraphProps.text_box.CableMap;
                            CM.font_name = font_name;
                            CM._fadd_ = _fadd_;
                            CM._fade_ = _fade_;
                            CM._fadf_ = _fadf_;
                            CM._f1b12_ = _f1b12_;
                            CM._f1b13_ = _f1b13_;
                            CM._f1b14_ = checkBoxDrawLattice.Checked ? _f1b14_ : Color.Transparent;
                            CM.header_bg_color = header_bg_color;
                            CM._f1b16_ = _f1b16_;
                        }
                        else if (c.GraphProps.text_box.CableList != null) {
                            FTCircuit._cfd_ CD = c.GraphProps.text_box.CableList;
                            CD.font_name = font_name;
                            CD._fadd_ = _fadd_;
                            CD._fade_ = _fade_;
                            CD._fadf_ = _fadf_;
                            CD._f1b12_ = _f1b12_;
                            CD._f1b13_ = _f1b13_;
                            CD._f1b14_ = checkBoxDrawLattice.Checked ? _f1b14_ : Color.Transparent;
                            CD.header_bg_color = header_bg_color;
                            CD._f1b16_ = _f1b16_;
                        }
                        else if (c.GraphProps.text_box.ConnectionList != null) {
                            FTCircuit._cfe_ TD = c.GraphProps.text_box.ConnectionList;
                            TD.font_name = font_name;
                            TD._fadd_ = _fadd_;
                            TD._fade_ = _fade_;
                            TD._fadf_ = _fadf_;
                            TD._f1b12_ = _f1b12_;
                            TD._f1b13_ = _f1b13_;
                            TD._f1b14_ = checkBoxDrawLattice.Checked ? _f1b14_ : Color.Transparent;
                            TD.header_bg_color = header_bg_color;
                            TD._f1b16_ = _f1b16_;
                            // Tube and wiring lists take the template like the terminal assignment
                            // diagram.
                            TD.template = template;
                        }
                        // The clone is drawn at the origin with no rotation and unit scale, so the
                        // preview shows the table's look, not where or how it sits on the sheet.
                        c.GraphProps.origin = new PointD(0, 0);
                        c.GraphProps.rotation = 0.0;
                        c.GraphProps._f0_ = c.GraphProps._f1_ = 1.0;
                        // The clone is the only component in ref_circ.Components when _f222f_
                        // receives the list.
                        ref_circ.Components.Add(c);
                        bool bHas2DComponent;
                        // The clone is passed through _f222f_ with the real circuit and project,
                        // so the preview table is filled from their data.
                        ref_circ.Components = FTCircuit._f222f_(ref_circ.Components, circ, prj, out bHas2DComponent, null, null, main_wnd.SharedSettings._f1193_, null);
                        ref_circ._f21dd_(g, -1, new SizeD(0, 0), 1.0, false, true);
                    }
                    // The new image is assigned before the old one is disposed, so the PictureBox
                    // never points at a disposed bitmap.
                    PreviewBox.Image = bitmap;
                    if (old_bitmap != null)
                        old_bitmap.Dispose();
                }
                catch {
                }
            }
        }

        /// <summary>
        /// The component may have been deleted or changed in the main window while this dialog was
        /// inactive, so activation re-checks it, reloads the fields unless locked, and selects it
        /// in the drawing.
        /// </summary>
        private void Form_Activated(object sender, EventArgs e) {
            try {
                FTComponent comp = circ._f3e2_(component_id);
                if (comp == null) {
                    Close();
                    return;
                }

                // Controls are translated again on every activation, before the fields are
                // reloaded.
                SharedResources.TranslateControls(this);
                if (!lock_update)
                    _f72_();
                // _f3fb_ runs before SelectObject. The views are then invalidated with the
                // component selected.
                circ._f3fb_();
                comp.SelectObject();
                main_wnd.InvalidateAllViews(circ, true);
            }
            catch {
            }
        }

        /// <summary>
        /// Apply runs before closing, so OK saves exactly what Apply would.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e) {
            // If the component has vanished, Apply closes the dialog and the Close call below runs
            // again on a form that is already closing.
            ButtonApply_Click(sender, e);
            // The main window is activated before Close, so focus goes back to it.
            main_wnd.Activate();
            Close();
        }

        /// <summary>
        /// Writes all dialog settings into the component, records an undoable action, and then
        /// reloads the dialog from the stored values.
        /// </summary>
        private void ButtonApply_Click(object sender, EventArgs e) {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            // Paired with Unlock near the end. Every parse inside has its own empty catch, so the
            // Unlock is reached even when the input is bad.
            circ.Lock();

            // The changed flag and the undo snapshot are set before any value is written.
            // AddUndoStep follows only after all writes.
            circ.SetChangedFlag();
            circ.TakeUndoSnapshot(true);
            comp.changed = true;

            // Combo index 0 is layer 1 (see PopulateLayerList).
            int index = comboBoxLayer.SelectedIndex + 1;
            comp.GraphProps.layer = index;

            if (comp.GraphProps.text_box.TerminalAssignmentDiagram != null) {
                FTCircuit._cf7_ TAD = comp.GraphProps.text_box.TerminalAssignmentDiagram;
                // Written on every Apply, so a null from an unchecked compact layout replaces the
                // stored layout.
                TAD.template = template;
                // The target is looked up again only when the name changed. An unresolved name
                // stores -1 as the ID while the name text is still kept.
                if (TAD._f65a_ != comboBoxTerminalStrip.Text) {
                    TAD._f65a_ = comboBoxTerminalStrip.Text;
                    FTCircuit ref_circ = circ;
                    // _f1596_ may change ref_circ to the circuit where the name was found. A valid
                    // ID needs both a non-null result and a non-null circuit.
                    FTComponent CP = main_wnd._f1596_(TAD._f65a_, ref ref_circ);
                    if (CP != null && ref_circ != null)
                        TAD._f2098_ = CP.ID;
                    else
                        TAD._f2098_ = -1;
                }
                TAD.font_name = font_name;
                // Font name, style, size and text colour come from the working fields, not from
                // the controls.
                TAD._fade_ = _fade_;
                TAD._fadd_ = _fadd_;
                TAD._fadf_ = _fadf_;
                try {
                    // Spacing is parsed in the current culture, unlike scale and rotation.
                    // Percentages of 1000 or more (factor 10 or more) are ignored, and so is text
                    // that does not parse. 150 gives a factor of 1.5.
                    double f1 = (double.Parse(textBoxLineSpacing.Text)) / 100.0;
                    if (Math.Abs(f1) < 10)
                        TAD._f1b12_ = f1;
                    double f2 = (double.Parse(textBoxCellSpacing.Text)) / 100.0;
                    if (Math.Abs(f2) < 10)
                        TAD._f1b13_ = f2;
                }
                catch {
                }
                if (checkBoxDrawLattice.Checked)
                    TAD._f1b14_ = colorBoxLattice.color;
                else
                    TAD._f1b14_ = Color.Transparent;
                TAD.header_bg_color = colorBoxHeaderBackground.color;
                TAD._f1b16_ = checkBoxRepeatHeader.Checked;

                try {
                    // Only the Right and Bottom buttons are read. Left and Top are stored as these
                    // flags being false.
                    TAD._f517_ = radioButtonRight.Checked;
                    TAD._f518_ = radioButtonBottom.Checked;
                }
                catch {
                }

                try {
                    // An unchecked limit is stored as 0, which means no page limit.
                    if (checkBoxLinesPerPage.Checked)
                        TAD._f1b18_ = (int)numericUpDownLinesPerPage.Value;
                    else
                        TAD._f1b18_ = 0;
                }
                catch {
                }
            }
            else if (comp.GraphProps.text_box.CableMap != null) {
                FTCircuit._cf8_ CM = comp.GraphProps.text_box.CableMap;
                // Same rule as the terminal strip branch, with the name and ID kept in _f2099_ and
                // _f209a_ and the lookup done through _f1597_.
                if (CM._f2099_ != comboBoxTerminalStrip.Text) {
                    CM._f2099_ = comboBoxTerminalStrip.Text;
                    FTCircuit ref_circ = circ;
                    FTComponent CP = main_wnd._f1597_(CM._f2099_, ref ref_circ);
                    if (CP != null && ref_circ != null)
                        CM._f209a_ = CP.ID;
                    else
                        CM._f209a_ = -1;
                }
                CM.font_name = font_name;
                CM._fade_ = _fade_;
                CM._fadd_ = _fadd_;
                CM._fadf_ = _fadf_;
                try {
                    double f1 = (double.Parse(textBoxLineSpacing.Text)) / 100.0;
                    if (Math.Abs(f1) < 10)
                        CM._f1b12_ = f1;
                    double f2 = (double.Parse(textBoxCellSpacing.Text)) / 100.0;
                    if (Math.Abs(f2) < 10)
                        CM._f1b13_ = f2;
                }
                catch {
                }
                if (checkBoxDrawLattice.Checked)
                    CM._f1b14_ = colorBoxLattice.color;
                else
                    CM._f1b14_ = Color.Transparent;
                CM.header_bg_color = colorBoxHeaderBackground.color;
                CM._f1b16_ = checkBoxRepeatHeader.Checked;

                try {
                    CM._f517_ = radioButtonRight.Checked;
                    CM._f518_ = radioButtonBottom.Checked;
                }
                catch {
                }

                try {
                    if (checkBoxLinesPerPage.Checked)
                        CM._f1b18_ = (int)numericUpDownLinesPerPage.Value;
                    else
                        CM._f1b18_ = 0;
                }
                catch {
                }
            }
            else if (comp.GraphProps.text_box.CableList != null) {
                FTCircuit._cfd_ CD = comp.GraphProps.text_box.CableList;
                // Clears the previous settings before writing the new include mode.
                CD._f20d4_._f209f_();
                // Tested as all files, then this circuit, with selected files as the fallback. If
                // no radio is checked, the mode becomes SelectedCircuits.
                if (_f1b3d_.Checked)
                    CD._f20d4_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.AllCircuits;
                else if (_f1b3c_.Checked)
                    CD._f20d4_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit;
                else
                    CD._f20d4_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits;
                // The ID list is rebuilt only in the selected-files mode. In the other modes the
                // last list held in _f1b0f_ is stored unchanged.
                if (_f1b3e_.Checked) {
                    // Sized to the number of checked items. The IDs keep the order of the list
                    // box.
                    _f1b0f_ = new List<long>(checkedListBoxCircuits.CheckedItems.Count);
                    foreach (FTCircuit checked_circ in checkedListBoxCircuits.CheckedItems)
                        _f1b0f_.Add(checked_circ.ID);
                }
                CD._f20d4_.SelectedCircuitIds = _f1b0f_;
                CD.font_name = font_name;
                CD._fade_ = _fade_;
                CD._fadd_ = _fadd_;
                CD._fadf_ = _fadf_;
                try {
                    double f1 = (double.Parse(textBoxLineSpacing.Text)) / 100.0;
                    if (Math.Abs(f1) < 10)
                        CD._f1b12_ = f1;
                    double f2 = (double.Parse(textBoxCellSpacing.Text)) / 100.0;
                    if (Math.Abs(f2) < 10)
                        CD._f1b13_ = f2;
                }
                catch {
                }
                if (checkBoxDrawLattice.Checked)
                    CD._f1b14_ = colorBoxLattice.color;
                else
                    CD._f1b14_ = Color.Transparent;
                CD.header_bg_color = colorBoxHeaderBackground.color;
                CD._f1b16_ = checkBoxRepeatHeader.Checked;

                try {
                    CD._f517_ = radioButtonRight.Checked;
                    CD._f518_ = radioButtonBottom.Checked;
                }
                catch {
                }

                try {
                    if (checkBoxLinesPerPage.Checked)
                        CD._f1b18_ = (int)numericUpDownLinesPerPage.Value;
                    else
                        CD._f1b18_ = 0;
                }
                catch {
                }
            }
            else if (comp.GraphProps.text_box.ConnectionList != null) {
                FTCircuit._cfe_ TD = comp.GraphProps.text_box.ConnectionList;
                // For a wiring list the compact checkbox is never shown and the template field
                // stays null, so null is written.
                TD.template = template;
                // Same include-mode steps as the cable list branch, on TD._f20d5_.
                TD._f20d5_._f209f_();
                if (_f1b3d_.Checked)
                    TD._f20d5_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.AllCircuits;
                else if (_f1b3c_.Checked)
                    TD._f20d5_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit;
                else
                    TD._f20d5_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits;
                if (_f1b3e_.Checked) {
                    _f1b0f_ = new List<long>(checkedListBoxCircuits.CheckedItems.Count);
                    foreach (FTCircuit checked_circ in checkedListBoxCircuits.CheckedItems)
                        _f1b0f_.Add(checked_circ.ID);
                }
                TD._f20d5_.SelectedCircuitIds = _f1b0f_;
                TD.font_name = font_name;
                TD._fade_ = _fade_;
                TD._fadd_ = _fadd_;
                TD._fadf_ = _fadf_;
                try {
                    double f1 = (double.Parse(textBoxLineSpacing.Text)) / 100.0;
                    if (Math.Abs(f1) < 10)
                        TD._f1b12_ = f1;
                    double f2 = (double.Parse(textBoxCellSpacing.Text)) / 100.0;
                    if (Math.Abs(f2) < 10)
                        TD._f1b13_ = f2;
                }
                catch {
                }
                if (checkBoxDrawLattice.Checked)
                    TD._f1b14_ = colorBoxLattice.color;
                else
                    TD._f1b14_ = Color.Transparent;
                TD.header_bg_color = colorBoxHeaderBackground.color;
                TD._f1b16_ = checkBoxRepeatHeader.Checked;

                try {
                    TD._f517_ = radioButtonRight.Checked;
                    TD._f518_ = radioButtonBottom.Checked;
                }
                catch {
                }

                try {
                    if (checkBoxLinesPerPage.Checked)
                        TD._f1b18_ = (int)numericUpDownLinesPerPage.Value;
                    else
                        TD._f1b18_ = 0;
                }
                catch {
                }
            }

            try {
                // Each value is parsed in turn. If one fails, the ones before it are already
                // stored and the rest keep their old values.
                comp.GraphProps._f0_ = double.Parse(textBoxScaleX.Text.Replace(',', '.'), _f3a_);
                comp.GraphProps._f1_ = double.Parse(textBoxScaleY.Text.Replace(',', '.'), _f3a_);
                comp.GraphProps.rotation = double.Parse(textBoxRotation.Text.Replace(',', '.'), _f3a_);
            }
            catch {
            }

            // The order is project changed flag, undo step, _f21c5_, Unlock, _f208a_, and then the
            // reload.
            if (prj != null)
                prj.SetChangedFlag(circ);
            circ.AddUndoStep("~ActionEditComponentProperties", true);
            circ._f21c5_();
            circ.Unlock();
            circ._f208a_();
            // The reload runs last, so the controls show what was actually stored. For example, a
            // typed spacing of 1200 gives 12, which fails the under-10 check, so the old value
            // such as 100 reappears.
            _f72_();
        }

        /// <summary>
        /// Writes nothing. Unapplied edits are discarded with the form.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e) {
            main_wnd.Activate();
            Close();
        }

        /// <summary>
        /// Tab pages still in the control are disposed with the form. Only the detached ones have
        /// to be disposed here. Removing the still-attached pages from hidden_pages first ensures
        /// that no page is disposed twice.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e) {
            main_wnd.OpenDialogs.Remove(this);
            // Called on the circuit after this dialog has left OpenDialogs.
            circ._f2149_();

            foreach (TabPage p in tabControl.TabPages)
                if (hidden_pages.Contains(p))
                    hidden_pages.Remove(p);
            foreach (TabPage p in hidden_pages)
                p.Dispose();
        }

        /// <summary>
        /// lock_update stays set until the modal font dialog returns, so the reactivation that
        /// follows does not reload the old font.
        /// </summary>
        private void buttonFont_Click(object sender, EventArgs e) {
            lock_update = true;
            try {
                FTComponent comp = circ._f3e2_(component_id);
                if (comp == null) {
                    Close();
                    return;
                }

                // Owned by this dialog, so the picker is modal to it. The Activated event that
                // follows finds lock_update still set.
                DialogResult result = fontDialog.ShowDialog(this);
                if (result == DialogResult.OK) {
                    // Only the font's name, size and style are kept. The other Font properties are
                    // not stored.
                    font_name = fontDialog.Font.Name;
                    _fadd_ = fontDialog.Font.Size;
                    _fade_ = fontDialog.Font.Style;
                    UpdatePreview(comp);
                }
            }
            catch {
            }
            lock_update = false;
        }

        /// <summary>
        /// Same locking and flow as buttonFont_Click, for the text colour.
        /// </summary>
        private void buttonColor_Click(object sender, EventArgs e) {
            lock_update = true;
            try {
                FTComponent comp = circ._f3e2_(component_id);
                if (comp == null) {
                    Close();
                    return;
                }

                DialogResult result = colorDialog.ShowDialog(this);
                if (result == DialogResult.OK) {
                    _fadf_ = colorDialog.Color;
                    UpdatePreview(comp);
                }
            }
            catch {
            }
            lock_update = false;
        }

        /// <summary>
        /// Callback from the colour boxes that sets or clears lock_update around their own picker.
        /// </summary>
        public void _f951_(bool do_lock) {
            // true while a colour box picker is open, false once it closes.
            lock_update = do_lock;
        }

        /// <summary>
        /// Callback from the lattice colour box. It updates only the preview; the colour is stored
        /// by Apply.
        /// </summary>
        public void _f1b2c_(Color color) {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            _f1b14_ = color;
            UpdatePreview(comp);
        }

        /// <summary>
        /// Callback from the header background colour box. Like _f1b2c_, it changes only the
        /// working field and the preview.
        /// </summary>
        public void _fae3_(Color color) {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            header_bg_color = color;
            UpdatePreview(comp);
        }

        /// <summary>
        /// Toggling the checkbox changes only what UpdatePreview draws. _f1b14_ keeps its colour
        /// either way.
        /// </summary>
        private void checkBoxDrawLattice_CheckedChanged(object sender, EventArgs e) {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            colorBoxLattice.Enabled = checkBoxDrawLattice.Checked;
            UpdatePreview(comp);
        }

        /// <summary>
        /// Resets only the text and radio controls. Nothing is stored until Apply.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e) {
            // Plain text that ButtonApply_Click parses with the en-US format as 1, 1 and 0.
            textBoxScaleX.Text = "1";
            textBoxScaleY.Text = "1";
            textBoxRotation.Text = "0";
            // Checking Left and Top unchecks Right and Bottom in the same group boxes, and Apply
            // stores that as false anchor flags.
            radioButtonLeft.Checked = true;
            radioButtonTop.Checked = true;
        }

        /// <summary>
        /// Applies first, so the cable or strip being opened matches the current selection and
        /// pending edits are not lost. Cable maps look names up with _f1597_, and all other types
        /// with _f1596_.
        /// </summary>
        private void buttonProperties_Click(object sender, EventArgs e) {
            ButtonApply_Click(sender, e);

            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            // The lock is held across the name lookup and the call to main_wnd._f4ed_ with the
            // found object and its circuit.
            circ.Lock();

            try {
                FTCircuit ref_circ = circ;
                FTComponent cable;
                if (comp.GraphProps.text_box.CableMap != null)
                    cable = main_wnd._f1597_(comboBoxTerminalStrip.Text, ref ref_circ);
                else
                    cable = main_wnd._f1596_(comboBoxTerminalStrip.Text, ref ref_circ);
                // Nothing happens when the name is not found. The lookup may leave ref_circ null.
                if (cable != null && ref_circ != null)
                    main_wnd._f4ed_(ref_circ, cable);
            }
            catch {
            }
            circ.Unlock();
        }

        /// <summary>
        /// Red text marks input that does not parse or that is 1000% or more. In that case the last
        /// valid factor is kept for the preview.
        /// </summary>
        private void textBoxLineSpacing_TextChanged(object sender, EventArgs e) {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            try {
                // Parsed in the current culture, like ButtonApply_Click, so the same text is
                // accepted or rejected in both places. Example: "120" gives 1.2 and the normal
                // colour, while "abc" or "1500" turns red.
                double f1 = (double.Parse(textBoxLineSpacing.Text)) / 100.0;
                // Negative percentages above -1000 also pass, because only the absolute value is
                // tested.
                if (Math.Abs(f1) < 10) {
                    _f1b12_ = f1;
                    textBoxLineSpacing.ForeColor = DefaultForeColor;
                }
                else {
                    textBoxLineSpacing.ForeColor = Color.Red;
                }
            }
            catch {
                textBoxLineSpacing.ForeColor = Color.Red;
            }
            // The preview is redrawn even on bad input, using the last valid factor.
            UpdatePreview(comp);
        }

        private void textBoxCellSpacing_TextChanged(object sender, EventArgs e) {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            try {
                // Same rule as the line spacing box: "80" gives 0.8, and "1000" exactly turns red.
                double f2 = (double.Parse(textBoxCellSpacing.Text)) / 100.0;
                if (Math.Abs(f2) < 10) {
                    _f1b13_ = f2;
                    textBoxCellSpacing.ForeColor = DefaultForeColor;
                }
                else {
                    textBoxCellSpacing.ForeColor = Color.Red;
                }
            }
            catch {
                textBoxCellSpacing.ForeColor = Color.Red;
            }
            UpdatePreview(comp);
        }

        private void comboBoxTerminalStrip_SelectedIndexChanged(object sender, EventArgs e) {
            // A new selection only enables or disables the button. ButtonApply_Click reads the
            // name.
            buttonProperties.Enabled = !string.IsNullOrEmpty(comboBoxTerminalStrip.Text);
        }

        /// <summary>
        /// Shared by all three radio buttons. Leaving the selected-files mode checks every circuit
        /// for all-files and unchecks every circuit for this-circuit-only.
        /// </summary>
        private void radioButtonInclude_CheckedChanged(object sender, EventArgs e) {
            // Raised for each of the three radios, on check and on uncheck, and also while
            // PopulateCircuitList sets them.
            checkedListBoxCircuits.Enabled = _f1b3e_.Checked;
            if (!_f1b3e_.Checked) {
                bool value = _f1b3d_.Checked;
                // While PopulateCircuitList sets the radios the list has just been cleared, so
                // this loop does nothing then, and the check states come from Items.Add.
                for (int i = 0; i < checkedListBoxCircuits.Items.Count; i++)
                    checkedListBoxCircuits.SetItemChecked(i, value);
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e) {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            // The included-files page has one topic for every list type. Otherwise the table type
            // picks the topic, tested in the order below.
            if (tabControl.SelectedTab == tabPageIncludedFiles) {
                SharedResources.OpenHelp(this, "dialog-cable-list2");
            }
            else {
                if (comp.GraphProps.text_box.TerminalAssignmentDiagram != null) {
                    SharedResources.OpenHelp(this, "dialog-terminal-assignment-diagram");
                }
                else if (comp.GraphProps.text_box.CableMap != null) {
                    SharedResources.OpenHelp(this, "dialog-cable-map");
                }
                else if (comp.GraphProps.text_box.CableList != null) {
                    SharedResources.OpenHelp(this, "dialog-cable-list");
                }
                else if (comp.GraphProps.text_box.ConnectionList != null && comp.GraphProps.text_box._f277c_) {
                    SharedResources.OpenHelp(this, "dialog-tube-list");
                }
                else if (comp.GraphProps.text_box.ConnectionList != null && comp.GraphProps.text_box._f277d_) {
                    SharedResources.OpenHelp(this, "dialog-wiring-list");
                }
            }
        }

        /// <summary>
        /// The title-bar help request is cancelled, so no help cursor mode starts, and the dialog's
        /// own help is opened instead.
        /// </summary>
        private void Form_HelpButtonClicked(object sender, CancelEventArgs e) {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        private void checkBoxLinesPerPage_CheckedChanged(object sender, EventArgs e) {
            // A disabled number box keeps its value. ButtonApply_Click stores 0 whenever the
            // checkbox is off.
            numericUpDownLinesPerPage.Enabled = checkBoxLinesPerPage.Checked;
        }

        /// <summary>
        /// Setting the count to 0 unchecks the limit, and any positive count checks it.
        /// </summary>
        private void numericUpDownLinesPerPage_ValueChanged(object sender, EventArgs e) {
            // Typing 0 unchecks the box, and checkBoxLinesPerPage_CheckedChanged then disables the
            // number box.
            checkBoxLinesPerPage.Checked = numericUpDownLinesPerPage.Value > 0;
        }

        /// <summary>
        /// Asks for a .txt or .csv file name and then asks for export options. The header is
        /// written only when the _f11af_ option is set. Write errors are swallowed, so a failed
        /// export leaves no message.
        /// </summary>
        private void ExportTable(FTCircuit ref_circ) {
            FTComponent comp = circ._f3e2_(component_id);
            if (comp == null) {
                Close();
                return;
            }

            // The circuit supplies the suggested file name. With a null circuit nothing happens.
            if (ref_circ != null) {
                FTFileIO fname = new FTFileIO(main_wnd._f808_);

                // The FTFileIO object only supplies RenderFileBitmap to the file dialog.
                ProgramFileDialog dlg = new ProgramFileDialog(fname.RenderFileBitmap, true);
                // A circuit file named name.ext suggests name.txt.
                dlg.SaveDialog.FileName = Path.GetFileNameWithoutExtension(ref_circ.file_name) + ".txt";
                dlg._f310b_ = GalriVia.Controls._f3117_.Bottom;
                dlg.SaveDialog.AddExtension = true;
                dlg.SaveDialog.Filter = SharedResources.TransProg("~FileTypeTextFiles") + " (*.txt;*.csv)|*.txt;*.csv|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
                // BringToFront is called after each modal dialog so that this dialog stays above
                // the main window.
                DialogResult result = dlg.ShowDialog(this.Parent);
                string export_file = dlg.SaveDialog.FileName;
                // The chosen name is read before Dispose, since the dialog is not used after this.
                dlg.Dispose();
                BringToFront();

                if (result == DialogResult.OK) {
                    // The header, quote and separator options used below are read from
                    // main_wnd.SharedSettings.
                    TextExportOptionsDialog dlg2 = new TextExportOptionsDialog(main_wnd.SharedSettings);
                    if (dlg2.ShowDialog(this) == DialogResult.OK) {
                        try {
                            List<string> lines = new List<string>();

                            // Read again at export time, so they reflect the component as it is
                            // now, not as Form_Load saw it.
                            string header = comp.GetAttributeValue("~TableHeader");
                            string rows = comp.GetAttributeValue("~TableRows");

                            if (main_wnd.SharedSettings._f11af_)
                                AppendTableLines(lines, header);
                            AppendTableLines(lines, rows);

                            // One line per list entry. An existing file with the same name is
                            // replaced.
                            File.WriteAllLines(export_file, lines.ToArray());
                        }
                        catch {
                        }
                    }
                }
                BringToFront();
            }
        }

        /// <summary>
        /// One output line per non-empty row. Rows are split on '\n' and cells on tab. Any CR/LF
        /// left inside a cell becomes a space. Cells are optionally quoted, and the separator
        /// follows every cell, including the last. Example with ';' and quoting: "a\tb" becomes
        /// "\"a\";\"b\";".
        /// </summary>
        private void AppendTableLines(List<string> lines, string table) {
            // A null table adds nothing.
            if (table != null) {
                // RemoveEmptyEntries drops empty rows, so "a\n\nb" gives two lines. A row ending
                // in "\r" keeps it, and the replacements below turn it into a trailing space, so
                // "x\r" becomes "x ".
                foreach (string row in table.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)) {
                    string line = "";
                    foreach (string c in row.Split('\t')) {
                        // The two-character pairs are replaced first, so each pair becomes one
                        // space rather than two.
                        string cell = c.Replace("\r\n", " ");
                        cell = cell.Replace("\n\r", " ");
                        cell = cell.Replace("\n", " ");
                        cell = cell.Replace("\r", " ");
                        // _f11b0_ turns quoting on, and _f11b1_ is the separator added after every
                        // cell.
                        if (main_wnd.SharedSettings._f11b0_)
                            line += "\"" + cell + "\"" + main_wnd.SharedSettings._f11b1_;
                        else
                            line += cell + main_wnd.SharedSettings._f11b1_;
                    }
                    // Every row adds a line even if all its cells are empty. For example, "\t"
                    // gives two separators.
                    lines.Add(line);
                }
            }
        }

        private void buttonExport_Click(object sender, EventArgs e) {
            ExportTable(circ);
        }

        /// <summary>
        /// The compact layout swaps in a simpler layout file for the preview only. The choice is
        /// stored on Apply for tube lists and terminal assignment diagrams. Unchecking stores null,
        /// which the load code reads as "not compact".
        /// </summary>
        private void checkBoxCompactLayout_CheckedChanged(object sender, EventArgs e) {
            try {
                FTComponent comp = circ._f3e2_(component_id);
                if (comp == null) {
                    Close();
                    return;
                }

                // Only these two table types set template. For the others the field stays as it
                // was.
                if (comp.GraphProps.text_box.TerminalAssignmentDiagram != null) {
                    if (checkBoxCompactLayout.Checked)
                        template = "terminal-assignment-diagram-simple.xml";
                    else
                        template = null;
                    UpdatePreview(comp);
                }

                // Tube and wiring lists both use ConnectionList, but the checkbox is shown only
                // for tube lists.
                if (comp.GraphProps.text_box.ConnectionList != null) {
                    if (checkBoxCompactLayout.Checked)
                        template = "tube-list-simple.xml";
                    else
                        template = null;
                    UpdatePreview(comp);
                }
            }
            catch {
            }
        }

        /// <summary>
        /// base.Dispose disposes the child controls, including the tab pages still attached to
        /// tabControl.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent never assigns it, so Dispose finds it null.
        /// </summary>
        private IContainer components;
        private TabControl tabControl;
        private TabPage tabPageAppearance;
        private GroupBox groupBoxColumnHeader;
        private LineCtrls.ColorPicker colorBoxHeaderBackground;
        private Label labelBackgroundColor;
        private GroupBox groupBoxPageHeader;
        /// <summary>
        /// Page header controls inside groupBoxPageHeader, which _f72_ hides along with them.
        /// </summary>
        public CheckBox _f1b4e_;
        public TextBox _f1b4d_;
        /// <summary>
        /// Target of UpdatePreview. Its Image is replaced, and the old bitmap disposed, on every
        /// redraw.
        /// </summary>
        private PictureBox PreviewBox;
        private Button buttonColor;
        private CheckBox checkBoxRepeatHeader;
        private GroupBox groupBoxLattice;
        private CheckBox checkBoxDrawLattice;
        private Label label3;
        private LineCtrls.ColorPicker colorBoxLattice;
        private GroupBox groupBox1;
        private Label labelPercent2;
        private Label labelPercent1;
        private Label label1;
        private TextBox textBoxLineSpacing;
        private Label label2;
        private TextBox textBoxCellSpacing;
        private Button buttonFont;
        private TabPage tabPageDrawing;
        private Button buttonReset;
        private GroupBox groupBoxAnchor;
        private GroupBox groupBoxVertical;
        private RadioButton radioButtonTop;
        private RadioButton radioButtonBottom;
        private GroupBox groupBoxHorizontal;
        private RadioButton radioButtonRight;
        private RadioButton radioButtonLeft;
        private GroupBox groupBoxScale;
        private Label labelY;
        private Label labelX;
        private TextBox textBoxScaleX;
        private TextBox textBoxScaleY;
        private Label labelDegrees;
        private Label labelRotation;
        private TextBox textBoxRotation;
        /// <summary>
        /// DropDownList style, so Text is always one of the items or empty.
        /// </summary>
        private ComboBox comboBoxTerminalStrip;
        private Label labelTerminalStrip;
        private TabPage tabPageGeneralAppearance;
        /// <summary>
        /// Help button, handed to SharedResources.ReplaceHelpButton in the constructor.
        /// </summary>
        public Button _f29_;
        public Button ButtonApply;
        public Button ButtonCancel;
        public Button ButtonOK;
        private System.Windows.Forms.FontDialog fontDialog;
        private ColorDialog colorDialog;
        private Button buttonProperties;
        /// <summary>
        /// Holds 255 entries, and the index is the layer minus 1.
        /// </summary>
        private ComboBox comboBoxLayer;
        private Label labelLayer;
        private TabPage tabPageIncludedFiles;
        private CheckedListBox checkedListBoxCircuits;
        /// <summary>
        /// Include-mode radios, following their designer texts and the CircuitSelection mapping:
        /// _f1b3c_ this circuit only, _f1b3e_ selected files, _f1b3d_ all project files.
        /// </summary>
        public RadioButton _f1b3c_;
        public RadioButton _f1b3e_;
        public RadioButton _f1b3d_;
        private CheckBox checkBoxLinesPerPage;
        /// <summary>
        /// Accepts 0 to 10000, and 0 means no page limit.
        /// </summary>
        private NumericUpDown numericUpDownLinesPerPage;
        private Button buttonExport;
        /// <summary>
        /// Shown only for tube lists and terminal assignment diagrams, and set in the constructor.
        /// </summary>
        private CheckBox checkBoxCompactLayout;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TablePropertiesDialog));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageIncludedFiles = new System.Windows.Forms.TabPage();
            this._f1b3c_ = new System.Windows.Forms.RadioButton();
            this._f1b3e_ = new System.Windows.Forms.RadioButton();
            this._f1b3d_ = new System.Windows.Forms.RadioButton();
            this.checkedListBoxCircuits = new System.Windows.Forms.CheckedListBox();
            this.tabPageAppearance = new System.Windows.Forms.TabPage();
            this.checkBoxLinesPerPage = new System.Windows.Forms.CheckBox();
            this.numericUpDownLinesPerPage = new System.Windows.Forms.NumericUpDown();
            this.groupBoxColumnHeader = new System.Windows.Forms.GroupBox();
            this.colorBoxHeaderBackground = new LineCtrls.ColorPicker();
            this.labelBackgroundColor = new System.Windows.Forms.Label();
            this.groupBoxPageHeader = new System.Windows.Forms.GroupBox();
            this._f1b4e_ = new System.Windows.Forms.CheckBox();
            this._f1b4d_ = new System.Windows.Forms.TextBox();
            this.PreviewBox = new System.Windows.Forms.PictureBox();
            this.buttonColor = new System.Windows.Forms.Button();
            this.checkBoxRepeatHeader = new System.Windows.Forms.CheckBox();
            this.groupBoxLattice = new System.Windows.Forms.GroupBox();
            this.checkBoxDrawLattice = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.colorBoxLattice = new LineCtrls.ColorPicker();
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
            this.tabPageGeneralAppearance = new System.Windows.Forms.TabPage();
            this.comboBoxTerminalStrip = new System.Windows.Forms.ComboBox();
            this.labelTerminalStrip = new System.Windows.Forms.Label();
            this._f29_ = new System.Windows.Forms.Button();
            this.ButtonApply = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.buttonProperties = new System.Windows.Forms.Button();
            this.comboBoxLayer = new System.Windows.Forms.ComboBox();
            this.labelLayer = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.checkBoxCompactLayout = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.tabPageIncludedFiles.SuspendLayout();
            this.tabPageAppearance.SuspendLayout();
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
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tabControl.Controls.Add(this.tabPageIncludedFiles);
            this.tabControl.Controls.Add(this.tabPageAppearance);
            this.tabControl.Controls.Add(this.tabPageDrawing);
            this.tabControl.Controls.Add(this.tabPageGeneralAppearance);
            this.tabControl.Location = new System.Drawing.Point(12, 68);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(586, 358);
            this.tabControl.TabIndex = 5;
            // 
            // tabPageIncludedFiles
            // 
            this.tabPageIncludedFiles.Controls.Add(this._f1b3c_);
            this.tabPageIncludedFiles.Controls.Add(this._f1b3e_);
            this.tabPageIncludedFiles.Controls.Add(this._f1b3d_);
            this.tabPageIncludedFiles.Controls.Add(this.checkedListBoxCircuits);
            this.tabPageIncludedFiles.Location = new System.Drawing.Point(4, 22);
            this.tabPageIncludedFiles.Name = "tabPageIncludedFiles";
            this.tabPageIncludedFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIncludedFiles.Size = new System.Drawing.Size(578, 332);
            this.tabPageIncludedFiles.TabIndex = 5;
            this.tabPageIncludedFiles.Text = "~TabIncludedCircuitFiles";
            this.tabPageIncludedFiles.UseVisualStyleBackColor = true;
            // 
            // _f1b3c_
            // 
            this._f1b3c_.AutoSize = true;
            this._f1b3c_.Location = new System.Drawing.Point(6, 6);
            this._f1b3c_.Name = "_f1b3c_";
            this._f1b3c_.Size = new System.Drawing.Size(246, 17);
            this._f1b3c_.TabIndex = 15;
            this._f1b3c_.TabStop = true;
            this._f1b3c_.Text = "~OptionDoIncludeThisCircuitsComponentsOnly";
            this._f1b3c_.UseVisualStyleBackColor = true;
            this._f1b3c_.CheckedChanged += new System.EventHandler(this.radioButtonInclude_CheckedChanged);
            // 
            // _f1b3e_
            // 
            this._f1b3e_.AutoSize = true;
            this._f1b3e_.Location = new System.Drawing.Point(6, 48);
            this._f1b3e_.Name = "_f1b3e_";
            this._f1b3e_.Size = new System.Drawing.Size(175, 17);
            this._f1b3e_.TabIndex = 17;
            this._f1b3e_.TabStop = true;
            this._f1b3e_.Text = "~OptionDoIncludeSelectedFiles";
            this._f1b3e_.UseVisualStyleBackColor = true;
            this._f1b3e_.CheckedChanged += new System.EventHandler(this.radioButtonInclude_CheckedChanged);
            // 
            // _f1b3d_
            // 
            this._f1b3d_.AutoSize = true;
            this._f1b3d_.Location = new System.Drawing.Point(6, 27);
            this._f1b3d_.Name = "_f1b3d_";
            this._f1b3d_.Size = new System.Drawing.Size(177, 17);
            this._f1b3d_.TabIndex = 16;
            this._f1b3d_.TabStop = true;
            this._f1b3d_.Text = "~OptionDoIncludeAllProjectFiles";
            this._f1b3d_.UseVisualStyleBackColor = true;
            this._f1b3d_.CheckedChanged += new System.EventHandler(this.radioButtonInclude_CheckedChanged);
            // 
            // checkedListBoxCircuits
            // 
            this.checkedListBoxCircuits.CheckOnClick = true;
            this.checkedListBoxCircuits.FormattingEnabled = true;
            this.checkedListBoxCircuits.Location = new System.Drawing.Point(3, 71);
            this.checkedListBoxCircuits.Name = "checkedListBoxCircuits";
            this.checkedListBoxCircuits.Size = new System.Drawing.Size(572, 244);
            this.checkedListBoxCircuits.TabIndex = 2;
            // 
            // tabPageAppearance
            // 
            this.tabPageAppearance.Controls.Add(this.checkBoxCompactLayout);
            this.tabPageAppearance.Controls.Add(this.checkBoxLinesPerPage);
            this.tabPageAppearance.Controls.Add(this.numericUpDownLinesPerPage);
            this.tabPageAppearance.Controls.Add(this.groupBoxColumnHeader);
            this.tabPageAppearance.Controls.Add(this.groupBoxPageHeader);
            this.tabPageAppearance.Controls.Add(this.PreviewBox);
            this.tabPageAppearance.Controls.Add(this.buttonColor);
            this.tabPageAppearance.Controls.Add(this.checkBoxRepeatHeader);
            this.tabPageAppearance.Controls.Add(this.groupBoxLattice);
            this.tabPageAppearance.Controls.Add(this.groupBox1);
            this.tabPageAppearance.Controls.Add(this.buttonFont);
            this.tabPageAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabPageAppearance.Name = "tabPageAppearance";
            this.tabPageAppearance.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAppearance.Size = new System.Drawing.Size(578, 332);
            this.tabPageAppearance.TabIndex = 2;
            this.tabPageAppearance.Text = "~TabPartsListAppearance";
            this.tabPageAppearance.UseVisualStyleBackColor = true;
            // 
            // checkBoxLinesPerPage
            // 
            this.checkBoxLinesPerPage.AutoSize = true;
            this.checkBoxLinesPerPage.Location = new System.Drawing.Point(290, 222);
            this.checkBoxLinesPerPage.Name = "checkBoxLinesPerPage";
            this.checkBoxLinesPerPage.Size = new System.Drawing.Size(130, 17);
            this.checkBoxLinesPerPage.TabIndex = 22;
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
            this.numericUpDownLinesPerPage.TabIndex = 21;
            this.numericUpDownLinesPerPage.Visible = false;
            this.numericUpDownLinesPerPage.ValueChanged += new System.EventHandler(this.numericUpDownLinesPerPage_ValueChanged);
            // 
            // groupBoxColumnHeader
            // 
            this.groupBoxColumnHeader.Controls.Add(this.colorBoxHeaderBackground);
            this.groupBoxColumnHeader.Controls.Add(this.labelBackgroundColor);
            this.groupBoxColumnHeader.Location = new System.Drawing.Point(11, 78);
            this.groupBoxColumnHeader.Name = "groupBoxColumnHeader";
            this.groupBoxColumnHeader.Size = new System.Drawing.Size(259, 44);
            this.groupBoxColumnHeader.TabIndex = 1;
            this.groupBoxColumnHeader.TabStop = false;
            this.groupBoxColumnHeader.Text = "~LabelColumnHeader";
            // 
            // colorBoxHeaderBackground
            // 
            this.colorBoxHeaderBackground.color = System.Drawing.Color.Black;
            this.colorBoxHeaderBackground.Location = new System.Drawing.Point(125, 17);
            this.colorBoxHeaderBackground.Name = "colorBoxHeaderBackground";
            this.colorBoxHeaderBackground.Size = new System.Drawing.Size(128, 21);
            this.colorBoxHeaderBackground.TabIndex = 1;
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
            this.groupBoxPageHeader.Controls.Add(this._f1b4e_);
            this.groupBoxPageHeader.Controls.Add(this._f1b4d_);
            this.groupBoxPageHeader.Location = new System.Drawing.Point(11, 203);
            this.groupBoxPageHeader.Name = "groupBoxPageHeader";
            this.groupBoxPageHeader.Size = new System.Drawing.Size(259, 104);
            this.groupBoxPageHeader.TabIndex = 3;
            this.groupBoxPageHeader.TabStop = false;
            this.groupBoxPageHeader.Text = "~LabelPageHeader";
            // 
            // _f1b4e_
            // 
            this._f1b4e_.AutoSize = true;
            this._f1b4e_.Location = new System.Drawing.Point(17, 84);
            this._f1b4e_.Name = "_f1b4e_";
            this._f1b4e_.Size = new System.Drawing.Size(145, 17);
            this._f1b4e_.TabIndex = 1;
            this._f1b4e_.Text = "~OptionAdoptDescription";
            this._f1b4e_.UseVisualStyleBackColor = true;
            // 
            // _f1b4d_
            // 
            this._f1b4d_.Location = new System.Drawing.Point(6, 19);
            this._f1b4d_.Multiline = true;
            this._f1b4d_.Name = "_f1b4d_";
            this._f1b4d_.Size = new System.Drawing.Size(247, 59);
            this._f1b4d_.TabIndex = 0;
            // 
            // PreviewBox
            // 
            this.PreviewBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PreviewBox.Location = new System.Drawing.Point(279, 35);
            this.PreviewBox.Name = "PreviewBox";
            this.PreviewBox.Size = new System.Drawing.Size(293, 268);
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
            // 
            // groupBoxLattice
            // 
            this.groupBoxLattice.Controls.Add(this.checkBoxDrawLattice);
            this.groupBoxLattice.Controls.Add(this.label3);
            this.groupBoxLattice.Controls.Add(this.colorBoxLattice);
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
            // colorBoxLattice
            // 
            this.colorBoxLattice.color = System.Drawing.Color.Black;
            this.colorBoxLattice.Location = new System.Drawing.Point(125, 42);
            this.colorBoxLattice.Name = "colorBoxLattice";
            this.colorBoxLattice.Size = new System.Drawing.Size(128, 21);
            this.colorBoxLattice.TabIndex = 2;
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
            this.tabPageDrawing.Size = new System.Drawing.Size(578, 332);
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
            // 
            // textBoxScaleY
            // 
            this.textBoxScaleY.Location = new System.Drawing.Point(168, 19);
            this.textBoxScaleY.Name = "textBoxScaleY";
            this.textBoxScaleY.Size = new System.Drawing.Size(87, 20);
            this.textBoxScaleY.TabIndex = 3;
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
            // 
            // tabPageGeneralAppearance
            // 
            this.tabPageGeneralAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneralAppearance.Name = "tabPageGeneralAppearance";
            this.tabPageGeneralAppearance.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneralAppearance.Size = new System.Drawing.Size(578, 332);
            this.tabPageGeneralAppearance.TabIndex = 4;
            this.tabPageGeneralAppearance.Text = "~TabAppearance";
            this.tabPageGeneralAppearance.UseVisualStyleBackColor = true;
            // 
            // comboBoxTerminalStrip
            // 
            this.comboBoxTerminalStrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTerminalStrip.FormattingEnabled = true;
            this.comboBoxTerminalStrip.Location = new System.Drawing.Point(143, 12);
            this.comboBoxTerminalStrip.Name = "comboBoxTerminalStrip";
            this.comboBoxTerminalStrip.Size = new System.Drawing.Size(137, 21);
            this.comboBoxTerminalStrip.TabIndex = 1;
            this.comboBoxTerminalStrip.SelectedIndexChanged += new System.EventHandler(this.comboBoxTerminalStrip_SelectedIndexChanged);
            // 
            // labelTerminalStrip
            // 
            this.labelTerminalStrip.AutoSize = true;
            this.labelTerminalStrip.Location = new System.Drawing.Point(12, 15);
            this.labelTerminalStrip.Name = "labelTerminalStrip";
            this.labelTerminalStrip.Size = new System.Drawing.Size(95, 13);
            this.labelTerminalStrip.TabIndex = 0;
            this.labelTerminalStrip.Text = "~TitleTerminalStrip";
            // 
            // _f29_
            // 
            this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._f29_.Location = new System.Drawing.Point(523, 432);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new System.Drawing.Size(75, 23);
            this._f29_.TabIndex = 16;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonApply.Location = new System.Drawing.Point(427, 432);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(90, 23);
            this.ButtonApply.TabIndex = 15;
            this.ButtonApply.Text = "~ButtonApply";
            this.ButtonApply.UseVisualStyleBackColor = true;
            this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(346, 432);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 14;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(265, 432);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 13;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonProperties
            // 
            this.buttonProperties.Location = new System.Drawing.Point(286, 10);
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.Size = new System.Drawing.Size(113, 23);
            this.buttonProperties.TabIndex = 17;
            this.buttonProperties.Text = "~ButtonProperties";
            this.buttonProperties.UseVisualStyleBackColor = true;
            this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
            // 
            // comboBoxLayer
            // 
            this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayer.FormattingEnabled = true;
            this.comboBoxLayer.Location = new System.Drawing.Point(143, 39);
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
            this.comboBoxLayer.TabIndex = 19;
            // 
            // labelLayer
            // 
            this.labelLayer.AutoSize = true;
            this.labelLayer.Location = new System.Drawing.Point(12, 42);
            this.labelLayer.Name = "labelLayer";
            this.labelLayer.Size = new System.Drawing.Size(66, 13);
            this.labelLayer.TabIndex = 18;
            this.labelLayer.Text = "~LabelLayer";
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExport.Location = new System.Drawing.Point(499, 10);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(99, 23);
            this.buttonExport.TabIndex = 20;
            this.buttonExport.Text = "~ButtonDoExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // checkBoxCompactLayout
            // 
            this.checkBoxCompactLayout.AutoSize = true;
            this.checkBoxCompactLayout.Location = new System.Drawing.Point(290, 309);
            this.checkBoxCompactLayout.Name = "checkBoxCompactLayout";
            this.checkBoxCompactLayout.Size = new System.Drawing.Size(138, 17);
            this.checkBoxCompactLayout.TabIndex = 23;
            this.checkBoxCompactLayout.Text = "~OptionCompactLayout";
            this.checkBoxCompactLayout.UseVisualStyleBackColor = true;
            this.checkBoxCompactLayout.Visible = false;
            this.checkBoxCompactLayout.CheckedChanged += new System.EventHandler(this.checkBoxCompactLayout_CheckedChanged);
            // 
            // TablePropertiesDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(610, 467);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.comboBoxLayer);
            this.Controls.Add(this.labelLayer);
            this.Controls.Add(this.buttonProperties);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.labelTerminalStrip);
            this.Controls.Add(this.comboBoxTerminalStrip);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TablePropertiesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleTerminalAssignmentDiagramProperties";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.tabControl.ResumeLayout(false);
            this.tabPageIncludedFiles.ResumeLayout(false);
            this.tabPageIncludedFiles.PerformLayout();
            this.tabPageAppearance.ResumeLayout(false);
            this.tabPageAppearance.PerformLayout();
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
