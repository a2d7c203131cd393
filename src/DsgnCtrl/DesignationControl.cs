/*
 * Lets a user choose how a component's identification is built. The choice is free text, or one of
 * three designation systems whose project format combines installation, circuit and location
 * values with a prefix, designation and postfix. Setup stores the result of Clone() on the
 * caller's designation object, along with the host's circuit, project, text boxes and callbacks.
 * Most other members read circ, prj and dsg, so Setup must come first. Edits funnel into two
 * routines: UpdateControlStates fills inherited values and shows only the fields the active format
 * references, and UpdateFullIdPreview composes the ID and pushes it to the host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using TelriBex;
    
    /// <summary>
    /// Receives the full composed identification each time the preview is rebuilt and
    /// FullComponentID is non-null.
    /// </summary>
    public delegate void UpdateFullComponentIDPreviewDelegate(string newId);
    /// <summary>
    /// Receives the form hosting this control when the designation options button is clicked.
    /// </summary>
    public delegate void OpenDesgOptsCallBackDelegate(Form f);
    /// <summary>
    /// Receives the new system after the combo selection changes outside Setup.
    /// </summary>
    public delegate void DesignationSystemChangedCallbackDelegate(FTComponent.DesignatingSystem system);

namespace DsgnCtrl
{
    public class DetailedDesignationControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Project used for formats, circuit defaults and project-wide parent lookup; may be null,
        /// in which case parents are searched only in circ.
        /// </summary>
        private FTProject prj;
        /// <summary>
        /// Circuit that supplies default installation, circuit and location values and the
        /// designation format.
        /// </summary>
        private FTCircuit circ;
        /// <summary>
        /// Working designation object: set from Clone() in Setup, edited by the combo handler, and
        /// replaced by the result of _f2a69_ when a system is entered from none.
        /// </summary>
        private FTComponent._c137_ dsg;
        /// <summary>
        /// When true, the preview takes the parent's AutoDesignation._f2a60_ as the complete
        /// identification.
        /// </summary>
        private bool useParentDesignation;

        /// <summary>
        /// Full identification with all inherited parts kept; the displayed text may differ when
        /// suppression is checked. Stays null until a preview first assigns it.
        /// </summary>
        public string FullComponentID;

        /// <summary>
        /// Host-owned text box that receives the displayed identification.
        /// </summary>
        private TextBox fullIdTextBox;

        /// <summary>
        /// Non-null value locks the three inherit check boxes checked and disabled;
        /// UpdateControlStates also keeps them disabled while it is set.
        /// </summary>
        private string inheritSourceText;

        public DetailedDesignationControl()
        {
            InitializeComponent();
        }

        public string InheritSourceText
        {
            set
            {
                {
                    // The checks below compare the reference against null, so an empty string
                    // still counts as set and locks the boxes.
                    inheritSourceText = value;
                    if ((object)inheritSourceText != null)
                    {
                        checkBoxInheritCircuit.Text = GalriVia.SharedResources.TransProg(inheritSourceText);
                        checkBoxInheritLocation.Text = GalriVia.SharedResources.TransProg(inheritSourceText);
                        checkBoxInheritInstallation.Text = GalriVia.SharedResources.TransProg(inheritSourceText);
                        checkBoxInheritCircuit.Enabled = false;
                        checkBoxInheritLocation.Enabled = false;
                        checkBoxInheritInstallation.Enabled = false;
                        checkBoxInheritCircuit.Checked = true;
                        checkBoxInheritLocation.Checked = true;
                        checkBoxInheritInstallation.Checked = true;
                    }
                    else
                    {
                        // Clearing the source re-enables the boxes but leaves their Checked states
                        // as the locked branch left them. Nothing here refreshes the preview.
                        checkBoxInheritCircuit.Text = GalriVia.SharedResources.TransProg("~OptionInheritFromCircuit");
                        checkBoxInheritLocation.Text = GalriVia.SharedResources.TransProg("~OptionInheritFromCircuit");
                        checkBoxInheritInstallation.Text = GalriVia.SharedResources.TransProg("~OptionInheritFromCircuit");
                        checkBoxInheritCircuit.Enabled = true;
                        checkBoxInheritLocation.Enabled = true;
                        checkBoxInheritInstallation.Enabled = true;
                    }
                }
            }
        }

        public long ParentId
        {
            set
            {
                // Ignored before Setup, since dsg is still null then.
                if (dsg == null) return;
                // A positive id makes UpdateControlStates, UpdateFullIdPreview and the combo
                // handler look up the parent and prefer its values.
                dsg._f801_ = value;
                UpdateFullIdPreview();
            }
        }

        public bool UseParentDesignation
        {
            set
            {
                useParentDesignation = value;
                UpdateFullIdPreview();
            }
        }

        public FTComponent.DesignatingSystem DesignatingSystem {
            set
            {
                // Index mapping matches the order Setup adds items: 0 free, 1 _e16b_, 2 Electric,
                // 3 UserDefined. A changed index fires the combo handler, which writes back into
                // dsg unless initializing is set.
                if (value == FTComponent.DesignatingSystem._e16b_)
                    comboBoxDesignationSystem.SelectedIndex = 1;
                else if (value == FTComponent.DesignatingSystem.Electric)
                    comboBoxDesignationSystem.SelectedIndex = 2;
                else if (value == FTComponent.DesignatingSystem.UserDefined)
                    comboBoxDesignationSystem.SelectedIndex = 3;
                else
                    comboBoxDesignationSystem.SelectedIndex = 0;
            }
        }

        public void HideUnneededControls() //Hide unnecessary stuff for sketchpad
        {
            // Setup clears Items, so this empty entry survives only if added after Setup, where it
            // lands at index 4 behind the four system entries.
            comboBoxDesignationSystem.Items.Add("");
            labelDisplayedIdentification.Visible = textBoxDisplayedIdentification.Visible = labelEntireIdentification.Visible = textBoxEntireIdentification.Visible = false;
        }

        public void Setup(FTComponent._c137_ c_dsg, string c_designation, long componentId, FTCircuit circuit, FTProject project, UpdateFullComponentIDPreviewDelegate updatePreview, TextBox textBoxFullId, TextBox designationTextBox, TelriBex.ConnectionKnowledgeBase lkb, OpenDesgOptsCallBackDelegate OpenDesgOptsCallBack, DesignationSystemChangedCallbackDelegate DesignationSystemChanged)
        {
            // Blocks the combo handler while SelectedIndex is set below. The check box handlers
            // are not gated, but circ, prj and dsg are assigned before any check box changes, so
            // those handlers can run safely.
            initializing = true;
            circ = circuit;
            prj = project;
            updatePreviewCallback = updatePreview;
            fullIdTextBox = textBoxFullId;
            textBoxDesignation = designationTextBox;
            if (textBoxDesignation != null)
                textBoxDesignation.TextChanged += new EventHandler(textBox_TextChanged);
            openDesgOptsCallBack = OpenDesgOptsCallBack;
            designationSystemChanged = DesignationSystemChanged;
            buttonDesignationOptions.Enabled = true;
            // Resetting to -1 makes the first switch to a system count as entering from none,
            // which triggers the rebuild in the combo handler.
            lastSystemIndex = -1;
            dsg = c_dsg.Clone();
            comboBoxDesignationSystem.Items.Clear();
            comboBoxDesignationSystem.Items.Add(GalriVia.SharedResources.TransProg("~OptionFree"));
            comboBoxDesignationSystem.Items.Add(GalriVia.SharedResources.TransProg("~OptionFluidics"));
            comboBoxDesignationSystem.Items.Add(GalriVia.SharedResources.TransProg("~OptionElectric"));
            comboBoxDesignationSystem.Items.Add(GalriVia.SharedResources.TransProg("~OptionUserDefined"));
            if (dsg._f2a67_)
            {
                if (dsg.designating_system == FTComponent.DesignatingSystem._e16b_)
                    comboBoxDesignationSystem.SelectedIndex = 1;
                else if (dsg.designating_system == FTComponent.DesignatingSystem.Electric)
                    comboBoxDesignationSystem.SelectedIndex = 2;
                else if (dsg.designating_system == FTComponent.DesignatingSystem.UserDefined)
                    comboBoxDesignationSystem.SelectedIndex = 3;
                else
                    comboBoxDesignationSystem.SelectedIndex = 0;
                // A prefix or postfix of "\0" marks an inherited value. Prefix and postfix are
                // treated as inherited only when both are "\0", and neither sentinel is copied
                // into a text box.
                checkBoxInheritPrefixPostfix.Checked = dsg._f2a61_ == "\0" && dsg._f2a63_ == "\0";
                if (dsg._f2a61_ != "\0") textBoxPrefix.Text = dsg._f2a61_;
                if (dsg._f2a63_ != "\0") textBoxPostfix.Text = dsg._f2a63_;
            }
            else // System is disabled, so Prefix, Label and Postfix are inherited
            {
                // When _f2a67_ is false, the control starts on the free option with prefix and
                // postfix inherited.
                comboBoxDesignationSystem.SelectedIndex = 0;
                checkBoxInheritPrefixPostfix.Checked = true;
            }
            textBoxInstallation.Text = dsg._f667_;
            textBoxCircuit.Text = dsg._f669_;
            // With a system active, the designation part comes from dsg._f2a62_; otherwise the
            // caller's plain designation string is shown.
            if (textBoxDesignation != null)
                if (dsg._f2a67_)
                    textBoxDesignation.Text = dsg._f2a62_;
                else
                    textBoxDesignation.Text = c_designation;
            if (textBoxLocation != null)
                textBoxLocation.Text = dsg._f668_;
            checkBoxInheritInstallation.Checked = dsg._f2a64_;
            checkBoxInheritCircuit.Checked = dsg._f2a66_;
            checkBoxInheritLocation.Checked = dsg._f2a65_;
            checkBoxSuppressInherited.Checked = dsg._f2419_;
            // Without a callback the options button would do nothing, so it is hidden.
            if (openDesgOptsCallBack == null) buttonDesignationOptions.Visible = false;

            initializing = false;
            // States run before the preview so inherited values and field visibility are in place
            // when the ID is composed.
            UpdateControlStates();
            UpdateFullIdPreview();
        }

        private OpenDesgOptsCallBackDelegate openDesgOptsCallBack;

        private DesignationSystemChangedCallbackDelegate designationSystemChanged;

        private void buttonDesignationOptions_Click(object sender, EventArgs e)
        {
            // Refreshing after the callback returns re-reads formats and inherited values from
            // circ and prj.
            if (openDesgOptsCallBack != null)
                openDesgOptsCallBack(this.FindForm());
            UpdateControlStates();
            UpdateFullIdPreview();
        }

        private bool UpdateControlStates()
        {
            // Only index 0 (free) disables the editing controls. Check boxes and text boxes are
            // enabled or disabled together, then refined further down.
            bool enable = this.comboBoxDesignationSystem.SelectedIndex > 0;
            string format = "";
            // Walks only this control's own children, so a host-supplied designation box is
            // excluded anyway.
            foreach (System.Windows.Forms.Control control in this.Controls)
                if (control != this.comboBoxDesignationSystem && control != this.textBoxDesignation && control != this.checkBoxSuppressInherited)
                    if (control == this.checkBoxInheritCircuit && inheritSourceText != null)
                        control.Enabled = false;
                    else if (control == this.checkBoxInheritLocation && inheritSourceText != null)
                        control.Enabled = false;
                    else if (control == this.checkBoxInheritInstallation && inheritSourceText != null)
                        control.Enabled = false;
                    else
                        control.Enabled = enable;

            // At least one content value must be changeable for us to bother querying the parents
            if (enable)
            {
                // Circuit-level defaults, used when there is no parent or the parent cannot be
                // found.
                string fluidics_value = circ._f212c_(prj);
                string elec_value = circ._f212d_(prj);
                string userdef_value = circ._f212e_(prj);

                if (dsg._f801_ > 0)
                {
                    FTCircuit parc = circ;
                    // The parent is looked up in the current circuit first, then project-wide. The
                    // out parameter then names the circuit that actually contains the parent, and
                    // that circuit is passed to the parent's value getters.
                    FTComponent parent = circ._f3e2_(dsg._f801_);
                    if (parent == null && prj != null) parent = prj._f3e2_(dsg._f801_, out parc);
                    if (parent != null)
                    {
                        fluidics_value = parent._f2a72_(parc, prj);
                        elec_value = parent._f2a73_(parc, prj);
                        userdef_value = parent._f2a74_(parc, prj);
                    }
                }

                // Unlock runs afterwards only if Lock returned false before the format lookup.
                bool wasDocu = circ.Lock();

                // Writing into a text box fires textBox_TextChanged, so each inherited value also
                // refreshes the preview.
                if (checkBoxInheritInstallation.Checked) textBoxInstallation.Text = fluidics_value;
                if (checkBoxInheritCircuit.Checked) textBoxCircuit.Text = elec_value;
                if (checkBoxInheritLocation.Checked) textBoxLocation.Text = userdef_value;

                // Index 1 uses fluidic, 2 electric and 3 _f2616_. Other indexes leave format
                // empty, which hides all three optional rows below.
                var designationFormat = circ.GetDesignationFormat(prj);
                if (comboBoxDesignationSystem.SelectedIndex == 1) format = designationFormat.fluidic;
                if (comboBoxDesignationSystem.SelectedIndex == 2) format = designationFormat.electric;
                else if (comboBoxDesignationSystem.SelectedIndex == 3) format = designationFormat._f2616_;

                if (!wasDocu) circ.Unlock();

                // An inherited field shows its value but cannot be edited; unchecking the box
                // makes it editable again.
                textBoxInstallation.Enabled = !checkBoxInheritInstallation.Checked;
                textBoxCircuit.Enabled = !checkBoxInheritCircuit.Checked;
                textBoxLocation.Enabled = !checkBoxInheritLocation.Checked;
                textBoxPrefix.Enabled = textBoxPostfix.Enabled = !checkBoxInheritPrefixPostfix.Checked;
                // A null format from GetDesignationFormat makes ToUpper throw; the catch turns it
                // into an empty format instead of an error.
                try
                {
                    format = format.ToUpper();
                }
                catch
                {
                    format = "";
                }
            }
            // Each optional row appears only if the upper-cased format contains its placeholder.
            // For example, a format containing "%IN%" and "%CT%" but not "%LC%" shows installation
            // and circuit and hides location. In free mode format stays "", so all three are
            // hidden.
            if (format.Contains("%LC%"))
            {
                checkBoxInheritLocation.Visible = true;
                labelLocation.Visible = true;
                textBoxLocation.Visible = true;
            }
            else
            {
                checkBoxInheritLocation.Visible = false;
                labelLocation.Visible = false;
                textBoxLocation.Visible = false;
            }

            if (format.Contains("%CT%"))
            {
                checkBoxInheritCircuit.Visible = true;
                labelCircuit.Visible = true;
                textBoxCircuit.Visible = true;
            }
            else
            {
                checkBoxInheritCircuit.Visible = false;
                labelCircuit.Visible = false;
                textBoxCircuit.Visible = false;
            }

            if (format.Contains("%IN%"))
            {
                checkBoxInheritInstallation.Visible = true;
                labelInstallation.Visible = true;
                textBoxInstallation.Visible = true;
            }
            else
            {
                checkBoxInheritInstallation.Visible = false;
                labelInstallation.Visible = false;
                textBoxInstallation.Visible = false;
            }

            // Always returns true.
            return true;
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Shared by the prefix, postfix, installation, circuit and location boxes and the
            // host's designation box.
            UpdateFullIdPreview();
        }

        private bool UpdateFullIdPreview()
        {
            // With a system active, the format is filled in twice: once with everything for
            // FullComponentID, then with suppressed parts removed for the visible text boxes.
            if (comboBoxDesignationSystem.SelectedIndex > 0)
            {
                var designationFormat = circ.GetDesignationFormat(prj);
                string format = null;
                if (comboBoxDesignationSystem.SelectedIndex == 1) format = designationFormat.fluidic;
                if (comboBoxDesignationSystem.SelectedIndex == 2) format = designationFormat.electric;
                else if (comboBoxDesignationSystem.SelectedIndex == 3) format = designationFormat._f2616_;
                string installation = textBoxInstallation.Text;
                string circuit = textBoxCircuit.Text;
                string designationText;
                // textBoxIdentifier mirrors the designation text, or is blank when no designation
                // box was supplied.
                textBoxIdentifier.Text = designationText = textBoxDesignation != null ? textBoxDesignation.Text : "";
                string designation = designationText;
                string location = textBoxLocation.Text;

                string prefix = textBoxPrefix.Text;
                string postfix = textBoxPostfix.Text;
                if (checkBoxInheritPrefixPostfix.Checked)
                    prefix = postfix = "\0";

                string completeId = "";

                if (dsg._f801_ > 0)
                {
                    FTCircuit parc = circ;
                    FTComponent parent = circ._f3e2_(dsg._f801_);
                    if (parent == null && prj != null) parent = prj._f3e2_(dsg._f801_, out parc);
                    if (parent != null)
                    {
                        try
                        {
                            // If reading the parent's designation throws, the complete ID falls
                            // back to the working object's own _f2a60_ value.
                            completeId = parent.designation + "\t";
                        }
                        catch
                        {
                            completeId = dsg._f2a60_;
                        }
                        if (useParentDesignation)
                            completeId = parent.AutoDesignation._f2a60_;
                        // Checked inherit boxes take the parent's current values rather than the
                        // text box contents, so the preview follows the parent even if the boxes
                        // were not refreshed.
                        if (checkBoxInheritInstallation.Checked) installation = parent._f2a72_(parc, prj);
                        if (checkBoxInheritCircuit.Checked) circuit = parent._f2a73_(parc, prj);
                        if (checkBoxInheritLocation.Checked) location = parent._f2a74_(parc, prj);
                        // inherited 'Complete Identification', if present, overrides all
                        if (!string.IsNullOrEmpty(completeId))
                        {
                            location = null;
                            circuit = null;
                            installation = null;
                        }
                    }
                }
                FullComponentID = FTComponent._c137_._f2a68_(format, installation, circuit, completeId, prefix, designation, postfix, location, null);

                // check inheritance suppression
                if (checkBoxSuppressInherited.Checked)
                {
                    // A part is dropped from the displayed ID when it is inherited or merely
                    // equals the circuit default. For example, installation typed as the same text
                    // the circuit returns from _f212c_ is hidden even with its inherit box
                    // unchecked. The complete ID is always dropped here.
                    if (checkBoxInheritInstallation.Checked || circ._f212c_(prj) == installation)
                        installation = null;
                    if (checkBoxInheritCircuit.Checked || circ._f212d_(prj) == circuit)
                        circuit = null;
                    if (checkBoxInheritLocation.Checked || circ._f212e_(prj) == location)
                        location = null;
                    completeId = null;
                }
                fullIdTextBox.Text = textBoxDisplayedIdentification.Text = FTComponent._c137_._f2a68_(format, installation, circuit, completeId, prefix, designation, postfix, location, null);
            }
            else if (fullIdTextBox != null && textBoxDisplayedIdentification != null && textBoxDesignation != null)
                FullComponentID = fullIdTextBox.Text = textBoxDisplayedIdentification.Text = textBoxDesignation.Text;
            // Both updates are skipped while FullComponentID is still null, which is the case
            // before any preview assigns it.
            if (updatePreviewCallback != null && FullComponentID != null) updatePreviewCallback(FullComponentID);
            if (FullComponentID != null) textBoxEntireIdentification.Text = FullComponentID;
            return true;
        }

        /// <summary>
        /// Generic change handler that only rebuilds the preview.
        /// </summary>
        private void control_Changed(object sender, EventArgs e)
        {
            UpdateFullIdPreview();
        }

        private void checkBoxInherit_CheckedChanged(object sender, EventArgs e)
        {
            // Also wired to the suppress check box, for which only the two refresh calls at the
            // end matter. Unchecking an inherit box restores the working object's own stored
            // value, with null shown as empty.
            if (sender == this.checkBoxInheritInstallation && !this.checkBoxInheritInstallation.Checked)
                this.textBoxInstallation.Text = this.dsg._f667_ == null ? "" : this.dsg._f667_;
            if (sender == this.checkBoxInheritCircuit && !this.checkBoxInheritCircuit.Checked)
                this.textBoxCircuit.Text = this.dsg._f669_ == null ? "" : this.dsg._f669_;
            if (sender == this.checkBoxInheritLocation && !this.checkBoxInheritLocation.Checked)
                this.textBoxLocation.Text = this.dsg._f668_ == null ? "" : this.dsg._f668_;
            this.UpdateControlStates();
            this.UpdateFullIdPreview();
        }

        /// <summary>
        /// Previous combo index, used to detect a move from free (or from the -1 set in Setup) into
        /// a system.
        /// </summary>
        int lastSystemIndex = -1;

        /// <summary>
        /// Host callback that receives each non-null FullComponentID.
        /// </summary>
        UpdateFullComponentIDPreviewDelegate updatePreviewCallback;

        private void comboBoxDesignationSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set only during Setup, so programmatic selection there does not rewrite dsg or call
            // the host.
            if (initializing)
                return;
            if (comboBoxDesignationSystem.SelectedIndex == 1) dsg.designating_system = FTComponent.DesignatingSystem._e16b_;
            else if (comboBoxDesignationSystem.SelectedIndex == 2) dsg.designating_system = FTComponent.DesignatingSystem.Electric;
            else if (comboBoxDesignationSystem.SelectedIndex == 3) dsg.designating_system = FTComponent.DesignatingSystem.UserDefined;
            else
            {
                dsg.designating_system = FTComponent.DesignatingSystem.None;
                // Leaving a system keeps the last composed ID as the new free-text designation.
                textBoxDesignation.Text = this.FullComponentID;
            }
            if (designationSystemChanged != null) designationSystemChanged(dsg.designating_system);
            // Only entering a system from free or from the initial state runs the rebuild;
            // switching between systems or back to free resets all inherit boxes to checked
            // instead.
            if (lastSystemIndex < 1 && comboBoxDesignationSystem.SelectedIndex > 0)
            {
                string fluidics_value = circ._f212c_(prj);
                string elec_value = circ._f212d_(prj);
                string userdef_value = circ._f212e_(prj);
                if (dsg._f801_ > 0)
                {
                    FTCircuit parc = circ;
                    FTComponent parent = circ._f3e2_(dsg._f801_);
                    if (parent == null && prj != null) parent = prj._f3e2_(dsg._f801_, out parc);
                    if (parent != null)
                    {
                        fluidics_value = parent._f2a72_(parc, prj);
                        elec_value = parent._f2a73_(parc, prj);
                        userdef_value = parent._f2a74_(parc, prj);
                    }
                }
                // Inherited values are written into both the text box and the working object, so
                // _f2a69_ sees them.
                if (checkBoxInheritInstallation.Checked) textBoxInstallation.Text = dsg._f667_ = fluidics_value;
                if (checkBoxInheritCircuit.Checked) textBoxCircuit.Text = dsg._f669_ = elec_value;
                if (checkBoxInheritLocation.Checked) textBoxLocation.Text = dsg._f668_ = userdef_value;
                FTComponent._c137_ c;
                // Builds a new designation object from the typed designation. A null result leaves
                // dsg and the fields as set above.
                c = FTComponent._c137_._f2a69_(textBoxDesignation.Text, prj, circ, dsg, false);
                if (c != null)
                {
                    dsg = c;
                    // Each inherit box stays checked unless it was checked and its shown value
                    // differs from the new object's value. For example, an installation box
                    // showing "A" against c._f667_ "B" is unchecked, which runs
                    // checkBoxInherit_CheckedChanged with dsg already set to c.
                    if (textBoxInstallation.Text != c._f667_ && checkBoxInheritInstallation.Checked) checkBoxInheritInstallation.Checked = false;
                    else checkBoxInheritInstallation.Checked = true;
                    if (textBoxCircuit.Text != c._f669_ && checkBoxInheritCircuit.Checked) checkBoxInheritCircuit.Checked = false;
                    else checkBoxInheritCircuit.Checked = true;
                    if (textBoxLocation.Text != c._f668_ && checkBoxInheritLocation.Checked) checkBoxInheritLocation.Checked = false;
                    else checkBoxInheritLocation.Checked = true;
                    // The new object's values overwrite the fields whatever the inherit boxes now
                    // say.
                    textBoxInstallation.Text = c._f667_;
                    textBoxCircuit.Text = c._f669_;
                    if (comboBoxDesignationSystem.SelectedIndex > 0)
                        textBoxDesignation.Text = c._f2a62_;
                    textBoxLocation.Text = c._f668_;
                }
            }
            else
            {
                // Setting a box that is already checked does not raise CheckedChanged, so only
                // boxes that change state run their handler.
                checkBoxInheritInstallation.Checked = true;
                checkBoxInheritCircuit.Checked = true;
                checkBoxInheritLocation.Checked = true;
            }
            // Recorded before the refresh calls so a later change compares against this selection.
            lastSystemIndex = comboBoxDesignationSystem.SelectedIndex;
            UpdateFullIdPreview();
            UpdateControlStates();
        }

        void checkBoxInheritPrefixPostfix_CheckedChanged(object sender, EventArgs e)
        {
            // States first, so the prefix and postfix boxes are enabled or disabled before the
            // preview reads them.
            UpdateControlStates();
            UpdateFullIdPreview();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the host's text boxes and callbacks
            // are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button buttonDesignationOptions;
        /// <summary>
        /// Public fields let the host read and set these check boxes, text boxes and the combo
        /// directly. Doing so fires their change handlers, which refresh the preview.
        /// </summary>
        public System.Windows.Forms.CheckBox checkBoxSuppressInherited;
        public System.Windows.Forms.CheckBox checkBoxInheritCircuit; //Circuit
        public System.Windows.Forms.CheckBox checkBoxInheritLocation; //Location
        public System.Windows.Forms.CheckBox checkBoxInheritInstallation; //Installation
        public System.Windows.Forms.TextBox textBoxCircuit; //Circuit
        public System.Windows.Forms.TextBox textBoxLocation; //Location
        public System.Windows.Forms.TextBox textBoxInstallation;  //Installation
        public System.Windows.Forms.Label labelCircuit; //Circuit
        public System.Windows.Forms.Label labelLocation; //Location
        public System.Windows.Forms.Label labelInstallation; //Installation
        /// <summary>
        /// Host-supplied in Setup, replacing any designer value; may be null, which the preview and
        /// Setup handle.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxDesignation;
        /// <summary>
        /// True only between the start and end of Setup.
        /// </summary>
        private bool initializing;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Index 0 is free text; 1 to 3 select a designation system as mapped in the
        /// DesignatingSystem setter.
        /// </summary>
        public System.Windows.Forms.ComboBox comboBoxDesignationSystem;
        private System.Windows.Forms.Label labelEntireIdentification;
        /// <summary>
        /// Read-only; shows FullComponentID, the identification before suppression.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxEntireIdentification;
        private System.Windows.Forms.Label labelDisplayedIdentification;
        /// <summary>
        /// Read-only; shows the identification after suppression, the same text sent to the host's
        /// box.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxDisplayedIdentification;
        public System.Windows.Forms.TextBox textBoxPrefix;
        public System.Windows.Forms.TextBox textBoxPostfix;
        /// <summary>
        /// Checked means prefix and postfix are inherited, passed to the formatter as "\0".
        /// </summary>
        public System.Windows.Forms.CheckBox checkBoxInheritPrefixPostfix;
        /// <summary>
        /// Read-only mirror of the designation text, shown between prefix and postfix.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxIdentifier;

        /// <summary>
        /// Designer container, null unless the designer adds components to it; Dispose checks for
        /// that.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonDesignationOptions = new System.Windows.Forms.Button();
            this.checkBoxSuppressInherited = new System.Windows.Forms.CheckBox();
            this.checkBoxInheritCircuit = new System.Windows.Forms.CheckBox();
            this.checkBoxInheritLocation = new System.Windows.Forms.CheckBox();
            this.checkBoxInheritInstallation = new System.Windows.Forms.CheckBox();
            this.textBoxCircuit = new System.Windows.Forms.TextBox();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.textBoxInstallation = new System.Windows.Forms.TextBox();
            this.labelCircuit = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelInstallation = new System.Windows.Forms.Label();
            this.comboBoxDesignationSystem = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelEntireIdentification = new System.Windows.Forms.Label();
            this.textBoxEntireIdentification = new System.Windows.Forms.TextBox();
            this.labelDisplayedIdentification = new System.Windows.Forms.Label();
            this.textBoxDisplayedIdentification = new System.Windows.Forms.TextBox();
            this.textBoxPrefix = new System.Windows.Forms.TextBox();
            this.textBoxPostfix = new System.Windows.Forms.TextBox();
            this.checkBoxInheritPrefixPostfix = new System.Windows.Forms.CheckBox();
            this.textBoxIdentifier = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonDesignationOptions
            // 
            this.buttonDesignationOptions.Location = new System.Drawing.Point(370, 102);
            this.buttonDesignationOptions.Name = "buttonDesignationOptions";
            this.buttonDesignationOptions.Size = new System.Drawing.Size(161, 23);
            this.buttonDesignationOptions.TabIndex = 11;
            this.buttonDesignationOptions.Text = "~ButtonDesignationOptions";
            this.buttonDesignationOptions.UseVisualStyleBackColor = true;
            this.buttonDesignationOptions.Click += new System.EventHandler(this.buttonDesignationOptions_Click);
            // 
            // checkBoxSuppressInherited
            // 
            this.checkBoxSuppressInherited.AutoSize = true;
            this.checkBoxSuppressInherited.Location = new System.Drawing.Point(6, 55);
            this.checkBoxSuppressInherited.Name = "checkBoxSuppressInherited";
            this.checkBoxSuppressInherited.Size = new System.Drawing.Size(172, 17);
            this.checkBoxSuppressInherited.TabIndex = 6;
            this.checkBoxSuppressInherited.Text = "~OptionSuppressInheritedData";
            this.checkBoxSuppressInherited.UseVisualStyleBackColor = true;
            this.checkBoxSuppressInherited.CheckedChanged += new System.EventHandler(this.checkBoxInherit_CheckedChanged);
            // 
            // checkBoxInheritCircuit
            // 
            this.checkBoxInheritCircuit.AutoSize = true;
            this.checkBoxInheritCircuit.Location = new System.Drawing.Point(279, 189);
            this.checkBoxInheritCircuit.Name = "checkBoxInheritCircuit";
            this.checkBoxInheritCircuit.Size = new System.Drawing.Size(145, 17);
            this.checkBoxInheritCircuit.TabIndex = 20;
            this.checkBoxInheritCircuit.Text = "~OptionInheritFromCircuit";
            this.checkBoxInheritCircuit.UseVisualStyleBackColor = true;
            this.checkBoxInheritCircuit.CheckedChanged += new System.EventHandler(this.checkBoxInherit_CheckedChanged);
            // 
            // checkBoxInheritLocation
            // 
            this.checkBoxInheritLocation.AutoSize = true;
            this.checkBoxInheritLocation.Location = new System.Drawing.Point(279, 163);
            this.checkBoxInheritLocation.Name = "checkBoxInheritLocation";
            this.checkBoxInheritLocation.Size = new System.Drawing.Size(145, 17);
            this.checkBoxInheritLocation.TabIndex = 17;
            this.checkBoxInheritLocation.Text = "~OptionInheritFromCircuit";
            this.checkBoxInheritLocation.UseVisualStyleBackColor = true;
            this.checkBoxInheritLocation.CheckedChanged += new System.EventHandler(this.checkBoxInherit_CheckedChanged);
            // 
            // checkBoxInheritInstallation
            // 
            this.checkBoxInheritInstallation.AutoSize = true;
            this.checkBoxInheritInstallation.Location = new System.Drawing.Point(279, 137);
            this.checkBoxInheritInstallation.Name = "checkBoxInheritInstallation";
            this.checkBoxInheritInstallation.Size = new System.Drawing.Size(145, 17);
            this.checkBoxInheritInstallation.TabIndex = 14;
            this.checkBoxInheritInstallation.Text = "~OptionInheritFromCircuit";
            this.checkBoxInheritInstallation.UseVisualStyleBackColor = true;
            this.checkBoxInheritInstallation.CheckedChanged += new System.EventHandler(this.checkBoxInherit_CheckedChanged);
            // 
            // textBoxCircuit
            // 
            this.textBoxCircuit.Location = new System.Drawing.Point(165, 187);
            this.textBoxCircuit.Name = "textBoxCircuit";
            this.textBoxCircuit.Size = new System.Drawing.Size(100, 20);
            this.textBoxCircuit.TabIndex = 19;
            this.textBoxCircuit.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new System.Drawing.Point(165, 161);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(100, 20);
            this.textBoxLocation.TabIndex = 16;
            this.textBoxLocation.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxInstallation
            // 
            this.textBoxInstallation.Location = new System.Drawing.Point(165, 135);
            this.textBoxInstallation.Name = "textBoxInstallation";
            this.textBoxInstallation.Size = new System.Drawing.Size(100, 20);
            this.textBoxInstallation.TabIndex = 13;
            this.textBoxInstallation.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // labelCircuit
            // 
            this.labelCircuit.AutoSize = true;
            this.labelCircuit.Location = new System.Drawing.Point(3, 190);
            this.labelCircuit.Name = "labelCircuit";
            this.labelCircuit.Size = new System.Drawing.Size(63, 13);
            this.labelCircuit.TabIndex = 18;
            this.labelCircuit.Text = "~TitleCircuit";
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(3, 164);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(75, 13);
            this.labelLocation.TabIndex = 15;
            this.labelLocation.Text = "~TitleLocation";
            // 
            // labelInstallation
            // 
            this.labelInstallation.AutoSize = true;
            this.labelInstallation.Location = new System.Drawing.Point(3, 138);
            this.labelInstallation.Name = "labelInstallation";
            this.labelInstallation.Size = new System.Drawing.Size(84, 13);
            this.labelInstallation.TabIndex = 12;
            this.labelInstallation.Text = "~TitleInstallation";
            // 
            // comboBoxDesignationSystem
            // 
            this.comboBoxDesignationSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDesignationSystem.FormattingEnabled = true;
            this.comboBoxDesignationSystem.Location = new System.Drawing.Point(165, 104);
            this.comboBoxDesignationSystem.Name = "comboBoxDesignationSystem";
            this.comboBoxDesignationSystem.Size = new System.Drawing.Size(176, 21);
            this.comboBoxDesignationSystem.TabIndex = 10;
            this.comboBoxDesignationSystem.SelectedIndexChanged += new System.EventHandler(this.comboBoxDesignationSystem_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "~LabelDesignationConvention";
            // 
            // labelEntireIdentification
            // 
            this.labelEntireIdentification.AutoSize = true;
            this.labelEntireIdentification.Location = new System.Drawing.Point(3, 6);
            this.labelEntireIdentification.Name = "labelEntireIdentification";
            this.labelEntireIdentification.Size = new System.Drawing.Size(127, 13);
            this.labelEntireIdentification.TabIndex = 0;
            this.labelEntireIdentification.Text = "~LabelEntireIdentification";
            // 
            // textBoxEntireIdentification
            // 
            this.textBoxEntireIdentification.Location = new System.Drawing.Point(165, 3);
            this.textBoxEntireIdentification.Name = "textBoxEntireIdentification";
            this.textBoxEntireIdentification.ReadOnly = true;
            this.textBoxEntireIdentification.Size = new System.Drawing.Size(176, 20);
            this.textBoxEntireIdentification.TabIndex = 1;
            // 
            // labelDisplayedIdentification
            // 
            this.labelDisplayedIdentification.AutoSize = true;
            this.labelDisplayedIdentification.Location = new System.Drawing.Point(3, 81);
            this.labelDisplayedIdentification.Name = "labelDisplayedIdentification";
            this.labelDisplayedIdentification.Size = new System.Drawing.Size(146, 13);
            this.labelDisplayedIdentification.TabIndex = 7;
            this.labelDisplayedIdentification.Text = "~LabelDisplayedIdentification";
            // 
            // textBoxDisplayedIdentification
            // 
            this.textBoxDisplayedIdentification.Location = new System.Drawing.Point(165, 78);
            this.textBoxDisplayedIdentification.Name = "textBoxDisplayedIdentification";
            this.textBoxDisplayedIdentification.ReadOnly = true;
            this.textBoxDisplayedIdentification.Size = new System.Drawing.Size(176, 20);
            this.textBoxDisplayedIdentification.TabIndex = 8;
            // 
            // textBoxPrefix
            // 
            this.textBoxPrefix.Location = new System.Drawing.Point(165, 29);
            this.textBoxPrefix.Name = "textBoxPrefix";
            this.textBoxPrefix.Size = new System.Drawing.Size(50, 20);
            this.textBoxPrefix.TabIndex = 2;
            this.textBoxPrefix.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxPostfix
            // 
            this.textBoxPostfix.Location = new System.Drawing.Point(291, 29);
            this.textBoxPostfix.Name = "textBoxPostfix";
            this.textBoxPostfix.Size = new System.Drawing.Size(50, 20);
            this.textBoxPostfix.TabIndex = 4;
            this.textBoxPostfix.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // checkBoxInheritPrefixPostfix
            // 
            this.checkBoxInheritPrefixPostfix.AutoSize = true;
            this.checkBoxInheritPrefixPostfix.Location = new System.Drawing.Point(347, 31);
            this.checkBoxInheritPrefixPostfix.Name = "checkBoxInheritPrefixPostfix";
            this.checkBoxInheritPrefixPostfix.Size = new System.Drawing.Size(150, 17);
            this.checkBoxInheritPrefixPostfix.TabIndex = 5;
            this.checkBoxInheritPrefixPostfix.Text = "~OptionInheritPrefixPostfix";
            this.checkBoxInheritPrefixPostfix.UseVisualStyleBackColor = true;
            this.checkBoxInheritPrefixPostfix.CheckedChanged += new System.EventHandler(this.checkBoxInheritPrefixPostfix_CheckedChanged);
            // 
            // textBoxIdentifier
            // 
            this.textBoxIdentifier.Location = new System.Drawing.Point(221, 29);
            this.textBoxIdentifier.Name = "textBoxIdentifier";
            this.textBoxIdentifier.ReadOnly = true;
            this.textBoxIdentifier.Size = new System.Drawing.Size(64, 20);
            this.textBoxIdentifier.TabIndex = 3;
            // 
            // DetailedDesignationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxIdentifier);
            this.Controls.Add(this.checkBoxInheritPrefixPostfix);
            this.Controls.Add(this.textBoxPostfix);
            this.Controls.Add(this.textBoxPrefix);
            this.Controls.Add(this.textBoxDisplayedIdentification);
            this.Controls.Add(this.labelDisplayedIdentification);
            this.Controls.Add(this.textBoxEntireIdentification);
            this.Controls.Add(this.labelEntireIdentification);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDesignationOptions);
            this.Controls.Add(this.comboBoxDesignationSystem);
            this.Controls.Add(this.checkBoxSuppressInherited);
            this.Controls.Add(this.checkBoxInheritCircuit);
            this.Controls.Add(this.checkBoxInheritLocation);
            this.Controls.Add(this.checkBoxInheritInstallation);
            this.Controls.Add(this.textBoxCircuit);
            this.Controls.Add(this.textBoxLocation);
            this.Controls.Add(this.textBoxInstallation);
            this.Controls.Add(this.labelCircuit);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelInstallation);
            this.Name = "DetailedDesignationControl";
            this.Size = new System.Drawing.Size(534, 213);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
