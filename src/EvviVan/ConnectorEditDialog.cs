/*
 * Edits one connector of a circuit in a form that registers itself with the main window for as
 * long as it is open. The dialog never holds the connector object: every handler looks it up again
 * by connector_id in circ and closes the dialog when the lookup returns null. Form_Load runs first
 * and sets the title, the label-control callbacks and the window size. The first Form_Activated
 * then runs _f72_, which fills the controls from the connector. For a free pneumatic or hydraulic
 * port, _f72_ also fills the symbol selector with terminator prototypes and builds the TermType
 * and Term_wo_Pin maps. ButtonApply_Click writes everything back inside circ.Lock, between an undo
 * snapshot and an undo step. The OK button, the Properties button and the label control's apply
 * callback all go through ButtonApply_Click.
 */
namespace EvviVan
{
    public class ConnectorEditDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only through _f951_, which Form_Load passes to the label control as its activate
        /// callback. Form_Activated reads it, and only while _f803_ is still true.
        /// </summary>
        private bool locked;
        /// <summary>
        /// True until the first Form_Activated clears it, so the initialisation runs only once. The
        /// field is public, so setting it back to true from outside makes the next activation
        /// initialise again.
        /// </summary>
        public bool _f803_ = true;
        /// <summary>
        /// Only the ID is kept. Each handler resolves the connector through circ._f3f8_ and treats
        /// null as a connector that no longer exists.
        /// </summary>
        private long connector_id;
        /// <summary>
        /// Supplies OpenDialogs, the shared settings, the views and the component-properties call
        /// used throughout the dialog.
        /// </summary>
        private ApplicationWindow main_wnd; 
        private GalriVia.FTCircuit circ;
        private GalriVia.FTProject prj;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Maps each terminator prototype in the selector to its terminator type. _f72_ rebuilds it
		/// on every load, and SymbolSelector_Changed and ButtonApply_Click read it. A symbol that
		/// is not a key, such as the NA placeholder, has no known type.
		/// </summary>
		private System.Collections.Generic.Dictionary<GalriVia.FTComponent, GalriVia.FTConnector._f2b03_> TermType = new System.Collections.Generic.Dictionary<GalriVia.FTComponent, GalriVia.FTConnector._f2b03_>();
		/// <summary>
		/// Maps the displayed closed prototype to a second closed prototype, built with false as
		/// its last argument. Apply inserts a clone of that second prototype. The map is filled
		/// only on the pneumatic path.
		/// </summary>
		private System.Collections.Generic.Dictionary<GalriVia.FTComponent, GalriVia.FTComponent> Term_wo_Pin = new System.Collections.Generic.Dictionary<GalriVia.FTComponent, GalriVia.FTComponent>();

        /// <summary>
        /// Builds and translates the controls but reads no connector data. That data is loaded
        /// later, on first activation.
        /// </summary>
        public ConnectorEditDialog(GalriVia.FTCircuit ref_circ, long id, ApplicationWindow parent_wnd)
        {
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            labelNote.Text = labelNote.Text.Replace("~MenuItemDisplayConnectorDescriptions", GalriVia.SharedResources.TransProg("~MenuItemDisplayConnectorDescriptions"));
            labelNote.Text = labelNote.Text.Replace("~DoDisplay", GalriVia.SharedResources.TransProg("~DoDisplay"));
            // The note stretches from the OK button's left edge to the help button's right edge.
            // With the designer positions this gives 270 + 75 - 12 = 333 pixels.
            labelNote.Width = _f29_.Location.X + _f29_.Width - ButtonOK.Location.X;

            main_wnd = parent_wnd;
            circ = ref_circ;
            // The project is resolved once here, and Apply uses it to flag project changes.
            prj = main_wnd.FindOwningProject(circ);
            // The dialog registers itself with the main window, and Form_FormClosed removes it
            // again.
            main_wnd.OpenDialogs.Add(this);
            connector_id = id;
            // Only in modal mode are the taskbar entry and the icon hidden. Modeless dialogs keep
            // the designer settings.
            if (!GalriVia.SharedResources.ModelessDialogs)
            {
                ShowInTaskbar = false;
                ShowIcon = false;
            }
        }

        /// <summary>
        /// Read-only access to the ID of the connector this dialog edits.
        /// </summary>
        public long _f5d_ { get { return connector_id; } }

        /// <summary>
        /// Loads the connector into the controls. Form_Activated calls it unless locked is set. The
        /// circuit lock and the suspended layout taken here are both released on the last line.
        /// </summary>
        public void _f72_()
        {
            // The connector is looked up by ID each time because it may have been deleted while
            // the dialog was open. In that case the dialog just closes.
            var conn = circ._f3f8_(connector_id);
            if (conn == null)
            {
                Close();
                return;
            }

            circ.Lock();
            SuspendLayout();
            // The note about displaying descriptions is shown except in Individual mode.
            labelNote.Visible = (circ._f2011_ != GalriVia.FTCircuit._f2010_.Individual);
            bool compbox_visible = true;

            // Only pneumatic and hydraulic connectors keep the terminator group. Every other
            // medium hides it and clears compbox_visible, and the later branches rely on that
            // flag.
            if (conn._f1d51_ == GalriVia.FTObject.MediumType.Pneumatic || conn._f1d51_ == GalriVia.FTObject.MediumType.Hydraulic)
            {
                // The terminator group is centred horizontally. If the quantities group is
                // visible, it is lined up with the group's left edge.
                groupBoxTerminator.Location = new System.Drawing.Point((Width - groupBoxTerminator.Width) / 2, groupBoxTerminator.Location.Y);
                if (groupBoxQuantities.Visible) groupBoxQuantities.Left = groupBoxTerminator.Left;
                // A null connection means the port is free, so a terminator can be chosen for it.
                if (conn.connection == null)
                {
                    // These locals stay null unless they are filled below. The hydraulic path sets
                    // only terminating, which is why the later comparisons test the others for
                    // null first.
                    GalriVia.FTComponent terminating = null;
                    GalriVia.FTComponent terminating_open = null;
                    GalriVia.FTComponent terminating_closed = null;
                    GalriVia.FTComponent terminating_closed_wopin = null;
                    GalriVia.FTComponent silencer = null;
                    GalriVia.FTComponent source = null;
                    GalriVia.FTComponent sink = null;
                    if (conn._f1d51_ == GalriVia.FTObject.MediumType.Pneumatic)
                    {
                        // The pneumatic list holds seven entries: the NA placeholder at index 0,
                        // then six terminator prototypes. A shorter list is rebuilt, and a full
                        // one is reused by fixed index below, so the add order here must match
                        // indices 1 to 6.
                        if (symbolSelector._f25_ == null || symbolSelector._f25_.Count < 7)
                        {
                            symbolSelector._f25_ = new System.Collections.ArrayList();
                            // Index 0 is an NA placeholder. UpdateSymbolRotation skips it, and
                            // Apply treats an NA selection as "no terminator".
                            symbolSelector._f25_.Add(new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.NA));
                            // Every prototype is built from the connector's medium and
                            // circ._f1dc5_. The plain and open prototypes get preview size 0.3,
                            // the closed one 0.6 and the silencer 0.7, while source and sink keep
                            // their default size.
                            terminating = GalriVia.FTCircuit._f2494_(1, GalriVia.FTConnector._f2b03_._e18f_, conn._f1d51_, circ._f1dc5_, false);
                            terminating.GraphProps._f0_ = terminating.GraphProps._f1_ = 0.3;
                            terminating_open = GalriVia.FTCircuit._f2494_(1, GalriVia.FTConnector._f2b03_._e194_, conn._f1d51_, circ._f1dc5_, false);
                            terminating_open.GraphProps._f0_ = terminating_open.GraphProps._f1_ = 0.3;
                            terminating_closed = GalriVia.FTCircuit._f2494_(1, GalriVia.FTConnector._f2b03_._e191_, conn._f1d51_, circ._f1dc5_, true);
                            terminating_closed.GraphProps._f0_ = terminating_closed.GraphProps._f1_ = 0.6;
                            silencer = GalriVia.FTCircuit._f2494_(1, GalriVia.FTConnector._f2b03_.Silencer, conn._f1d51_, circ._f1dc5_, false);
                            silencer.GraphProps._f0_ = silencer.GraphProps._f1_ = 0.7;
                            source = GalriVia.FTCircuit._f2494_(1, GalriVia.FTConnector._f2b03_._e192_, conn._f1d51_, circ._f1dc5_, false);
                            sink = GalriVia.FTCircuit._f2494_(1, GalriVia.FTConnector._f2b03_._e193_, conn._f1d51_, circ._f1dc5_, false);
                            // Each prototype is passed to conn._f2b0c_ with circ.Components before
                            // it is added to the selector list.
                            conn._f2b0c_(terminating, circ.Components);
                            conn._f2b0c_(terminating_open, circ.Components);
                            conn._f2b0c_(terminating_closed, circ.Components);
                            conn._f2b0c_(terminating_closed_wopin, circ.Components);
                            conn._f2b0c_(silencer, circ.Components);
                            conn._f2b0c_(source, circ.Components);
                            conn._f2b0c_(sink, circ.Components);
                            symbolSelector._f25_.Add(terminating);
                            symbolSelector._f25_.Add(terminating_open);
                            symbolSelector._f25_.Add(terminating_closed);
                            symbolSelector._f25_.Add(silencer);
                            symbolSelector._f25_.Add(source);
                            symbolSelector._f25_.Add(sink);
                        }
                        else
                        {
                            // These indices rely on the add order used when the list was built: 1
                            // terminating, 2 open, 3 closed, 4 silencer, 5 source, 6 sink.
                            terminating = (GalriVia.FTComponent)symbolSelector._f25_[1];
                            terminating_open = (GalriVia.FTComponent)symbolSelector._f25_[2];
                            terminating_closed = (GalriVia.FTComponent)symbolSelector._f25_[3];
                            silencer = (GalriVia.FTComponent)symbolSelector._f25_[4];
                            source = (GalriVia.FTComponent)symbolSelector._f25_[5];
                            sink = (GalriVia.FTComponent)symbolSelector._f25_[6];
                        }
                        // TermType is keyed by the prototype instances now in the selector. It is
                        // cleared first because reused and rebuilt prototypes are different
                        // objects, and Dictionary.Add throws on a duplicate key.
                        TermType.Clear();
                        TermType.Add(terminating, GalriVia.FTConnector._f2b03_._e18f_);
                        TermType.Add(terminating_open, GalriVia.FTConnector._f2b03_._e194_);
                        TermType.Add(terminating_closed, GalriVia.FTConnector._f2b03_._e191_);
                        TermType.Add(silencer, GalriVia.FTConnector._f2b03_.Silencer);
                        TermType.Add(source, GalriVia.FTConnector._f2b03_._e192_);
                        TermType.Add(sink, GalriVia.FTConnector._f2b03_._e193_);
                        // A fresh pin-less closed prototype is built on every load, even when the
                        // list is reused. This keeps the Term_wo_Pin entry keyed by the closed
                        // prototype that the selector currently holds.
                        terminating_closed_wopin = GalriVia.FTCircuit._f2494_(1, GalriVia.FTConnector._f2b03_._e191_, conn._f1d51_, circ._f1dc5_, false);
                        terminating_closed_wopin.GraphProps._f0_ = terminating_closed.GraphProps._f1_ = 0.6;
                        // Cleared before the add for the same duplicate-key reason as TermType.
                        Term_wo_Pin.Clear();
                        Term_wo_Pin.Add(terminating_closed, terminating_closed_wopin);
                        // The open entry is only shown when the connector call with true reports
                        // that the open state applies here.
                        terminating_open.GraphProps.visible = conn._f2afd_(circ._f1dc5_, true);
                    }
                    else
                    {
                        // Hydraulic connectors get only the NA entry and one terminator of type
                        // _e18f_, built with true as its last argument. A non-empty list that
                        // already exists is reused, and the terminator is taken from index 1.
                        if (symbolSelector._f25_ == null || symbolSelector._f25_.Count < 1)
                        {
                            symbolSelector._f25_ = new System.Collections.ArrayList();
                            symbolSelector._f25_.Add(new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.NA));
                            terminating = GalriVia.FTCircuit._f2494_(1, GalriVia.FTConnector._f2b03_._e18f_, conn._f1d51_, circ._f1dc5_, true);
                            symbolSelector._f25_.Add(terminating);
                            conn._f2b0c_(terminating, circ.Components);
                        }
                        else terminating = (GalriVia.FTComponent)symbolSelector._f25_[1];
                        TermType.Clear();
                        TermType.Add(terminating, GalriVia.FTConnector._f2b03_._e18f_);
                    }
                    // A connector already flagged open preselects the open entry. A placed
                    // terminator found next can still override it.
                    if (conn._f2b05_) symbolSelector.CurrentSymbol = terminating_open;
                    // conn._f2b14_ gives the terminator currently placed on the connector, or
                    // null. Each prototype is compared with it through FTCompare._f2fd2_. A placed
                    // pin-less closed terminator selects the pinned closed entry, which is the one
                    // the user sees.
                    GalriVia.FTComponent conn_comp = conn._f2b14_(circ.Components);
                    if (conn_comp != null)
                    {
                        if (GalriVia.FTCompare._f2fd2_(terminating, conn_comp)) symbolSelector.CurrentSymbol = terminating;
                        else if (terminating_closed != null && GalriVia.FTCompare._f2fd2_(terminating_closed, conn_comp)) symbolSelector.CurrentSymbol = terminating_closed;
                        else if (terminating_closed_wopin != null && GalriVia.FTCompare._f2fd2_(terminating_closed_wopin, conn_comp)) symbolSelector.CurrentSymbol = terminating_closed;
                        else if (silencer != null && GalriVia.FTCompare._f2fd2_(silencer, conn_comp)) symbolSelector.CurrentSymbol = silencer;
                        else if (source != null && GalriVia.FTCompare._f2fd2_(source, conn_comp)) symbolSelector.CurrentSymbol = source;
                        else if (sink != null && GalriVia.FTCompare._f2fd2_(sink, conn_comp)) symbolSelector.CurrentSymbol = sink;
                        // Properties is enabled whenever a terminator is placed, even when it
                        // matches none of the prototypes.
                        buttonProperties.Enabled = true;
                    }
                    // Rotation is applied to the prototypes before the radio buttons are set, and
                    // again by radioButtonPosition_CheckedChanged as each button changes.
                    UpdateSymbolRotation();
                    // Without a placed terminator, the side comes from conn.GetSide() unchanged.
                    GalriVia.FTConnector.Pos conn_pos = conn.GetSide();
                    if (conn_comp != null)
                    {
                        double conn_comp_angle = conn_comp.GraphProps._f2717_;
                        // The placed terminator's angle picks the side, so the dialog reflects how
                        // it is actually drawn. For example, 90 gives Right, 180 gives Top, 270
                        // gives Left, and anything from 315 through 45 gives Bottom. Boundaries
                        // 135 and 225 count as Top, while 45 and 315 fall to Bottom.
                        if (conn_comp_angle > 45 && conn_comp_angle < 135) conn_pos = GalriVia.FTConnector.Pos.Right;
                        else if (conn_comp_angle >= 135 && conn_comp_angle <= 225) conn_pos = GalriVia.FTConnector.Pos.Top;
                        else if (conn_comp_angle > 225 && conn_comp_angle < 315) conn_pos = GalriVia.FTConnector.Pos.Left;
                        else conn_pos = GalriVia.FTConnector.Pos.Bottom;
                    }
                    // Exactly one of the four comparisons is true, so exactly one direction button
                    // ends up checked.
                    radioButtonLeft.Checked = (conn_pos == GalriVia.FTConnector.Pos.Left);
                    radioButtonRight.Checked = (conn_pos == GalriVia.FTConnector.Pos.Right);
                    radioButtonTop.Checked = (conn_pos == GalriVia.FTConnector.Pos.Top);
                    radioButtonBottom.Checked = (conn_pos == GalriVia.FTConnector.Pos.Bottom);
                    // The callback is attached only after the preselection, so setting CurrentSymbol
                    // above does not run SymbolSelector_Changed.
                    symbolSelector._f1f16_ = new SymCtrl.CallBackDelegate(SymbolSelector_Changed);
                }
                else
                {
                    // A connected port cannot take a terminator, so the selector and direction
                    // choice are disabled rather than hidden.
                    symbolSelector.Enabled = false;
                    radioButtonLeft.Enabled = radioButtonRight.Enabled = radioButtonTop.Enabled = radioButtonBottom.Enabled = false;
                }
            }
            else groupBoxTerminator.Visible = compbox_visible = false;
            // Setting the text raises textBoxDesignation_TextChanged, which may tick the show box.
            // The next lines set Checked and Enabled afterwards, so the connector's stored state
            // is what finally shows.
            if (!string.IsNullOrEmpty(conn.designation))
                textBoxDesignation.Text = conn.designation;
            // The box is ticked only when the connector's _f2b02_ object exists, its GraphProps
            // flag _f2719_ is set and circ still finds that object by its ID. If any of these
            // tests fails, the box is unticked.
            if (conn._f2b02_ == null || !conn._f2b02_.GraphProps._f2719_ || circ._f3e2_(conn._f2b02_.ID) == null) checkBoxShowDesignation.Checked = false;
            else checkBoxShowDesignation.Checked = true;
            // An empty designation disables the box, the same rule textBoxDesignation_TextChanged
            // applies while the user types.
            if (conn.designation == null || conn.designation.Length == 0) checkBoxShowDesignation.Enabled = false;
            else checkBoxShowDesignation.Enabled = true;
            // A connector with label data or the _f2ae9_ flag is shown as a secondary connector:
            // label control, description and inherited-data option replace designation and
            // terminator.
            if (conn._f2b00_ != null && (!string.IsNullOrEmpty(conn._f2b00_._f8e1_) || conn._f2b00_._f2ae9_))
            {

                // The inherited-data option and the description fields appear only when _f2ae9_ is
                // set. Label text alone shows just the label control.
                _fad4_.Visible = conn._f2b00_._f2ae9_;
                textBoxDescription.Visible = labelDescription.Visible = conn._f2b00_._f2ae9_;
                // The label control receives the project, the circuit, the owning component's ID
                // and the main window's _f10ad_ before SetLabel loads the connector into it.
                labelControl.curr_con_id = 0L;
                labelControl.prj = main_wnd.FindOwningProject(circ);
                labelControl.circ = circ;
                labelControl.set_id_to_component = conn.component.ID;
                labelControl.tools = main_wnd._f10ad_;
                labelControl.Visible = true;
                labelControl.SetLabel(conn, null);

                label1.Visible = textBoxDesignation.Visible = checkBoxShowDesignation.Visible = groupBoxTerminator.Visible = false;
                labelControl.Left = (Width - labelControl.Width) / 2;
                // The inherited-data option can be edited only when AutoDesignation._f2a67_ is
                // set, and then it shows _f2419_. Otherwise it stays disabled and Apply leaves
                // _f2419_ untouched.
                if (conn.component.AutoDesignation._f2a67_)
                {
                    _fad4_.Enabled = true;
                    _fad4_.Checked = conn.component.AutoDesignation._f2419_;
                }
                else _fad4_.Enabled = false;
                // The description shown is the owning component's DKI description, not a value
                // stored on the connector.
                textBoxDescription.Text = conn.component.DKI.description;

                // The note moves below the inherited-data check box, 16 pixels down, and takes the
                // label control's width.
                labelNote.Location = new System.Drawing.Point(labelControl.Location.X, _fad4_.Location.Y + 16);
                labelNote.Width = labelControl.Width;
            }
            else
            {
                labelDescription.Visible = false;
                textBoxDescription.Visible = false;
                _fad4_.Visible = false;
                labelControl.Visible = false;
                _fad4_.Visible = false;
                label1.Visible = textBoxDesignation.Visible = checkBoxShowDesignation.Visible = true;
                // compbox_visible keeps the terminator group hidden for non-fluid media, even in
                // this branch.
                groupBoxTerminator.Visible = compbox_visible;
            }

            // Layout resumes first, then the circuit lock taken at the start of this method is
            // released.
            ResumeLayout(); circ.Unlock();
        }

        /// <summary>
        /// Properties applies only to a real terminator type. The open entry, the NA placeholder
        /// and unknown entries disable it.
        /// </summary>
        private void SymbolSelector_Changed(SymCtrl.SymbolsCombo body)
        {
            try
            {
                // This handler runs only after _f72_ has attached it to the selector, so it never
                // fires during the preselection.
                GalriVia.FTComponent comp = symbolSelector.CurrentSymbol;
                if (comp != null && TermType.ContainsKey(comp))
                    if (TermType[comp] == GalriVia.FTConnector._f2b03_._e194_) buttonProperties.Enabled = false;
                    else buttonProperties.Enabled = true;
                else buttonProperties.Enabled = false;
            }
            catch
            {
                // Any exception while reading the selection falls back to a disabled Properties
                // button.
                buttonProperties.Enabled = false;
            }
        }

        /// <summary>
        /// Cancel writes nothing. Changes already made with Apply stay, because each Apply recorded
        /// its own undo step.
        /// </summary>
        private void ButtonCancel_Click(object sender, System.EventArgs e)
        {
            main_wnd.Activate();
            Close();
        }

        /// <summary>
        /// OK is Apply followed by the same steps as Cancel. The main window is activated before
        /// this form closes.
        /// </summary>
        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            ButtonApply_Click(sender, e);
            main_wnd.Activate();
            Close();
        }

        /// <summary>
        /// Initialize dialog on first activation.
        /// </summary>
        private void Form_Activated(object sender, System.EventArgs e)
        {
            // Initialisation runs once, on the first activation only. Later activations, such as
            // returning from the main window, must not reset the user's edits.
            if (!_f803_) return;
            _f803_ = false;
            try
            {
                // The connector is resolved again here because it may have been deleted between
                // construction and the first activation.
                var conn = circ._f3f8_(connector_id);
                if (conn == null)
                {
                    Close();
                    return;
                }

                // While the label control holds the lock through _f951_, the reload is skipped so
                // its state is not overwritten.
                if (!locked) _f72_();
                // circ._f3fb_ runs before the new selection is made. The views are redrawn
                // afterwards so that the selection shows.
                circ._f3fb_();
                // A hidden connector cannot be selected visibly, so its owning component is
                // selected instead.
                if (conn.GraphProps.visible) conn.SelectObject();
                else conn.component.SelectObject();
                // Invalidates every view of circ so the new selection is drawn.
                main_wnd.InvalidateAllViews(circ, true);
            }
            catch
            {
            }
        }

        private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Pairs with the registration made in the constructor.
            main_wnd.OpenDialogs.Remove(this);
        }

        private void ButtonApply_Click(object sender, System.EventArgs e)
        {
            long conn_id = connector_id;
            {
                conn_id = conn_id + 10;
                conn_id = conn_id - 10;
            }
            // A deleted connector closes the dialog before the circuit is locked or any undo data
            // is taken.
            GalriVia.FTConnector conn = circ._f3f8_(conn_id);
            if (conn == null) { Close(); return; }

            // The edit is bracketed by Lock and Unlock (also at the end of this method), and
            // recorded as one action under "~ActionEditConnectorProperties".
            circ.Lock();
            // The changed flag and the undo snapshot come before any edit, so the undo step added
            // at the end holds the state from before this apply.
            circ.SetChangedFlag();
            circ.TakeUndoSnapshot();
            try
            {
                conn.component.changed = true;
            }
            catch
            {
            }
            // This branch is taken exactly when _f72_ showed the label control for a secondary
            // connector. Otherwise the terminator and designation path below runs.
            if (labelControl.Visible)
            {
                // Suppress-inherited is written only when the component allows it, matching the
                // enabled state set in _f72_.
                if (conn.component.AutoDesignation._f2a67_) conn.component.AutoDesignation._f2419_ = _fad4_.Checked;

                try
                {
                    // The label control writes its data to the owning component, using the
                    // suppress-inherited value just stored and four of the main window's shared
                    // settings. A failure is swallowed so that Apply still reaches the unlock.
                    labelControl.SetProperties(conn.component, main_wnd.SharedSettings._f1185_, main_wnd.SharedSettings._f1187_,
                                   conn.component.AutoDesignation._f2419_, main_wnd.SharedSettings._f11ab_, main_wnd.SharedSettings._f11ac_);
                    // Set after the label data is applied, so a description typed here is kept
                    // even when that data is inherited.
                    conn.component.DKI.description = textBoxDescription.Text; // Allow individual input even though inherited data
                }
                catch
                {
                }
            }
            else
            {
                conn.component.GraphProps._f2746_(conn, false);

                // A clone is inserted, so the selector prototypes stay out of the circuit and can
                // be reused on later applies.
                GalriVia.FTComponent term_comp = (symbolSelector.CurrentSymbol != null) ? symbolSelector.CurrentSymbol.Clone(true, true, true) : null;
                if (term_comp != null)
                {
					// For the closed terminator the pin-less variant from Term_wo_Pin is inserted
					// instead of the displayed one, so the circuit receives that variant while the
					// selector keeps showing the pinned symbol.
					if (Term_wo_Pin.ContainsKey(symbolSelector.CurrentSymbol)) term_comp = Term_wo_Pin[symbolSelector.CurrentSymbol].Clone(true, true, true);
					// Choosing anything other than the open entry clears the connector's open
					// state first.
					if (conn._f2b05_ &&  (!TermType.ContainsKey(symbolSelector.CurrentSymbol) || TermType[symbolSelector.CurrentSymbol] != GalriVia.FTConnector._f2b03_._e194_)) conn._f2aff_();
                    // lastcomp is the terminator placed before this apply, or null when there was
                    // none.
                    GalriVia.FTComponent lastcomp = conn._f2b14_(circ.Components);
                    // Nothing changes when the chosen symbol equals the placed one, so the
                    // existing instance keeps its position and data.
                    if (!GalriVia.FTCompare._f2fd2_(term_comp, lastcomp))
                    {
                        if (lastcomp != null)
                        {
                            // Removing the old terminator from a group may leave fewer than two
                            // members. Such a group is deleted and the component is detached from
                            // it.
                            if (conn.component.GroupParent != null && conn.component.GroupParent.GroupChildren.Contains(lastcomp))
                            {
                                conn.component.GroupParent.GroupChildren.Remove(lastcomp);
                                if (conn.component.GroupParent.GroupChildren.Count < 2)
                                {
                                    circ.Delete(conn.component.GroupParent);
                                    conn.component.GroupParent = null;
                                    conn.component.GraphProps._f2706_ = null;
                                }
                            }
                            // The old terminator is deleted from the circuit first. Its data is
                            // then read from lastcomp and handed to the replacement.
                            circ.Delete(lastcomp);

                            // The replacement inherits the old terminator's data, label object,
                            // settings and designation, so swapping the symbol type keeps the
                            // user's entries.
                            term_comp._f2ad1_ = lastcomp._f2ad1_;
                            // DKI is copied only when both components have one and the new symbol
                            // name is empty or equal to the old one. The copy is a clone, and the
                            // new symbol name is then written back, so an empty new name stays
                            // empty after the copy.
                            if (term_comp.DKI != null && lastcomp.DKI != null)
                                if (string.IsNullOrEmpty(term_comp.DKI.sym_name) || term_comp.DKI.sym_name == lastcomp.DKI.sym_name)
                                {
                                    string stemp = term_comp.DKI.sym_name;
                                    term_comp.DKI = lastcomp.DKI.Clone(true);
                                    term_comp.DKI.sym_name = stemp;
                                }
                            term_comp._f64d_ = lastcomp._f64d_;
                            term_comp._f262c_ = lastcomp._f262c_;
                            // The moved label object is pointed back at its new owner.
                            if (term_comp._f262c_ != null) term_comp._f262c_.OwnerObject = term_comp;
                            term_comp.AutoDesignation = lastcomp.AutoDesignation;
                            term_comp.designation = lastcomp.designation;
                        }
						if (TermType.ContainsKey(symbolSelector.CurrentSymbol) && TermType[symbolSelector.CurrentSymbol] == GalriVia.FTConnector._f2b03_._e194_)
                        {
                            // The open entry places no component: the connector is marked None and
                            // set open instead.
                            conn._f2b04_ = GalriVia.FTConnector._f2b03_.None;
                            conn._f2afd_(circ._f1dc5_, false);
                        }
                        else if (term_comp.objectType != GalriVia.FTObject.ObjectType.NA)
                        {
                            GalriVia.FTCircuit._f247e_(circ.Components, circ._f1dc5_, null);
                            // The stored terminator type comes from TermType. A selection missing
                            // from that map is recorded as _e18f_.
                            if (TermType.ContainsKey(symbolSelector.CurrentSymbol)) conn._f2b04_ = TermType[symbolSelector.CurrentSymbol];
                            else conn._f2b04_ = GalriVia.FTConnector._f2b03_._e18f_;
                            // Bottom is the default when no direction button is checked. _f2af8_
                            // may adjust the chosen side before placement.
                            GalriVia.FTConnector.Pos pos = GalriVia.FTConnector.Pos.Bottom;
                            // Radio buttons in the same group box exclude each other, so at most
                            // one of these tests is true and their order does not matter.
                            if (radioButtonLeft.Checked) pos = GalriVia.FTConnector.Pos.Left;
                            if (radioButtonTop.Checked) pos = GalriVia.FTConnector.Pos.Top;
                            if (radioButtonRight.Checked) pos = GalriVia.FTConnector.Pos.Right;
                            pos = conn._f2af8_(pos);
                            // Prototypes are scaled down for the selector preview (0.3 to 0.7).
                            // The placed copy is reset to full scale 1.
                            term_comp.GraphProps._f0_ = term_comp.GraphProps._f1_ = 1;
                            // conn._f2b16_ receives the full-size clone, the circuit's component
                            // list and the side returned by _f2af8_.
                            conn._f2b16_(circ.Components, term_comp, pos);
                            // The group is refreshed after insertion so it includes the new
                            // terminator.
                            if (conn.component.GroupParent != null) conn.component.GroupParent._f2a49_();
                        }
                        else conn._f2b04_ = GalriVia.FTConnector._f2b03_.None;
                    }
                    // Only a terminator placed where none existed before gets the extra
                    // initialisation through _f2af7_.
                    if (lastcomp == null && term_comp != null) conn._f2af7_(term_comp, main_wnd.SharedSettings._f1185_, circ, prj);
                }
                // The designation and its show flag are written on every apply through this path,
                // whether or not the terminator changed. This call uses three of the main window's
                // shared settings.
                GalriVia.FTComponent._f29b0_(circ, conn, textBoxDesignation.Text, checkBoxShowDesignation.Checked, main_wnd.SharedSettings._f1187_, main_wnd.SharedSettings._f11ab_, main_wnd.SharedSettings._f11ac_);
            }

            // The project is flagged changed only when it and its ProjectTree exist.
            if (prj != null && prj.ProjectTree != null) prj.SetChangedFlag(circ);
            // The undo step is added while the circuit is still locked. circ._f2028_ runs last,
            // after the unlock.
            circ.AddUndoStep("~ActionEditConnectorProperties", true);
            circ.Unlock();
            circ._f2028_();
        }

        /// <summary>
        /// Only Form_Activated reads the stored value, and only while _f803_ is still true.
        /// </summary>
        public void _f951_(bool do_lock)
        {
            locked = do_lock;
        }

        /// <summary>
        /// If a designation, check tool tip check box, otherwise uncheck and disable it.
        /// </summary>
        private void textBoxDesignation_TextChanged(object sender, System.EventArgs e)
        {
            // conn.designation here is still the stored value, not the text being typed, because
            // Apply has not run yet.
            GalriVia.FTConnector conn = circ._f3f8_(connector_id);
            if (conn == null) { Close(); return; }

            try
            {
                if (textBoxDesignation.Text.Length > 0)
                {
                    checkBoxShowDesignation.Enabled = true;
                    // The show check box is ticked automatically only when the connector had no
                    // designation before. An existing choice is left alone.
                    if (conn.designation == null || conn.designation.Length < 1) checkBoxShowDesignation.Checked = true;
                }
                else
                {
                    // Clearing the text always unticks and disables the box, so an empty
                    // designation can never be marked for display.
                    checkBoxShowDesignation.Checked = false;
                    checkBoxShowDesignation.Enabled = false;
                }
            }
            catch
            {
            }
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                GalriVia.FTConnector conn = circ._f3f8_(connector_id);
                if (conn == null) { Close(); return; }
                // The help page is chosen by the same test _f72_ uses to pick the
                // secondary-connector layout.
                if (conn._f2b00_ != null && (!string.IsNullOrEmpty(conn._f2b00_._f8e1_) || conn._f2b00_._f2ae9_))
                    GalriVia.SharedResources.OpenHelp(this, "dialog-secondary-props");
                else GalriVia.SharedResources.OpenHelp(this, "dialog-con-props");
            }
            catch
            {
            }
        }

        private void HelpRequested(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the event stops the default help handling, and the dialog's own help page
            // opens instead.
            e.Cancel = true;
            buttonHelp_Click(sender, new System.EventArgs());
        }

        private void Form_Load(object sender, System.EventArgs e)
        {
            // Properties starts disabled. _f72_ enables it when a terminator is already placed,
            // and SymbolSelector_Changed updates it as the choice changes.
            buttonProperties.Enabled = false;
            GalriVia.FTConnector conn = circ._f3f8_(connector_id);
            if (conn == null) { Close(); return; }
            // The title follows the medium. Electric and digital media also rename the two
            // quantity check boxes to voltage and current, or to state.
            if (conn._f1d51_ == GalriVia.FTObject.MediumType.Pneumatic) Text = GalriVia.SharedResources.TransProg("~PneumaticConnector");
            if (conn._f1d51_ == GalriVia.FTObject.MediumType.Hydraulic) Text = GalriVia.SharedResources.TransProg("~HydraulicConnector");
            else if (conn._f1d51_ == GalriVia.FTObject.MediumType.Electric)
            {
                Text = GalriVia.SharedResources.TransProg("~ElectricConnector");
                checkBoxPressure.Text = GalriVia.SharedResources.TransProg("~ElectricVoltage");
                checkBoxFlowRate.Text = GalriVia.SharedResources.TransProg("~ElectricCurrent");
            }
            else if (conn._f1d51_ == GalriVia.FTObject.MediumType.Digital)
            {
                Text = GalriVia.SharedResources.TransProg("~DigitalConnector");
                checkBoxPressure.Text = GalriVia.SharedResources.TransProg("~DigitalState");
            }
            else if (conn.component._f2ac6_ != null && conn.component._f2ac6_._f2a0f_) Text = GalriVia.SharedResources.TransProg("~ColumnHeaderElectricContact");

            // The label control gets four callbacks. Its activation toggles locked through _f951_.
            // It can open component properties and set the circuit view through the main window.
            // Its apply action runs this dialog's ButtonApply_Click.
            labelControl.activate_callback = new LabelCtrl.ActivateCallBackDelegate(_f951_);
            labelControl.open_component_properties_callback = new LabelCtrl.OpenCompPropsDelegate(main_wnd._f4ed_);
            labelControl.set_circuit_view_callback = new LabelCtrl.SetCircuitViewCallBackDelegate(main_wnd._f554_);
            labelControl.button_apply_callback = new LabelCtrl.ButtonApply_ClickDelegate(ButtonApply_Click);

            // The window width is fitted to the help button's right edge plus a left margin equal
            // to the OK button's, plus the border width. Border width is (Width -
            // ClientSize.Width) / 2 per side.
            Width = _f29_.Right + ButtonOK.Left + (Width - ClientSize.Width) / 2;
            // The description label, the inherited-data option and the label control line up with
            // the OK button's left edge. The description box starts 16 pixels to the right of its
            // label.
            labelDescription.Left = _fad4_.Left = labelControl.Left = ButtonOK.Left;
            textBoxDescription.Left = labelDescription.Right + 16;
            // The height shrinks when the terminator group is hidden, so no empty area stays below
            // the note or label control.
            if (!groupBoxTerminator.Visible && !labelControl.Visible) Height = groupBoxTerminator.Location.Y + labelNote.Height + ButtonOK.Height;
            else if (!groupBoxTerminator.Visible && labelControl.Visible) Height = groupBoxTerminator.Location.Y + labelNote.Height + labelControl.Height + ButtonOK.Height;

            // ReplaceHelpButton receives the help button and HelpRequested, which cancels the
            // default help and opens this dialog's own page.
            GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, new System.ComponentModel.CancelEventHandler(HelpRequested));
        }

        private void radioButtonPosition_CheckedChanged(object sender, System.EventArgs e)
        {
            // Invalidate(true) also marks the selector's child controls for repainting. Update
            // then paints at once, so the rotated previews show immediately.
            UpdateSymbolRotation();
            symbolSelector.Invalidate(true);
            symbolSelector.Update();
        }

        /// <summary>
        /// Rotates every prototype except the NA entry to the checked side. With no button checked,
        /// 0 is used, the same angle as Bottom.
        /// </summary>
        private void UpdateSymbolRotation()
        {
            // Top is 180, Right is 90, Left is 270 and Bottom is 0 degrees. These match the angle
            // ranges used in _f72_ to read the side back.
            foreach (GalriVia.FTComponent comp in symbolSelector._f25_)
                if (comp.objectType != GalriVia.FTObject.ObjectType.NA)
                    if (radioButtonTop.Checked) comp.GraphProps.rotation = 180;
                    else if (radioButtonRight.Checked) comp.GraphProps.rotation = 90;
                    else if (radioButtonLeft.Checked) comp.GraphProps.rotation = 270;
                    else comp.GraphProps.rotation = 0;
        }

        /// <summary>
        /// The dialog applies its changes and then closes, so the properties window replaces it and
        /// does not return here.
        /// </summary>
        private void buttonProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                GalriVia.FTConnector conn = circ._f3f8_(connector_id);
                if (conn == null) { Close(); return; }
                // The selection is applied first so the properties window opens on the terminator
                // now in the circuit. That component is looked up again by ID after Apply.
                ButtonApply_Click(sender, e);
                // _f2b14_ is asked again after Apply, because Apply may have replaced the
                // terminator with a new instance.
                GalriVia.FTComponent comp = conn._f2b14_(circ.Components);
                if (comp != null)
                {
                    main_wnd.Activate();
                    // The component is resolved through circ._f21dc_ by its ID. Only an
                    // FTComponent result opens its properties and closes this dialog; otherwise
                    // the dialog stays open.
                    GalriVia.FTObject obj = circ._f21dc_(comp.ID);
                    if (obj != null && obj is GalriVia.FTComponent)
                    {
                        comp = (GalriVia.FTComponent)obj;
                        comp.SelectObject();
                        main_wnd._f4ed_(circ, comp);
                        Close();
                    }
                }
            }
            catch
            {
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. base.Dispose then releases the form
            // and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Texts starting with ~ are keys of the same form as those passed to
        /// TransProg. The positions and sizes set here feed the width and height sums in the
        /// constructor and Form_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectorEditDialog));
            this.ButtonApply = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDesignation = new System.Windows.Forms.TextBox();
            this.symbolSelector = new SymCtrl.SymbolsCombo();
            this.checkBoxShowDesignation = new System.Windows.Forms.CheckBox();
            this._f29_ = new System.Windows.Forms.Button();
            this.labelControl = new LabelCtrl.LabelControl();
            this.groupBoxTerminator = new System.Windows.Forms.GroupBox();
            this.radioButtonBottom = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonTop = new System.Windows.Forms.RadioButton();
            this._fad4_ = new System.Windows.Forms.CheckBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.groupBoxQuantities = new System.Windows.Forms.GroupBox();
            this.checkBoxFlowRate = new System.Windows.Forms.CheckBox();
            this.checkBoxPressure = new System.Windows.Forms.CheckBox();
            this.buttonProperties = new System.Windows.Forms.Button();
            this.groupBoxTerminator.SuspendLayout();
            this.groupBoxQuantities.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonApply.Location = new System.Drawing.Point(174, 254);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(90, 23);
            this.ButtonApply.TabIndex = 10;
            this.ButtonApply.Text = "~ButtonApply";
            this.ButtonApply.UseVisualStyleBackColor = true;
            this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(93, 254);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 9;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(12, 254);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 8;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~ObjectID";
            // 
            // textBoxDesignation
            // 
            this.textBoxDesignation.Location = new System.Drawing.Point(104, 20);
            this.textBoxDesignation.Name = "textBoxDesignation";
            this.textBoxDesignation.Size = new System.Drawing.Size(79, 20);
            this.textBoxDesignation.TabIndex = 1;
            this.textBoxDesignation.TextChanged += new System.EventHandler(this.textBoxDesignation_TextChanged);
            // 
            // symbolSelector
            // 
            this.symbolSelector.Location = new System.Drawing.Point(68, 37);
            this.symbolSelector.Name = "symbolSelector";
            this.symbolSelector.CurrentSymbol = null;
            this.symbolSelector.Size = new System.Drawing.Size(68, 38);
            this.symbolSelector.TabIndex = 0;
            // 
            // checkBoxShowDesignation
            // 
            this.checkBoxShowDesignation.AutoSize = true;
            this.checkBoxShowDesignation.Location = new System.Drawing.Point(191, 22);
            this.checkBoxShowDesignation.Name = "checkBoxShowDesignation";
            this.checkBoxShowDesignation.Size = new System.Drawing.Size(81, 17);
            this.checkBoxShowDesignation.TabIndex = 2;
            this.checkBoxShowDesignation.Text = "~DoDisplay";
            this.checkBoxShowDesignation.UseVisualStyleBackColor = true;
            // 
            // _f29_
            // 
            this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._f29_.Location = new System.Drawing.Point(270, 254);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new System.Drawing.Size(75, 23);
            this._f29_.TabIndex = 11;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelControl
            // 
            this.labelControl.Location = new System.Drawing.Point(245, 39);
            this.labelControl.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl.Name = "labelControl";
            this.labelControl.Size = new System.Drawing.Size(272, 93);
            this.labelControl.TabIndex = 6;
            // 
            // groupBoxTerminator
            // 
            this.groupBoxTerminator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxTerminator.Controls.Add(this.buttonProperties);
            this.groupBoxTerminator.Controls.Add(this.radioButtonBottom);
            this.groupBoxTerminator.Controls.Add(this.radioButtonLeft);
            this.groupBoxTerminator.Controls.Add(this.radioButtonRight);
            this.groupBoxTerminator.Controls.Add(this.radioButtonTop);
            this.groupBoxTerminator.Controls.Add(this.symbolSelector);
            this.groupBoxTerminator.Location = new System.Drawing.Point(15, 101);
            this.groupBoxTerminator.Name = "groupBoxTerminator";
            this.groupBoxTerminator.Size = new System.Drawing.Size(204, 141);
            this.groupBoxTerminator.TabIndex = 3;
            this.groupBoxTerminator.TabStop = false;
            this.groupBoxTerminator.Text = "~ConnectionTerminator";
            // 
            // radioButtonBottom
            // 
            this.radioButtonBottom.AutoSize = true;
            this.radioButtonBottom.Location = new System.Drawing.Point(95, 81);
            this.radioButtonBottom.Name = "radioButtonBottom";
            this.radioButtonBottom.Size = new System.Drawing.Size(14, 13);
            this.radioButtonBottom.TabIndex = 3;
            this.radioButtonBottom.TabStop = true;
            this.radioButtonBottom.UseVisualStyleBackColor = true;
            this.radioButtonBottom.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.AutoSize = true;
            this.radioButtonLeft.Location = new System.Drawing.Point(48, 50);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(14, 13);
            this.radioButtonLeft.TabIndex = 4;
            this.radioButtonLeft.TabStop = true;
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            this.radioButtonLeft.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.AutoSize = true;
            this.radioButtonRight.Location = new System.Drawing.Point(142, 50);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(14, 13);
            this.radioButtonRight.TabIndex = 2;
            this.radioButtonRight.TabStop = true;
            this.radioButtonRight.UseVisualStyleBackColor = true;
            this.radioButtonRight.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonTop
            // 
            this.radioButtonTop.AutoSize = true;
            this.radioButtonTop.Location = new System.Drawing.Point(95, 18);
            this.radioButtonTop.Name = "radioButtonTop";
            this.radioButtonTop.Size = new System.Drawing.Size(14, 13);
            this.radioButtonTop.TabIndex = 1;
            this.radioButtonTop.TabStop = true;
            this.radioButtonTop.UseVisualStyleBackColor = true;
            this.radioButtonTop.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // _fad4_
            // 
            this._fad4_.AutoSize = true;
            this._fad4_.Location = new System.Drawing.Point(251, 135);
            this._fad4_.Name = "_fad4_";
            this._fad4_.Size = new System.Drawing.Size(172, 17);
            this._fad4_.TabIndex = 7;
            this._fad4_.Text = "~OptionSuppressInheritedData";
            this._fad4_.UseVisualStyleBackColor = true;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(341, 12);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(173, 20);
            this.textBoxDescription.TabIndex = 5;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(242, 15);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(93, 13);
            this.labelDescription.TabIndex = 4;
            this.labelDescription.Text = "~LabelDescription";
            // 
            // labelNote
            // 
            this.labelNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNote.Location = new System.Drawing.Point(9, 43);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(230, 55);
            this.labelNote.TabIndex = 12;
            this.labelNote.Text = "~NoteConnectorDescriptionsVisibility";
            this.labelNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxQuantities
            // 
            this.groupBoxQuantities.Controls.Add(this.checkBoxFlowRate);
            this.groupBoxQuantities.Controls.Add(this.checkBoxPressure);
            this.groupBoxQuantities.Location = new System.Drawing.Point(351, 173);
            this.groupBoxQuantities.Name = "groupBoxQuantities";
            this.groupBoxQuantities.Size = new System.Drawing.Size(168, 69);
            this.groupBoxQuantities.TabIndex = 13;
            this.groupBoxQuantities.TabStop = false;
            this.groupBoxQuantities.Text = "~LabelShowQuantityValues";
            this.groupBoxQuantities.Visible = false;
            // 
            // checkBoxFlowRate
            // 
            this.checkBoxFlowRate.AutoSize = true;
            this.checkBoxFlowRate.Location = new System.Drawing.Point(6, 42);
            this.checkBoxFlowRate.Name = "checkBoxFlowRate";
            this.checkBoxFlowRate.Size = new System.Drawing.Size(117, 17);
            this.checkBoxFlowRate.TabIndex = 0;
            this.checkBoxFlowRate.Text = "~PhysicalFlowRate";
            this.checkBoxFlowRate.UseVisualStyleBackColor = true;
            // 
            // checkBoxPressure
            // 
            this.checkBoxPressure.AutoSize = true;
            this.checkBoxPressure.Location = new System.Drawing.Point(6, 19);
            this.checkBoxPressure.Name = "checkBoxPressure";
            this.checkBoxPressure.Size = new System.Drawing.Size(113, 17);
            this.checkBoxPressure.TabIndex = 0;
            this.checkBoxPressure.Text = "~PhysicalPressure";
            this.checkBoxPressure.UseVisualStyleBackColor = true;
            // 
            // buttonProperties
            // 
            this.buttonProperties.Location = new System.Drawing.Point(6, 110);
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.Size = new System.Drawing.Size(192, 23);
            this.buttonProperties.TabIndex = 5;
            this.buttonProperties.Text = "~ButtonProperties";
            this.buttonProperties.UseVisualStyleBackColor = true;
            this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
            // 
            // ConnectorEditDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(526, 289);
            this.Controls.Add(this.groupBoxQuantities);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this._fad4_);
            this.Controls.Add(this.labelControl);
            this.Controls.Add(this.groupBoxTerminator);
            this.Controls.Add(this.textBoxDesignation);
            this.Controls.Add(this.checkBoxShowDesignation);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectorEditDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleConnector";
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.groupBoxTerminator.ResumeLayout(false);
            this.groupBoxTerminator.PerformLayout();
            this.groupBoxQuantities.ResumeLayout(false);
            this.groupBoxQuantities.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// These buttons are public, so code outside the form can reach them directly.
        /// </summary>
        public System.Windows.Forms.Button ButtonApply;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDesignation;
        /// <summary>
        /// Its list _f25_ survives repeated loads of the same dialog, and _f72_ reads it by fixed
        /// index.
        /// </summary>
        private SymCtrl.SymbolsCombo symbolSelector;
        private System.Windows.Forms.CheckBox checkBoxShowDesignation;
        /// <summary>
        /// The help button. Its right edge sets the note width in the constructor and the window
        /// width in Form_Load.
        /// </summary>
        public System.Windows.Forms.Button _f29_;
        private LabelCtrl.LabelControl labelControl;
        private System.Windows.Forms.GroupBox groupBoxTerminator;
        /// <summary>
        /// The suppress-inherited-data option. It is shown only for secondary connectors whose
        /// _f2ae9_ flag is set.
        /// </summary>
        public System.Windows.Forms.CheckBox _fad4_;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.RadioButton radioButtonBottom;
        private System.Windows.Forms.RadioButton radioButtonLeft;
        private System.Windows.Forms.RadioButton radioButtonRight;
        private System.Windows.Forms.RadioButton radioButtonTop;
		/// <summary>
		/// Hidden in the designer. _f72_ only lines it up with the terminator group when it is
		/// visible.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxQuantities;
		private System.Windows.Forms.CheckBox checkBoxFlowRate;
		private System.Windows.Forms.CheckBox checkBoxPressure;
		private System.Windows.Forms.Button buttonProperties;
	}
}
