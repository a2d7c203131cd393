/*
 * Lets the user edit the 256 drawing layers of a circuit in a grid and choose how newly placed
 * objects get their layer. InitGrid copies each layer's description, color, line width, visibility
 * and edit flag into one row. UpdateLayerCombo then lists layers 1 to 255 in the default-layer
 * combo box, where combo index i stands for layer i+1. The grid handlers keep the Display and Edit
 * checkboxes consistent and rebuild the combo when a description changes. ButtonOK_Click writes
 * every row back into the circuit. Reset and Copy only reload the grid from another circuit; the
 * edited circuit changes only when OK is pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Dialog for editing the drawing layer settings of a circuit.
    /// </summary>
    public partial class LayerPropertiesDlg : System.Windows.Forms.Form
    {
        #region "Window Scope Declarations"
        // constants
        internal const string sep_str = ": ";

        // data
        private FTCircuit circ;
        /// <summary>
        /// When null, the Copy button is disabled at load and its handler returns at once.
        /// </summary>
        private System.Collections.Generic.List<FTProject> projects;
        /// <summary>
        /// Offsets between the form size and the grid size, measured at load and used to resize the
        /// grid with the form. They stay 0 until load, so earlier resizes are ignored.
        /// </summary>
        private int layout_offset_x;
        private int layout_offset_y;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView gridLayers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboDefaultLayer;
        private GalriVia._c158_._c159_ oldLineStyleColumn;
        private GalriVia._c158_._c159_ oldLineWidthColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn displayColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn editColumn;
        private GalriVia._c158_._c159_ lineStyleColumn;
        private GalriVia._c158_._c159_ lineWidthColumn;
        private System.Windows.Forms.RadioButton radioPreserveLayer;
        private System.Windows.Forms.RadioButton radioDefaultLayer;
        public System.Windows.Forms.Button ButtonOK;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn LayerNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn LayerDescription;
        private GalriVia._c154_._c155_ LayerLineColor;
        private GalriVia._c158_._c159_ LayerLineStyle;
        private GalriVia._c158_._c159_ LayerLineWidth;
        private System.Windows.Forms.DataGridViewCheckBoxColumn LayerDisplay;
        private System.Windows.Forms.DataGridViewCheckBoxColumn LayerEdit;
        private System.Windows.Forms.CheckBox checkShowHidden;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonReset;
        #endregion

        #region "UI Events"
        /// <summary>
        /// Commits checkbox and combo edits at once, so other handlers read the new cell value
        /// rather than the old one.
        /// </summary>
        private void gridLayers_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            if (gridLayers.IsCurrentCellDirty)
                gridLayers.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        // cell clicked
        private void gridLayers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // edit cell of layer 0 is read-only unless it is enabled
                if (e.RowIndex == 0 && gridLayers.Columns[e.ColumnIndex].Name == "LayerEdit")
                {
                    // The Edit cells are created as _c156_ in InitGrid, which makes this cast
                    // possible.
                    GalriVia._c156_ c = (GalriVia._c156_)gridLayers.Rows[e.RowIndex].Cells["LayerEdit"];
                    // Layer 0's Edit cell is created with Enabled false, so clicking it makes it
                    // read-only.
                    c.ReadOnly = !c.Enabled;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region "Form Events"
        public LayerPropertiesDlg(FTCircuit circuit, System.Collections.Generic.List<FTProject> all_projects)
        {
            circ = circuit;
            projects = all_projects;
            // Controls must exist before translation, and the translation of column headers is why
            // the "~" header texts work.
            InitializeComponent();
            SharedResources.TranslateControls(this);
            SharedResources.TransProg(gridLayers.Columns);
            // Routes the caption help button to HelpButtonClicked, which opens the same topic as
            // the Help button.
            SharedResources.ReplaceHelpButton(this, ButtonHelp, new System.ComponentModel.CancelEventHandler(HelpButtonClicked));
        }
        // provide formatted list of layer items to combobox
        private void UpdateLayerCombo()
        {
            // save value
            int i = comboDefaultLayer.SelectedIndex;

            // populate combo box
            comboDefaultLayer.SuspendLayout();
            // Reads from the grid, so InitGrid must have filled all 256 rows first; otherwise the
            // exception stops filling and the combo stays partly built.
            try {
                comboDefaultLayer.Items.Clear();
                // Layer 0 is left out, so combo index 0 is layer 1 and index 254 is layer 255.
                for (int cnt = 1; cnt < 256; cnt++) {
                    // NOTE: index starts at zero
                    string str = (string)gridLayers.Rows[cnt].Cells["LayerDescription"].Value;
                    // The layer number and sep_str prefix each entry, so layer 3 described as
                    // "Wiring" appears as "3: Wiring".
                    string desc = (str == null ? "" : str.ToString());
                    // translate language dependent strings
                    if (desc.StartsWith("~")) desc = SharedResources.TransProg(desc);

                    comboDefaultLayer.Items.Add(cnt.ToString() + sep_str + desc);
                }

                // Restores the previous selection after Clear; an index of -1 simply leaves
                // nothing selected.
                comboDefaultLayer.SelectedIndex = i;
            } catch {
            }
            comboDefaultLayer.ResumeLayout();
        }
        // form load event
        private void LayerPropertiesDlg_Load(object sender, System.EventArgs e)
        {
            // The grid is filled before the offsets are measured and before the click handlers are
            // attached.
            InitGrid(circ);

            // figure offset between form and datagridview
            layout_offset_x = Width - gridLayers.Width;
            layout_offset_y = Height - gridLayers.Height;

            // initialize cell edit completed event
            gridLayers.CurrentCellDirtyStateChanged += new EventHandler(gridLayers_CurrentCellDirtyStateChanged);
            // enable/disable layer L0 edit setting
            gridLayers.CellClick += new DataGridViewCellEventHandler(gridLayers_CellClick);

            if (projects == null) buttonCopy.Enabled = false;
        }
        // common datagridview initialization
        private void InitGrid(FTCircuit ct)
        {
            // populate table with data
            gridLayers.SuspendLayout();
            // Clearing first lets Reset and Copy call InitGrid again without duplicating rows.
            gridLayers.Rows.Clear();

            for (int layer = 0; layer < 256; layer++) {
                // create layer number cell
                DataGridViewTextBoxCell c0 = new DataGridViewTextBoxCell();
                c0.Value = layer.ToString();

                // Missing layers are created in the circuit being shown, so the source circuit may
                // gain layer objects.
                if (ct.Layers[layer] == null) ct.Layers[layer] = new FTCircuit.DrawingLayer();
                string desc = (ct.Layers[layer].description != null ? ct.Layers[layer].description : "");
                // translate language dependent strings
                if (desc.StartsWith("~")) desc = SharedResources.TransProg(desc);

                // create layer description cell
                DataGridViewTextBoxCell c1 = new DataGridViewTextBoxCell();
                c1.Value = desc;

                // create line color cell
                GalriVia._c154_ c2 = new GalriVia._c154_();
                // The cell keeps "~KeepIndividualValue" unless the layer color equals one of the
                // named colors; if several match, the last one in the list wins.
                c2.Value = "~KeepIndividualValue";
                System.Drawing.Color[] named_colors = SharedResources._f25bd_();
                c2.Items.Add("~KeepIndividualValue");
                int j;
                for (j = 0; j < named_colors.Length; j++) {
                    c2.Items.Add(named_colors[j].Name);
                    if (FTCompare.ColorEqual(ct.Layers[layer].color, named_colors[j])) c2.Value = named_colors[j].Name;
                }

                // create line style cell
                GalriVia._c158_ c3 = new GalriVia._c158_();
                // The style column is hidden by the designer but is still read back on OK.
                c3.Value = GalriVia.ForeignCircuitParser._f2e85_(ct.Layers[layer]._f102e_);

                c3.Items.AddRange(new object[] { "~KeepIndividualValue", "STY_STDLINE", "STY_DASH", "STY_DOT", "STY_DASHDOT" });

                // create line thickness cell
                GalriVia._c158_ c4 = new _c158_();
                double[] t_list = SharedResources.thickness_list();
                System.Collections.Generic.List<string> t_str_list = new System.Collections.Generic.List<string>();
                t_str_list.Add("~KeepIndividualValue");
                int t;
                for (t = 0; t < t_list.Length; t++) t_str_list.Add("Width" + t_list[t].ToString());
                string[] t_strings = t_str_list.ToArray();
                // Chooses the width entry. A negative width maps to "~KeepIndividualValue";
                // otherwise the first list value at or above the width (within 1e-10) is used, and
                // anything larger falls to the last entry. With a list {0.25, 0.5, 1}, 0.4 gives
                // "Width0.5" and 3 gives "Width1".
                string t_string = t_strings[t_strings.Length - 1];
                if (ct.Layers[layer]._f393_ < 0) {
                    t_string = t_strings[0];
                } else {
                    for (t = 0; t < t_list.Length - 1; t++)
                        if (ct.Layers[layer]._f393_ <= t_list[t] + 1e-10) {
                            t_string = t_strings[t + 1];
                            break;
                        }
                }

                c4.Value = t_string;
                c4.Items.AddRange(t_strings);

                // create display cell
                GalriVia._c156_ c5 = new GalriVia._c156_();
                c5.Enabled = true;
                c5.Value = ct.Layers[layer].visible;

                // create editable cells, but can disable layer 0 only (not enforced here!!)
                GalriVia._c156_ c6 = new _c156_();
                // Layer 0 is never editable here, and when ct._f201d_ is set no layer's Edit box
                // can be toggled.
                c6.Enabled = (layer > 0 && !ct._f201d_ );
                // Layer 0 always shows unchecked, whatever its stored flag.
                c6.Value = (layer != 0) && ct.Layers[layer].editable;

                // add row:
                DataGridViewRow r = new DataGridViewRow();
                r.Cells.AddRange(new DataGridViewCell[] { c0, c1, c2, c3, c4, c5, c6 });

                gridLayers.Rows.Add(r);
            }

            // show table
            gridLayers.ResumeLayout();

            // populate combo box
            UpdateLayerCombo();

            // set current layer
            comboDefaultLayer.SelectedIndex = ct.ActiveLayer - 1;

            // now set radio button:
            radioPreserveLayer.Checked = ct.KeepOwnLayer;
            // Both radio buttons are set explicitly, and the combo's enabled state follows
            // KeepOwnLayer directly.
            radioDefaultLayer.Checked = !ct.KeepOwnLayer;
            comboDefaultLayer.Enabled = !ct.KeepOwnLayer;

            // display parts list info
            checkShowHidden.Checked = ct._f124e_;
        }

        // combobox style for this column: fix attributes depending on first token
        private void gridLayers_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try {
                // Switches the combo editing control to owner drawing so that widths and colors
                // can be drawn as samples.
                if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl)) {
                    ComboBox myCombo = (ComboBox)e.Control;
                    myCombo.DrawMode = DrawMode.OwnerDrawFixed;
                    if (myCombo.Items.Count > 0) {
                        // make sure its not doubly added
                        try {
                            // Editing controls can be reused between cells, so both handlers are
                            // removed first to avoid stacking them.
                            myCombo.DrawItem -= new System.Windows.Forms.DrawItemEventHandler(_c158_._f2bf3_);
                            myCombo.DrawItem -= new System.Windows.Forms.DrawItemEventHandler(_c154_._f2bf3_);
                        } catch {
                        }

                        // Item 0 is "~KeepIndividualValue" in every combo column; the width
                        // column's item 1 starts with "Width", which selects the line drawer,
                        // while other columns get the color drawer.
                        if (((string)myCombo.Items[1]).StartsWith("W"))
                            myCombo.DrawItem += new DrawItemEventHandler(_c158_._f2bf3_);
                        else
                            myCombo.DrawItem += new DrawItemEventHandler(_c154_._f2bf3_);
                    }
                }
            } catch {
            }
        }

        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            try {
                // Writes all 256 rows. An exception stops the copy at that row and skips the combo
                // and checkbox settings, but circ._f21c5_ still runs.
                for (int i = 0; i < 256; i++) {
                    // NOTE: not required to check for dirty grid because OK button 
                    // always modifies focus from grid

                    // get all datagridview values
                    string str = (string)gridLayers.Rows[i].Cells["LayerDescription"].Value;
                    // An empty description is stored as null.
                    string desc = (str == null ? null : str.ToString());

                    // check if empty string and replace with null
                    if (desc != null)
                        if (desc.Length < 1)
                            desc = null;

                    string t0 = gridLayers.Rows[i].Cells["LayerLineStyle"].Value.ToString();
                    string t1 = gridLayers.Rows[i].Cells["LayerLineWidth"].Value.ToString();
                    string t2 = gridLayers.Rows[i].Cells["LayerLineColor"].Value.ToString();
                    bool z4 = (bool)gridLayers.Rows[i].Cells["LayerEdit"].Value;
                    bool z5 = (bool)gridLayers.Rows[i].Cells["LayerDisplay"].Value;

                    if (circ.Layers[i] == null) circ.Layers[i] = new FTCircuit.DrawingLayer();
                    // NOTE: careful, if the translation in the datagrid generates a default layer description, 
                    // the defined custom description would be lost again!
                    if (circ.Layers[i].description == null ||
                        desc == null ||
                        SharedResources.TransProg(circ.Layers[i].description) != desc)
                        circ.Layers[i].description = desc;

                    circ.Layers[i]._f102e_ = GalriVia.ForeignCircuitParser._f2e84_(t0);

                    // line thickness
                    circ.Layers[i]._f393_ = (t1.StartsWith("Width") ? System.Math.Round(Double.Parse(t1.Substring(5)), 4) : -1);

                    // line color
                    circ.Layers[i].color = (!t2.StartsWith("~") ? Color.FromArgb(int.Parse(t2.ToString(), System.Globalization.NumberStyles.HexNumber)) : Color.Transparent);

                    // layer editability
                    if (circ._f201d_)
                        circ.Layers[i].editable = false;
                    else
                        circ.Layers[i].editable = (i == 0 ? false : z4);

                    // layer visibility
                    circ.Layers[i].visible = z5;
                }

                // NOTE: combobox counts layer 1 .. 256, while table shows 0..255
                circ.ActiveLayer = comboDefaultLayer.SelectedIndex + 1;
                // The combo selection is saved even when KeepOwnLayer makes it inactive.
                circ.KeepOwnLayer = radioPreserveLayer.Checked;
                circ._f124e_ = checkShowHidden.Checked;
            } catch {
            }

            circ._f21c5_();
        }

        // resize event
        private void LayerPropertiesDlg_Resize(object sender, EventArgs e)
        {
            // resize datagridview depending on form layout space
            if (layout_offset_x > 0 && layout_offset_y > 0) {
                // Keeps the margins measured at load, so the grid grows and shrinks with the form.
                gridLayers.Width = Width - layout_offset_x;
                gridLayers.Height = Height - layout_offset_y;
            }
        }

        // layer name: whenever it changes, update the layer list
        private void gridLayers_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try {
                // Row 0 is skipped because layer 0 has no combo entry.
                if (e.RowIndex > 0 &&
                    gridLayers.Columns[e.ColumnIndex].Name == "LayerDescription") {
                    string s = (string)gridLayers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // Rebuilds the text the combo entry would show, e.g. "3: Wiring", and compares
                    // it with item RowIndex-1. The combo is refilled only when the two differ, so
                    // an unchanged description costs nothing.
                    string val1 = (s == null ? e.RowIndex.ToString() : e.RowIndex.ToString() + sep_str + gridLayers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());

                    string val2 = comboDefaultLayer.Items[e.RowIndex - 1].ToString();
                    if (val1 != val2) UpdateLayerCombo();
                }
            } catch {
            }
        }

        // default layer selection is only available when objects are placed on the default layer
        private void radioPreserveLayer_CheckedChanged(object sender, System.EventArgs e)
        {
            comboDefaultLayer.Enabled = false;
        }
        private void radioDefaultLayer_CheckedChanged(object sender, System.EventArgs e)
        {
            comboDefaultLayer.Enabled = true;
        }

        // autoedit/autoview properties
        private void gridLayers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try {
                // Hiding a layer also clears its Edit flag, and making a layer editable turns
                // Display on, so editable layers always remain visible. Row 0 is excluded.
                if (e.RowIndex > 0 && gridLayers.Columns[e.ColumnIndex].Name == "LayerDisplay")
                    if (!(bool)gridLayers.Rows[e.RowIndex].Cells["LayerDisplay"].Value)
                        gridLayers.Rows[e.RowIndex].Cells["LayerEdit"].Value = false;
                if (e.RowIndex > 0 && gridLayers.Columns[e.ColumnIndex].Name == "LayerEdit")
                    if ((bool)gridLayers.Rows[e.RowIndex].Cells["LayerEdit"].Value)
                        gridLayers.Rows[e.RowIndex].Cells["LayerDisplay"].Value = true;
            } catch {
            }
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this,"dialog-layer-props");
        }
        private void HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the default caption-help behavior; the dialog topic opens instead.
            e.Cancel = true;
            buttonHelp_Click(sender, new System.EventArgs());
        }

        // sort layer names numerically
        private void gridLayers_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Only the layer-number column gets custom ordering; other columns use the grid's
            // default sort.
            if (e.Column.Index == 0) {
                try {
                    string s1 = (e.CellValue1 == null) ? "" : e.CellValue1.ToString();
                    string s2 = (e.CellValue2 == null) ? "" : e.CellValue2.ToString();

                    // make string to fixed length, if it is not a number, keep string
                    s1 = FTConvert._f30bb_(s1);
                    s2 = FTConvert._f30bb_(s2);

                    // specify how values are to be compared
                    e.SortResult = string.Compare(s1, s2);
                    // Handled tells the grid to use SortResult instead of its own comparison.
                    e.Handled = true;
                } catch {
                }
            }
        }
        #endregion

        #region "Button Events"
        private void buttonReset_Click(object sender, System.EventArgs e)
        {
            // Shows the settings of a new FTCircuit built with null; circ is changed only if OK is
            // pressed afterwards.
            InitGrid(new FTCircuit(null));
        }
        #endregion

        #region "Helper Functions"
        // copy layer settings from the circuit of another project
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (projects == null) return;

            // copy from other files
            if (projects.Count > 0) {
                // After OK in the source dialog, the grid is reloaded from the circuit it returns;
                // the target circuit is written only by this dialog's OK.
                LayerSourceCircuitDialog dlg = new LayerSourceCircuitDialog(circ, projects);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    InitGrid(dlg._f1cce_);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        // disposal of resources
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // parts needed to be in this order
        private void InitializeComponent()
        {
            this.gridLayers = new System.Windows.Forms.DataGridView();
            this.LayerNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LayerDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LayerLineColor = new GalriVia._c154_._c155_();
            this.LayerLineStyle = new GalriVia._c158_._c159_();
            this.LayerLineWidth = new GalriVia._c158_._c159_();
            this.LayerDisplay = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.LayerEdit = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.comboDefaultLayer = new System.Windows.Forms.ComboBox();
            this.lineStyleColumn = new GalriVia._c158_._c159_();
            this.lineWidthColumn = new GalriVia._c158_._c159_();
            this.displayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.editColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.radioPreserveLayer = new System.Windows.Forms.RadioButton();
            this.radioDefaultLayer = new System.Windows.Forms.RadioButton();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonHelp = new System.Windows.Forms.Button();
            this.checkShowHidden = new System.Windows.Forms.CheckBox();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayers)).BeginInit();
            this.SuspendLayout();
            // 
            // gridLayers
            // 
            this.gridLayers.AllowUserToAddRows = false;
            this.gridLayers.AllowUserToDeleteRows = false;
            this.gridLayers.AllowUserToResizeRows = false;
            this.gridLayers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridLayers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLayers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LayerNumber,
            this.LayerDescription,
            this.LayerLineColor,
            this.LayerLineStyle,
            this.LayerLineWidth,
            this.LayerDisplay,
            this.LayerEdit});
            this.gridLayers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridLayers.Location = new System.Drawing.Point(12, 41);
            this.gridLayers.Name = "gridLayers";
            this.gridLayers.Size = new System.Drawing.Size(648, 322);
            this.gridLayers.TabIndex = 0;
            this.gridLayers.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.gridLayers_SortCompare);
            this.gridLayers.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridLayers_CellEndEdit);
            this.gridLayers.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridLayers_EditingControlShowing);
            this.gridLayers.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridLayers_CellContentClick);
            // 
            // LayerNumber
            // 
            LayerNumber.HeaderText = "~ColumnHeaderLayerNumber";
            LayerNumber.Name = "LayerNumber";
            LayerNumber.ReadOnly = true;
            // 
            // LayerDescription
            // 
            LayerDescription.HeaderText = "~ColumnHeaderLayerDescription";
            LayerDescription.Name = "LayerDescription";
            // 
            // LayerLineColor
            // 
            LayerLineColor.HeaderText = "~LabelColor";
            LayerLineColor.Name = "LayerLineColor";
            LayerLineColor.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // LayerLineStyle
            // 
            LayerLineStyle.HeaderText = "~LabelLineStyle";
            LayerLineStyle.Name = "LayerLineStyle";
            LayerLineStyle.Visible = false;
            // 
            // LayerLineWidth
            // 
            LayerLineWidth.HeaderText = "~LabelLineWidth";
            LayerLineWidth.Name = "LayerLineWidth";
            // 
            // LayerDisplay
            // 
            LayerDisplay.HeaderText = "~DoDisplay";
            LayerDisplay.Name = "LayerDisplay";
            // 
            // LayerEdit
            // 
            LayerEdit.HeaderText = "~DoEdit";
            LayerEdit.Name = "LayerEdit";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 421);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "~LabelDefaultLayer";
            // 
            // comboDefaultLayer
            // 
            this.comboDefaultLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboDefaultLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDefaultLayer.FormattingEnabled = true;
            this.comboDefaultLayer.Location = new System.Drawing.Point(111, 418);
            this.comboDefaultLayer.Name = "comboDefaultLayer";
            this.comboDefaultLayer.Size = new System.Drawing.Size(306, 21);
            this.comboDefaultLayer.TabIndex = 4;
            // 
            // lineStyleColumn
            // 
            this.lineStyleColumn.HeaderText = "Line Style";
            this.lineStyleColumn.Name = "lineStyleColumn";
            // 
            // lineWidthColumn
            // 
            this.lineWidthColumn.HeaderText = "Line Width";
            this.lineWidthColumn.Name = "lineWidthColumn";
            // 
            // displayColumn
            // 
            this.displayColumn.HeaderText = "Display";
            this.displayColumn.Name = "displayColumn";
            // 
            // editColumn
            // 
            this.editColumn.HeaderText = "Edit";
            this.editColumn.Name = "editColumn";
            // 
            // radioPreserveLayer
            // 
            this.radioPreserveLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioPreserveLayer.AutoSize = true;
            this.radioPreserveLayer.Location = new System.Drawing.Point(12, 369);
            this.radioPreserveLayer.Name = "radioPreserveLayer";
            this.radioPreserveLayer.Size = new System.Drawing.Size(162, 17);
            this.radioPreserveLayer.TabIndex = 1;
            this.radioPreserveLayer.TabStop = true;
            this.radioPreserveLayer.Text = "~OptionPreserveObjectLayer";
            this.radioPreserveLayer.UseVisualStyleBackColor = true;
            this.radioPreserveLayer.CheckedChanged += new System.EventHandler(this.radioPreserveLayer_CheckedChanged);
            // 
            // radioDefaultLayer
            // 
            this.radioDefaultLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioDefaultLayer.AutoSize = true;
            this.radioDefaultLayer.Location = new System.Drawing.Point(12, 392);
            this.radioDefaultLayer.Name = "radioDefaultLayer";
            this.radioDefaultLayer.Size = new System.Drawing.Size(200, 17);
            this.radioDefaultLayer.TabIndex = 2;
            this.radioDefaultLayer.TabStop = true;
            this.radioDefaultLayer.Text = "~OptionPlaceObjectsOnDefaultLayer";
            this.radioDefaultLayer.UseVisualStyleBackColor = true;
            this.radioDefaultLayer.CheckedChanged += new System.EventHandler(this.radioDefaultLayer_CheckedChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(423, 418);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 5;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(504, 418);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 6;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonHelp.Location = new System.Drawing.Point(585, 418);
            this.ButtonHelp.Name = "ButtonHelp";
            this.ButtonHelp.Size = new System.Drawing.Size(75, 23);
            this.ButtonHelp.TabIndex = 26;
            this.ButtonHelp.Text = "~ButtonHelp";
            this.ButtonHelp.UseVisualStyleBackColor = true;
            this.ButtonHelp.Click += new EventHandler(buttonHelp_Click);
            // 
            // checkShowHidden
            // 
            this.checkShowHidden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkShowHidden.AutoSize = true;
            this.checkShowHidden.Location = new System.Drawing.Point(357, 369);
            this.checkShowHidden.Name = "checkShowHidden";
            this.checkShowHidden.Size = new System.Drawing.Size(222, 17);
            this.checkShowHidden.TabIndex = 27;
            this.checkShowHidden.Text = "~OptionDisplayHiddenObjectsInPartsLists";
            this.checkShowHidden.UseVisualStyleBackColor = true;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(12, 12);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(297, 23);
            this.buttonCopy.TabIndex = 28;
            this.buttonCopy.Text = "~ButtonCopySettingsFromCircuit";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(315, 12);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(127, 23);
            this.buttonReset.TabIndex = 29;
            this.buttonReset.Text = "~ButtonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new EventHandler(buttonReset_Click);
            // 
            // LayerPropertiesDlg
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(672, 453);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.checkShowHidden);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.radioDefaultLayer);
            this.Controls.Add(this.radioPreserveLayer);
            this.Controls.Add(this.comboDefaultLayer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridLayers);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 400);
            this.Name = "LayerPropertiesDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleDrawingLayers";
            this.Load += new System.EventHandler(this.LayerPropertiesDlg_Load);
            this.Resize += new System.EventHandler(this.LayerPropertiesDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridLayers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
