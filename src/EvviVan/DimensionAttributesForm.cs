/*
 * A dialog for editing one dimension component of a circuit, found again by its id on every use.
 * Each activation reloads the controls from the component, unless the hold flag is set. Apply
 * wraps every edit between a lock, an undo snapshot and an undo step. In auto mode, Apply reshapes
 * the geometry to match the typed value. The form adds itself to the window's OpenDialogs when
 * built and removes itself again when closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using EvviVan;
using GalriVia;

namespace EvviVan
{
	/// <summary>
	/// Summary description for DimensionAttributesForm.
	/// </summary>
	public partial class DimensionAttributesForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by lTB_Done when a text box fails to parse. tbValue_Done clears it first, then reads
		/// it to enable or disable Apply and OK.
		/// </summary>
		private bool error = false;
		/// <summary>
		/// While true, neither Activated nor Apply reloads the controls from the component. Load
		/// hands Hold to the color picker as its callback, so the picker can set and clear this
		/// flag.
		/// </summary>
		private bool hold=false;
		/// <summary>
		/// Id of the edited component, looked up in circ each time. Every handler that gets null
		/// from that lookup closes the form.
		/// </summary>
		private long id;
		private ApplicationWindow callback=null;
		private FTCircuit circ=null;
		private FTProject prj=null;

		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.Button buttonHelp;
		public System.Windows.Forms.Button ButtonApply;
		public System.Windows.Forms.Button ButtonCancel;
		public System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Label labelLength;
		private System.Windows.Forms.TextBox tbDimensionVal;
		private System.Windows.Forms.CheckBox cbAuto;
		private System.Windows.Forms.ComboBox cbDimensionUnit;
		private System.Windows.Forms.NumericUpDown nudDecimals;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbDimensionFactor;
		private System.Windows.Forms.CheckBox cbDimensionShowUnit;
		private System.Windows.Forms.ComboBox cbLayer;
		private System.Windows.Forms.Label labelLayer;
		private System.Windows.Forms.Label labelLineStyle;
		private System.Windows.Forms.Label labelLineWidth;
		private LineCtrls.ColorPicker lineColor;
		private LineCtrls.LineStyleControl lineStyle;
		private LineCtrls.WidthSelector lineWidth;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBoxOverrideColor;

		/// <summary>
		/// Used with commas first replaced by dots, so "1,5" and "1.5" both parse as 1.5 whatever
		/// the machine's culture.
		/// </summary>
		public static System.Globalization.NumberFormatInfo numFormat = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
		public long Id
		{
			get { return id; }
		}
		public void Hold(bool do_lock) { hold = do_lock; }
		
		private bool org_cond_flag = true;

		/// <summary>
		/// Picks the unit list from unit_str and registers the form with the owning window. The
		/// controls are filled only later, on activation.
		/// </summary>
		public DimensionAttributesForm(FTCircuit ref_circ, 
		                               long id, 
		                               ApplicationWindow f,
		                               string unit_str)
		{
			InitializeComponent();
			
			// Controls hold "~" keys from InitializeComponent, which this call swaps for
			// translated text.
			SharedResources.TranslateControls(this);
			SharedResources.ReplaceHelpButton(this, this.buttonHelp,
			    new System.ComponentModel.CancelEventHandler(this.buttonHelp_CancelEvent));

		
			
			try
			{
				lineWidth.Widths = SharedResources.thickness_list();

				callback = f;
				
				circ = ref_circ;
				// May yield null; Apply only marks the project changed when it isn't.
				prj = f.FindOwningProject(circ);
				
				// Paired with the Remove in DimensionForm_Closed.
				callback.OpenDialogs.Add(this);
				this.id = id;

				//check the dimension unit
				if(FTConvert._f2fe6_(unit_str)) 
				{
					// If the FTConvert._f2fe6_ check on unit_str passes, the length label and
					// units are used; otherwise the angle ones. The Activated reload can only
					// select a unit listed here.
					labelLength.Text = SharedResources.TransProg("~LabelLength");
					cbDimensionUnit.Items.AddRange(FTConvert.GetUnitLengthList());
				}
				else
				{
					labelLength.Text = SharedResources.TransProg("~LabelAngle");
					cbDimensionUnit.Items.AddRange(FTConvert.GetUnitAngleList());
				}	
			}
			catch(Exception){}
		}

		private void DimensionForm_Load(object sender, System.EventArgs e)
		{
            lineColor.ActivateCallBack = new LineCtrls.ActivateCallBackDelegate(Hold);
		}

		/// <summary>
		/// Lists layers 1 to 255 as "number description", so combo index = layer - 1 (layer 7 sits
		/// at index 6).
		/// </summary>
		private void PopulateLayerList(FTComponent c) 
		{
			try
			{
				cbLayer.SuspendLayout();
				cbLayer.Items.Clear();
				for(int i=1;i<256;i++) {
					// Fills empty layer slots in the circuit itself, not only in the list.
					if (circ.Layers[i] == null) circ.Layers[i] = new FTCircuit.DrawingLayer();
					string descr = circ.Layers[i].description != null ? circ.Layers[i].description : "";
					cbLayer.Items.Add(i + " " + descr);
				}
				int lay = c.GraphProps.layer;
				// A layer above 255 or below 0 is shown as layer 1.
				if ((lay < 0) || (lay > 255)) lay = 1; // paranoia...
				cbLayer.SelectedIndex = lay-1;
				cbLayer.ResumeLayout();
			}
			catch(Exception){}
		}

		/// <summary>
		/// Copies the component's attributes and drawing props into the controls, with the circuit
		/// locked around the reads.
		/// </summary>
		public void ComponentAttributesForm_Activated() 
		{
			FTComponent c = circ._f3e2_(id);
			if (c == null)
			{
				this.Close();
				return;
			}
			
			circ.Lock(); // also blocks circuit-locked Update checks
		
			this.SuspendLayout();			
			PopulateLayerList(c);
			try
			{
				lineColor.color = c.GraphProps.color;
					
				// A transparent color means no override: the picker shows black, disabled, and
				// Apply writes transparent back while the box stays unchecked.
				if (FTCompare.ColorEqual(c.GraphProps.color, Color.Transparent)) 
				{
					lineColor.color = Color.Black;
					lineColor.Enabled = false;
					checkBoxOverrideColor.Checked = false;
				}
				else
				{
					checkBoxOverrideColor.Checked = true;
				}

				// Style and width are read from the first primitive of layer 0 only, though Apply
				// writes them to every primitive.
				if (c.GraphProps.Layers[0].Primitives != null && c.GraphProps.Layers[0].Primitives.Length > 0)
				{
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive graph = 
						c.GraphProps.Layers[0].Primitives[0];
					
					lineStyle.style = graph.style;
					lineWidth.thickness = graph.thickness; 
				}
			}
			catch(Exception) {}		
			try {
				string dim_unit = c.GetAttributeValue("~DimensionUnit");
				// Case-insensitive match. If nothing matches, the previous selection stays.
				// Selecting may fire cbDimensionUnit_SelectedIndexChanged.
				foreach (string s in cbDimensionUnit.Items)
				{
					if (String.Compare(s, dim_unit, true) == 0)
					{
						cbDimensionUnit.SelectedItem = s;
									
					}
				}
				
				string dim_val = c.GetAttributeValue("~DimensionValue");
				tbDimensionVal.Text = c._f2a9f_(false, dim_unit).ToString();
				// Auto is on when no ~DimensionValue attribute exists. A change here fires
				// cbAuto_CheckedChanged, which rewrites the value box.
				cbAuto.Checked = (dim_val == null);
	
				string dim_decimals = c.GetAttributeValue("~DimensionDecimals");
				try 
				{
					// A missing attribute or a non-number falls to the catch and shows 0. So does
					// a value above the control's maximum of 10: "12" shows 0.
					UInt32 dd = UInt32.Parse(dim_decimals);
					nudDecimals.Value = (decimal) dd;
				}
				catch(Exception) 
				{
					nudDecimals.Value = (decimal) 0;
				}

				string dim_scale = c.GetAttributeValue("~DimensionScale");
				// With no stored scale, the factor box keeps its earlier text.
				if (dim_scale != null) tbDimensionFactor.Text = dim_scale;
				
				string dim_show_unit = c.GetAttributeValue("~ShowUnit");
				// Only the attribute's presence counts, not its value.
				cbDimensionShowUnit.Checked = (dim_show_unit != null);
			}
			catch(Exception) {}

			this.ResumeLayout(false); 
			this.PerformLayout();
			
			circ.Unlock(); // restore circuit-locked Update checks
		}

		/// <summary>
		/// Only auto mode recomputes the shown value for the new unit.
		/// </summary>
		private void cbDimensionUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (cbAuto.Checked)
				{
					FTComponent c = circ._f3e2_(id);

					if (c == null)
					{
						this.Close();
						return;
					}
					string dim_unit = (string) cbDimensionUnit.SelectedItem;
					tbDimensionVal.Text = c._f2a9f_(cbAuto.Checked, dim_unit).ToString();
				}
			}
			catch (Exception) {}

		}

		/// <summary>
		/// Applies, then returns focus to the main window and closes.
		/// </summary>
		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			ButtonApply_Click(sender, e);
			callback.Activate();
			this.Close();			
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
            callback.Activate();
            this.Close();
		}

		private void ButtonApply_Click(object sender, System.EventArgs e)
		{
			this.org_cond_flag = true;

			FTComponent c = circ._f3e2_(id);

			if (c == null)
			{
				this.Close();
				return;
			}
			// The snapshot is taken before any edit. AddUndoStep near the end closes it, and
			// Unlock follows.
			circ.Lock();
			circ.SetChangedFlag();
			circ.TakeUndoSnapshot(true);
			c.changed = true;
			
			// Auto mode drops the stored value and reshapes the geometry instead. Manual mode
			// stores the typed text.
			if (cbAuto.Checked)
			{
		        try
		        {
		            c._f264d_("~DimensionValue");
					double val;
					double new_scale;

			        // Both boxes must parse, or the geometry is left alone; the attributes below
			        // are still written.
			        if (double.TryParse(tbDimensionVal.Text.Replace(',', '.'),
			            NumberStyles.Float, DimensionAttributesForm.numFormat, out val) &&
			            double.TryParse(tbDimensionFactor.Text.Replace(',', '.'),
			            NumberStyles.Float, DimensionAttributesForm.numFormat, out new_scale))
			        {
						double req_dim_abs_val = val;

						string dim_unit = (string) cbDimensionUnit.SelectedItem;
						double org_abs_dim_val = c._f2a9f_(true, dim_unit);
						
						// Values within 1e-8 of the current measurement count as unchanged.
						if (Math.Abs(org_abs_dim_val - req_dim_abs_val) > 0.00000001)
						{
							// if changing length...
							if (FTConvert._f2fe6_(dim_unit))
							{
								// Measured 50, typed 10, factor 10: 100 is requested, and both
								// fields become 100 / 50 = 2.
								req_dim_abs_val *= new_scale;
								// just change component scale		
								c.GraphProps._f0_ = c.GraphProps._f1_ = req_dim_abs_val / org_abs_dim_val;
							}
							else // if changing angle...
							{
                                FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] org_layers =
                                    c.GraphProps.Layers[0].Primitives;

								if (org_layers.Length > 0)
								{
									// The last primitive is taken as the arc whose span is the
									// angle.
									int i = org_layers.Length - 1; // looking at the LAST ONE as a START
									
									// The extents before and after the change re-center the
									// component.
									RectangleD old_bounds = c.GraphProps.GetRealExtent();
				
									PointD ptS = new PointD(org_layers[i].x1, org_layers[i].y1);
									PointD arc_start =
										org_layers[i]._f280e_(org_layers[i].StartAngle, 1, 1, false);
									PointD arc_end =
										org_layers[i]._f280e_(org_layers[i].end, 1, 1, false);
									arc_start.Offset(ptS);
									arc_end.Offset(ptS);

                                    // End below start means the arc wraps past 0. Start 350, end
                                    // 10 gives middle (10 + 360 + 350) / 2 = 360; a 40 span then
                                    // gives 340 to 380. Start 30, end 90, span 40 gives 40 to 80.
                                    if (org_layers[i].end < org_layers[i].StartAngle)
                                    {
										double arc_middle = (org_layers[i].end + 360 + org_layers[i].StartAngle)/2;
                                        org_layers[i].StartAngle = arc_middle - req_dim_abs_val / 2;
                                        org_layers[i].end = arc_middle + req_dim_abs_val / 2;
									}
                                    else
                                    {
                                        double arc_middle = (org_layers[i].end + org_layers[i].StartAngle) / 2;
                                        org_layers[i].StartAngle = arc_middle - req_dim_abs_val / 2;
                                        org_layers[i].end = arc_middle + req_dim_abs_val / 2;
									}

									PointD new_arc_start =
										org_layers[i]._f280e_(org_layers[i].StartAngle, 1, 1, false);
									PointD new_arc_end =
										org_layers[i]._f280e_(org_layers[i].end, 1, 1, false);
									new_arc_start.Offset(ptS);
									new_arc_end.Offset(ptS);

									// Primitive 0, if a line, turns about the arc center by half
									// the change: 10 when 30 becomes 50. The sign flips when its
									// end lies on the old arc end.
									if ((org_layers.Length > 1) && 
                                        (org_layers[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line)) 
									{                 
											PointD print_start =
												new PointD(org_layers[0].x1, org_layers[0].y1);
											PointD print_end = 
												new PointD(org_layers[0].x2, org_layers[0].y2);
									
											double flags_sense = (FTCompare.NearlyEqual((print_end), arc_end)) ? -1 : +1;
											print_start.RotateAt(ptS, -((req_dim_abs_val - org_abs_dim_val) / 2) * flags_sense);
											print_end.RotateAt(ptS, -((req_dim_abs_val - org_abs_dim_val) / 2) * flags_sense);


											org_layers[0].x1 = print_start.X;
											org_layers[0].y1 = print_start.Y;
											org_layers[0].x2 = print_end.X;
											org_layers[0].y2 = print_end.Y;
                                        
									}

									// Primitive 1 turns by the same amount the opposite way, and
									// is tested against the old arc start. The length must exceed
									// 2 so that index 1 isn't the arc itself.
									if ((org_layers.Length > 2) && 
                                        (org_layers[1].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line)) 
									{
											PointD print_start =
												new PointD(org_layers[1].x1, org_layers[1].y1);
											PointD print_end = 
												new PointD(org_layers[1].x2, org_layers[1].y2);
								
											double flags_sense = (FTCompare.NearlyEqual(print_end, arc_start)) ? -1 : +1;
											print_start.RotateAt(ptS, ((req_dim_abs_val - org_abs_dim_val) / 2) * flags_sense);
											print_end.RotateAt(ptS, ((req_dim_abs_val - org_abs_dim_val) / 2) * flags_sense);

											org_layers[1].x1 = print_start.X;
											org_layers[1].y1 = print_start.Y;
											org_layers[1].x2 = print_end.X;
											org_layers[1].y2 = print_end.Y;
                                    }
									
									RectangleD new_bounds = c.GraphProps.GetRealExtent();
									// Shifts by the change in bounds center. X is taken new minus
									// old, Y old minus new.
									c.GraphProps._f274d_((new_bounds.Center.X - old_bounds.Center.X) / 1,
										(old_bounds.Center.Y - new_bounds.Center.Y) / 1, false);
									
									c.GraphProps.extent = new_bounds.Extent;

									// and finally adjust scale for bounds with real thickness
									double org_size =  FTCompare.Distance(arc_start, arc_end);
									double new_ratio = org_size / FTCompare.Distance(new_arc_start, new_arc_end);
                                    new_ratio = Math.Min(4.0, new_ratio);
                                    new_ratio = Math.Max(0.25, new_ratio);
									c.GraphProps._f1_ = c.GraphProps._f0_ = new_ratio;
								}
							}
		                	c._f208a_();
						}
					}
				}
				catch(Exception) {}
			}			
			else 
				c.SetAttribute("~DimensionValue", tbDimensionVal.Text, "");
			// Unit, decimals and factor are written in both modes.
			c.SetAttribute("~DimensionUnit", (string) cbDimensionUnit.SelectedItem, "");
			
			c.SetAttribute("~DimensionDecimals", nudDecimals.Value.ToString(), "");
			c.SetAttribute("~DimensionScale", tbDimensionFactor.Text, "");
			
			// ~ShowUnit is removed when unchecked, matching the reload, which tests only for its
			// presence.
			if (!cbDimensionShowUnit.Checked) c._f264d_("~ShowUnit");
			else c.SetAttribute("~ShowUnit", "true", "");

			if (prj != null) prj.SetChangedFlag(circ);

			// Back from combo index to layer number.
			int l = cbLayer.SelectedIndex+1;
			c.GraphProps.layer = l;
			try
			{
				if (checkBoxOverrideColor.Checked)
					c.GraphProps.color = lineColor.color;
				else
					c.GraphProps.color = Color.Transparent;

				FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] graphs = 
					c.GraphProps.Layers[0].Primitives;
				if (graphs != null && graphs.Length > 0)
				{
					for (int g = 0; g < graphs.Length; g++)
					{
						graphs[g].style = lineStyle.style;
						graphs[g].thickness = lineWidth.thickness; 
					}
				}
			}
			catch(Exception) {}		
			// A linked component whose id is no longer in the circuit is treated as absent. A new
			// one is then built through _f2ad5_ and added to the circuit.
			FTComponent dimstring_comp = c._f2651_("~DimensionValueString");
			if (dimstring_comp != null && (circ._f3e2_(dimstring_comp.ID) == null))
                dimstring_comp = null;
            
            if (dimstring_comp == null)
            {
                dimstring_comp = c._f2ad5_(callback.SharedSettings._f118b_);
				if (dimstring_comp != null) circ.Components.Add(dimstring_comp); 
			}
			
			circ.AddUndoStep("~ActionEditDimensionProperties", true);
			c._f2aa4_(true);
			circ.Unlock();
			circ._f208a_(); 

			// Refreshes the controls from the updated component unless held.
			if (!hold) ComponentAttributesForm_Activated();
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			SharedResources.OpenHelp(this, "dialog-dimension-props");
		}

		/// <summary>
		/// Cancelling keeps the default help handling from running; this dialog's own help page
		/// opens instead.
		/// </summary>
		private void buttonHelp_CancelEvent(object sender, System.ComponentModel.CancelEventArgs eventArgs)
		{
			// Set cancel to prevent Forms system from overwriting the doc window help
			eventArgs.Cancel = true;
			buttonHelp_Click(sender, new System.EventArgs());
		}

		private void DimensionForm_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{																						
			callback.OpenDialogs.Remove(this);
		}

		/// <summary>
		/// Closes if the component is gone or hidden. Otherwise reloads unless held, then selects
		/// the component and redraws all views.
		/// </summary>
		private void DimensionForm_Activated(object sender, System.EventArgs e)
		{
			try
			{
				FTComponent c = circ._f3e2_(id);
				if (c == null || !c.GraphProps.visible)
				{
					this.Close();
					return;
				}
									
				if (!hold) ComponentAttributesForm_Activated();
				
				circ._f3fb_();
				c.SelectObject();
				callback.InvalidateAllViews(circ, true);
			}
			catch(Exception) {}
		}

		/// <summary>
		/// Empty text counts as valid. Failure turns the box red and sets error; success never
		/// clears it.
		/// </summary>
		private void lTB_Done(object sender)
		{
			TextBox t = (TextBox) sender;
			try
			{	
				if (t.Text.Length >= 1) double.Parse(t.Text.Replace(',', '.'), DimensionAttributesForm.numFormat);
				t.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
			}
			catch(Exception)
			{
				t.ForeColor = Color.Red;
				error = true;
			}
		}

		/// <summary>
		/// Both boxes share this TextChanged handler. Resetting first, then checking both, lets a
		/// bad box keep the buttons disabled even while the other is edited.
		/// </summary>
		private void tbValue_Done(object sender, System.EventArgs e)
		{		
			error = false;
			lTB_Done(tbDimensionVal);
			lTB_Done(tbDimensionFactor);
			
			ButtonApply.Enabled = ButtonOK.Enabled = !error;
		}

		/// <summary>
		/// Recomputes the shown value with the new auto flag and the current unit.
		/// </summary>
		private void cbAuto_CheckedChanged(object sender, System.EventArgs e)
		{
			FTComponent c = circ._f3e2_(id);

			if (c == null || !c.GraphProps.visible)
			{
				this.Close();
				return;
			}
			string dim_unit = (string) cbDimensionUnit.SelectedItem;
			tbDimensionVal.Text = 
				c._f2a9f_(cbAuto.Checked, dim_unit).ToString(); 
		}

		private void checkBoxOverrideColor_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxOverrideColor.CheckState == CheckState.Checked) lineColor.Enabled = true;
			else lineColor.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The "~" texts are keys that TranslateControls replaces in the
		/// constructor. nudDecimals allows 0 to 10.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DimensionAttributesForm));
			this.buttonHelp = new System.Windows.Forms.Button();
			this.ButtonApply = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.labelLength = new System.Windows.Forms.Label();
			this.tbDimensionVal = new System.Windows.Forms.TextBox();
			this.cbAuto = new System.Windows.Forms.CheckBox();
			this.cbDimensionUnit = new System.Windows.Forms.ComboBox();
			this.nudDecimals = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tbDimensionFactor = new System.Windows.Forms.TextBox();
			this.cbDimensionShowUnit = new System.Windows.Forms.CheckBox();
			this.cbLayer = new System.Windows.Forms.ComboBox();
			this.labelLayer = new System.Windows.Forms.Label();
			this.labelLineStyle = new System.Windows.Forms.Label();
			this.labelLineWidth = new System.Windows.Forms.Label();
			this.lineColor = new LineCtrls.ColorPicker();
			this.lineStyle = new LineCtrls.LineStyleControl();
			this.lineWidth = new LineCtrls.WidthSelector();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxOverrideColor = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.nudDecimals)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonHelp.Location = new System.Drawing.Point(297, 277);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 15;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// ButtonApply
			// 
			this.ButtonApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonApply.Location = new System.Drawing.Point(201, 277);
			this.ButtonApply.Name = "ButtonApply";
			this.ButtonApply.Size = new System.Drawing.Size(90, 23);
			this.ButtonApply.TabIndex = 14;
			this.ButtonApply.Text = "~ButtonApply";
			this.ButtonApply.UseVisualStyleBackColor = true;
			this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(120, 277);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 13;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(39, 277);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 12;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// labelLength
			// 
			this.labelLength.AutoSize = true;
			this.labelLength.Location = new System.Drawing.Point(8, 67);
			this.labelLength.Name = "labelLength";
			this.labelLength.Size = new System.Drawing.Size(133, 13);
			this.labelLength.TabIndex = 3;
			this.labelLength.Text = "~LabelLength~LabelAngle";
			// 
			// tbDimensionVal
			// 
			this.tbDimensionVal.Location = new System.Drawing.Point(119, 64);
			this.tbDimensionVal.Name = "tbDimensionVal";
			this.tbDimensionVal.Size = new System.Drawing.Size(143, 20);
			this.tbDimensionVal.TabIndex = 4;
			this.tbDimensionVal.TextChanged += new System.EventHandler(this.tbValue_Done);
			// 
			// cbAuto
			// 
			this.cbAuto.AutoSize = true;
			this.cbAuto.Location = new System.Drawing.Point(120, 41);
			this.cbAuto.Name = "cbAuto";
			this.cbAuto.Size = new System.Drawing.Size(149, 17);
			this.cbAuto.TabIndex = 2;
			this.cbAuto.Text = "~OptionAutoDimensioning";
			this.cbAuto.UseVisualStyleBackColor = true;
			this.cbAuto.CheckedChanged += new System.EventHandler(this.cbAuto_CheckedChanged);
			// 
			// cbDimensionUnit
			// 
			this.cbDimensionUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDimensionUnit.FormattingEnabled = true;
			this.cbDimensionUnit.Location = new System.Drawing.Point(269, 64);
			this.cbDimensionUnit.Name = "cbDimensionUnit";
			this.cbDimensionUnit.Size = new System.Drawing.Size(100, 21);
			this.cbDimensionUnit.TabIndex = 5;
			this.cbDimensionUnit.SelectedIndexChanged += new System.EventHandler(this.cbDimensionUnit_SelectedIndexChanged);
			// 
			// nudDecimals
			// 
			this.nudDecimals.Location = new System.Drawing.Point(119, 90);
			this.nudDecimals.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.nudDecimals.Name = "nudDecimals";
			this.nudDecimals.Size = new System.Drawing.Size(64, 20);
			this.nudDecimals.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(131, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "~LabelNumberOfDecimals";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 119);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(119, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "~LabelDimensionFactor";
			// 
			// tbDimensionFactor
			// 
			this.tbDimensionFactor.Location = new System.Drawing.Point(119, 116);
			this.tbDimensionFactor.Name = "tbDimensionFactor";
			this.tbDimensionFactor.Size = new System.Drawing.Size(144, 20);
			this.tbDimensionFactor.TabIndex = 10;
			this.tbDimensionFactor.TextChanged += new System.EventHandler(this.tbValue_Done);
			// 
			// cbDimensionShowUnit
			// 
			this.cbDimensionShowUnit.AutoSize = true;
			this.cbDimensionShowUnit.Location = new System.Drawing.Point(258, 91);
			this.cbDimensionShowUnit.Name = "cbDimensionShowUnit";
			this.cbDimensionShowUnit.Size = new System.Drawing.Size(117, 17);
			this.cbDimensionShowUnit.TabIndex = 8;
			this.cbDimensionShowUnit.Text = "~OptionDisplayUnit";
			this.cbDimensionShowUnit.UseVisualStyleBackColor = true;
			// 
			// cbLayer
			// 
			this.cbLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLayer.FormattingEnabled = true;
			this.cbLayer.Location = new System.Drawing.Point(120, 12);
			this.cbLayer.Name = "cbLayer";
			this.cbLayer.Size = new System.Drawing.Size(249, 21);
			this.cbLayer.TabIndex = 1;
			// 
			// labelLayer
			// 
			this.labelLayer.AutoSize = true;
			this.labelLayer.Location = new System.Drawing.Point(40, 15);
			this.labelLayer.Name = "labelLayer";
			this.labelLayer.Size = new System.Drawing.Size(66, 13);
			this.labelLayer.TabIndex = 0;
			this.labelLayer.Text = "~LabelLayer";
			// 
			// labelLineStyle
			// 
			this.labelLineStyle.AutoSize = true;
			this.labelLineStyle.Location = new System.Drawing.Point(46, 48);
			this.labelLineStyle.Name = "labelLineStyle";
			this.labelLineStyle.Size = new System.Drawing.Size(83, 13);
			this.labelLineStyle.TabIndex = 2;
			this.labelLineStyle.Text = "~LabelLineStyle";
			// 
			// labelLineWidth
			// 
			this.labelLineWidth.AutoSize = true;
			this.labelLineWidth.Location = new System.Drawing.Point(46, 75);
			this.labelLineWidth.Name = "labelLineWidth";
			this.labelLineWidth.Size = new System.Drawing.Size(88, 13);
			this.labelLineWidth.TabIndex = 4;
			this.labelLineWidth.Text = "~LabelLineWidth";
			// 
			// lineColor
			// 
			this.lineColor.color = System.Drawing.Color.Black;
			this.lineColor.Location = new System.Drawing.Point(162, 19);
			this.lineColor.Name = "lineColor";
			this.lineColor.Size = new System.Drawing.Size(128, 21);
			this.lineColor.TabIndex = 1;
			// 
			// lineStyle
			// 
			this.lineStyle.Location = new System.Drawing.Point(162, 46);
			this.lineStyle.Name = "lineStyle";
			this.lineStyle.Size = new System.Drawing.Size(128, 21);
			this.lineStyle.style = GalriVia.LineStyle.STY_STDLINE;
			this.lineStyle.TabIndex = 3;
			// 
			// lineWidth
			// 
			this.lineWidth.Location = new System.Drawing.Point(162, 73);
			this.lineWidth.Name = "lineWidth";
			this.lineWidth.Size = new System.Drawing.Size(128, 21);
			this.lineWidth.TabIndex = 5;
			this.lineWidth.thickness = 0d;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxOverrideColor);
			this.groupBox1.Controls.Add(this.lineWidth);
			this.groupBox1.Controls.Add(this.labelLineStyle);
			this.groupBox1.Controls.Add(this.lineStyle);
			this.groupBox1.Controls.Add(this.labelLineWidth);
			this.groupBox1.Controls.Add(this.lineColor);
			this.groupBox1.Location = new System.Drawing.Point(12, 142);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 114);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~TabDrawingProperties";
			// 
			// checkBoxOverrideColor
			// 
			this.checkBoxOverrideColor.AutoSize = true;
			this.checkBoxOverrideColor.Location = new System.Drawing.Point(31, 21);
			this.checkBoxOverrideColor.Name = "checkBoxOverrideColor";
			this.checkBoxOverrideColor.Size = new System.Drawing.Size(111, 17);
			this.checkBoxOverrideColor.TabIndex = 0;
			this.checkBoxOverrideColor.Text = "~DoOverrideColor";
			this.checkBoxOverrideColor.UseVisualStyleBackColor = true;
			this.checkBoxOverrideColor.CheckedChanged += new System.EventHandler(this.checkBoxOverrideColor_CheckedChanged);
			// 
			// DimensionAttributesForm
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(384, 312);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cbLayer);
			this.Controls.Add(this.labelLayer);
			this.Controls.Add(this.cbDimensionShowUnit);
			this.Controls.Add(this.tbDimensionFactor);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.nudDecimals);
			this.Controls.Add(this.cbDimensionUnit);
			this.Controls.Add(this.cbAuto);
			this.Controls.Add(this.tbDimensionVal);
			this.Controls.Add(this.labelLength);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.ButtonApply);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DimensionAttributesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~TitleDimension";
			this.Activated += new System.EventHandler(this.DimensionForm_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DimensionForm_Closed);
			this.Load += new System.EventHandler(this.DimensionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudDecimals)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
