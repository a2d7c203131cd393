/*
 * A properties window for one GRAFCET step, kept as componentId and looked up again through
 * circ._f3e2_ on each action; a null result closes the dialog. UpdateControls loads the step's
 * parameters into grafcetStepControl and the layer combo. ApplyStepSettings writes the control
 * state back as the name, enclosedSubs and flags parameters and sets layer visibility, and
 * UpdatePreview renders a clone with those settings. Controls are refreshed each time the dialog
 * is activated, unless the step control has locked the dialog. The dialog adds itself to the
 * parent's OpenDialogs list and removes itself when closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using GrafcetUserControl;

namespace EvviVan
{
    public partial class GrafcetStepDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set through LockDialog by grafcetStepControl. While true, Activated and Apply skip
        /// UpdateControls, so the control's current values are not reloaded from the component.
        /// </summary>
        private bool locked;
        private long componentId;
        private ApplicationWindow parentWnd;
        private FTCircuit circ;
        private System.ComponentModel.IContainer components;
        private GrafcetStepControl grafcetStepControl;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Button ButtonApply;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.ComboBox comboLayer;
        private System.Windows.Forms.Label label3;

        public long ComponentId
        {
            get { return componentId; }
        }

        /// <summary>
        /// Reads nothing from the component; the controls are first filled by UpdateControls when
        /// the form is activated. The OpenDialogs registration is undone only in
        /// GrafcetStepDialog_FormClosed.
        /// </summary>
        public GrafcetStepDialog(FTCircuit ref_circ, long id, ApplicationWindow parent_wnd)
        {
            InitializeComponent();

            SharedResources.TranslateControls(this);
            // replace the default help button implementation with one that opens different help by specific context in index file
            SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(HelpButton_Clicking));

            this.parentWnd = parent_wnd;
            this.circ = ref_circ;
            this.parentWnd.OpenDialogs.Add(this);
            this.componentId = id;
        }

        /// <summary>
        /// Renders a clone, so the circuit is untouched while the user edits. Zoom starts at 2 and
        /// drops to 1.5, then 1, while the bounds don't fit. If they still don't fit, width and
        /// then height are scaled to the box with a 1.2 margin. Example: bounds of 200x40 in a
        /// 340x106 client fail at 2 (400 &gt; 340) and fit at 1.5. Bounds of 400x50 still fail at
        /// 1, so zf becomes 340/400/1.2 ≈ 0.71.
        /// </summary>
        private void UpdatePreview(FTComponent c)
        {
            System.Windows.Forms.PictureBox pictureBox = pictureBox1;
            try
            {
                System.Drawing.Bitmap image = null;
                using (System.Drawing.Graphics graphics = pictureBox.CreateGraphics())
                {
                    FTComponent preview = c.Clone(true, true, true);
                    ApplyStepSettings(preview);
                    GalriVia.RectangleD rect = preview.GraphProps._f2751_();
                    double zf = 2;
                    if (rect.Width * zf > pictureBox.ClientSize.Width || rect.Height * zf > pictureBox.ClientSize.Height) zf = 1.5;
                    if (rect.Width * zf > pictureBox.ClientSize.Width || rect.Height * zf > pictureBox.ClientSize.Height) zf = 1;
                    if (rect.Width * zf > pictureBox.ClientSize.Width) zf = pictureBox.ClientSize.Width / rect.Width / 1.2;
                    if (rect.Height * zf > pictureBox.ClientSize.Height) zf = pictureBox.ClientSize.Height / rect.Height / 1.2;
                    image = preview.GetBitmap(graphics, pictureBox.ClientSize.Width, pictureBox.ClientSize.Height, zf);
                }
                // The new image is assigned before the old one is disposed, so the picture box
                // never holds a disposed image.
                System.Drawing.Image old = pictureBox.Image;
                pictureBox.Image = image;
                if (old != null)
                    old.Dispose();
            }
            catch
            {
                // Any failure while cloning or rendering leaves an empty preview instead of an
                // error.
                pictureBox.Image = null;
            }
        }

        /// <summary>
        /// Subscribed in GrafcetStepDialog_Load. Errors are swallowed so that a change in the step
        /// control never throws out of its event.
        /// </summary>
        private void OnPreviewUpdateRequired(object sender, System.EventArgs e)
        {
            try
            {
                FTComponent c = circ._f3e2_(ComponentId);
                if (c == null) { Close(); return; }
                UpdatePreview(c);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The component is fetched before circ.Lock, so the early Close path needs no Unlock. The
        /// catch swallows everything, so Unlock is always reached once Lock has run.
        /// </summary>
        public void UpdateControls()
        {
            FTComponent c = circ._f3e2_(ComponentId);
            if (c == null) { Close(); return; }
            circ.Lock();
            try
            {
                GalriVia.ComponentLibrary.ComponentClass s = parentWnd._f808_._f2dee_(c._f261a_.MoName);
                // A component without parameters gets them from the library class found by its
                // MoName. The circuit is flagged as changed because this alters the stored
                // component.
                if (c._f261a_.Parameter == null && s != null)
                {
                    c._f261a_.Parameter = s._f3919_();
                    circ.SetChangedFlag();
                }
                PopulateLayerList();
                // A missing flags parameter counts as empty, which maps to SimpleStep with no
                // activation link.
                string flags = c._f261a_.GetStringParameter("flags");
                if (flags == null) flags = "";
                grafcetStepControl.PartGrafcetNamesSource = new GetStringListDelegate(circ._fe75_);
                grafcetStepControl.LockHandler = new LockDialogDelegate(LockDialog);

                SharedResources.TranslateControls(this);
                // Keys are the step control's placeholder texts, each mapped to this program's
                // translation. ~PartGrafcet reuses the partial grafcet text with an ellipsis.
                Dictionary<string, string> trans = new Dictionary<string,string>();
                trans.Add("~ButtonOK", SharedResources.TransProg("~ButtonOK"));
                trans.Add("~ButtonApply", SharedResources.TransProg("~ButtonApply"));
                trans.Add("~ButtonCancel", SharedResources.TransProg("~ButtonCancel"));
                trans.Add("~Name", SharedResources.TransProg("~GrafcetStepName"));
                trans.Add("~Type", SharedResources.TransProg("~GrafcetStepType"));
                trans.Add("~GrafcetListWindow", SharedResources.TransProg("~GrafcetPartialGrafcet"));
                trans.Add("~SimpleStep", SharedResources.TransProg("~GrafcetStepSimpleStep"));
                trans.Add("~InitialStep", SharedResources.TransProg("~GrafcetStepInitialStep"));
                trans.Add("~MacroStep", SharedResources.TransProg("~GrafcetStepMacroStep"));
                trans.Add("~MacroEntryStep", SharedResources.TransProg("~GrafcetStepMacroInput"));
                trans.Add("~MacroExitStep", SharedResources.TransProg("~GrafcetStepMacroOutput"));
                trans.Add("~EnclosingStep", SharedResources.TransProg("~GrafcetStepEnclosingStep"));
                trans.Add("~InitialEnclosingStep", SharedResources.TransProg("~GrafcetStepInitialEnclosingStep"));
                trans.Add("~IncludedPartGrafcets", SharedResources.TransProg("~GrafcetEnclosedPartialGrafcets"));
                trans.Add("~ActivationLink", SharedResources.TransProg("~GrafcetStepActivationLink"));
                trans.Add("~PartGrafcet", SharedResources.TransProg("~GrafcetPartialGrafcet") + "...");
                grafcetStepControl.SetTranslations(trans);
                // Flags are matched as substrings, so the order matters: the combined
                // initial-and-enclosing case is tested before either one alone. "initial enclosing
                // alink" gives IESTep, "macro alink" gives MacroStep, and "alink" alone falls
                // through to SimpleStep.
                if (flags.Contains("initial") && flags.Contains("enclosing"))
                    grafcetStepControl.StepType = Steps.IESTep;
                else if (flags.Contains("initial"))
                    grafcetStepControl.StepType = Steps.InitialStep;
                else if (flags.Contains("enclosing"))
                    grafcetStepControl.StepType = Steps.EnclosingStep;
                else if (flags.Contains("macro"))
                    grafcetStepControl.StepType = Steps.MacroStep;
                else if (flags.Contains("mentry"))
                    grafcetStepControl.StepType = Steps.MacroEntryStep;
                else if (flags.Contains("mexit"))
                    grafcetStepControl.StepType = Steps.MacroExitStep;
                else
                    grafcetStepControl.StepType = Steps.SimpleStep;

                grafcetStepControl.ActivationLink = flags.Contains("alink");
                grafcetStepControl.StepName = c._f261a_.GetStringParameter("name");
                grafcetStepControl.PartGrafcet = c._f261a_.GetStringParameter("enclosedSubs");
                UpdatePreview(c);
            }
            catch { } 
            circ.Unlock();
        }


        public void LockDialog(bool do_lock)
        {
            locked = do_lock;
        }

        private void GrafcetStepDialog_Load(object sender, EventArgs e)
        {
            grafcetStepControl.PreviewUpdateRequired += OnPreviewUpdateRequired;
        }

        /// <summary>
        /// The inverse of the flag parsing in UpdateControls. The step type picks the base word,
        /// empty for SimpleStep, and " alink" is appended when ActivationLink is set. Trim removes
        /// the leading space, so SimpleStep with a link stores "alink". Apply calls this on the
        /// live component, and UpdatePreview calls it on a clone.
        /// </summary>
        private void ApplyStepSettings(FTComponent comp)
        {
            try
            {
                string flags = "";
                switch (grafcetStepControl.StepType)
                {
                    case Steps.IESTep:
                        flags = "initial enclosing";
                        break;
                    case Steps.EnclosingStep:
                        flags = "enclosing";
                        break;
                    case Steps.InitialStep:
                        flags = "initial";
                        break;
                    case Steps.MacroStep:
                        flags = "macro";
                        break;
                    case Steps.MacroEntryStep:
                        flags = "mentry";
                        break;
                    case Steps.MacroExitStep:
                        flags = "mexit";
                        break;
                }
                comp._f261a_.SetParameter("name", grafcetStepControl.StepName.Trim());
                comp._f261a_.SetParameter("enclosedSubs", grafcetStepControl.PartGrafcet.Trim());
                if (grafcetStepControl.ActivationLink)
                    flags += " alink";
                comp._f261a_.SetParameter("flags", flags.Trim());
                // Layers whose lowercase name contains "initial" keep their visibility. Every
                // other layer is shown if its name contains "Static" (case-sensitive) or if its
                // lowercase name occurs in flags. A layer named "Macro" is shown for "macro alink"
                // and hidden for "initial".
                foreach (FTComponent.ComponentGraphics.GraphicsLayer g in comp.GraphProps.Layers)
                    if (!g.name.ToLower().Contains("initial"))
                        g.visible = g.name.Contains("Static") || flags.Contains(g.name.ToLower());
            }
            catch { }
        }

        private void GrafcetStepDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            parentWnd.OpenDialogs.Remove(this);
        }

        /// <summary>
        /// Lists layers 1 to 255, so combo index = layer - 1, and layer 0 is not offered. Missing
        /// layer slots are created along the way so each entry has a description. A stored layer
        /// below 0 or above 255 selects layer 1.
        /// </summary>
        private void PopulateLayerList()
        {
            FTComponent c = circ._f3e2_(componentId);
            if (c == null) { Close(); return; }
            comboLayer.SuspendLayout();
            comboLayer.Items.Clear();
            for (int n = 1; n < 256; n++)
            {
                if (circ.Layers[n] == null) circ.Layers[n] = new FTCircuit.DrawingLayer();
                string s = circ.Layers[n].description != null ? circ.Layers[n].description : "";
                comboLayer.Items.Add(n.ToString() + " " + s);
            }
            int l = c.GraphProps.layer;
            if (l < 0 || l > 255) l = 1;
            comboLayer.SelectedIndex = l - 1;          
            comboLayer.ResumeLayout();
        }

        /// <summary>
        /// Runs each time the dialog gains focus, so changes made to the component elsewhere appear
        /// here unless the dialog is locked. It then selects the component if it is visible and
        /// repaints all views.
        /// </summary>
        private void GrafcetStepDialog_Activated(object sender, System.EventArgs e)
        {
            try
            {
                FTComponent c = circ._f3e2_(ComponentId);
                if (c == null) { Close(); return; }
                if (!locked) UpdateControls();
                circ._f3fb_();
                if (c.GraphProps.visible) c.SelectObject();
                parentWnd.InvalidateAllViews(circ, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies first, then returns focus to the main window before closing.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            buttonApply_Click(sender, e);
            parentWnd.Activate();
            Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            parentWnd.Activate();
            Close();
        }

        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            FTComponent c = circ._f3e2_(componentId);
            if (c == null) { Close(); return; }
            // The undo snapshot comes after locking and before any change, and AddUndoStep follows
            // ApplyStepSettings, so one undo entry spans the layer and parameter changes. Combo
            // index 0 becomes layer 1, matching PopulateLayerList.
            circ.Lock();
            circ.SetChangedFlag();
            circ.TakeUndoSnapshot();
            c.changed = true;
            int l = comboLayer.SelectedIndex + 1;
            c.GraphProps.layer = l;
            ApplyStepSettings(c);
            circ.AddUndoStep("~ActionEditProperties", true);
            circ.Unlock();
            circ._f208a_();
            if (!locked) UpdateControls();
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            FTComponent c = circ._f3e2_(componentId);
            if (c == null) { Close(); return; }
            SharedResources.OpenHelp(this, "dialog-grafcet-props-step");
        }

        /// <summary>
        /// Cancels the default help behaviour installed by ReplaceHelpButton and routes to the same
        /// handler as the Help button.
        /// </summary>
        private void HelpButton_Clicking(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            buttonHelp = new Button();
            ButtonApply = new Button();
            ButtonCancel = new Button();
            ButtonOK = new Button();
            comboLayer = new ComboBox();
            label3 = new Label();
            pictureBox1 = new PictureBox();
            grafcetStepControl = new GrafcetStepControl();
            ((ISupportInitialize)pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonHelp.Location = new Point(284, 365);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new Size(75, 23);
            buttonHelp.TabIndex = 6;
            buttonHelp.Text = "~ButtonHelp";
            buttonHelp.UseVisualStyleBackColor = true;
            buttonHelp.Click += new EventHandler(buttonHelp_Click);
            // 
            // ButtonApply
            // 
            ButtonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonApply.DialogResult = DialogResult.Cancel;
            ButtonApply.Location = new Point(188, 365);
            ButtonApply.Name = "ButtonApply";
            ButtonApply.Size = new Size(90, 23);
            ButtonApply.TabIndex = 5;
            ButtonApply.Text = "~ButtonApply";
            ButtonApply.UseVisualStyleBackColor = true;
            ButtonApply.Click += new EventHandler(buttonApply_Click);
            // 
            // ButtonCancel
            // 
            ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Location = new Point(107, 365);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Size = new Size(75, 23);
            ButtonCancel.TabIndex = 4;
            ButtonCancel.Text = "~ButtonCancel";
            ButtonCancel.UseVisualStyleBackColor = true;
            ButtonCancel.Click += new EventHandler(buttonCancel_Click);
            // 
            // ButtonOK
            // 
            ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonOK.DialogResult = DialogResult.OK;
            ButtonOK.Location = new Point(26, 365);
            ButtonOK.Name = "ButtonOK";
            ButtonOK.Size = new Size(75, 23);
            ButtonOK.TabIndex = 3;
            ButtonOK.Text = "~ButtonOK";
            ButtonOK.UseVisualStyleBackColor = true;
            ButtonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // comboLayer
            // 
            comboLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            comboLayer.FormattingEnabled = true;
            comboLayer.Location = new Point(110, 134);
            comboLayer.Name = "comboLayer";
            comboLayer.Size = new Size(249, 21);
            comboLayer.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(13, 137);
            label3.Name = "label3";
            label3.Size = new Size(66, 13);
            label3.TabIndex = 1;
            label3.Text = "~LabelLayer";
            // 
            // pictureBox1
            // 
            pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            pictureBox1.Location = new Point(12, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(346, 110);
            pictureBox1.TabIndex = 14;
            pictureBox1.TabStop = false;
            // 
            // grafcetStepControl
            // 
            grafcetStepControl.ActivationLink = false;
            grafcetStepControl.StepTypeEnabled = true;
            grafcetStepControl.Location = new Point(9, 159);
            grafcetStepControl.Name = "grafcetStepControl";
            grafcetStepControl.PartGrafcet = "";
            grafcetStepControl.Size = new Size(350, 204);
            grafcetStepControl.StepType = Steps.SimpleStep;
            grafcetStepControl.StepName = "";
            grafcetStepControl.TabIndex = 0;
            // 
            // GrafcetStepDialog
            // 
            this.AcceptButton = ButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = ButtonCancel;
            this.ClientSize = new Size(371, 400);
            this.Controls.Add(comboLayer);
            this.Controls.Add(label3);
            this.Controls.Add(buttonHelp);
            this.Controls.Add(ButtonApply);
            this.Controls.Add(ButtonCancel);
            this.Controls.Add(ButtonOK);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(grafcetStepControl);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GrafcetStepDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "~GrafcetStep";
            this.Load += new EventHandler(GrafcetStepDialog_Load);
            this.Activated += new EventHandler(GrafcetStepDialog_Activated);
            this.FormClosed += new FormClosedEventHandler(GrafcetStepDialog_FormClosed);
            ((ISupportInitialize)pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
