/*
 * Collects the settings for placing several terminals: target layer, terminal strip, numbering,
 * display flags and direction. The layer list is built from the circuit's layer table and the
 * strip list from a shared helper. Load then sets the defaults and opens strip creation when no
 * strip exists. Creating a strip or opening its properties goes through the parent window, after
 * which the strip list is rebuilt and the strip is selected again by name, and that selection
 * turns manual enumeration off. ButtonOK_Click rejects an empty strip; otherwise it copies the
 * control states into the public fields, which the caller reads after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace EvviVan
{
/// <summary>
/// Dialog for placing several terminals at once. The public fields are only filled by
/// ButtonOK_Click, so read them only after the dialog closes with OK.
/// </summary>
public class MultipleTerminalsDialog : System.Windows.Forms.Form
{
    /// <summary>
    /// Takes checkBoxDisplay's state on OK.
    /// </summary>
    public bool _f1d6f_; 
    /// <summary>
    /// Takes checkBoxDisplayObjectID's state on OK.
    /// </summary>
    public bool _f1d70_; 
    /// <summary>
    /// True when radioButtonExtInt is chosen; Load checks radioButtonIntExt, so this is false
    /// unless the user switches.
    /// </summary>
    public bool _f1d71_; 
    /// <summary>
    /// Starts true and takes checkBoxShowDirectionArrow's state on OK, so it keeps true after
    /// Cancel.
    /// </summary>
    public bool _f657_ = true; 
    /// <summary>
    /// Starts true and takes checkBoxEnumerateManually's state on OK.
    /// </summary>
    public bool _f1d72_ = true; 

    /// <summary>
    /// Designation of the chosen terminal strip. After OK it is never empty, because OK refuses an
    /// empty selection.
    /// </summary>
    public string _f67b_; 
    /// <summary>
    /// Raw text of the start-number box, passed on unparsed, so it can be empty or non-numeric.
    /// </summary>
    public string _f1d73_; 
    /// <summary>
    /// Layer number built as list index + 1; for example, the third entry gives layer 3. Defaults
    /// to 1.
    /// </summary>
    public int _f1d74_ = 1; 

    /// <summary>
    /// Circuit whose layers and terminal strips are listed; PopulateLayerList writes new layer
    /// objects into it.
    /// </summary>
    private GalriVia.FTCircuit circ;
    /// <summary>
    /// Finds the project that owns the circuit, and runs the create-strip and strip-properties
    /// commands.
    /// </summary>
    private ApplicationWindow parentWindow; 
    
    public MultipleTerminalsDialog(GalriVia.FTCircuit ref_circ, ApplicationWindow parent_wnd)
    {
        // Must run first, because TranslateControls and ReplaceHelpButton work on the controls it
        // creates.
        InitializeComponent();
        GalriVia.SharedResources.TranslateControls(this);
        // Hands the help button and HelpButtonClickedHandler to the shared helper; the handler
        // cancels the caption help mode and opens the page.
        GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, this.HelpButtonClickedHandler);
        // Stored after translation but before Load, which is the first code to use the circuit.
        circ = ref_circ;
        parentWindow = parent_wnd;

        // If scaling fails, the buttons keep their designer images.
        try
        {
            // Images are rescaled only above about 105% DPI. They are sized to the button minus a
            // margin of 6 px times the scale. For example, an 81 px button at 1.5 scale gets a 72
            // px image.
            if (GalriVia.SharedResources.dpi_scale > 1.05)
            {
                // Creates a resized copy of the button's own image. Height follows the same rule
                // as width, so the square 54 px buttons keep square images.
                radioButtonExtInt.Image = new System.Drawing.Bitmap(this.radioButtonExtInt.Image, (int)(radioButtonExtInt.Width - 6 * GalriVia.SharedResources.dpi_scale), (int)(radioButtonExtInt.Height - 6 * GalriVia.SharedResources.dpi_scale));
                radioButtonIntExt.Image = new System.Drawing.Bitmap(this.radioButtonIntExt.Image, (int)(radioButtonIntExt.Width - 6 * GalriVia.SharedResources.dpi_scale), (int)(radioButtonIntExt.Height - 6 * GalriVia.SharedResources.dpi_scale));
            }
        }
        catch { }
    }

    /// <summary>
    /// Fills the layer box and selects the circuit's active layer. It is called only from Load.
    /// </summary>
    void PopulateLayerList()
    {
        // Suspends layout while the 255 entries are added.
        comboBoxLayer.SuspendLayout();

        // Clearing first keeps a repeated call from duplicating entries.
        comboBoxLayer.Items.Clear();
        int lcount;
        string sc;
        // Builds entries for layers 1 to 255, so list index = layer − 1. Empty layer slots are
        // filled with new objects in the circuit itself, so the description can be read.
        for (lcount = 1; lcount < 256; lcount++)
        {
            // Fills empty slots in the circuit itself, so this method changes the circuit's layer
            // table as a side effect.
            if (circ.Layers[lcount] == null) circ.Layers[lcount] = new GalriVia.FTCircuit.DrawingLayer();
            // A null description shows as the number alone; for example, layer 7 becomes "7 ".
            sc = circ.Layers[lcount].description != null ? circ.Layers[lcount].description : "";
            // Layer 3 with description "Pumps" gives the entry "3 Pumps".
            comboBoxLayer.Items.Add(lcount.ToString() + " " + sc);
        }

        // Reads the circuit's active layer as a layer number, not a list index.
        int d = circ.ActiveLayer;
        // Active layers above 255 fall back to layer 1.
        if (d < 0 || d > 255) d = 1;
        // Turns the layer number into a list index, for example layer 1 → index 0.
        comboBoxLayer.SelectedIndex = d - 1;

        // Pairs with the SuspendLayout call above.
        comboBoxLayer.ResumeLayout();
    }

    /// <summary>
    /// Rebuilds the strip list. It is called from Load, after a strip is created and after the
    /// properties dialog, so it must not keep any selection state of its own.
    /// </summary>
    void PopulateTerminalStripList()
    {
        // Resolves the project that owns the circuit, so the helper can collect strips beyond this
        // circuit.
        GalriVia.FTProject pr = parentWindow.FindOwningProject(circ);

        // Clearing drops the current selection; callers reselect by setting Text afterwards.
        comboBoxTerminalStrip.SuspendLayout();
        comboBoxTerminalStrip.Items.Clear();

        // Filled by the helper call below and then copied item by item into the combo box.
        System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
        // The helper fills lst with the strip designations that appear in the combo box.
        GalriVia.FTCircuit._f2059_(pr, circ, "X1", -1, lst);

        // Items appear in the order the helper returned them.
        foreach (string s in lst)
            comboBoxTerminalStrip.Items.Add(s);

        // Pairs with the SuspendLayout call above.
        comboBoxTerminalStrip.ResumeLayout();
    }

    /// <summary>
    /// Fills both lists before the defaults are set, so the automatic create step below can see
    /// whether any strip exists.
    /// </summary>
    private void Form_Load(object sender, EventArgs e)
    {
        // Builds the layer list and selects the active layer.
        PopulateLayerList();
        this.PopulateTerminalStripList();
        // Description display is on by default.
        this.checkBoxDisplay.Checked = true;
        // Direction arrow is on by default, matching the field's initial true.
        checkBoxShowDirectionArrow.Checked = true;

        // Checking this fires CheckedChanged, which enables the start-number box and its label.
        checkBoxEnumerateManually.Checked = true;
        // Picks the IntExt direction; the radio buttons share a group, so ExtInt ends up
        // unchecked.
        radioButtonIntExt.Checked = true;
        // With no strip to choose, the creation dialog opens at once.
        if (comboBoxTerminalStrip.Items.Count < 1) this.buttonCreateNew_Click(sender, e);
    }
   
    /// <summary>
    /// Creates a strip through the parent window. A null result, for example on cancel, leaves the
    /// list and selection unchanged.
    /// </summary>
    private void buttonCreateNew_Click(object sender, EventArgs e)
    {
        // Passes this form as owner and the circuit as target, and gets the new component or null.
        GalriVia.FTComponent cmp = parentWindow._f1603_(this, circ);
        // The list is rebuilt only when a component was created.
        if (cmp != null)
        {
            // Rebuilt so the new designation exists as an item before it is selected.
            this.PopulateTerminalStripList();
            // Setting Text on a DropDownList selects the matching item. That raises
            // SelectedIndexChanged, which clears manual enumeration.
            comboBoxTerminalStrip.Text = cmp.designation;
        }
    }

    /// <summary>
    /// ButtonOK carries DialogResult.OK, so the form closes after this handler unless the result is
    /// reset.
    /// </summary>
    private void ButtonOK_Click(object sender, EventArgs e)
    {
        // In a DropDownList, Text is the selected item's text, so empty means no strip is chosen.
        if (string.IsNullOrEmpty(comboBoxTerminalStrip.Text))
        {
            // Uses the translated text of the message key; the caption is fixed.
            MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageSelectTerminalStripOrCreateNew"),
                "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Resetting to None keeps the dialog open so the user can pick or create a strip.
            this.DialogResult = DialogResult.None;
            // Leaves all public fields untouched on this path.
            return;
        }

        // Values are copied only after validation, so a rejected OK keeps the fields' earlier
        // values.
        _f1d6f_ = this.checkBoxDisplay.Checked;
        _f1d70_ = this.checkBoxDisplayObjectID.Checked;
        // Only ExtInt is read; IntExt is its complement within the group.
        _f1d71_ = radioButtonExtInt.Checked;
        _f657_ = checkBoxShowDirectionArrow.Checked;

        // Never empty here, because of the check above.
        _f67b_ = comboBoxTerminalStrip.Text;
        // Copied even while the box is disabled, so any old text is still passed on.
        _f1d73_ = textBoxStartNumber.Text;
        // Converts the list index back to a layer number, for example index 0 → layer 1.
        _f1d74_ = comboBoxLayer.SelectedIndex + 1;
        // Tells the caller whether _f1d73_ should be used.
        _f1d72_ = checkBoxEnumerateManually.Checked;
    }
    
    /// <summary>
    /// Keeps the start-number box and its label enabled only while manual enumeration is checked.
    /// </summary>
    private void checkBoxEnumerateManually_CheckedChanged(object sender, EventArgs e)
    {
        // Runs on every change, whether made by the user, by Load or by the strip selection
        // handler.
        if (checkBoxEnumerateManually.Checked == true)
        {
            // The text is kept while disabled and reappears when the box is enabled again.
            textBoxStartNumber.Enabled = true;
            labelStartNumber.Enabled = true;
        }
        else
        {
            // Disabling does not clear the text.
            textBoxStartNumber.Enabled = false;
            labelStartNumber.Enabled = false;
        }
    }
    
    /// <summary>
    /// This also fires when a strip is picked by code (create or properties), so manual enumeration
    /// ends up off.
    /// </summary>
    private void comboBoxTerminalStrip_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Load checks the box before any strip is selected. A selection made by code afterwards,
        // or by the user, turns it off again.
        checkBoxEnumerateManually.Checked = false;
    }
    
    /// <summary>
    /// Shared by the help button and the caption help handler.
    /// </summary>
    private void buttonHelp_Click(object sender, EventArgs e)
    {
        // Opens the help topic for this dialog, with the form as owner.
        GalriVia.SharedResources.OpenHelp(this, "dialog-set-multiple-terminals");            
    }

    /// <summary>
    /// Cancel stops the caption help button from entering help mode, and the help page opens
    /// instead.
    /// </summary>
    void HelpButtonClickedHandler(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Stops Windows from switching to the question-mark cursor mode.
        e.Cancel = true;
        // A new EventArgs is passed because the click handler does not read it.
        this.buttonHelp_Click(sender, new EventArgs());
    }

    /// <summary>
    /// Any error while opening the properties is ignored, and the list is still rebuilt.
    /// </summary>
    private void buttonProperties_Click(object sender, EventArgs e)
    {
        // Taken before the rebuild, because clearing the items empties Text.
        string s = this.comboBoxTerminalStrip.Text;
        // Guards only the lookup and the properties call; the rebuild below always runs.
        try
        {
            // Local copy that the lookup may replace through ref.
            GalriVia.FTCircuit rp = circ;
            // Looks up the component by designation. The ref parameter lets the lookup return the
            // circuit that holds it.
            GalriVia.FTComponent cmp = parentWindow._f1596_(s, ref rp);
            // The properties call gets the circuit returned by the lookup, not necessarily the
            // dialog's own circuit.
            if (cmp != null && rp != null) parentWindow._f4ed_(rp, cmp);
        }
        catch { }
        // Rebuilt in case the properties changed designations. The previous text is then selected
        // again by name.
        this.PopulateTerminalStripList();
        // Selects the item whose text equals the saved designation, which also raises
        // SelectedIndexChanged.
        this.comboBoxTerminalStrip.Text = s;
    }

    /// <summary>
    /// Standard disposal pattern for designer forms.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // InitializeComponent does not assign components, so this branch never runs and only base
        // disposal happens.
        if (disposing && (components != null))
        {
            // Would release container-held components.
            components.Dispose();
        }
        // Disposes the form and its child controls.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer container; stays null in this form.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Help button, public because it is passed to ReplaceHelpButton.
    /// </summary>
    public System.Windows.Forms.Button _f29_;
    /// <summary>
    /// Carries DialogResult.Cancel and is the form's CancelButton, so Esc closes without changing
    /// the fields.
    /// </summary>
    public System.Windows.Forms.Button ButtonCancel;
    public System.Windows.Forms.Button ButtonOK;
    /// <summary>
    /// Source for _f1d6f_.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBoxDisplay;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox checkBoxDisplayObjectID;
    /// <summary>
    /// Wired to buttonCreateNew_Click.
    /// </summary>
    private System.Windows.Forms.Button buttonCreateNew;
    /// <summary>
    /// DropDownList, so its Text is always an item's text or empty.
    /// </summary>
    private System.Windows.Forms.ComboBox comboBoxTerminalStrip;
    /// <summary>
    /// Enabled only while manual enumeration is checked.
    /// </summary>
    private System.Windows.Forms.TextBox textBoxStartNumber;
    private System.Windows.Forms.Label labelStartNumber;
    /// <summary>
    /// Entry index = layer number − 1.
    /// </summary>
    private System.Windows.Forms.ComboBox comboBoxLayer;
    private System.Windows.Forms.Label label3;
    /// <summary>
    /// Shown as an image toggle button; the constructor may replace its image with a scaled copy.
    /// </summary>
    private System.Windows.Forms.RadioButton radioButtonIntExt;
    /// <summary>
    /// Paired with radioButtonIntExt in groupBoxDirection.
    /// </summary>
    private System.Windows.Forms.RadioButton radioButtonExtInt;
    private System.Windows.Forms.GroupBox groupBoxDirection;
    private System.Windows.Forms.GroupBox groupBoxDescription;
    /// <summary>
    /// Its CheckedChanged handler controls the start-number box and label.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBoxEnumerateManually;
    /// <summary>
    /// Wired to buttonProperties_Click.
    /// </summary>
    private System.Windows.Forms.Button buttonProperties;
    /// <summary>
    /// Static bold hint text; no code reads it.
    /// </summary>
    private System.Windows.Forms.Label labelFinishWithEsc;
    private System.Windows.Forms.CheckBox checkBoxShowDirectionArrow;

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer layout. Texts are "~" keys translated in the constructor. It wires the Load, OK,
    /// help, create, properties, strip-selection and enumeration handlers.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleTerminalsDialog));
            this._f29_ = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.checkBoxDisplay = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonProperties = new System.Windows.Forms.Button();
            this.checkBoxDisplayObjectID = new System.Windows.Forms.CheckBox();
            this.buttonCreateNew = new System.Windows.Forms.Button();
            this.comboBoxTerminalStrip = new System.Windows.Forms.ComboBox();
            this.textBoxStartNumber = new System.Windows.Forms.TextBox();
            this.labelStartNumber = new System.Windows.Forms.Label();
            this.comboBoxLayer = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonIntExt = new System.Windows.Forms.RadioButton();
            this.radioButtonExtInt = new System.Windows.Forms.RadioButton();
            this.groupBoxDirection = new System.Windows.Forms.GroupBox();
            this.checkBoxShowDirectionArrow = new System.Windows.Forms.CheckBox();
            this.groupBoxDescription = new System.Windows.Forms.GroupBox();
            this.checkBoxEnumerateManually = new System.Windows.Forms.CheckBox();
            this.labelFinishWithEsc = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBoxDirection.SuspendLayout();
            this.groupBoxDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // _f29_
            // 
            this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._f29_.Location = new System.Drawing.Point(320, 264);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new System.Drawing.Size(75, 23);
            this._f29_.TabIndex = 7;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(239, 264);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 6;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(158, 264);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 5;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // checkBoxDisplay
            // 
            this.checkBoxDisplay.AutoSize = true;
            this.checkBoxDisplay.Location = new System.Drawing.Point(6, 65);
            this.checkBoxDisplay.Name = "checkBoxDisplay";
            this.checkBoxDisplay.Size = new System.Drawing.Size(81, 17);
            this.checkBoxDisplay.TabIndex = 3;
            this.checkBoxDisplay.Text = "~DoDisplay";
            this.checkBoxDisplay.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonProperties);
            this.groupBox1.Controls.Add(this.checkBoxDisplayObjectID);
            this.groupBox1.Controls.Add(this.buttonCreateNew);
            this.groupBox1.Controls.Add(this.comboBoxTerminalStrip);
            this.groupBox1.Location = new System.Drawing.Point(12, 147);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(383, 69);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~TitleTerminalStrip";
            // 
            // buttonProperties
            // 
            this.buttonProperties.Location = new System.Drawing.Point(135, 19);
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.Size = new System.Drawing.Size(113, 23);
            this.buttonProperties.TabIndex = 1;
            this.buttonProperties.Text = "~ButtonProperties";
            this.buttonProperties.UseVisualStyleBackColor = true;
            this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
            // 
            // checkBoxDisplayObjectID
            // 
            this.checkBoxDisplayObjectID.AutoSize = true;
            this.checkBoxDisplayObjectID.Location = new System.Drawing.Point(9, 46);
            this.checkBoxDisplayObjectID.Name = "checkBoxDisplayObjectID";
            this.checkBoxDisplayObjectID.Size = new System.Drawing.Size(140, 17);
            this.checkBoxDisplayObjectID.TabIndex = 3;
            this.checkBoxDisplayObjectID.Text = "~OptionDisplayObjectID";
            this.checkBoxDisplayObjectID.UseVisualStyleBackColor = true;
            // 
            // buttonCreateNew
            // 
            this.buttonCreateNew.Location = new System.Drawing.Point(254, 19);
            this.buttonCreateNew.Name = "buttonCreateNew";
            this.buttonCreateNew.Size = new System.Drawing.Size(113, 23);
            this.buttonCreateNew.TabIndex = 2;
            this.buttonCreateNew.Text = "~ButtonCreateNewTerminalStrip";
            this.buttonCreateNew.UseVisualStyleBackColor = true;
            this.buttonCreateNew.Click += new System.EventHandler(this.buttonCreateNew_Click);
            // 
            // comboBoxTerminalStrip
            // 
            this.comboBoxTerminalStrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTerminalStrip.FormattingEnabled = true;
            this.comboBoxTerminalStrip.Location = new System.Drawing.Point(9, 19);
            this.comboBoxTerminalStrip.Name = "comboBoxTerminalStrip";
            this.comboBoxTerminalStrip.Size = new System.Drawing.Size(120, 21);
            this.comboBoxTerminalStrip.TabIndex = 0;
            this.comboBoxTerminalStrip.SelectedIndexChanged += new System.EventHandler(this.comboBoxTerminalStrip_SelectedIndexChanged);
            // 
            // textBoxStartNumber
            // 
            this.textBoxStartNumber.Location = new System.Drawing.Point(135, 42);
            this.textBoxStartNumber.Name = "textBoxStartNumber";
            this.textBoxStartNumber.Size = new System.Drawing.Size(62, 20);
            this.textBoxStartNumber.TabIndex = 2;
            // 
            // labelStartNumber
            // 
            this.labelStartNumber.AutoSize = true;
            this.labelStartNumber.Location = new System.Drawing.Point(19, 45);
            this.labelStartNumber.Name = "labelStartNumber";
            this.labelStartNumber.Size = new System.Drawing.Size(99, 13);
            this.labelStartNumber.TabIndex = 1;
            this.labelStartNumber.Text = "~LabelStartNumber";
            // 
            // comboBoxLayer
            // 
            this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayer.FormattingEnabled = true;
            this.comboBoxLayer.Location = new System.Drawing.Point(119, 120);
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
            this.comboBoxLayer.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "~LabelLayer";
            // 
            // radioButtonIntExt
            // 
            this.radioButtonIntExt.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonIntExt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonIntExt.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonIntExt.Image")));
            this.radioButtonIntExt.Location = new System.Drawing.Point(27, 19);
            this.radioButtonIntExt.Name = "radioButtonIntExt";
            this.radioButtonIntExt.Size = new System.Drawing.Size(54, 54);
            this.radioButtonIntExt.TabIndex = 0;
            this.radioButtonIntExt.TabStop = true;
            this.radioButtonIntExt.UseVisualStyleBackColor = true;
            // 
            // radioButtonExtInt
            // 
            this.radioButtonExtInt.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonExtInt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonExtInt.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonExtInt.Image")));
            this.radioButtonExtInt.Location = new System.Drawing.Point(87, 19);
            this.radioButtonExtInt.Name = "radioButtonExtInt";
            this.radioButtonExtInt.Size = new System.Drawing.Size(54, 54);
            this.radioButtonExtInt.TabIndex = 1;
            this.radioButtonExtInt.TabStop = true;
            this.radioButtonExtInt.UseVisualStyleBackColor = true;
            // 
            // groupBoxDirection
            // 
            this.groupBoxDirection.Controls.Add(this.checkBoxShowDirectionArrow);
            this.groupBoxDirection.Controls.Add(this.radioButtonIntExt);
            this.groupBoxDirection.Controls.Add(this.radioButtonExtInt);
            this.groupBoxDirection.Location = new System.Drawing.Point(227, 12);
            this.groupBoxDirection.Name = "groupBoxDirection";
            this.groupBoxDirection.Size = new System.Drawing.Size(168, 102);
            this.groupBoxDirection.TabIndex = 1;
            this.groupBoxDirection.TabStop = false;
            this.groupBoxDirection.Text = "~LabelDirection";
            // 
            // checkBoxShowDirectionArrow
            // 
            this.checkBoxShowDirectionArrow.AutoSize = true;
            this.checkBoxShowDirectionArrow.Location = new System.Drawing.Point(12, 79);
            this.checkBoxShowDirectionArrow.Name = "checkBoxShowDirectionArrow";
            this.checkBoxShowDirectionArrow.Size = new System.Drawing.Size(160, 17);
            this.checkBoxShowDirectionArrow.TabIndex = 9;
            this.checkBoxShowDirectionArrow.Text = "~OptionShowDirectionArrow";
            this.checkBoxShowDirectionArrow.UseVisualStyleBackColor = true;
            // 
            // groupBoxDescription
            // 
            this.groupBoxDescription.Controls.Add(this.checkBoxEnumerateManually);
            this.groupBoxDescription.Controls.Add(this.labelStartNumber);
            this.groupBoxDescription.Controls.Add(this.textBoxStartNumber);
            this.groupBoxDescription.Controls.Add(this.checkBoxDisplay);
            this.groupBoxDescription.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDescription.Name = "groupBoxDescription";
            this.groupBoxDescription.Size = new System.Drawing.Size(209, 102);
            this.groupBoxDescription.TabIndex = 0;
            this.groupBoxDescription.TabStop = false;
            this.groupBoxDescription.Text = "~LabelDescription";
            // 
            // checkBoxEnumerateManually
            // 
            this.checkBoxEnumerateManually.AutoSize = true;
            this.checkBoxEnumerateManually.Location = new System.Drawing.Point(6, 19);
            this.checkBoxEnumerateManually.Name = "checkBoxEnumerateManually";
            this.checkBoxEnumerateManually.Size = new System.Drawing.Size(157, 17);
            this.checkBoxEnumerateManually.TabIndex = 0;
            this.checkBoxEnumerateManually.Text = "~OptionEnumerateManually";
            this.checkBoxEnumerateManually.UseVisualStyleBackColor = true;
            this.checkBoxEnumerateManually.CheckedChanged += new System.EventHandler(this.checkBoxEnumerateManually_CheckedChanged);
            // 
            // labelFinishWithEsc
            // 
            this.labelFinishWithEsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFinishWithEsc.Location = new System.Drawing.Point(17, 219);
            this.labelFinishWithEsc.Name = "labelFinishWithEsc";
            this.labelFinishWithEsc.Size = new System.Drawing.Size(373, 33);
            this.labelFinishWithEsc.TabIndex = 8;
            this.labelFinishWithEsc.Text = "~FinishOperationWithESCKey";
            this.labelFinishWithEsc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultipleTerminalsDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(407, 299);
            this.Controls.Add(this.labelFinishWithEsc);
            this.Controls.Add(this.groupBoxDescription);
            this.Controls.Add(this.groupBoxDirection);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.comboBoxLayer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultipleTerminalsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleSetMultipleTerminals";
            this.Load += new System.EventHandler(this.Form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxDirection.ResumeLayout(false);
            this.groupBoxDirection.PerformLayout();
            this.groupBoxDescription.ResumeLayout(false);
            this.groupBoxDescription.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

}
}
