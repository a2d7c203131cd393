/*
 * Edits one circuit component, located by its id, as a grafcet action in a Windows Forms dialog.
 * UpdateControls copies the component's stored parameters into the embedded action control, the
 * layer list and the monitoring fields. ApplySettings writes them back, either onto a clone for
 * the preview bitmap or onto the live component when Apply or OK is pressed. The live write
 * happens inside a circuit lock, between an undo snapshot and an undo step. The dialog adds itself
 * to the main window's OpenDialogs when built and removes itself when closed. Most handlers look
 * the component up again and close the dialog if it no longer exists.
 */
using GalriVia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace EvviVan
{
	public partial class GrafcetPropActionDialog : Form
	{
		/// <summary>
		/// Read-only view of the id passed to the constructor; GetStepList passes it to the
		/// circuit.
		/// </summary>
		public long id { get { return component_id; } }

		/// <summary>
		/// When true, Dialog_Activated and ButtonApply_Click skip UpdateControls, so stored values
		/// do not overwrite what is being edited; it changes only through LockDialog, which the
		/// action control calls.
		/// </summary>
		private bool dialog_locked;
		private long component_id;
		/// <summary>
		/// Owner window, used for the open-dialog registry, shared settings, the component library
		/// and view invalidation.
		/// </summary>
		private ApplicationWindow main_wnd;
		private GalriVia.FTCircuit circ;
		private GalriVia.FTProject prj;

		private IContainer components;
		private ComboBox comboBoxLayer;
		private Label label3;
		public Button ButtonHelp;
		public Button ButtonApply;
		public Button ButtonCancel;
		public Button ButtonOK;
		private PictureBox pictureBox1;
		private GrafcetUserControl.GrafcetActionControl grafcetActionControl;
		private GroupBox groupBoxMonitoring;
		private Label label2;
		private TextBox textBoxToleranceTime;
		private Label label1;
		private TextBox textBoxMonitoringCondition;
		private Button buttonTemplates;

		/// <summary>
		/// Translates and wires the form, resolves the owning project for later variable queries,
		/// and registers the dialog; the registration is undone in Dialog_FormClosed.
		/// </summary>
		public GrafcetPropActionDialog(GalriVia.FTCircuit ref_circ, long id, ApplicationWindow parent_wnd)
		{
			InitializeComponent();

			GalriVia.SharedResources.TranslateControls(this);
			GalriVia.SharedResources.ReplaceHelpButton(this, ButtonHelp, new CancelEventHandler(OnHelpButtonClicked));

			main_wnd = parent_wnd;
			circ = ref_circ;
			prj = main_wnd.FindOwningProject(circ);

			main_wnd.OpenDialogs.Add(this);

			component_id = id;

			buttonTemplates.Visible = false;
			}

		/// <summary>
		/// Draws the preview from a deep clone that has the unsaved dialog settings applied, so the
		/// live component is left as it is. Zoom tries 2.0, then 1.5, then 1.0, and shrinks to fit
		/// with a 1.2 margin if needed. Example with a 320x124 client area: a 200x80 box is too
		/// wide at 2.0 (400) but fits at 1.5 (300x120). A 400x50 box is still too wide at 1.0, so z
		/// = 320/400/1.2 ≈ 0.67.
		/// </summary>
		private void UpdatePreview(GalriVia.FTComponent c)
		{
			PictureBox box = pictureBox1;

			try
				{
				Bitmap bmp = null;

				using (Graphics g = box.CreateGraphics())
					{
					GalriVia.FTComponent clone = c.Clone(true, true, true);

					ApplySettings(clone);

					RectangleD bbox = clone.GraphProps._f2751_();
					// Adds vertical room before fitting so the drawing is not clipped at the top
					// and bottom edges.
					bbox.Inflate(0, 20);

					double z = 2.0;
					if (bbox.Width * z > box.ClientSize.Width || bbox.Height * z > box.ClientSize.Height) z = 1.5;
					if (bbox.Width * z > box.ClientSize.Width || bbox.Height * z > box.ClientSize.Height) z = 1.0;

					// The height check below uses the z that may already have been reduced for
					// width, so both limits apply.
					if (bbox.Width * z > box.ClientSize.Width) z = box.ClientSize.Width / bbox.Width / 1.2;
					if (bbox.Height * z > box.ClientSize.Height) z = box.ClientSize.Height / bbox.Height / 1.2;

					bmp = clone.GetBitmap(g, box.ClientSize.Width, box.ClientSize.Height, z);
					}

				// The new bitmap is assigned before the old one is disposed, so the box never
				// holds a disposed image.
				Image old_image = box.Image;

				box.Image = bmp;

				if (old_image != null) old_image.Dispose();
				}
			catch
				{
				// Any rendering failure leaves the preview blank instead of raising.
				box.Image = null;
				}
			}

		/// <summary>
		/// Provider delegate for the action control; it queries the circuit with the owning project
		/// and a shared-settings value.
		/// </summary>
		public Dictionary<string, string> GetVariableTree(bool verbose_output)
			{
			return circ._ff3c_(prj, main_wnd.SharedSettings._f111c_, verbose_output);
			}

		public List<string> GetVariableList()
			{
			return circ._fe74_(prj, main_wnd.SharedSettings._f111c_, false);
			}

		/// <summary>
		/// For actions, the substructure is the Grafcet text currently in the control, not the
		/// stored one, so the step list follows unsaved edits.
		/// </summary>
		public List<string> GetStepList(bool is_action)
			{
			string substructure = is_action ? grafcetActionControl.Grafcet : null;

			return circ._fe79_(id, substructure, is_action);
			}

		public List<string> GetActionStepList()
			{
			return GetStepList(true);
			}

		/// <summary>
		/// Raised by the action control after each edit (subscribed in Dialog_Load); it re-renders
		/// the preview and closes the dialog if the component was deleted.
		/// </summary>
		private void Pulse(object sender, EventArgs e)
			{
			try
				{
				FTComponent comp = circ._f3e2_(id);

				if (comp == null)
					{
					Close();
					return;
					}

				UpdatePreview(comp);
				}
			catch
				{
				}
			}

		/// <summary>
		/// Loads every field from the component. The circuit is unlocked after the empty catch, so
		/// the lock is released even if a step throws.
		/// </summary>
		public void UpdateControls()
			{
			FTComponent comp = circ._f3e2_(id);

			if (comp == null)
				{
				Close();
				return;
				}

			circ.Lock();

			try
				{
				GalriVia.ComponentLibrary.ComponentClass mo = main_wnd._f808_._f2dee_(comp._f261a_.MoName);

				// A component with no parameter set gets its class defaults, and the circuit is
				// marked changed because the stored data was modified.
				if (comp._f261a_.Parameter == null && mo != null)
					{
					comp._f261a_.Parameter = mo._f3919_();

					circ.SetChangedFlag();
					}

				PopulateLayerList();

				int action_type = 0;

				comp._f261a_._f2a09_("actionType", out action_type);

				// Codes 0–6 map to the seven action kinds, and ApplySettings uses the inverse
				// mapping. Any other code leaves ActionType as it was, which is ON_STATE from the
				// designer on first load.
				if (action_type == 0) grafcetActionControl.ActionType = GrafcetUserControl.Actions.SIMPLE_ACTION;
				else if (action_type == 1) grafcetActionControl.ActionType = GrafcetUserControl.Actions.CONDITIONAL_ACTION;
				else if (action_type == 2) grafcetActionControl.ActionType = GrafcetUserControl.Actions.ON_ACTIVATION;
				else if (action_type == 3) grafcetActionControl.ActionType = GrafcetUserControl.Actions.ON_DEACTIVATION;
				else if (action_type == 4) grafcetActionControl.ActionType = GrafcetUserControl.Actions.ON_STATE;
				else if (action_type == 5) grafcetActionControl.ActionType = GrafcetUserControl.Actions.ON_EVENT;
				else if (action_type == 6) grafcetActionControl.ActionType = GrafcetUserControl.Actions.FORCED_CONTROL_ORDER;

				grafcetActionControl.Condition = comp._f261a_.GetStringParameter("condition");
				grafcetActionControl.ConditionDescription = comp._f261a_.GetStringParameter("cond-descr");

				grafcetActionControl.Allocation = comp._f261a_.GetStringParameter("allocation");
				grafcetActionControl.AllocationDescription = comp._f261a_.GetStringParameter("alloc-descr");

				grafcetActionControl.Variable = comp._f261a_.GetStringParameter("var");

				// Delegates are reassigned on every refresh; the control calls them on demand to
				// list grafcets, variables and steps, and to lock the dialog.
				grafcetActionControl.GrafcetListProvider = circ._fe75_;
				grafcetActionControl.VariableTreeProvider = GetVariableTree;
				grafcetActionControl.VariableListProvider = GetVariableList;
				grafcetActionControl.LockDialogHandler = LockDialog;
				grafcetActionControl.StepListProvider = GetActionStepList;

				grafcetActionControl.ShowConditionDescription = comp._f261a_._f2a07_("show-cond-descr");
				grafcetActionControl.ShowAllocationDescription = comp._f261a_._f2a07_("show-alloc-descr");

				grafcetActionControl.Grafcet = comp._f261a_.GetStringParameter("sub-grafcet");
				grafcetActionControl.Steps = comp._f261a_.GetStringParameter("steps");

				// Must follow the Grafcet assignment above, because GetActionStepList reads the
				// control's Grafcet text.
				grafcetActionControl.StepsAvailable = GetActionStepList().Count > 0;

				textBoxMonitoringCondition.Text = comp._f261a_.GetStringParameter("monitoringCondition");

				double tolerance;

				// The tolerance box is updated only when the stored value can be read; otherwise
				// it keeps its previous text.
				if (comp._f261a_._f2a08_("toleranceTime", out tolerance))
					textBoxToleranceTime.Text = tolerance.ToString(SharedResources._f3a_);

				// Monitoring is shown for codes 0, 1, 2 and 5, the same set for which
				// ApplySettings stores monitoring values.
				switch (action_type)
					{
					case 0:
					case 1:
					case 2:
					case 5:
						groupBoxMonitoring.Visible = true;

						break;
					default:
						groupBoxMonitoring.Visible = false;

						break;
					}

				SharedResources.TranslateControls(this);

				buttonTemplates.Text = SharedResources.TransProg("~TitleGrafcetConditionTemplates") + "...";

				// Maps the control's own placeholder keys to translated program strings; the
				// control applies them in Translate.
				Dictionary<string, string> dict = new Dictionary<string, string>();

				dict.Add("~ButtonOK", SharedResources.TransProg("~ButtonOK"));
				dict.Add("~ButtonApply", SharedResources.TransProg("~ButtonApply"));
				dict.Add("~ButtonCancel", SharedResources.TransProg("~ButtonCancel"));

				dict.Add("~Action", SharedResources.TransProg("~GrafcetAction"));
				dict.Add("~Type", SharedResources.TransProg("~GrafcetActionType"));
				dict.Add("~SimpleAction", SharedResources.TransProg("~GrafcetActionSimpleAction"));
				dict.Add("~ConditionalAction", SharedResources.TransProg("~GrafcetActionConditionalAction"));
				dict.Add("~AtClearing", SharedResources.TransProg("~GrafcetActionAtClearing"));
				dict.Add("~ActivationAction", SharedResources.TransProg("~GrafcetActionOnActivation"));
				dict.Add("~DeactivationAction", SharedResources.TransProg("~GrafcetActionOnDeactivation"));
				dict.Add("~EventAction", SharedResources.TransProg("~GrafcetActionOnEvent"));
				dict.Add("~ForcedControlOrder", SharedResources.TransProg("~GrafcetActionCompulsoryCommand"));
				dict.Add("~ConditionOrEvent", SharedResources.TransProg("~GrafcetActionConditionOrEvent"));
				dict.Add("~ShowDescription", SharedResources.TransProg("~OptionShowDescriptionInsteadOfFormula"));
				dict.Add("~Description", SharedResources.TransProg("~LabelDescription"));
				dict.Add("~ButtonBrowseVariable", SharedResources.TransProg("~TitleGrafcetVariable") + "...");
				dict.Add("~GrafcetListWindow", SharedResources.TransProg("~TitleGrafcetVariables"));
				dict.Add("~VariableOrOutput", SharedResources.TransProg("~GrafcetActionVariableOrOutput"));
				dict.Add("~Order", SharedResources.TransProg("~GrafcetActionOrder"));
				dict.Add("~Steps", SharedResources.TransProg("~GrafcetSteps"));
				dict.Add("~BrowseSteps", SharedResources.TransProg("~GrafcetSteps") + "...");
				dict.Add("~Allocation", SharedResources.TransProg("~GrafcetActionAllocation"));
				dict.Add("~Variable", SharedResources.TransProg("~TitleGrafcetVariable"));
				dict.Add("~StartDelay", SharedResources.TransProg("~LabelGrafcetTimeOnDelay"));
				dict.Add("~EndDelay", SharedResources.TransProg("~LabelGrafcetTimeOffDelay"));
				dict.Add("~TimeRestriction", SharedResources.TransProg("~TitleGrafcetTimeLimit"));
				dict.Add("~GrafcetTimeDependentConditionWindow", SharedResources.TransProg("~TitleGrafcetTimeDelay"));

				grafcetActionControl.Translate(dict);
				}
			catch
				{
				}

			circ.Unlock();
			}

		public void LockDialog(bool do_lock)
			{
			dialog_locked = do_lock;
			}

		/// <summary>
		/// The preview handler is attached on load, so Pulse does not run during construction.
		/// </summary>
		private void Dialog_Load(object sender, EventArgs e)
			{
			grafcetActionControl.PreviewUpdateRequired += Pulse;
			}

		/// <summary>
		/// Writes the dialog state into the given component, which is either a clone (preview) or
		/// the live one (Apply). Tolerance is stored only if the text parses as a float in the
		/// shared culture, so "abc" keeps the previous stored value.
		/// </summary>
		private void ApplySettings(GalriVia.FTComponent comp)
			{
			try
				{
				int action_type = 0;

				switch (grafcetActionControl.ActionType)
					{
					case GrafcetUserControl.Actions.SIMPLE_ACTION: action_type = 0; break;
					case GrafcetUserControl.Actions.CONDITIONAL_ACTION: action_type = 1; break;
					case GrafcetUserControl.Actions.ON_ACTIVATION: action_type = 2; break;
					case GrafcetUserControl.Actions.ON_DEACTIVATION: action_type = 3; break;
					case GrafcetUserControl.Actions.ON_STATE: action_type = 4; break;
					case GrafcetUserControl.Actions.ON_EVENT: action_type = 5; break;
					case GrafcetUserControl.Actions.FORCED_CONTROL_ORDER: action_type = 6; break;
					}

				switch (action_type)
					{
					case 0:
					case 1:
					case 2:
					case 5:
						comp._f261a_.SetParameter("monitoringCondition", textBoxMonitoringCondition.Text.Trim());

						double toleranceTime;

						if (Double.TryParse(textBoxToleranceTime.Text.Trim(), NumberStyles.Float, SharedResources._f3a_, out toleranceTime))
							comp._f261a_.SetParameter("toleranceTime", toleranceTime);

						groupBoxMonitoring.Visible = true;

						break;
					default:
						comp._f261a_.SetParameter("condition", "");

						groupBoxMonitoring.Visible = false;

						break;
					}

				comp._f261a_.SetParameter("condition", grafcetActionControl.Condition.Trim());
				comp._f261a_.SetParameter("allocation", grafcetActionControl.Allocation.Trim());
				comp._f261a_.SetParameter("cond-descr", grafcetActionControl.ConditionDescription.Trim());
				comp._f261a_.SetParameter("alloc-descr", grafcetActionControl.AllocationDescription.Trim());
				comp._f261a_.SetParameter("var", grafcetActionControl.Variable.Trim());
				comp._f261a_.SetParameter("sub-grafcet", grafcetActionControl.Grafcet.Trim());
				comp._f261a_.SetParameter("steps", grafcetActionControl.Steps.Trim());
				comp._f261a_.SetParameter("show-cond-descr", grafcetActionControl.ShowConditionDescription);
				comp._f261a_.SetParameter("show-alloc-descr", grafcetActionControl.ShowAllocationDescription);

				comp._f261a_.SetParameter("actionType", action_type);

				// Every layer with one of these five names is hidden; layers with other names keep
				// their visibility.
				foreach (GalriVia.FTComponent.ComponentGraphics.GraphicsLayer gg in comp.GraphProps.Layers)
					{
					if (gg.name == "OnActivation") gg.visible = false;
					if (gg.name == "OnDeactivation") gg.visible = false;
					if (gg.name == "Conditional") gg.visible = false;
					if (gg.name == "OnEvent") gg.visible = false;
					if (gg.name == "ForcedControlOrder") gg.visible = false;
					}
				}
			catch 
				{
				}
			}

		/// <summary>
		/// Balances the OpenDialogs.Add in the constructor.
		/// </summary>
		private void Dialog_FormClosed(object sender, FormClosedEventArgs e)
			{
			main_wnd.OpenDialogs.Remove(this);
			}

		/// <summary>
		/// Lists layers 1–255, so combo index = layer − 1. Missing layers are created in the
		/// circuit as a side effect. An out-of-range layer falls back to 1, while layer 0 passes
		/// the check and gives SelectedIndex −1, which clears the selection.
		/// </summary>
		private void PopulateLayerList()
			{
			FTComponent comp = circ._f3e2_(component_id);

			if (comp == null)
				{
				Close();
				return;
				}

			comboBoxLayer.SuspendLayout();
			comboBoxLayer.Items.Clear();

			for (int z = 1; z < 256; z++)
				{
				if (circ.Layers[z] == null) circ.Layers[z] = new FTCircuit.DrawingLayer();

				string s = circ.Layers[z].description != null ? circ.Layers[z].description : "";

				comboBoxLayer.Items.Add(z.ToString() + " " + s);
				}

			int layer = comp.GraphProps.layer;

			if (layer < 0 || layer > 255) layer = 1;

			comboBoxLayer.SelectedIndex = layer - 1;

			comboBoxLayer.ResumeLayout();
			}

		/// <summary>
		/// Refreshes the dialog each time it gains focus, unless it is locked. It also selects the
		/// component when visible and redraws all views of the circuit.
		/// </summary>
		private void Dialog_Activated(object sender, EventArgs e)
			{
			try
				{
				FTComponent comp = circ._f3e2_(id);

				if (comp == null)
					{
					Close();
					return;
					}

				if (!dialog_locked) UpdateControls();

				circ._f3fb_();

				if (comp.GraphProps.visible) comp.SelectObject();

				main_wnd.InvalidateAllViews(circ, true);
				}
			catch
				{
				}
			}

		/// <summary>
		/// Applies first, then returns focus to the main window before closing.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
			{
			ButtonApply_Click(sender, e);

			main_wnd.Activate();

			Close();
			}

		private void ButtonCancel_Click(object sender, EventArgs e)
			{
			main_wnd.Activate();

			Close();
			}

		/// <summary>
		/// The order matters: lock, mark changed, take the undo snapshot before any mutation, write
		/// the layer and settings, record the undo step, then unlock. Example: combo index 4 stores
		/// layer 5.
		/// </summary>
		private void ButtonApply_Click(object sender, EventArgs e)
			{
			FTComponent comp = circ._f3e2_(component_id);

			if (comp == null)
				{
				Close();
				return;
				}

			circ.Lock();

			circ.SetChangedFlag();
			circ.TakeUndoSnapshot();

			comp.changed = true;

			int layer = comboBoxLayer.SelectedIndex + 1;

			comp.GraphProps.layer = layer;

			ApplySettings(comp);

			circ.AddUndoStep("~ActionEditProperties", true);

			circ.Unlock();
			circ._f208a_();

			// Reloads from the stored values, so the fields show what was actually saved, for
			// example trimmed text.
			if (!dialog_locked) UpdateControls();
			}

		private void buttonHelp_Click(object sender, EventArgs e)
			{
			FTComponent comp = circ._f3e2_(component_id);

			if (comp == null)
				{
				Close();
				return;
				}

			SharedResources.OpenHelp(this, @"dialog-grafcet-props-action");
			}

		/// <summary>
		/// Marks the event cancelled and routes it to the normal help handler.
		/// </summary>
		private void OnHelpButtonClicked(object sender, CancelEventArgs e)
			{
			e.Cancel = true;

			this.buttonHelp_Click(sender, new System.EventArgs());
			}

		private void buttonTemplates_Click(object sender, EventArgs e)
			{
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}

			base.Dispose(disposing);
			}

		/// <summary>
		/// Designer layout. Texts starting with "~" are keys that TranslateControls replaces. OK
		/// and Cancel are the form's accept and cancel buttons, and Load, Activated and FormClosed
		/// are wired here.
		/// </summary>
		private void InitializeComponent()
			{
			this.comboBoxLayer = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ButtonHelp = new System.Windows.Forms.Button();
			this.ButtonApply = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.grafcetActionControl = new GrafcetUserControl.GrafcetActionControl();
			this.groupBoxMonitoring = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxToleranceTime = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxMonitoringCondition = new System.Windows.Forms.TextBox();
			this.buttonTemplates = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBoxMonitoring.SuspendLayout();
			this.SuspendLayout();

			this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLayer.FormattingEnabled = true;
			this.comboBoxLayer.Location = new System.Drawing.Point(440, 12);
			this.comboBoxLayer.Name = "comboBoxLayer";
			this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
			this.comboBoxLayer.TabIndex = 2;

			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(349, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "~LabelLayer";

			this.ButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonHelp.Location = new System.Drawing.Point(614, 407);
			this.ButtonHelp.Name = "ButtonHelp";
			this.ButtonHelp.Size = new System.Drawing.Size(75, 23);
			this.ButtonHelp.TabIndex = 6;
			this.ButtonHelp.Text = "~ButtonHelp";
			this.ButtonHelp.UseVisualStyleBackColor = true;
			this.ButtonHelp.Click += new System.EventHandler(this.buttonHelp_Click);

			this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonApply.Location = new System.Drawing.Point(518, 407);
			this.ButtonApply.Name = "ButtonApply";
			this.ButtonApply.Size = new System.Drawing.Size(90, 23);
			this.ButtonApply.TabIndex = 5;
			this.ButtonApply.Text = "~ButtonApply";
			this.ButtonApply.UseVisualStyleBackColor = true;
			this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);

			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(437, 407);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 4;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);

			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(356, 407);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 3;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);

			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(328, 128);
			this.pictureBox1.TabIndex = 23;
			this.pictureBox1.TabStop = false;

			this.grafcetActionControl.ActionType = GrafcetUserControl.Actions.ON_STATE;
			this.grafcetActionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.grafcetActionControl.EnableTypeSelection = true;
			this.grafcetActionControl.AllocationDescription = "";
			this.grafcetActionControl.ConditionDescription = "";
			this.grafcetActionControl.Allocation = "";
			this.grafcetActionControl.Condition = "";
			this.grafcetActionControl.Grafcet = "";
			this.grafcetActionControl.Location = new System.Drawing.Point(12, 146);
			this.grafcetActionControl.Name = "grafcetActionControl";
			this.grafcetActionControl.ShowAllocationDescription = false;
			this.grafcetActionControl.ShowConditionDescription = false;
			this.grafcetActionControl.StepsAvailable = true;
			this.grafcetActionControl.Size = new System.Drawing.Size(677, 259);
			this.grafcetActionControl.Steps = "";
			this.grafcetActionControl.TabIndex = 0;
			this.grafcetActionControl.Variable = "";

			this.groupBoxMonitoring.Controls.Add(this.buttonTemplates);
			this.groupBoxMonitoring.Controls.Add(this.label2);
			this.groupBoxMonitoring.Controls.Add(this.textBoxToleranceTime);
			this.groupBoxMonitoring.Controls.Add(this.label1);
			this.groupBoxMonitoring.Controls.Add(this.textBoxMonitoringCondition);
			this.groupBoxMonitoring.Location = new System.Drawing.Point(346, 67);
			this.groupBoxMonitoring.Name = "groupBoxMonitoring";
			this.groupBoxMonitoring.Size = new System.Drawing.Size(343, 72);
			this.groupBoxMonitoring.TabIndex = 24;
			this.groupBoxMonitoring.TabStop = false;
			this.groupBoxMonitoring.Text = "~MonitoringCondition";

			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(228, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(82, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "~LabelSeconds";

			this.textBoxToleranceTime.Location = new System.Drawing.Point(148, 45);
			this.textBoxToleranceTime.Name = "textBoxToleranceTime";
			this.textBoxToleranceTime.Size = new System.Drawing.Size(74, 20);
			this.textBoxToleranceTime.TabIndex = 2;

			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "~ToleranceTime";

			this.textBoxMonitoringCondition.Location = new System.Drawing.Point(6, 19);
			this.textBoxMonitoringCondition.Name = "textBoxMonitoringCondition";
			this.textBoxMonitoringCondition.Size = new System.Drawing.Size(250, 20);
			this.textBoxMonitoringCondition.TabIndex = 0;

			this.buttonTemplates.Location = new System.Drawing.Point(262, 19);
			this.buttonTemplates.Name = "buttonTemplates";
			this.buttonTemplates.Size = new System.Drawing.Size(75, 23);
			this.buttonTemplates.TabIndex = 4;
			this.buttonTemplates.Text = "~ButtonTemplates";
			this.buttonTemplates.UseVisualStyleBackColor = true;
			this.buttonTemplates.Click += new System.EventHandler(this.buttonTemplates_Click);

			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(701, 442);
			this.Controls.Add(this.groupBoxMonitoring);
			this.Controls.Add(this.grafcetActionControl);
			this.Controls.Add(this.comboBoxLayer);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ButtonHelp);
			this.Controls.Add(this.ButtonApply);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GrafcetPropActionDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~GrafcetAction";
			this.Load += new System.EventHandler(this.Dialog_Load);
			this.Activated += new System.EventHandler(this.Dialog_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Dialog_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBoxMonitoring.ResumeLayout(false);
			this.groupBoxMonitoring.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			}
		}
	}
