/*
 * Edits one cross-reference or link symbol of a circuit in a modeless window, which stays in the
 * parent window's OpenDialogs list while it is open. No handler keeps the component: each one
 * looks it up again by componentId and closes the form when the lookup fails. UpdateControls
 * copies the layer, the reference part, the target part and the mode into the controls.
 * ButtonApply_Click writes them back between an undo snapshot and an undo step, then reloads.
 * UpdateTargetText turns the label into a target after every relevant change, fills the read-only
 * target box and returns whether the open-target button should be enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvviVan
{
    /// <summary>
    /// Modeless dialog for one cross-reference or link symbol, identified by componentId in circ.
    /// All changes are written in ButtonApply_Click.
    /// </summary>
    public class CrossReferenceDialog : Form
    {
        private bool error;
        /// <summary>
        /// Hold the reference text and label as UpdateControls last loaded them; initialText is set
        /// only when the symbol has a separate reference part.
        /// </summary>
        private string initialText = "";
        private string initialLabel = "";
        /// <summary>
        /// Set around code that changes controls itself or opens a modal child dialog;
        /// TextBoxLabel_TextChanged and Form_Activated both read it.
        /// </summary>
        private bool updating = false;
        /// <summary>
        /// Only the id is kept, so every handler fetches the component again through circ._f3e2_
        /// and closes the form on a null result.
        /// </summary>
        private long componentId;
        private ApplicationWindow parentWnd;
        private GalriVia.FTCircuit circ;
        /// <summary>
        /// Can be null, as the null checks against prj further down allow for.
        /// </summary>
        private GalriVia.FTProject prj;
        /// <summary>
        /// Mirror the alignment radio buttons as UpdateControls set them: the first six belong to
        /// the reference text, the last six to the target text.
        /// </summary>
        private bool textAlignLeft = false;
        private bool textAlignCenter = false;
        private bool textAlignRight = false;
        private bool textAlignTop = false;
        private bool textAlignMiddle = false;
        private bool textAlignBottom = false;
        private bool targetAlignLeft = false;
        private bool targetAlignCenter = false;
        private bool targetAlignRight = false;
        private bool targetAlignTop = false;
        private bool targetAlignMiddle = false;
        private bool targetAlignBottom = false;
        /// <summary>
        /// Holds the combo index, not the layer number, so layer 7 is kept as 6; it stays -1 until
        /// the first load.
        /// </summary>
        private int initialLayer = -1;
        private bool initialDisplayTarget = false;

        /// <summary>
        /// Container for designer-created components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button ButtonApply;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        /// <summary>
        /// Read-only; only UpdateTargetText writes to it.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxTargetText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelReferenceLabel;
        private System.Windows.Forms.TextBox textBoxLabel;
        private System.Windows.Forms.CheckBox checkBoxDisplayTargetText;
        private System.Windows.Forms.Button buttonOpenTargetPage;
        private System.Windows.Forms.GroupBox groupBoxTextAttributes;
        private System.Windows.Forms.Button buttonTextColor;
        private System.Windows.Forms.Button buttonTextFont;
        private System.Windows.Forms.ColorDialog colorDialogText;
        public System.Windows.Forms.FontDialog fontDialogText;
        private System.Windows.Forms.GroupBox groupBoxTextAlignment;
        private System.Windows.Forms.GroupBox groupBoxTextVertical;
        private System.Windows.Forms.RadioButton radioTextTop;
        private System.Windows.Forms.RadioButton radioTextBottom;
        private System.Windows.Forms.RadioButton radioTextMiddle;
        private System.Windows.Forms.GroupBox groupBoxTextHorizontal;
        private System.Windows.Forms.RadioButton radioTextCenter;
        private System.Windows.Forms.RadioButton radioTextRight;
        private System.Windows.Forms.RadioButton radioTextLeft;
        public System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// DropDownList style, so only the listed layers 1 to 255 can be picked.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxLayer;
        private System.Windows.Forms.Label labelLayer;
        private System.Windows.Forms.GroupBox groupBoxTargetAttributes;
        private System.Windows.Forms.Button buttonTargetColor;
        private System.Windows.Forms.Button buttonTargetFont;
        private System.Windows.Forms.GroupBox groupBoxTargetAlignment;
        private System.Windows.Forms.GroupBox groupBoxTargetVertical;
        private System.Windows.Forms.RadioButton radioTargetTop;
        private System.Windows.Forms.RadioButton radioTargetBottom;
        private System.Windows.Forms.RadioButton radioTargetMiddle;
        private System.Windows.Forms.GroupBox groupBoxTargetHorizontal;
        private System.Windows.Forms.RadioButton radioTargetCenter;
        private System.Windows.Forms.RadioButton radioTargetRight;
        private System.Windows.Forms.RadioButton radioTargetLeft;
        private System.Windows.Forms.ColorDialog colorDialogTarget;
        public System.Windows.Forms.FontDialog fontDialogTarget;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.GroupBox groupBoxReference;
        private System.Windows.Forms.GroupBox groupBoxTarget;
        /// <summary>
        /// Reference text; UpdateControls hides it when the symbol is its own target.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxText;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.RadioButton radioDisplayTargetLocation;
        /// <summary>
        /// After every load exactly one of the two display options is checked, with description as
        /// the fallback.
        /// </summary>
        private System.Windows.Forms.RadioButton radioDisplayTargetDescription;
        /// <summary>
        /// Its Checked state alone decides the mode through ThisIsACrossRef. Browsing checks it,
        /// typing in the label clears it, and checking it also checks display target text.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxIsLink;

        /// <summary>
        /// Returns the same id as _f5d_, fixed at construction.
        /// </summary>
        public long ComponentId
        {
            get { return componentId; }
        }
        // The main window finds its open dialogs by _f5d_ and fills them with _f72_().
        public long _f5d_ { get { return componentId; } }
        /// <summary>
        /// Reloads every control from the component, so any edits not yet applied are dropped.
        /// </summary>
        public void _f72_() { UpdateControls(); }

        public CrossReferenceDialog(GalriVia.FTCircuit ref_circ, long id, ApplicationWindow parent_wnd)
        {
            // Must run first, because translation, the help hook and the Text symbol relayout all
            // work on the controls it creates.
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);

            // Hooks HelpButton_Clicked in through SharedResources, passing buttonHelp along.
            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new System.ComponentModel.CancelEventHandler(HelpButton_Clicked));

            parentWnd = parent_wnd;
            circ = ref_circ;
            prj = parent_wnd.FindOwningProject(circ);
            // Registered with the parent window; Form_FormClosed removes it again.
            parent_wnd.OpenDialogs.Add(this);

            componentId = id;

            // A null result here, and in every handler below, is treated as a component that no
            // longer exists.
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            // The component may already be gone when the dialog is built; the form closes without
            // finishing the layout.
            if (c == null)
            {
                this.Close();
                return;
            }

            // For a Text symbol there is no reference text row. The link checkbox moves up to the
            // label row, and the label moves up to the text row. The group is cut to end at the
            // checkbox's old bottom, and the form shrinks by the same amount. Example: the
            // checkbox sits at Y 75 with height 17, so dif is 92; the group is 199 high, so dif2
            // is 107 and the form loses 107 pixels.
            if (c.objectType == GalriVia.FTObject.ObjectType.Text)
            {
                System.Drawing.Point p = checkBoxIsLink.Location;
                int dif = p.Y + checkBoxIsLink.Height;
                checkBoxIsLink.Location = labelReferenceLabel.Location;
                buttonBrowse.Location = new System.Drawing.Point(buttonBrowse.Location.X, textBoxLabel.Location.Y);
                labelReferenceLabel.Location = labelText.Location;
                textBoxLabel.Location = textBoxText.Location;
                int dif2 = groupBoxReference.Height - dif;

                groupBoxReference.Height = dif;
                Height -= dif2;
            }
        }

        /// <summary>
        /// Rebuilds the layer list and selects the component's current layer.
        /// </summary>
        private void PopulateLayerList(GalriVia.FTComponent c)
        {
            // Layout stays suspended while all 255 entries are added and resumes at the end.
            comboBoxLayer.SuspendLayout();
            // Cleared first because UpdateControls runs on every activation and after every Apply;
            // without this the list would grow each time.
            comboBoxLayer.Items.Clear();
            int i;
            string s;
            // Slot 0 is never listed. Empty slots get a new entry so the description can be read;
            // this adds entries to the circuit's layer table.
            for (i = 1; i < 256; i++)
            {
                if (circ.Layers[i] == null) circ.Layers[i] = new GalriVia.FTCircuit.DrawingLayer();
                s = (circ.Layers[i].description != null) ? circ.Layers[i].description : "";
                // Each entry is the number, a space and the description, such as "12 Wiring".
                // Apply reads back the position in the list, not this text.
                comboBoxLayer.Items.Add((i.ToString() + " " + s));
            }

            int n = c.GraphProps.layer;
            // Layer 0 passes this check and gives index -1, which leaves the combo with no
            // selection; ButtonApply_Click then stores -1 + 1 = 0 again.
            if (n < 0 || n > 255) n = 1;
            // The list holds layers 1 to 255, so the index is the layer minus one. For example,
            // layer 7 gives index 6. A layer outside 0 to 255 falls back to layer 1.
            comboBoxLayer.SelectedIndex = n - 1;
            comboBoxLayer.ResumeLayout();
        }

        /// <summary>
        /// Loads all controls from the component. Errors are swallowed so a partly built symbol
        /// still opens the dialog.
        /// </summary>
        public void UpdateControls()
        {
            // If the object has been deleted, the form must close
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            if (c == null)
            {
                this.Close();
                return;
            }

            // Paired with circ.Unlock at the end of this method.
            circ.Lock();

            // Paired with ResumeLayout and PerformLayout after the try block, so layout also
            // resumes after a swallowed exception.
            this.SuspendLayout();

            PopulateLayerList(c);
            // Recorded as a combo index, as the field holds.
            initialLayer = comboBoxLayer.SelectedIndex;

            // While this is set, TextBoxLabel_TextChanged does not clear the link checkbox when
            // the label is filled in by code. Form_Activated also skips reloading while it is set.
            updating = true;

            // The catch comes before the layout resume, circ.Unlock and the reset of updating, so
            // those steps still run when loading fails part-way.
            try
            {
                // itemSubRef is the reference text part and item is the target text part. Both
                // stay null when the component has fewer than two children and no text box of its
                // own; then only the layer is loaded.
                GalriVia.FTComponent itemSubRef = null;
                GalriVia.FTComponent item = null;

                // With at least two sub items, the reference text and target text are separate
                // components. A symbol with only its own text box is its own target.
                if ((c.GroupChildren != null) && (c.GroupChildren.Count >= 2))
                {
                    itemSubRef = c._f29cd_();
                    item = c._f29ce_();
                }
                else if (c.GraphProps.text_box != null)
                {
                    // The component itself carries the target text. The reference text controls
                    // are hidden, and display target text is forced on and locked.
                    item = c;
                    // This writes to the component itself during loading, not only to the
                    // checkbox.
                    c._f26c9_ = true;
                    labelText.Visible = textBoxText.Visible = false;
                    groupBoxTextAttributes.Visible = groupBoxTextAlignment.Visible = false;
                    checkBoxDisplayTargetText.Enabled = false;
                }
                if (item != null)
                {
                    string sref;
                    if (itemSubRef != null)
                    {
                        // The Reference attribute is the default text, and it stands when _f2775_
                        // is true.
                        sref = itemSubRef.GetAttributeValue("Reference");

                        if (!itemSubRef.GraphProps.text_box._f2775_)
                        {
                            // When _f2775_ is false, the text comes from the text box: _f2767_[0]
                            // wins over Lines[0] when present; otherwise it is empty.
                            sref = ((itemSubRef.GraphProps.text_box != null) && (itemSubRef.GraphProps.text_box.Lines != null) && (itemSubRef.GraphProps.text_box.Lines.Length > 0)) ? itemSubRef.GraphProps.text_box.Lines[0] : "";
                            sref = ((itemSubRef.GraphProps.text_box != null) && (itemSubRef.GraphProps.text_box._f2767_ != null) && (itemSubRef.GraphProps.text_box._f2767_.Length > 0)) ? itemSubRef.GraphProps.text_box._f2767_[0] : sref;
                        }
                        initialText = textBoxText.Text = sref;
                    }
                    // A null _f26c8_ loads as an empty label; the link branch below may replace
                    // this text.
                    string l = (c._f26c8_ != null) ? c._f26c8_ : "";
                    initialLabel = textBoxLabel.Text = l;

                    // Cleared here and filled again by UpdateTargetText at the end of this block.
                    textBoxTargetText.Text = "";
                    initialDisplayTarget = checkBoxDisplayTargetText.Checked = c._f26c9_;
                    if (itemSubRef != null)
                    {
                        colorDialogText.Color = itemSubRef.GraphProps.text_box.color;
                        // _f25ba_ builds the dialog font from the stored name, height and _fade_.
                        // ButtonApply_Click writes these three back from Font.Name, Font.Size and
                        // Font.Style.
                        System.Drawing.Font f = GalriVia.SharedResources._f25ba_(null, itemSubRef.GraphProps.text_box.font_name, itemSubRef.GraphProps.text_box.height, itemSubRef.GraphProps.text_box._fade_);
                        fontDialogText.Font = f;
                        // Each flag and its radio come from a single comparison. If the stored
                        // alignment matches none of the three, no radio is checked, and
                        // ButtonApply_Click then leaves that alignment as stored because its
                        // if/else chain has no final else.
                        textAlignLeft = radioTextLeft.Checked = (itemSubRef.GraphProps.text_box._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left);
                        textAlignCenter = radioTextCenter.Checked = (itemSubRef.GraphProps.text_box._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center);
                        textAlignRight = radioTextRight.Checked = (itemSubRef.GraphProps.text_box._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right);
                        textAlignTop = radioTextTop.Checked = (itemSubRef.GraphProps.text_box._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Top);
                        textAlignMiddle = radioTextMiddle.Checked = (itemSubRef.GraphProps.text_box._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center);
                        textAlignBottom = radioTextBottom.Checked = (itemSubRef.GraphProps.text_box._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Bottom);
                    }

                    // The target part always has its colour, font and alignment loaded, whichever
                    // of the two shapes the symbol has.
                    colorDialogTarget.Color = item.GraphProps.text_box.color;
                    System.Drawing.Font f2 = GalriVia.SharedResources._f25ba_(null, item.GraphProps.text_box.font_name, item.GraphProps.text_box.height, item.GraphProps.text_box._fade_);
                    fontDialogTarget.Font = f2;
                    targetAlignLeft = radioTargetLeft.Checked = (item.GraphProps.text_box._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left);
                    targetAlignCenter = radioTargetCenter.Checked = (item.GraphProps.text_box._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center);
                    targetAlignRight = radioTargetRight.Checked = (item.GraphProps.text_box._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right);
                    targetAlignTop = radioTargetTop.Checked = (item.GraphProps.text_box._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Top);
                    targetAlignMiddle = radioTargetMiddle.Checked = (item.GraphProps.text_box._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center);
                    targetAlignBottom = radioTargetBottom.Checked = (item.GraphProps.text_box._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Bottom);

                    // A non-empty _f26c8_ marks a cross-reference, so the link checkbox is
                    // cleared. Only when it is empty is _f276a_ checked for a link.
                    if (!string.IsNullOrEmpty(c._f26c8_))
                        checkBoxIsLink.Checked = false;
                    else
                    {
                        // A failure while reading the link label skips only link detection; the
                        // rest of the load goes on.
                        try
                        {
                            if (
                               (item != null) &&
                               (item.GraphProps.text_box != null) &&
                               (item.GraphProps.text_box._f276a_ != null) &&
                               (item.GraphProps.text_box._f276a_.Length > 0) &&
                               (!string.IsNullOrEmpty(item.GraphProps.text_box._f276a_[0]))
                            )
                            {
                                string lbl = item.GraphProps.text_box._f276a_[0];
                                // A link stores its label with a suffix that records the display
                                // mode. The suffix is stripped to recover the label the user
                                // typed. For label "P" in description mode, "P" + _f2f89_ is
                                // stored and "P" is shown. ButtonApply_Click writes the same
                                // suffixes.
                                if (lbl.EndsWith(GalriVia.FTConst._f2f89_))
                                {
                                    // Checking this in code raises DisplayTargetOption_Changed, so
                                    // UpdateTargetText runs before the label below is replaced;
                                    // the call at the end of the block gives the final result.
                                    radioDisplayTargetDescription.Checked = true;
                                    textBoxLabel.Text = lbl.Substring(0, lbl.Length - GalriVia.FTConst._f2f89_.Length);
                                    // This also checks display target text, through
                                    // CheckBoxIsLink_CheckedChanged.
                                    checkBoxIsLink.Checked = true;
                                }
                                else if (lbl.EndsWith(GalriVia.FTConst._f2f87_))
                                {
                                    radioDisplayTargetLocation.Checked = true;
                                    textBoxLabel.Text = lbl.Substring(0, lbl.Length - GalriVia.FTConst._f2f87_.Length);
                                    checkBoxIsLink.Checked = true;
                                }
                            }
                        }
                        catch { }
                    }

                    // In cross-reference mode the stored _f2a35_ overrides the radio choice
                    // derived above.
                    if (ThisIsACrossRef)
                        radioDisplayTargetLocation.Checked = c._f2a35_;

                    // If neither option was set from stored data, description is the default.
                    if ((!radioDisplayTargetDescription.Checked) && (!radioDisplayTargetLocation.Checked))
                        radioDisplayTargetDescription.Checked = true;

                    // The result enables or disables the open-target button. UpdateTargetText may
                    // also close the form if the component has become hidden.
                    buttonOpenTargetPage.Enabled = UpdateTargetText();
                }
            }
            catch { }

            this.ResumeLayout(false);
            this.PerformLayout();
            // Released only after every control has been filled.
            circ.Unlock();

            // Cleared last, so every TextChanged and CheckedChanged event raised above saw it set.
            updating = false;
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the registration made in the constructor, so the main window no longer finds
            // this dialog by _f5d_.
            parentWnd.OpenDialogs.Remove(this);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written here. Changes live only in the controls until ButtonApply_Click
            // runs, so closing drops them.
            parentWnd.Activate();
            this.Close();
        }

        /// <summary>
        /// Unchecked link box means cross-reference mode. Checked means a link whose target is
        /// found through the label text.
        /// </summary>
        private bool ThisIsACrossRef
        {
            get
            {
                return !checkBoxIsLink.Checked;
            }
        }

        /// <summary>
        /// Writes layer, texts, mode, fonts, colours and alignment back to the component, then
        /// records the edit and reloads. Exceptions are swallowed, so a failing step leaves the
        /// earlier ones applied.
        /// </summary>
        private void ButtonApply_Click(object sender, EventArgs e)
        {
            // One try covers all the writes; after the catch the method still reloads and unlocks.
            try
            {
                GalriVia.FTComponent c = circ._f3e2_(componentId);
                if (c == null)
                {
                    this.Close();
                    return;
                }
                // Paired with circ.Unlock after the reload at the end of this method.
                circ.Lock();
                // The snapshot comes before the first write and AddUndoStep after the last, so
                // every write in between falls inside that pair.
                circ.TakeUndoSnapshot();
                c.changed = true;

                // Inverse of the mapping in PopulateLayerList: index 6 is stored as layer 7.
                int l = comboBoxLayer.SelectedIndex + 1;
                // Sets the layer on the whole symbol, not on its parts.
                c.GraphProps.layer = l;

                GalriVia.FTComponent itemSubRef = null;
                GalriVia.FTComponent item = null;
                // Same choice of reference and target items as in UpdateControls.
                if ((c.GroupChildren != null) && (c.GroupChildren.Count >= 2))
                {
                    itemSubRef = c._f29cd_();
                    item = c._f29ce_();
                }
                else if (c.GraphProps.text_box != null)
                    item = c;

                // The else below belongs to the inner if, so when itemSubRef is null neither
                // branch runs.
                if (itemSubRef != null)
                if (itemSubRef.GraphProps.text_box._f2775_)
                {
                    // Both texts go to the reference part as attributes; the label is also stored
                    // in _f26c8_ further down.
                    itemSubRef.SetAttribute("Reference", textBoxText.Text, "");
                    itemSubRef.SetAttribute("Label", textBoxLabel.Text, "");
                }
                else
                {
                    // _f2767_ is cleared so the next load reads the text just written to Lines.
                    itemSubRef.GraphProps.text_box.Lines = new string[] { textBoxText.Text };
                    itemSubRef.GraphProps.text_box._f2767_ = null;
                }

                if (item.GraphProps.text_box._f2775_)
                {
                    // In cross-reference mode the target's _f276a_ is reset to the single entry
                    // "Target". In link mode it is written again further down, with the label and
                    // suffix.
                    item.SetAttribute("Label", textBoxLabel.Text, "");
                    if (ThisIsACrossRef)
                        item.GraphProps.text_box._f276a_ = new string[] { "Target" };
                }

                // In link mode _f26c8_ is set to null. UpdateControls relies on this to tell the
                // two modes apart on the next load.
                c._f26c8_ = ThisIsACrossRef ? textBoxLabel.Text : null;

                // Taken from the checkbox even when UpdateControls disabled it and forced it on.
                c._f26c9_ = checkBoxDisplayTargetText.Checked;

                // Hiding target text also blanks the stored target text.
                if (!c._f26c9_)
                {
                    // Lines becomes one empty line and _f2767_ is cleared, so neither source keeps
                    // the old text.
                    item.GraphProps.text_box.Lines = new string[] { "" };
                    item.GraphProps.text_box._f2767_ = null;
                }

                if (itemSubRef != null)
                {
                    // Reference formatting is written only when the symbol has a separate
                    // reference part, matching what UpdateControls loads.
                    itemSubRef.GraphProps.text_box.color = colorDialogText.Color;
                    System.Drawing.Font f = fontDialogText.Font;
                    itemSubRef.GraphProps.text_box._fade_ = f.Style;
                    itemSubRef.GraphProps.text_box.font_name = f.Name;
                    itemSubRef.GraphProps.text_box.height = f.Size;

                    if (radioTextLeft.Checked) itemSubRef.GraphProps.text_box._f2773_ = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
                    else if (radioTextCenter.Checked) itemSubRef.GraphProps.text_box._f2773_ = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center;
                    else if (radioTextRight.Checked) itemSubRef.GraphProps.text_box._f2773_ = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right;

                    if (radioTextTop.Checked) itemSubRef.GraphProps.text_box._f2774_ = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Top;
                    else if (radioTextMiddle.Checked) itemSubRef.GraphProps.text_box._f2774_ = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center;
                    else if (radioTextBottom.Checked) itemSubRef.GraphProps.text_box._f2774_ = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Bottom;
                }

                item.GraphProps.text_box.color = colorDialogTarget.Color;
                System.Drawing.Font f2 = fontDialogTarget.Font;
                item.GraphProps.text_box._fade_ = f2.Style;
                item.GraphProps.text_box.font_name = f2.Name;
                item.GraphProps.text_box.height = f2.Size;

                // Each chain writes only when one of its radios is checked; with none checked the
                // stored alignment stays.
                if (radioTargetLeft.Checked) item.GraphProps.text_box._f2773_ = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
                else if (radioTargetCenter.Checked) item.GraphProps.text_box._f2773_ = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center;
                else if (radioTargetRight.Checked) item.GraphProps.text_box._f2773_ = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right;

                if (radioTargetTop.Checked) item.GraphProps.text_box._f2774_ = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Top;
                else if (radioTargetMiddle.Checked) item.GraphProps.text_box._f2774_ = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center;
                else if (radioTargetBottom.Checked) item.GraphProps.text_box._f2774_ = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Bottom;

                if (!ThisIsACrossRef)
                {
                    if ((textBoxLabel.Text != null) && (item != null) && (item.GraphProps.text_box != null))
                    {
                        // The suffix chosen here is what UpdateControls reads back to pick the
                        // display radio button. Keep both places using the same constants.
                        if (radioDisplayTargetDescription.Checked)
                            item.GraphProps.text_box._f276a_ = new string[] { textBoxLabel.Text + GalriVia.FTConst._f2f89_ };
                        else
                            item.GraphProps.text_box._f276a_ = new string[] { textBoxLabel.Text + GalriVia.FTConst._f2f87_ };

                        // In link mode the target text is marked with _f2775_ and its fixed text
                        // is emptied.
                        item.GraphProps.text_box._f2775_ = true;
                        // An empty array here, unlike the single empty line used when target text
                        // is hidden.
                        item.GraphProps.text_box.Lines = new string[0];
                    }
                }
                else
                    c._f2a35_ = radioDisplayTargetLocation.Checked;
                

                // The project is flagged only when prj exists; the circuit is flagged after the
                // undo step.
                if (prj != null)
                    prj.SetChangedFlag(circ);

                c._f208a_();
                // Closes the undo step opened by TakeUndoSnapshot above.
                circ.AddUndoStep("~ActionEditProperties", true);
                circ.SetChangedFlag();
            }
            catch { }

            // Reloads from the component, so the dialog shows what was stored and the initial
            // values are refreshed.
            UpdateControls();

            // UpdateControls took and released its own lock while this one was held; this line
            // releases the lock taken before the writes.
            circ.Unlock();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // OK applies the changes first, then hands focus back to the editor and closes.
            ButtonApply_Click(sender, e);

            // Focus goes back to the main window before the close, the same order as in
            // ButtonCancel_Click.
            parentWnd.Activate();
            this.Close();
        }

        /// <summary>
        /// Runs every time the dialog gains focus, so changes made elsewhere in the circuit appear
        /// here.
        /// </summary>
        private void Form_Activated(object sender, EventArgs e)
        {
            try
            {
                GalriVia.FTComponent c = circ._f3e2_(componentId);
                // The dialog closes when its component has been removed or made invisible, checked
                // each time it gains focus.
                if ((c == null) || (!c.GraphProps.visible))
                {
                    Close();
                    return;
                }

                if (!updating)
                    UpdateControls();

                circ._f3fb_();
                // Marks the edited component as selected and redraws every view so it stands out
                // while the dialog is active.
                c._f2a4b_(GalriVia.FTComponent.ComponentGraphics.State.Selected, GalriVia.FTCircuit.ObjectTypeFilter.All, false, 0);
                // Every view of circ is redrawn, not only the active one.
                parentWnd.InvalidateAllViews(circ, true);
            }
            catch { }
        }

        /// <summary>
        /// Applies, turns the label into targets the same way UpdateTargetText does, then
        /// highlights each match and passes it to the parent window's _f11f3_.
        /// </summary>
        private void ButtonOpenTargetPage_Click(object sender, EventArgs e)
        {
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            if ((c == null) || (!c.GraphProps.visible))
            {
                Close();
                return;
            }

            try
            {
                // Applies first, so the search below runs against the values just stored on the
                // component.
                ButtonApply_Click(sender, e);
                // Read after the apply, which reloaded the controls, so this is the label as
                // stored.
                string tgt = textBoxLabel.Text;

                if (!ThisIsACrossRef)
                {
                    GalriVia.FTComponent[] lst = null;
                    // A _f276c_ on the symbol's own text box takes precedence over the typed
                    // label.
                    if ((c.GraphProps.text_box != null) && (c.GraphProps.text_box._f276c_ != null))
                        lst = GalriVia.FTCircuit._fb58_(c.GraphProps.text_box._f276c_, circ, prj);
                    else
                        lst = GalriVia.FTCircuit._fb58_(tgt, circ, prj);

                    if (lst != null)
                    {
                        // UpdateTargetText stops at the first match, but this loop visits every
                        // match other than this component.
                        foreach (GalriVia.FTComponent i in lst)
                        if ((i != null) && (!object.ReferenceEquals(c, i)))
                        {
                            // _f743_ runs before each match is handed on. Invisible matches get no
                            // highlight but are still passed to _f11f3_.
                            GalriVia.FTCircuit._f743_(circ, prj, parentWnd._f808_);
                            if (i.GraphProps.visible)
                                i.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                            parentWnd._f11f3_(i);
                        }
                    }
                }
                else
                {
                    GalriVia.FTComponent[] lst = parentWnd._f11f2_(circ);
                    // The list also contains this component itself, so at least two entries are
                    // needed for another match to exist.
                    if ((lst != null) && (lst.Length > 1))
                    {
                        string tgt3 = textBoxLabel.Text;
                        foreach (GalriVia.FTComponent i in lst)
                        if ((!object.ReferenceEquals(c, i)) && (i._f26c8_ == tgt3))
                        {
                            GalriVia.FTCircuit._f743_(circ, prj, parentWnd._f808_);
                            if (i.GraphProps.visible)
                                i.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                            parentWnd._f11f3_(i);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills the read-only target text box and returns whether a target was found. The result
        /// enables the open-target button. Closes the form if the component is gone or hidden.
        /// </summary>
        private bool UpdateTargetText()
        {
            // A false result disables the open-target button for callers that use it.
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            if ((c == null) || (!c.GraphProps.visible))
            {
                this.Close();
                return false;
            }

            try
            {

                // The circuit map is built only when the project contains this circuit. Otherwise
                // null is passed on to _f2409_.
                Dictionary<long, GalriVia.FTCircuit> circs = null;
                // _f20a1_ tests whether the project tree contains circ, the same test
                // ButtonBrowse_Click uses.
                if ((prj != null) && (prj.ProjectTree != null) && (prj.ProjectTree._f20a1_(circ)))
                    circs = prj.GetComponetCircuits();

                // The label as typed, read once for both branches.
                string tgt = textBoxLabel.Text;

                if (!ThisIsACrossRef)
                {
                    GalriVia.FTComponent[] lst = null;
                    if ((c.GraphProps.text_box != null) && (c.GraphProps.text_box._f276c_ != null))
                        lst = GalriVia.FTCircuit._fb58_(c.GraphProps.text_box._f276c_, circ, prj);
                    else
                        lst = GalriVia.FTCircuit._fb58_(tgt, circ, prj);

                    // Only the first match is shown, even if several components share the label.
                    if (lst != null)
                    if (lst.Length > 0)
                    {
                        // Only lst[0] is used, the first match _fb58_ returned.
                        GalriVia.FTComponent i = lst[0];

                        // Description mode shows i.DKI.description. Location mode shows the string
                        // _f2409_ returns for prj, circ, the match and the circuit map.
                        if (radioDisplayTargetDescription.Checked)
                            textBoxTargetText.Text = i.DKI.description;
                        else
                            textBoxTargetText.Text = GalriVia.FTCircuit._f2409_(prj, circ, i, false, circs);

                        return true;
                    }
                }
                else
                {
                    // Scans the components from _f11f2_ for other cross-reference objects.
                    GalriVia.FTComponent[] lst = parentWnd._f11f2_(circ);
                    foreach (GalriVia.FTComponent i in lst)
                    if ((!object.ReferenceEquals(c, i)) && (i.is_cross_reference_object))
                    {
                        // Uses the candidate's reference part, or the candidate itself when it has
                        // no such part but has a text box; candidates with neither are skipped.
                        GalriVia.FTComponent r = i._f29cd_();

                        if (r == null)
                            if (i.GraphProps.text_box != null)
                                r = i;

                        if ((r != null) && (r.GraphProps.text_box != null))
                        {
                            // In description mode the other symbol's first reference line is
                            // shown.
                            string lbl = r.GraphProps.text_box.Lines[0];
                            string ref3 = i._f26c8_;

                            // A cross-reference matches another one only on an equal, non-empty
                            // _f26c8_.
                            if ((ref3 != null) && (ref3.Length > 0) && (tgt == ref3))
                            {
                                if (radioDisplayTargetDescription.Checked)
                                    textBoxTargetText.Text = lbl;
                                else
                                    textBoxTargetText.Text = GalriVia.FTCircuit._f2409_(prj, circ, i, false, circs);

                                return true;
                            }
                        }
                    }
                }
            }
            catch { }
            // Reached when nothing matched or an exception was swallowed; the open-target button
            // is then disabled.
            textBoxTargetText.Text = "";
            return false;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Both the help button and the caption help open the page keyed
            // "dialog-cross-reference".
            GalriVia.SharedResources.OpenHelp(this, "dialog-cross-reference");
        }

        private void HelpButton_Clicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the default caption help behaviour and opens the same help page as
            // the help button.
            e.Cancel = true;
            // A fresh EventArgs is passed, because the click handler does not need the cancel
            // arguments.
            buttonHelp_Click(sender, new EventArgs());
        }

        private void Form_Load(object sender, EventArgs e)
        {

        }

        private void ButtonTextFont_Click(object sender, EventArgs e)
        {
            // Like the other three attribute buttons, this checks only that the component still
            // exists before the picker opens.
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            if (c == null)
            {
                this.Close();
                return;
            }

            // Keeps updating set while the modal dialog is open. When focus returns,
            // Form_Activated then does not reload the controls and drop the user's unapplied
            // edits.
            updating = true;
            try
            {
                // The chosen font stays in fontDialogText until ButtonApply_Click reads it;
                // nothing reaches the component here.
                DialogResult ret = fontDialogText.ShowDialog(this);
            }
            catch { }
            updating = false;
        }

        private void ButtonTextColor_Click(object sender, EventArgs e)
        {
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            if (c == null)
            {
                this.Close();
                return;
            }

            updating = true;
            try
            {
                // The colour stays in colorDialogText for ButtonApply_Click; the next reload
                // overwrites it with the stored colour.
                DialogResult ret = colorDialogText.ShowDialog(this);
            }
            catch { }
            updating = false;
        }

        private void ButtonTargetFont_Click(object sender, EventArgs e)
        {
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            if (c == null)
            {
                this.Close();
                return;
            }

            updating = true;
            try
            {
                // The target font stays in fontDialogTarget for the next Apply.
                DialogResult ret = fontDialogTarget.ShowDialog(this);
            }
            catch { }
            updating = false;
        }

        private void ButtonTargetColor_Click(object sender, EventArgs e)
        {
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            if (c == null)
            {
                this.Close();
                return;
            }

            updating = true;
            try
            {
                // The target colour stays in colorDialogTarget for the next Apply.
                DialogResult ret = colorDialogTarget.ShowDialog(this);
            }
            catch { }
            updating = false;
        }

        /// <summary>
        /// Number format of the en-US culture built with user overrides off, so it ignores the
        /// machine's regional settings.
        /// </summary>
        public static System.Globalization.NumberFormatInfo NumberFormatEnUs = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

        private void ButtonBrowse_Click(object sender, EventArgs e)
        {
            GalriVia.FTComponent c = circ._f3e2_(componentId);
            if (c == null)
            {
                this.Close();
                return;
            }

            // Held for the whole browse. Setting the label below then keeps the link checkbox, and
            // the focus return does not reload the controls.
            updating = true;
            try
            {
                // The current label is given to the browser as its starting text.
                string p = textBoxLabel.Text;

                // If the circuit is not part of prj, the browser gets a new empty project, so only
                // this circuit is offered.
                GalriVia.FTProject project = null;
                if ((prj != null) && (prj.ProjectTree != null) && (prj.ProjectTree._f20a1_(circ)))
                    project = prj;
                else
                    project = new GalriVia.FTProject("");

                BrowseObjectsCtrl.BrowseAttribs w = new BrowseObjectsCtrl.BrowseAttribs(project, circ, null, true, false, false, false, false, p, -1, null, null);

                DialogResult ret = w.ShowDialog(this);
                // Only an OK result with a non-null _f6d_ changes anything; a cancelled browse
                // keeps the label and link state.
                if ((ret == DialogResult.OK) && (w._f6d_ != null))
                {
                    // Drops everything up to and including the first dot, unless the dot is at
                    // index 0; then a leading dot is removed. "A.B" becomes "B", and ".B" also
                    // becomes "B".
                    int j = w._f6d_.IndexOf('.');
                    if (j > 0)
                        w._f6d_ = w._f6d_.Remove(0, j + 1);

                    if (w._f6d_.StartsWith("."))
                        w._f6d_ = w._f6d_.Substring(1);

                    // A result ending in _f2f84_ is resolved through w._f91c_. If found in this
                    // circuit, its designation is used. If found elsewhere in the project, it is
                    // prefixed with the circuit name, as "name.designation". Otherwise only the
                    // suffix is cut off.
                    if (w._f6d_.EndsWith(GalriVia.FTConst._f2f84_))
                    {
                        GalriVia.FTComponent item2 = circ._f3e2_(w._f91c_);
                        if (item2 != null)
                            w._f6d_ = item2.designation;

                        else
                        {
                            GalriVia.FTCircuit pcirc;
                            // Searches the whole project and also returns the circuit holding the
                            // match, whose name becomes the prefix.
                            item2 = project._f3e2_(w._f91c_, out pcirc);
                            if (item2 != null)
                            {
                                string nm0 = prj.ProjectTree._f327a_(pcirc);
                                w._f6d_ = nm0 + "." + item2.designation;
                            }
                            else
                                w._f6d_ = w._f6d_.Substring(0, w._f6d_.Length - GalriVia.FTConst._f2f84_.Length);
                        }
                    }

                    // Set while updating is on, so TextBoxLabel_TextChanged keeps the link state
                    // and only refreshes the target text.
                    textBoxLabel.Text = w._f6d_;
                    // A target picked by browsing is always stored as a link.
                    checkBoxIsLink.Checked = true;
                }
            }
            catch { }
            updating = false;
        }

        /// <summary>
        /// Any edit typed by the user turns the symbol back into a cross-reference. Browse and
        /// UpdateControls set the text with updating on, so their changes keep the link state.
        /// </summary>
        private void TextBoxLabel_TextChanged(object sender, EventArgs e)
        {
            if (!updating)
                checkBoxIsLink.Checked = false;
            // Runs on every keystroke, so the target text and button state follow the label as it
            // is typed.
            buttonOpenTargetPage.Enabled = UpdateTargetText();
        }

        private void CheckBoxIsLink_CheckedChanged(object sender, EventArgs e)
        {
            // A link always shows its target text, so checking the link box also checks display
            // target text.
            if (checkBoxIsLink.Checked)
                checkBoxDisplayTargetText.Checked = true;
            buttonOpenTargetPage.Enabled = UpdateTargetText();
        }

        /// <summary>
        /// Refreshes only the target text; the button state stays as it was.
        /// </summary>
        private void CheckBoxDisplayTargetText_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTargetText();
        }

        /// <summary>
        /// Wired to the description option's CheckedChanged and the location option's Click. The
        /// two share a group, so a switch either way refreshes the target text.
        /// </summary>
        private void DisplayTargetOption_Changed(object sender, EventArgs e)
        {
            UpdateTargetText();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base Form dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with texts that start with "~"; the constructor passes the form
        /// through SharedResources.TranslateControls right after. The constructor's Text symbol
        /// relayout moves and cuts the controls from the positions set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrossReferenceDialog));
            this.ButtonApply = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.textBoxTargetText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelReferenceLabel = new System.Windows.Forms.Label();
            this.textBoxLabel = new System.Windows.Forms.TextBox();
            this.checkBoxDisplayTargetText = new System.Windows.Forms.CheckBox();
            this.buttonOpenTargetPage = new System.Windows.Forms.Button();
            this.groupBoxTextAttributes = new System.Windows.Forms.GroupBox();
            this.buttonTextColor = new System.Windows.Forms.Button();
            this.buttonTextFont = new System.Windows.Forms.Button();
            this.colorDialogText = new System.Windows.Forms.ColorDialog();
            this.fontDialogText = new System.Windows.Forms.FontDialog();
            this.groupBoxTextAlignment = new System.Windows.Forms.GroupBox();
            this.groupBoxTextVertical = new System.Windows.Forms.GroupBox();
            this.radioTextTop = new System.Windows.Forms.RadioButton();
            this.radioTextBottom = new System.Windows.Forms.RadioButton();
            this.radioTextMiddle = new System.Windows.Forms.RadioButton();
            this.groupBoxTextHorizontal = new System.Windows.Forms.GroupBox();
            this.radioTextCenter = new System.Windows.Forms.RadioButton();
            this.radioTextRight = new System.Windows.Forms.RadioButton();
            this.radioTextLeft = new System.Windows.Forms.RadioButton();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.comboBoxLayer = new System.Windows.Forms.ComboBox();
            this.labelLayer = new System.Windows.Forms.Label();
            this.groupBoxTargetAttributes = new System.Windows.Forms.GroupBox();
            this.buttonTargetColor = new System.Windows.Forms.Button();
            this.buttonTargetFont = new System.Windows.Forms.Button();
            this.groupBoxTargetAlignment = new System.Windows.Forms.GroupBox();
            this.groupBoxTargetVertical = new System.Windows.Forms.GroupBox();
            this.radioTargetTop = new System.Windows.Forms.RadioButton();
            this.radioTargetBottom = new System.Windows.Forms.RadioButton();
            this.radioTargetMiddle = new System.Windows.Forms.RadioButton();
            this.groupBoxTargetHorizontal = new System.Windows.Forms.GroupBox();
            this.radioTargetCenter = new System.Windows.Forms.RadioButton();
            this.radioTargetRight = new System.Windows.Forms.RadioButton();
            this.radioTargetLeft = new System.Windows.Forms.RadioButton();
            this.colorDialogTarget = new System.Windows.Forms.ColorDialog();
            this.fontDialogTarget = new System.Windows.Forms.FontDialog();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.groupBoxReference = new System.Windows.Forms.GroupBox();
            this.checkBoxIsLink = new System.Windows.Forms.CheckBox();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.labelText = new System.Windows.Forms.Label();
            this.groupBoxTarget = new System.Windows.Forms.GroupBox();
            this.radioDisplayTargetLocation = new System.Windows.Forms.RadioButton();
            this.radioDisplayTargetDescription = new System.Windows.Forms.RadioButton();
            this.groupBoxTextAttributes.SuspendLayout();
            this.groupBoxTextAlignment.SuspendLayout();
            this.groupBoxTextVertical.SuspendLayout();
            this.groupBoxTextHorizontal.SuspendLayout();
            this.groupBoxTargetAttributes.SuspendLayout();
            this.groupBoxTargetAlignment.SuspendLayout();
            this.groupBoxTargetVertical.SuspendLayout();
            this.groupBoxTargetHorizontal.SuspendLayout();
            this.groupBoxReference.SuspendLayout();
            this.groupBoxTarget.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonApply.Location = new System.Drawing.Point(369, 454);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(90, 23);
            this.ButtonApply.TabIndex = 6;
            this.ButtonApply.Text = "~ButtonApply";
            this.ButtonApply.UseVisualStyleBackColor = true;
            this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(288, 454);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(207, 454);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // textBoxTargetText
            // 
            this.textBoxTargetText.Location = new System.Drawing.Point(123, 54);
            this.textBoxTargetText.Name = "textBoxTargetText";
            this.textBoxTargetText.ReadOnly = true;
            this.textBoxTargetText.Size = new System.Drawing.Size(182, 20);
            this.textBoxTargetText.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "~LabelTargetText";
            // 
            // labelReferenceLabel
            // 
            this.labelReferenceLabel.AutoSize = true;
            this.labelReferenceLabel.Location = new System.Drawing.Point(12, 48);
            this.labelReferenceLabel.Name = "labelReferenceLabel";
            this.labelReferenceLabel.Size = new System.Drawing.Size(116, 13);
            this.labelReferenceLabel.TabIndex = 2;
            this.labelReferenceLabel.Text = "~LabelReferenceLabel";
            // 
            // textBoxLabel
            // 
            this.textBoxLabel.Location = new System.Drawing.Point(123, 45);
            this.textBoxLabel.Name = "textBoxLabel";
            this.textBoxLabel.Size = new System.Drawing.Size(182, 20);
            this.textBoxLabel.TabIndex = 3;
            this.textBoxLabel.TextChanged += new System.EventHandler(this.TextBoxLabel_TextChanged);
            // 
            // checkBoxDisplayTargetText
            // 
            this.checkBoxDisplayTargetText.AutoSize = true;
            this.checkBoxDisplayTargetText.Location = new System.Drawing.Point(15, 80);
            this.checkBoxDisplayTargetText.Name = "checkBoxDisplayTargetText";
            this.checkBoxDisplayTargetText.Size = new System.Drawing.Size(150, 17);
            this.checkBoxDisplayTargetText.TabIndex = 3;
            this.checkBoxDisplayTargetText.Text = "~OptionDisplayTargetText";
            this.checkBoxDisplayTargetText.UseVisualStyleBackColor = true;
            this.checkBoxDisplayTargetText.CheckedChanged += new System.EventHandler(this.CheckBoxDisplayTargetText_CheckedChanged);
            // 
            // buttonOpenTargetPage
            // 
            this.buttonOpenTargetPage.Location = new System.Drawing.Point(6, 19);
            this.buttonOpenTargetPage.Name = "buttonOpenTargetPage";
            this.buttonOpenTargetPage.Size = new System.Drawing.Size(186, 23);
            this.buttonOpenTargetPage.TabIndex = 0;
            this.buttonOpenTargetPage.Text = "~ButtonOpenTargetPage";
            this.buttonOpenTargetPage.UseVisualStyleBackColor = true;
            this.buttonOpenTargetPage.Click += new System.EventHandler(this.ButtonOpenTargetPage_Click);
            // 
            // groupBoxTextAttributes
            // 
            this.groupBoxTextAttributes.Controls.Add(this.buttonTextColor);
            this.groupBoxTextAttributes.Controls.Add(this.buttonTextFont);
            this.groupBoxTextAttributes.Location = new System.Drawing.Point(317, 19);
            this.groupBoxTextAttributes.Name = "groupBoxTextAttributes";
            this.groupBoxTextAttributes.Size = new System.Drawing.Size(198, 51);
            this.groupBoxTextAttributes.TabIndex = 2;
            this.groupBoxTextAttributes.TabStop = false;
            this.groupBoxTextAttributes.Text = "~TextAttributes";
            // 
            // buttonTextColor
            // 
            this.buttonTextColor.Location = new System.Drawing.Point(108, 19);
            this.buttonTextColor.Name = "buttonTextColor";
            this.buttonTextColor.Size = new System.Drawing.Size(84, 23);
            this.buttonTextColor.TabIndex = 1;
            this.buttonTextColor.Text = "~ButtonColor";
            this.buttonTextColor.UseVisualStyleBackColor = true;
            this.buttonTextColor.Click += new System.EventHandler(this.ButtonTextColor_Click);
            // 
            // buttonTextFont
            // 
            this.buttonTextFont.Location = new System.Drawing.Point(6, 19);
            this.buttonTextFont.Name = "buttonTextFont";
            this.buttonTextFont.Size = new System.Drawing.Size(96, 23);
            this.buttonTextFont.TabIndex = 0;
            this.buttonTextFont.Text = "~ButtonFont";
            this.buttonTextFont.UseVisualStyleBackColor = true;
            this.buttonTextFont.Click += new System.EventHandler(this.ButtonTextFont_Click);
            // 
            // fontDialogText
            // 
            this.fontDialogText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // groupBoxTextAlignment
            // 
            this.groupBoxTextAlignment.Controls.Add(this.groupBoxTextVertical);
            this.groupBoxTextAlignment.Controls.Add(this.groupBoxTextHorizontal);
            this.groupBoxTextAlignment.Location = new System.Drawing.Point(317, 76);
            this.groupBoxTextAlignment.Name = "groupBoxTextAlignment";
            this.groupBoxTextAlignment.Size = new System.Drawing.Size(198, 115);
            this.groupBoxTextAlignment.TabIndex = 3;
            this.groupBoxTextAlignment.TabStop = false;
            this.groupBoxTextAlignment.Text = "~TextAlignment";
            // 
            // groupBoxTextVertical
            // 
            this.groupBoxTextVertical.Controls.Add(this.radioTextTop);
            this.groupBoxTextVertical.Controls.Add(this.radioTextBottom);
            this.groupBoxTextVertical.Controls.Add(this.radioTextMiddle);
            this.groupBoxTextVertical.Location = new System.Drawing.Point(102, 19);
            this.groupBoxTextVertical.Name = "groupBoxTextVertical";
            this.groupBoxTextVertical.Size = new System.Drawing.Size(90, 86);
            this.groupBoxTextVertical.TabIndex = 1;
            this.groupBoxTextVertical.TabStop = false;
            this.groupBoxTextVertical.Text = "~VerticalAlignment";
            // 
            // radioTextTop
            // 
            this.radioTextTop.AutoSize = true;
            this.radioTextTop.Location = new System.Drawing.Point(6, 19);
            this.radioTextTop.Name = "radioTextTop";
            this.radioTextTop.Size = new System.Drawing.Size(97, 17);
            this.radioTextTop.TabIndex = 0;
            this.radioTextTop.TabStop = true;
            this.radioTextTop.Text = "~TopAlignment";
            this.radioTextTop.UseVisualStyleBackColor = true;
            // 
            // radioTextBottom
            // 
            this.radioTextBottom.AutoSize = true;
            this.radioTextBottom.Location = new System.Drawing.Point(6, 61);
            this.radioTextBottom.Name = "radioTextBottom";
            this.radioTextBottom.Size = new System.Drawing.Size(111, 17);
            this.radioTextBottom.TabIndex = 3;
            this.radioTextBottom.TabStop = true;
            this.radioTextBottom.Text = "~BottomAlignment";
            this.radioTextBottom.UseVisualStyleBackColor = true;
            // 
            // radioTextMiddle
            // 
            this.radioTextMiddle.AutoSize = true;
            this.radioTextMiddle.Location = new System.Drawing.Point(6, 40);
            this.radioTextMiddle.Name = "radioTextMiddle";
            this.radioTextMiddle.Size = new System.Drawing.Size(144, 17);
            this.radioTextMiddle.TabIndex = 1;
            this.radioTextMiddle.TabStop = true;
            this.radioTextMiddle.Text = "~CenterAlignmentVertical";
            this.radioTextMiddle.UseVisualStyleBackColor = true;
            // 
            // groupBoxTextHorizontal
            // 
            this.groupBoxTextHorizontal.Controls.Add(this.radioTextCenter);
            this.groupBoxTextHorizontal.Controls.Add(this.radioTextRight);
            this.groupBoxTextHorizontal.Controls.Add(this.radioTextLeft);
            this.groupBoxTextHorizontal.Location = new System.Drawing.Point(6, 19);
            this.groupBoxTextHorizontal.Name = "groupBoxTextHorizontal";
            this.groupBoxTextHorizontal.Size = new System.Drawing.Size(90, 86);
            this.groupBoxTextHorizontal.TabIndex = 0;
            this.groupBoxTextHorizontal.TabStop = false;
            this.groupBoxTextHorizontal.Text = "~HorizontalAlignment";
            // 
            // radioTextCenter
            // 
            this.radioTextCenter.AutoSize = true;
            this.radioTextCenter.Location = new System.Drawing.Point(6, 40);
            this.radioTextCenter.Name = "radioTextCenter";
            this.radioTextCenter.Size = new System.Drawing.Size(156, 17);
            this.radioTextCenter.TabIndex = 1;
            this.radioTextCenter.TabStop = true;
            this.radioTextCenter.Text = "~CenterAlignmentHorizontal";
            this.radioTextCenter.UseVisualStyleBackColor = true;
            // 
            // radioTextRight
            // 
            this.radioTextRight.AutoSize = true;
            this.radioTextRight.Location = new System.Drawing.Point(6, 61);
            this.radioTextRight.Name = "radioTextRight";
            this.radioTextRight.Size = new System.Drawing.Size(103, 17);
            this.radioTextRight.TabIndex = 2;
            this.radioTextRight.TabStop = true;
            this.radioTextRight.Text = "~RightAlignment";
            this.radioTextRight.UseVisualStyleBackColor = true;
            // 
            // radioTextLeft
            // 
            this.radioTextLeft.AutoSize = true;
            this.radioTextLeft.Location = new System.Drawing.Point(6, 19);
            this.radioTextLeft.Name = "radioTextLeft";
            this.radioTextLeft.Size = new System.Drawing.Size(96, 17);
            this.radioTextLeft.TabIndex = 0;
            this.radioTextLeft.TabStop = true;
            this.radioTextLeft.Text = "~LeftAlignment";
            this.radioTextLeft.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(465, 454);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 7;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // comboBoxLayer
            // 
            this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayer.FormattingEnabled = true;
            this.comboBoxLayer.Location = new System.Drawing.Point(94, 12);
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
            this.comboBoxLayer.TabIndex = 3;
            // 
            // labelLayer
            // 
            this.labelLayer.AutoSize = true;
            this.labelLayer.Location = new System.Drawing.Point(14, 15);
            this.labelLayer.Name = "labelLayer";
            this.labelLayer.Size = new System.Drawing.Size(66, 13);
            this.labelLayer.TabIndex = 2;
            this.labelLayer.Text = "~LabelLayer";
            // 
            // groupBoxTargetAttributes
            // 
            this.groupBoxTargetAttributes.Controls.Add(this.buttonTargetColor);
            this.groupBoxTargetAttributes.Controls.Add(this.buttonTargetFont);
            this.groupBoxTargetAttributes.Location = new System.Drawing.Point(317, 19);
            this.groupBoxTargetAttributes.Name = "groupBoxTargetAttributes";
            this.groupBoxTargetAttributes.Size = new System.Drawing.Size(198, 51);
            this.groupBoxTargetAttributes.TabIndex = 4;
            this.groupBoxTargetAttributes.TabStop = false;
            this.groupBoxTargetAttributes.Text = "~TextAttributes";
            // 
            // buttonTargetColor
            // 
            this.buttonTargetColor.Location = new System.Drawing.Point(108, 19);
            this.buttonTargetColor.Name = "buttonTargetColor";
            this.buttonTargetColor.Size = new System.Drawing.Size(84, 23);
            this.buttonTargetColor.TabIndex = 1;
            this.buttonTargetColor.Text = "~ButtonColor";
            this.buttonTargetColor.UseVisualStyleBackColor = true;
            this.buttonTargetColor.Click += new System.EventHandler(this.ButtonTargetColor_Click);
            // 
            // buttonTargetFont
            // 
            this.buttonTargetFont.Location = new System.Drawing.Point(6, 19);
            this.buttonTargetFont.Name = "buttonTargetFont";
            this.buttonTargetFont.Size = new System.Drawing.Size(96, 23);
            this.buttonTargetFont.TabIndex = 0;
            this.buttonTargetFont.Text = "~ButtonFont";
            this.buttonTargetFont.UseVisualStyleBackColor = true;
            this.buttonTargetFont.Click += new System.EventHandler(this.ButtonTargetFont_Click);
            // 
            // groupBoxTargetAlignment
            // 
            this.groupBoxTargetAlignment.Controls.Add(this.groupBoxTargetVertical);
            this.groupBoxTargetAlignment.Controls.Add(this.groupBoxTargetHorizontal);
            this.groupBoxTargetAlignment.Location = new System.Drawing.Point(317, 76);
            this.groupBoxTargetAlignment.Name = "groupBoxTargetAlignment";
            this.groupBoxTargetAlignment.Size = new System.Drawing.Size(198, 115);
            this.groupBoxTargetAlignment.TabIndex = 5;
            this.groupBoxTargetAlignment.TabStop = false;
            this.groupBoxTargetAlignment.Text = "~TextAlignment";
            // 
            // groupBoxTargetVertical
            // 
            this.groupBoxTargetVertical.Controls.Add(this.radioTargetTop);
            this.groupBoxTargetVertical.Controls.Add(this.radioTargetBottom);
            this.groupBoxTargetVertical.Controls.Add(this.radioTargetMiddle);
            this.groupBoxTargetVertical.Location = new System.Drawing.Point(102, 19);
            this.groupBoxTargetVertical.Name = "groupBoxTargetVertical";
            this.groupBoxTargetVertical.Size = new System.Drawing.Size(90, 86);
            this.groupBoxTargetVertical.TabIndex = 1;
            this.groupBoxTargetVertical.TabStop = false;
            this.groupBoxTargetVertical.Text = "~VerticalAlignment";
            // 
            // radioTargetTop
            // 
            this.radioTargetTop.AutoSize = true;
            this.radioTargetTop.Location = new System.Drawing.Point(6, 19);
            this.radioTargetTop.Name = "radioTargetTop";
            this.radioTargetTop.Size = new System.Drawing.Size(97, 17);
            this.radioTargetTop.TabIndex = 0;
            this.radioTargetTop.TabStop = true;
            this.radioTargetTop.Text = "~TopAlignment";
            this.radioTargetTop.UseVisualStyleBackColor = true;
            // 
            // radioTargetBottom
            // 
            this.radioTargetBottom.AutoSize = true;
            this.radioTargetBottom.Location = new System.Drawing.Point(6, 61);
            this.radioTargetBottom.Name = "radioTargetBottom";
            this.radioTargetBottom.Size = new System.Drawing.Size(111, 17);
            this.radioTargetBottom.TabIndex = 3;
            this.radioTargetBottom.TabStop = true;
            this.radioTargetBottom.Text = "~BottomAlignment";
            this.radioTargetBottom.UseVisualStyleBackColor = true;
            // 
            // radioTargetMiddle
            // 
            this.radioTargetMiddle.AutoSize = true;
            this.radioTargetMiddle.Location = new System.Drawing.Point(6, 40);
            this.radioTargetMiddle.Name = "radioTargetMiddle";
            this.radioTargetMiddle.Size = new System.Drawing.Size(144, 17);
            this.radioTargetMiddle.TabIndex = 1;
            this.radioTargetMiddle.TabStop = true;
            this.radioTargetMiddle.Text = "~CenterAlignmentVertical";
            this.radioTargetMiddle.UseVisualStyleBackColor = true;
            // 
            // groupBoxTargetHorizontal
            // 
            this.groupBoxTargetHorizontal.Controls.Add(this.radioTargetCenter);
            this.groupBoxTargetHorizontal.Controls.Add(this.radioTargetRight);
            this.groupBoxTargetHorizontal.Controls.Add(this.radioTargetLeft);
            this.groupBoxTargetHorizontal.Location = new System.Drawing.Point(6, 19);
            this.groupBoxTargetHorizontal.Name = "groupBoxTargetHorizontal";
            this.groupBoxTargetHorizontal.Size = new System.Drawing.Size(90, 86);
            this.groupBoxTargetHorizontal.TabIndex = 0;
            this.groupBoxTargetHorizontal.TabStop = false;
            this.groupBoxTargetHorizontal.Text = "~HorizontalAlignment";
            // 
            // radioTargetCenter
            // 
            this.radioTargetCenter.AutoSize = true;
            this.radioTargetCenter.Location = new System.Drawing.Point(6, 40);
            this.radioTargetCenter.Name = "radioTargetCenter";
            this.radioTargetCenter.Size = new System.Drawing.Size(156, 17);
            this.radioTargetCenter.TabIndex = 1;
            this.radioTargetCenter.TabStop = true;
            this.radioTargetCenter.Text = "~CenterAlignmentHorizontal";
            this.radioTargetCenter.UseVisualStyleBackColor = true;
            // 
            // radioTargetRight
            // 
            this.radioTargetRight.AutoSize = true;
            this.radioTargetRight.Location = new System.Drawing.Point(6, 61);
            this.radioTargetRight.Name = "radioTargetRight";
            this.radioTargetRight.Size = new System.Drawing.Size(103, 17);
            this.radioTargetRight.TabIndex = 2;
            this.radioTargetRight.TabStop = true;
            this.radioTargetRight.Text = "~RightAlignment";
            this.radioTargetRight.UseVisualStyleBackColor = true;
            // 
            // radioTargetLeft
            // 
            this.radioTargetLeft.AutoSize = true;
            this.radioTargetLeft.Location = new System.Drawing.Point(6, 19);
            this.radioTargetLeft.Name = "radioTargetLeft";
            this.radioTargetLeft.Size = new System.Drawing.Size(96, 17);
            this.radioTargetLeft.TabIndex = 0;
            this.radioTargetLeft.TabStop = true;
            this.radioTargetLeft.Text = "~LeftAlignment";
            this.radioTargetLeft.UseVisualStyleBackColor = true;
            // 
            // fontDialogTarget
            // 
            this.fontDialogTarget.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(172, 71);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(133, 23);
            this.buttonBrowse.TabIndex = 5;
            this.buttonBrowse.Text = "~ButtonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.ButtonBrowse_Click);
            // 
            // groupBoxReference
            // 
            this.groupBoxReference.Controls.Add(this.checkBoxIsLink);
            this.groupBoxReference.Controls.Add(this.labelReferenceLabel);
            this.groupBoxReference.Controls.Add(this.textBoxText);
            this.groupBoxReference.Controls.Add(this.textBoxLabel);
            this.groupBoxReference.Controls.Add(this.labelText);
            this.groupBoxReference.Controls.Add(this.buttonBrowse);
            this.groupBoxReference.Controls.Add(this.groupBoxTextAttributes);
            this.groupBoxReference.Controls.Add(this.groupBoxTextAlignment);
            this.groupBoxReference.Location = new System.Drawing.Point(12, 39);
            this.groupBoxReference.Name = "groupBoxReference";
            this.groupBoxReference.Size = new System.Drawing.Size(527, 199);
            this.groupBoxReference.TabIndex = 0;
            this.groupBoxReference.TabStop = false;
            // 
            // checkBoxIsLink
            // 
            this.checkBoxIsLink.AutoSize = true;
            this.checkBoxIsLink.Location = new System.Drawing.Point(15, 75);
            this.checkBoxIsLink.Name = "checkBoxIsLink";
            this.checkBoxIsLink.Size = new System.Drawing.Size(92, 17);
            this.checkBoxIsLink.TabIndex = 4;
            this.checkBoxIsLink.Text = "~OptionIsLink";
            this.checkBoxIsLink.UseVisualStyleBackColor = true;
            this.checkBoxIsLink.CheckedChanged += new System.EventHandler(this.CheckBoxIsLink_CheckedChanged);
            // 
            // textBoxText
            // 
            this.textBoxText.Location = new System.Drawing.Point(123, 19);
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Size = new System.Drawing.Size(182, 20);
            this.textBoxText.TabIndex = 1;
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new System.Drawing.Point(12, 22);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(61, 13);
            this.labelText.TabIndex = 0;
            this.labelText.Text = "~LabelText";
            // 
            // groupBoxTarget
            // 
            this.groupBoxTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxTarget.Controls.Add(this.radioDisplayTargetLocation);
            this.groupBoxTarget.Controls.Add(this.radioDisplayTargetDescription);
            this.groupBoxTarget.Controls.Add(this.textBoxTargetText);
            this.groupBoxTarget.Controls.Add(this.label2);
            this.groupBoxTarget.Controls.Add(this.groupBoxTargetAlignment);
            this.groupBoxTarget.Controls.Add(this.checkBoxDisplayTargetText);
            this.groupBoxTarget.Controls.Add(this.buttonOpenTargetPage);
            this.groupBoxTarget.Controls.Add(this.groupBoxTargetAttributes);
            this.groupBoxTarget.Location = new System.Drawing.Point(12, 244);
            this.groupBoxTarget.Name = "groupBoxTarget";
            this.groupBoxTarget.Size = new System.Drawing.Size(527, 198);
            this.groupBoxTarget.TabIndex = 1;
            this.groupBoxTarget.TabStop = false;
            // 
            // radioDisplayTargetLocation
            // 
            this.radioDisplayTargetLocation.AutoSize = true;
            this.radioDisplayTargetLocation.Location = new System.Drawing.Point(37, 126);
            this.radioDisplayTargetLocation.Name = "radioDisplayTargetLocation";
            this.radioDisplayTargetLocation.Size = new System.Drawing.Size(169, 17);
            this.radioDisplayTargetLocation.TabIndex = 7;
            this.radioDisplayTargetLocation.TabStop = true;
            this.radioDisplayTargetLocation.Text = "~OptionDisplayTargetLocation";
            this.radioDisplayTargetLocation.UseVisualStyleBackColor = true;
            this.radioDisplayTargetLocation.Click += new System.EventHandler(this.DisplayTargetOption_Changed);
            // 
            // radioDisplayTargetDescription
            // 
            this.radioDisplayTargetDescription.AutoSize = true;
            this.radioDisplayTargetDescription.Location = new System.Drawing.Point(37, 103);
            this.radioDisplayTargetDescription.Name = "radioDisplayTargetDescription";
            this.radioDisplayTargetDescription.Size = new System.Drawing.Size(181, 17);
            this.radioDisplayTargetDescription.TabIndex = 6;
            this.radioDisplayTargetDescription.TabStop = true;
            this.radioDisplayTargetDescription.Text = "~OptionDisplayTargetDescription";
            this.radioDisplayTargetDescription.UseVisualStyleBackColor = true;
            this.radioDisplayTargetDescription.CheckedChanged += new System.EventHandler(this.DisplayTargetOption_Changed);
            // 
            // CrossReferenceDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(552, 489);
            this.Controls.Add(this.groupBoxTarget);
            this.Controls.Add(this.groupBoxReference);
            this.Controls.Add(this.comboBoxLayer);
            this.Controls.Add(this.labelLayer);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrossReferenceDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleCrossReference";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.groupBoxTextAttributes.ResumeLayout(false);
            this.groupBoxTextAlignment.ResumeLayout(false);
            this.groupBoxTextVertical.ResumeLayout(false);
            this.groupBoxTextVertical.PerformLayout();
            this.groupBoxTextHorizontal.ResumeLayout(false);
            this.groupBoxTextHorizontal.PerformLayout();
            this.groupBoxTargetAttributes.ResumeLayout(false);
            this.groupBoxTargetAlignment.ResumeLayout(false);
            this.groupBoxTargetVertical.ResumeLayout(false);
            this.groupBoxTargetVertical.PerformLayout();
            this.groupBoxTargetHorizontal.ResumeLayout(false);
            this.groupBoxTargetHorizontal.PerformLayout();
            this.groupBoxReference.ResumeLayout(false);
            this.groupBoxReference.PerformLayout();
            this.groupBoxTarget.ResumeLayout(false);
            this.groupBoxTarget.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
