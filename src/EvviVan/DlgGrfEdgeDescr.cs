/*
 * Edits the properties of one GRAFCET transition component in a circuit: its name, condition,
 * description, target info, show-description flag and drawing layer, with a live preview. The
 * component is held only by id and looked up again in each handler; if it is gone, the dialog
 * closes. Activation reloads the user control from the component through Init, unless the control
 * has locked the dialog. Change notices from the control render a modified clone as the preview.
 * Apply writes into the live component between circuit Lock and Unlock with an undo snapshot, then
 * reloads; OK applies and closes, Cancel only closes.
 */
namespace EvviVan
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using GalriVia;
    using static GalriVia.ComponentLibrary;
    using GrafcetUserControl;

    public partial class GrafcetTransitionDialog : Form
    {
        /// <summary>
        /// The id is fixed at construction, and every handler resolves the component from it
        /// through circ._f3e2_. A component deleted while the dialog is open therefore yields null,
        /// and the dialog closes instead of editing a stale object.
        /// </summary>
        public long ComponentId { get { return _componentId; } }

        /// <summary>
        /// Set through LockDialog by the user control's LockHandler. While it is true, Activated
        /// and Apply skip Init, so the values in the control are not overwritten by a reload from
        /// the component.
        /// </summary>
        bool _locked;
        long _componentId;

        ApplicationWindow _parentWnd;
        GalriVia.FTCircuit circ;
        GalriVia.FTProject prj;

        /// <summary>
        /// Registers itself in the parent's OpenDialogs collection; FormClosed removes it again, so
        /// every path that closes the form also unregisters it.
        /// </summary>
        public GrafcetTransitionDialog(GalriVia.FTCircuit ref_circ, long id, ApplicationWindow parent_wnd)
        {
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            GalriVia.SharedResources.ReplaceHelpButton(this, _bHelp,
                new CancelEventHandler(OnHelpRequested));
            this._parentWnd = parent_wnd;
            circ = ref_circ;
            // The owning project is needed later by GetVariableTree.
            prj = this._parentWnd.FindOwningProject(circ);
            this._parentWnd.OpenDialogs.Add(this);
            _componentId = id;
        }

        void UpdatePreview(GalriVia.FTComponent c)
        {
            PictureBox box = this.pictureBox1;
            try
            {
                Bitmap bitmap = null;
                using (Graphics gr = box.CreateGraphics())
                {
                    // The preview works on a clone with the control's current values applied, so
                    // unsaved edits show without changing the circuit.
                    FTComponent copy = c.Clone(true, true, true);
                    ApplyControlValues(copy);
                    RectangleD comp_rect = copy.GraphProps._f2751_();
                    double zoom = 1.0;
                    if (comp_rect.Width * zoom > box.ClientSize.Width || comp_rect.Height * zoom > box.ClientSize.Height)
                        zoom = 1.5;
                    if (comp_rect.Width * zoom > box.ClientSize.Width || comp_rect.Height * zoom > box.ClientSize.Height)
                        zoom = 1.0;
                    // Fits the drawing to the box with a 1.2 margin. For example, a 600-wide
                    // component in a 300-wide client area gives zoom 300/600/1.2 ≈ 0.417. The
                    // height check then uses this reduced zoom and, if the drawing is still too
                    // tall, replaces it with the smaller height-based value, so the result fits
                    // both dimensions.
                    if (comp_rect.Width * zoom > box.ClientSize.Width)
                        zoom = (double)box.ClientSize.Width / comp_rect.Width / 1.2;
                    if (comp_rect.Height * zoom > box.ClientSize.Height)
                        zoom = (double)box.ClientSize.Height / comp_rect.Height / 1.2;
                    bitmap = copy.GetBitmap(gr, box.ClientSize.Width, box.ClientSize.Height, zoom);
                }
                // The new image is installed before the old one is disposed, so the box never
                // shows a disposed bitmap.
                Image box_image = box.Image;
                box.Image = bitmap;
                if (box_image != null)
                    box_image.Dispose();
            }
            catch
            {
                // Any rendering failure leaves an empty preview instead of letting the exception
                // escape the event handler.
                box.Image = null;
            }
        }
        /// <summary>
        /// Handler for the user control's PreviewUpdateRequired event, subscribed in Load.
        /// Exceptions are swallowed, so a failed lookup or preview does not interrupt editing.
        /// </summary>
        void OnPreviewUpdateRequired(object sender, EventArgs e)
        {
            try
            {
                FTComponent c = circ._f3e2_(ComponentId);
                if (c == null)
                {
                    Close();
                    return;
                }
                UpdatePreview(c);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Given to the user control as VariableTreeSource. The tree is built from the circuit, the
        /// owning project and a shared setting of the parent window.
        /// </summary>
        public Dictionary<string, string> GetVariableTree(bool verbose_output)
        {
            return circ._ff3c_(prj, this._parentWnd.SharedSettings._f111c_, verbose_output);
        }
        public List<string> GetVariableList(bool is_action)
        {
            string cidstr = null;
            return circ._fe79_(ComponentId, cidstr, is_action);
        }
        /// <summary>
        /// Given to the control as VariableListSource. It passes false for is_action, so the
        /// condition-side list is requested.
        /// </summary>
        public List<string> GetConditionVariables()
        {
            return GetVariableList(false);
        }
        
        public void Init()
        {
            FTComponent c = circ._f3e2_(ComponentId);
            if (c == null)
            {
                Close();
                return;
            }
            // Lock and Unlock bracket the load; Unlock runs after the try block, so it is
            // reached even when loading throws.
            circ.Lock();
            try
            {
                ComponentLibrary.ComponentClass compinfo = _parentWnd._f808_._f2dee_(c._f261a_.MoName);
                // A component without parameters gets the defaults of its component class, found
                // by MoName. The circuit is marked changed because Init itself altered the
                // component.
                if (c._f261a_.Parameter == null && compinfo != null)
                {
                    c._f261a_.Parameter = compinfo._f3919_();
                    circ.SetChangedFlag();
                }
                PopulateLayerList();
                // Each field of the control is filled from a named component parameter.
                // ApplyControlValues writes the same names back, so the keys must stay in step
                // between the two methods.
                _grafcetUserControl.ShowDescription = c._f261a_._f2a07_("show-cond-descr");
                _grafcetUserControl.TransitionName = c._f261a_.GetStringParameter("name");
                _grafcetUserControl.Description = c._f261a_.GetStringParameter("cond-descr");
                _grafcetUserControl._e7e_ = c._f261a_.GetStringParameter("condition");
                _grafcetUserControl.TargetInfo = c._f261a_.GetStringParameter("target-info");
                _grafcetUserControl.VariableTreeSource = new GetStringTreeDelegate(GetVariableTree);
                _grafcetUserControl.VariableListSource = new GetStringListDelegate(GetConditionVariables);
                _grafcetUserControl.LockHandler = new LockDialogDelegate(LockDialog);

                SharedResources.TranslateControls(this);
                // Maps the user control's own placeholder keys to this program's translated texts.
                // Several use differently named program keys; for example, "~Name" is translated
                // from "~GrafcetTransitionName".
                Dictionary<string, string> trans = new Dictionary<string, string>();
                trans.Add("~ButtonOK", SharedResources.TransProg("~ButtonOK"));
                trans.Add("~ButtonApply", SharedResources.TransProg("~ButtonApply"));
                trans.Add("~ButtonCancel", SharedResources.TransProg("~ButtonCancel"));
                trans.Add("~Name", SharedResources.TransProg("~GrafcetTransitionName"));
                trans.Add("~Condition", SharedResources.TransProg("~GrafcetTransitionCondition"));
                trans.Add("~ButtonBrowseVariable", SharedResources.TransProg("~TitleGrafcetVariable") + "...");
                trans.Add("~ShowDescription", SharedResources.TransProg("~OptionShowDescriptionInsteadOfFormula"));
                trans.Add("~Description", SharedResources.TransProg("~LabelDescription"));
                trans.Add("~LinkedLabel", SharedResources.TransProg("~GrafcetConnectionIDOrTargetInformation"));
                trans.Add("~GrafcetListWindow", SharedResources.TransProg("~TitleGrafcetVariables"));
                trans.Add("~Variable", SharedResources.TransProg("~TitleGrafcetVariable"));
                trans.Add("~StartDelay", SharedResources.TransProg("~LabelGrafcetTimeOnDelay"));
                trans.Add("~EndDelay", SharedResources.TransProg("~LabelGrafcetTimeOffDelay"));
                trans.Add("~TimeRestriction", SharedResources.TransProg("~TitleGrafcetTimeLimit"));
                trans.Add("~GrafcetTimeDependentConditionWindow", SharedResources.TransProg("~TitleGrafcetTimeDelay"));
                _grafcetUserControl.SetTranslations(trans);

                UpdatePreview(c);
            }
            catch
            {
            }
            circ.Unlock();
        }
        /// <summary>
        /// Passed to the user control as LockHandler.
        /// </summary>
        public void LockDialog(bool do_lock)
        {
            _locked = do_lock;
        }
        void DlgGrfEdgeDescr_Load(object sender, EventArgs e)
        {
            // From here on, every PreviewUpdateRequired event from the control re-renders the
            // preview through OnPreviewUpdateRequired.
            _grafcetUserControl.PreviewUpdateRequired += new EventHandler(this.OnPreviewUpdateRequired);
        }

        /// <summary>
        /// Used both for the preview clone and for the live component in Apply, and strings are
        /// trimmed before they are stored. Exceptions are swallowed, so parameters set before a
        /// failure stay set and the later ones are skipped.
        /// </summary>
        void ApplyControlValues(FTComponent comp)
        {
            try
            {
                comp._f261a_.SetParameter("name",
                    _grafcetUserControl.TransitionName.Trim());
                comp._f261a_.SetParameter("cond-descr",
                    _grafcetUserControl.Description.Trim());

                string tinfo = _grafcetUserControl.TargetInfo.Trim();
                comp._f261a_.SetParameter("target-info", tinfo);
                // A non-empty target info hides the outgoing connector GC_T_out; an empty one
                // shows it again.
                FTConnector cout = comp._f2ae4_("GC_T_out");
                if (cout != null)
                {
                    cout.GraphProps.visible = string.IsNullOrEmpty(tinfo);
                    if (cout.connection != null)
                        cout._f2b28_();
                }

                comp._f261a_.SetParameter("condition",
                    _grafcetUserControl._e7e_.Trim());
                comp._f261a_.SetParameter("show-cond-descr", _grafcetUserControl.ShowDescription);
            }
            catch
            {
            }
        }
        void DialogGraphicEdgeDescription_FormClosed(object sender, FormClosedEventArgs e)
        {
            this._parentWnd.OpenDialogs.Remove(this);
        }
        private void PopulateLayerList()
        {
            FTComponent gl = circ._f3e2_(_componentId);
            if (gl == null)
            {
                Close();
                return;
            }
            this._comboBoxLayerSelection.SuspendLayout();
            this._comboBoxLayerSelection.Items.Clear();
            // The items are layers 1 to 255, so an item's index equals its layer number minus one.
            // A missing layer entry is created in the circuit so that every item has a layer
            // object.
            for (int i = 1; i < 256; i++)
            {
                if (circ.Layers[i] == null)
                    circ.Layers[i] = new GalriVia.FTCircuit.DrawingLayer();
                string s = circ.Layers[i].description == null
                    ? "" : circ.Layers[i].description;
                this._comboBoxLayerSelection.Items.Add(i.ToString() + " " + s);
            }
            // Layers outside 0 to 255 fall back to 1. Layer 0 passes the check and gives
            // SelectedIndex -1, which leaves nothing selected; Apply then writes back -1 + 1 = 0.
            int layer = gl.GraphProps.layer;
            if (layer < 0 || layer > 255)
                layer = 1;
            this._comboBoxLayerSelection.SelectedIndex = layer - 1;
            this._comboBoxLayerSelection.ResumeLayout();
        }
        private void DialogGraphicEdgeDescription_Activated(object sender, EventArgs e)
        {
            try
            {
                FTComponent gl = circ._f3e2_(ComponentId);
                if (gl == null)
                {
                    Close();
                    return;
                }

                // Each activation reloads the controls from the stored component unless the
                // control has locked the dialog.
                if (!_locked)
                    Init();

                circ._f3fb_();

                // Only a visible component is selected; all views of the circuit are then redrawn.
                if (gl.GraphProps.visible)
                    gl.SelectObject();
                _parentWnd.InvalidateAllViews(circ, true);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Applies the values, returns focus to the parent window and closes; FormClosed then
        /// removes the dialog from OpenDialogs.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            ButtonApply_Click(sender, e);
            _parentWnd.Activate();
            Close();
        }
        /// <summary>
        /// Closes without writing anything; changes already stored with Apply stay in the circuit.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            _parentWnd.Activate();
            Close();
        }
        private void ButtonApply_Click(object sender, EventArgs e)
        {
            FTComponent gl = circ._f3e2_(_componentId);
            if (gl == null)
            {
                Close();
                return;
            }
            circ.Lock();
            circ.SetChangedFlag();
            // The snapshot is taken before any value of the component is modified.
            circ.TakeUndoSnapshot();
            gl.changed = true;
            // Reverses PopulateLayerList's mapping, so item index 2 becomes layer 3.
            int layer = this._comboBoxLayerSelection.SelectedIndex + 1;
            gl.GraphProps.layer = layer;
            ApplyControlValues(gl);
            try
            {
                FTConnector cout = gl._f2ae4_("GC_T_out");
                if (cout != null)
                {
                    cout.GraphProps.visible = string.IsNullOrEmpty(gl._f261a_.GetStringParameter("target-info"));
                    // When the connector is now hidden but still connected, the link is cut on the
                    // side that owns the line: if cout has no line, its partner is used instead.
                    // Both partners' connection references and the line are then cleared.
                    if (!cout.GraphProps.visible && cout.connection != null)
                    {
                        FTConnector cmp = cout;
                        if (cmp.connection != null && cmp.line == null)
                            cmp = cmp.connection;
                        if (cmp.line != null)
                        {
                            if (cmp.connection != null)
                                cmp.connection.connection = null;
                            cmp.connection = null;
                            cmp.line = null;
                        }
                    }
                }
            }
            catch
            {
            }
            // AddUndoStep records the edit under the properties action name; Unlock closes the
            // bracket opened by Lock at the start of the method.
            circ.AddUndoStep("~ActionEditProperties", true);
            circ.Unlock();
            circ._f208a_();
            // Reloads the controls and the preview from the values just stored, unless the dialog
            // is locked.
            if (!_locked)
                Init();
        }
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help topic opens only while the component still exists; otherwise the dialog
            // closes.
            FTComponent gl = circ._f3e2_(_componentId);
            if (gl == null)
            {
                Close();
                return;
            }
            SharedResources.OpenHelp(this, "dialog-grafcet-props-transition");
        }

        void OnHelpRequested(object sender, CancelEventArgs e)
        {
            // Cancelling the event suppresses the default help handling and sends the request down
            // the same path as the help button.
            e.Cancel = true;
            this.buttonHelp_Click(sender, new System.EventArgs());
        }
    }
}
