/*
 * Lets the user pick a label text for one connector, link it to a target connector or component,
 * and write that choice back to the connector. SetLabel has to run first: it rebuilds the combo
 * box from connectors, not-copied grafcet components and dist-rule components, stores curr_con_id
 * and curr_lbl_target_id, and sets the checkboxes. The combo, checkbox and button handlers then
 * adjust curr_lbl_target_id and the checkboxes, and call out to the host through the public
 * delegate fields. SetProperties later writes the text, link target and display flag onto the
 * connector that curr_con_id names. Most lookups go through prj when its ProjectTree's _f20a1_
 * accepts circ, and through circ alone otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;

namespace LabelCtrl
{
	public partial class LabelControl : UserControl
	{
		/// <summary>
		/// Id of a component looked up in circ by combo_label_Enter; if circ has no component with
		/// this id, that handler returns before any callback runs.
		/// </summary>
		public long set_id_to_component = 0;    // from where this was set
		/// <summary>
		/// Id of the connector being edited, set by SetLabel. SetProperties and
		/// HandleSetCompCallback act only when it is above zero and resolves in circ.
		/// </summary>
		public long curr_con_id = 0;
		/// <summary>
		/// Optional; when set, HandleSetCompCallback copies the combo text into it.
		/// </summary>
		public TextBox text_box_to_update;
		public TelriBex.ConnectionKnowledgeBase tools;

		/// <summary>
		/// Id of the link target. A combo pick stores the item's id when above zero and its comp_id
		/// otherwise, so this may name a connector or a component; SetProperties converts it with
		/// FindCompPinIdFromLabelId.
		/// </summary>
		public long curr_lbl_target_id = 0;
		public FTProject prj = null;
		public FTCircuit circ = null;

		/// <summary>
		/// Host hooks called from the event handlers; activate_callback gets true before the browse
		/// dialog opens and false after it closes.
		/// </summary>
		public ActivateCallBackDelegate activate_callback = null;
		public UpdatePreviewBoxCallbackDelegate update_preview_box_callback = null;
		public OpenCompPropsDelegate open_component_properties_callback = null;
		public SetCircuitViewCallBackDelegate set_circuit_view_callback = null;
		public ButtonApply_ClickDelegate button_apply_callback = null;

		/// <summary>
		/// Write-only; the chained assignment shows or hides the find-target button and the display
		/// checkbox together.
		/// </summary>
		public bool ShowApplyButtons
		{
			set
			{
				this.button_findtarget.Visible =
				this.checkBox_DoDisplay.Visible = value;
			}
		}

		/// <summary>
		/// When the checkbox is hidden, SetProperties takes the display flag from the component's
		/// _f262c_ instead of from the checkbox.
		/// </summary>
		public bool DoShowDisplayProps
		{
			set
			{
				this.checkBox_DoDisplay.Visible = value;
			}
		}

		/// <summary>
		/// Hides the inherited Focused for callers typed as LabelControl: true only while the
		/// control is visible and one of its five child controls has focus.
		/// </summary>
		public bool Focused
		{
			get
			{
				if (this.Visible)
				{
					if (this.comboBox_label.Focused || this.checkBox_DoDisplay.Focused ||
						this.checkBox_link.Focused || this.button_browse.Focused || 
						this.button_findtarget.Focused)
						return true;
					else return false;
				}
				else return false;
			}
		}

		public LabelControl()
		{
			InitializeComponent();
		}

		#region Label stuff

		/// <summary>
		/// One combo entry. For connector entries id holds the connector id, or the component id
		/// when the entry is offered under the component's designation; grafcet and dist-rule
		/// entries put their component id in comp_id instead. ToString returns descr, which the
		/// combo shows and GetComboItemFromLabel matches on.
		/// </summary>
		private class combo_item
		{
			public string descr;
			public string designation;
			public long id;
			public long comp_id;
			public combo_item(string de, string desi, long _id, long pi)
			{ descr = de; designation = desi; id = _id; comp_id = pi; }
			public override string ToString()
			{ return descr; }
		}
		/// <summary>
		/// Orders entries by descr after FTCompare.RemoveSpecialChars has run on both. The casts
		/// throw for anything other than combo_item; AddFoundLabelsToComboBox catches that and adds
		/// the list unsorted.
		/// </summary>
		public class CompareByDescription : System.Collections.IComparer
		{
			int System.Collections.IComparer.Compare(Object x, Object y)
			{
				string name1 = ((combo_item)x).descr;
				string name2 = ((combo_item)y).descr;
				name1 = FTCompare.RemoveSpecialChars(name1);
				name2 = FTCompare.RemoveSpecialChars(name2);
				return String.Compare(name1, name2);
			}
		}

		/// <summary>
		/// Linear, case-sensitive search for an exact descr match; with duplicate descriptions the
		/// first one in sorted order wins. Returns null when nothing matches or when an exception
		/// occurs.
		/// </summary>
		private combo_item GetComboItemFromLabel(string label)
		{
			try
			{
				foreach (combo_item i in this.comboBox_label.Items)
					if (i.descr == label) return i;
			}
			catch { }
			return null;
		}  //GetComboItemFromLabel

		/// <summary>
		/// Resolves an id to a connector and the circuit that holds it. In project mode prj._f21dc_
		/// may set out_circ to another circuit; otherwise circ._f3f8_ searches and out_circ stays
		/// circ. A connector without a component counts as not found.
		/// </summary>
		private FTConnector GetConnectorById(long id, out FTCircuit out_circ)
		{
			out_circ = this.circ;
			FTConnector con = null;
			if (this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ))
			{
				FTObject obj = this.prj._f21dc_(id, out out_circ);
				if (obj is FTConnector) con = (FTConnector)obj;
			}
			else con = this.circ._f3f8_(id);
			if (con != null && con.component != null)
				return con;
			else
				return null;
		}  //GetConnectorById

		/// <summary>
		/// Component counterpart of GetConnectorById, using _f3e2_ in the single-circuit case and
		/// applying no extra check to the result.
		/// </summary>
		private FTComponent GetComponentById(long id, out FTCircuit out_circ)
		{
			out_circ = this.circ;
			FTComponent comp = null;
			if (this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ))
			{
				FTObject obj = this.prj._f21dc_(id, out out_circ);
				if (obj is FTComponent) comp = (FTComponent)obj;
			}
			else comp = this.circ._f3e2_(id);
			if (comp != null)
				return comp;
			else
				return null;
		}  //GetComponentById

		/// <summary>
		/// Maps the current combo text back to its entry and resolves that entry's id as a
		/// connector; text that matches no entry yields null.
		/// </summary>
		private FTConnector GetConnector(out FTCircuit out_circ)
		{
			out_circ = this.circ;
			try
			{
				string selected_label = this.comboBox_label.Text;
				combo_item selected_item = GetComboItemFromLabel(selected_label);
				if (selected_item != null)
				{
					long selected_con_id = selected_item.id;
					return GetConnectorById(selected_con_id, out out_circ);
				}
			}
			catch { }
			return null;
		}  //GetConnector

		/// <summary>
		/// Like GetConnector, but resolves the entry's comp_id, so it reaches grafcet and dist-rule
		/// entries.
		/// </summary>
		private FTComponent GetComponent(out FTCircuit out_circ)
		{
			out_circ = this.circ;
			try
			{
				string selected_label = this.comboBox_label.Text;
				combo_item selected_item = GetComboItemFromLabel(selected_label);
				if (selected_item != null)
				{
					long selected_comp_id = selected_item.comp_id;
					return GetComponentById(selected_comp_id, out out_circ);
				}
			}
			catch { }
			return null;
		}  //GetComponent

		/// <summary>
		/// Must run before the other public methods, because they rely on curr_con_id and the combo
		/// items it builds. An exception silently stops the remaining steps, which can leave the
		/// combo filled while the title or checkboxes stay unchanged.
		/// </summary>
		public void SetLabel(FTConnector con, string descr = null)
		{
			try
			{
				FTConnector[] cons = null;
				if (this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ))
					cons = this.prj.ProjectTree._f2053_(con, tools);
				else
					cons = this.circ._f2053_(con, tools);

				FTComponent[] dist_rule_comps;
				FTComponent[] not_copied_grafcet;
				FindDistRuleComps(con, out dist_rule_comps, out not_copied_grafcet);
				AddFoundLabelsToComboBox(con._f2b00_, cons, dist_rule_comps, not_copied_grafcet);

				this.curr_con_id = con.ID;
				this.Visible = true;
				// Title precedence: the descr argument first; else ~ElectricContact when _f2b00_
				// has no description; else that description. Each one passes through TransProg.
				if (!string.IsNullOrEmpty(descr))
					groupBox_CompLabel.Text = GalriVia.SharedResources.TransProg(descr);
				else
					if (con._f2b00_.description == null)
						this.groupBox_CompLabel.Text = GalriVia.SharedResources.TransProg("~ElectricContact");
					else
						this.groupBox_CompLabel.Text = GalriVia.SharedResources.TransProg(con._f2b00_.description);

				// Setting Text fires comboBox_label_TextChanged, which may change
				// curr_lbl_target_id and the link checkbox; the next lines overwrite both from the
				// stored _f82_.
				this.comboBox_label.Text = con.designation;
				this.curr_lbl_target_id = con._f2b00_._f82_;
				bool show_link = false;
				// The stored target counts only if it still resolves as a connector or a
				// component; a stale id leaves link unchecked and the find button disabled.
				if (this.curr_lbl_target_id > 0)
				{
					GalriVia.FTCircuit dummy;
					show_link = GetConnectorById(this.curr_lbl_target_id, out dummy) != null || GetComponentById(this.curr_lbl_target_id, out dummy) != null;
				}
				this.checkBox_link.Enabled = GetComboItemFromLabel(this.comboBox_label.Text) != null;
				// When this turns Checked on, checkBox_link_CheckedChanged may replace
				// curr_lbl_target_id with the id of the connector that matches the combo text.
				this.checkBox_link.Checked = this.button_findtarget.Enabled = show_link;

				// When _f2ae9_ is set, the display flag follows the visibility of the component's
				// _f262c_; otherwise it follows the connector's _f2b02_.
				if (con._f2b00_._f2ae9_)
					this.checkBox_DoDisplay.Checked = con.component._f262c_ != null && con.component._f262c_.GraphProps.visible;
				else
					this.checkBox_DoDisplay.Checked = con._f2b02_ != null && con._f2b02_.GraphProps.visible;
			}
			catch { }
		}  //SetLabel

		/// <summary>
		/// Fills both arrays only when the connector has _f2b00_ and its component's prim_info has
		/// used_dir_south set. Otherwise, or on any exception, both stay null, and callers skip
		/// them.
		/// </summary>
		private void FindDistRuleComps(FTConnector con, out FTComponent[] dist_rule_comps, out FTComponent[] not_copied_grafcet)
		{
			dist_rule_comps = null;
			not_copied_grafcet = null;
			bool use_project = this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ);
			try
			{
				if (con._f2b00_ != null && con.component.prim_info != null && con.component.prim_info.used_dir_south)
				{
					if (use_project)
					{
						dist_rule_comps = this.prj.ProjectTree._f22ae_();
						not_copied_grafcet = this.prj.ProjectTree._f22af_();
					}
					else
					{
						dist_rule_comps = this.circ._f22ae_();
						not_copied_grafcet = this.circ._f22af_();
					}
				}
			}
			catch { }
		}  //FindDistRuleComps

		/// <summary>
		/// Entries from all three sources go into one list so that a single sort orders them
		/// together. If a source throws, the outer catch skips the later sources and AddRange, so
		/// the combo stays cleared.
		/// </summary>
		private void AddFoundLabelsToComboBox(FTConnector._c144_ link_props, FTConnector[] cons, FTComponent[] dist_rule_comps, FTComponent[] not_copied_grafcet)
		{
			try
			{
				this.comboBox_label.SuspendLayout();
				this.comboBox_label.Items.Clear();
				List<combo_item> connector_labels = new List<combo_item>();

				#region connectors
				if (cons != null && cons.Length > 0)
				{
					foreach (FTConnector x in cons)
					{
						// Only connectors whose component is visible and does not have _f2a39_ set
						// are offered.
						if (x.component.GraphProps.visible && !x.component._f2a39_)
						{
							string lbl = x.designation;
							// A connector with its own designation is offered under it. A hidden,
							// unnamed connector is offered under its component's designation only
							// if link_props' _f8e1_ is among the connectable values returned for
							// the connector's own _f8e1_.
							if (!string.IsNullOrEmpty(lbl))
								connector_labels.Add(new combo_item(lbl, x.component.designation, x.ID, 0));
							else
								if (link_props != null && !string.IsNullOrEmpty(link_props._f8e1_) &&
									!x.GraphProps.visible && !string.IsNullOrEmpty(x.component.designation) &&
									x._f2b00_ != null && !string.IsNullOrEmpty(x._f2b00_._f8e1_))
							{
								try
								{
									string[] up = this.tools.getConnectableConnectors_(x._f2b00_._f8e1_);
									if (up != null)
										for (int p = 0; p <= up.Length - 1; p++)
											if (up[p] == link_props._f8e1_)
											{
												connector_labels.Add(new combo_item(x.component.designation, x.component.designation, x.component.ID, 0));
												// The break stops one connector from adding its
												// component twice; a component can still appear once
												// for each matching connector.
												break;
											}
								}
								catch { }
							} //else
						} //if
					}  //foreach
				}
				#endregion //connectors

				#region not copied grafcet
				if (not_copied_grafcet != null && not_copied_grafcet.Length > 0)
				{
					foreach (FTComponent ncgrafcet in not_copied_grafcet)
					{
						// Label items are the attributes "label1", "label2" and so on, up to the
						// first number that is missing.
						for (int d = 1; ncgrafcet._f2650_("label" + d.ToString()) != null; d++)
						{
							// The loop stops at the first label number whose value is null, while
							// empty values are skipped without ending it. Example: label1=A,
							// label2 empty, label3=C and no label4 give entries A and C.
							string label_text = ncgrafcet._f2650_("label" + d.ToString());
							if (!string.IsNullOrEmpty(label_text))
								connector_labels.Add(new combo_item(label_text, ncgrafcet.designation, 0, ncgrafcet.ID));
						}
					}
				}
				#endregion //not copied grafcet

				#region dist rule
				if (dist_rule_comps != null && dist_rule_comps.Length > 0)
				{
					foreach (FTComponent x in dist_rule_comps)
					{
						// Each static component that has a non-empty label becomes an entry tied
						// to its dist-rule component through comp_id.
						FTComponent.CPT [] static_comps = x.FindStaticComponentTypeShowingText(false);
						if (static_comps  != null)
						{
							foreach (FTComponent.CPT c in static_comps)
								if (!string.IsNullOrEmpty(c.label))
									connector_labels.Add(new combo_item(c.label, x.designation, 0, x.ID));
						}
					}
				}
				#endregion //dist rule

				// The sort has its own try, so a compare failure still adds the entries in
				// gathering order.
				if (connector_labels.Count > 0)
				{
					combo_item[] comp_list = connector_labels.ToArray();
					try
					{
						Array.Sort(comp_list, new CompareByDescription());
					}
					catch { }
					this.comboBox_label.Items.AddRange(comp_list);
				}
				this.comboBox_label.ResumeLayout();
				this.groupBox_CompLabel.Visible = true;
			}
			catch { }
		}

		/// <summary>
		/// Turns a label id into a connector id. If the id names a component (searched in circ
		/// first, then in the project), it returns that component's _f2ae5_ connector id, or -1 if
		/// there is none. Any other id is returned unchanged: id 42 for a component whose connector
		/// is 57 gives 57, and 57 gives 57.
		/// </summary>
		private long FindCompPinIdFromLabelId(long label_id)
		{
			try
			{
				FTComponent comp = this.circ._f3e2_(label_id);
				if (comp == null && this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ))
				{
					FTCircuit dummy;
					comp = this.prj._f3e2_(label_id, out dummy);
				}
				if (comp != null)
				{
					FTConnector con = comp._f2ae5_();
					if (con != null)
						return con.ID;
					else return -1;
				}
			}
			catch { }
			return label_id;
		}  //FindCompPinIdFromLabelId

		/// <summary>
		/// Reverse mapping: a connector id becomes its component's id; an id that finds no
		/// connector, or any exception, returns the id unchanged.
		/// </summary>
		private long FindLabelIdFromCompPinId(long label_id)
		{
			try
			{
				FTConnector con = this.circ._f3f8_(label_id);
				if (con == null && this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ))
				{
					FTCircuit dummy;
					con = this.prj._f3f8_(label_id, out dummy);
				}
				if (con != null)
					return con.component.ID;
			}
			catch { }
			return label_id;
		}  //FindLabelIdFromCompPinId

		/// <summary>
		/// Acts only when curr_con_id resolves in circ to a connector of component c. The text
		/// height is con_text_height unless _f2b00_._f2ae9_ selects comp_text_height.
		/// </summary>
		public void SetProperties(FTComponent c, double comp_text_height, double con_text_height, bool justify_left, bool custom_text_distance, bool overlined)
		{
			try
			{
				if (this.curr_con_id > 0)
				{
					long configured_con_id = this.curr_con_id;
					FTConnector configured_con = this.circ._f3f8_(configured_con_id);
					if (configured_con != null && configured_con.component == c)
					{
						double txt_h = con_text_height;
						if (configured_con._f2b00_ != null && configured_con._f2b00_._f2ae9_)
							txt_h = comp_text_height;

						#region target set
						FTConnector target = null;
						// With link checked, the stored _f82_ is kept only while it is positive,
						// the designation still equals the combo text and the id still resolves.
						// Otherwise it is recomputed from curr_lbl_target_id, for example after
						// the text changes from X1 to X2. _f2aea_ receives the matching component
						// id, and a result of -1 also clears _f85_.
						if (this.curr_lbl_target_id > 0 && this.checkBox_link.Checked)
						{
							if (this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ))
								target = this.prj._f3f8_(configured_con._f2b00_._f82_);
							else
								target = this.circ._f3f8_(configured_con._f2b00_._f82_);
							if (configured_con._f2b00_._f82_ <= 0 || configured_con.designation != this.comboBox_label.Text || target == null)	
							{
								configured_con._f2b00_._f82_ = FindCompPinIdFromLabelId(this.curr_lbl_target_id);
								configured_con._f2b00_._f2aea_ = FindLabelIdFromCompPinId(configured_con._f2b00_._f82_);
								if (configured_con._f2b00_._f82_ < 0)
									configured_con._f2b00_._f85_ = null;
							} //if
						}
						else
						{
							// With link off or no target, the connector's link is reset to -1 and
							// _f85_ is cleared.
							configured_con._f2b00_._f82_ = -1;
							configured_con._f2b00_._f85_ = null;
						}
						#endregion

						configured_con._f2b00_._f2419_ = justify_left;
						bool dodisp = this.checkBox_DoDisplay.Checked;
						// When the checkbox is hidden, its state is ignored and the flag follows
						// whether c has a visible _f262c_.
						if (!this.checkBox_DoDisplay.Visible)
							if (c._f262c_ == null || !c._f262c_.GraphProps.visible)
								dodisp = false;
							else dodisp = true;
						FTComponent.PositionConnectorTextbox(this.circ, configured_con, this.comboBox_label.Text, dodisp, txt_h, custom_text_distance, overlined);
					}
				}
			}
			catch { }
		}  //SetProperties

		/// <summary>
		/// Non-empty text enables the display checkbox, and also checks it while the connector has
		/// no designation yet; empty text unchecks and disables it. The text box copy runs whenever
		/// curr_con_id is positive, even when the connector check fails.
		/// </summary>
		public void HandleSetCompCallback(FTComponent c)
		{
			try
			{
				if (this.curr_con_id > 0)
				{
					long configured_con_id = this.curr_con_id;
					FTConnector configured_con = this.circ._f3f8_(configured_con_id);
					if (configured_con != null && configured_con.component == c)
					{
						if (this.comboBox_label.Text.Length > 0)
						{
							this.checkBox_DoDisplay.Enabled = true;
							if (configured_con.designation == null || configured_con.designation.Length < 1)
								this.checkBox_DoDisplay.Checked = true;
						}
						else
						{
							this.checkBox_DoDisplay.Checked = false;
							this.checkBox_DoDisplay.Enabled = false;
						}
					}

					if (this.text_box_to_update != null)
						this.text_box_to_update.Text = this.comboBox_label.Text;
				}
			}
			catch { }
		}  //HandleSetCompCallback

		public string SelectedText
		{
			get { return this.comboBox_label.Text; }
		}

		/// <summary>
		/// Shared Enter handler for all five child controls, and also called at the end of both
		/// combo handlers. Only a ComboBox sender runs HandleSetCompCallback; any sender runs the
		/// preview callback once the component resolves.
		/// </summary>
		private void combo_label_Enter(object sender, System.EventArgs e)
		{
			try
			{
				FTComponent c = null;
				c = this.circ._f3e2_(this.set_id_to_component);
				if (c == null) return;
				if (sender is ComboBox)
					HandleSetCompCallback(c);
				if (this.update_preview_box_callback != null)
					this.update_preview_box_callback(c);
			}
			catch { }
			return;
		}  //combo_label_Enter

		private void comboBox_label_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// A picked entry prefers its id and falls back to comp_id for grafcet and
				// dist-rule entries. Checking link here fires checkBox_link_CheckedChanged, which
				// may re-resolve the target as a connector.
				if (this.comboBox_label.SelectedItem != null && this.comboBox_label.SelectedItem is combo_item)
				{
					combo_item s = (combo_item)this.comboBox_label.SelectedItem;
					this.curr_lbl_target_id = s.id > 0 ? s.id : s.comp_id;
					this.checkBox_link.Enabled = true;
					this.checkBox_link.Checked = true;
					this.checkBox_DoDisplay.Checked = true;
				}
			}
			catch { }
			this.combo_label_Enter(sender, e);
		}

		private void comboBox_label_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Runs only for typed text, that is when no entry is selected or the text differs
				// from the selected one. Text matching a connector entry retargets to it; other
				// text disables and unchecks link but leaves curr_lbl_target_id as it was.
				if ((this.comboBox_label.SelectedItem == null || !(this.comboBox_label.SelectedItem is combo_item)) ||
					(this.comboBox_label.Text != ((combo_item)(this.comboBox_label.SelectedItem)).ToString()))
				{
					FTCircuit dummy;
					FTConnector tgt = GetConnector(out dummy);
					if (tgt != null)
					{
						this.curr_lbl_target_id = tgt.ID;
						this.checkBox_link.Enabled = true;
					}
					else
					{
						this.checkBox_link.Enabled = false;
						this.checkBox_link.Checked = false;
					}
				}
			}
			catch { }
			this.combo_label_Enter(sender, e);
		}

		//Browse label button
		private void button_browse_Click(object sender, System.EventArgs e)
		{
			// The matching false call sits outside the try, so it still runs when the body throws.
			if (this.activate_callback != null)
				this.activate_callback(true);
			try
			{
				long configured_con_id = this.curr_con_id;
				FTConnector configured_con = this.circ._f3f8_(configured_con_id);
				if (configured_con != null && configured_con.component != null)
				{
					FTProject prj = null;
					FTConnector[] cons;
					// Without a project an empty FTProject is handed to the dialog, and cons are
					// gathered the same way as in SetLabel.
					if (this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ))
					{
						prj = this.prj;
						cons = this.prj.ProjectTree._f2053_(configured_con, this.tools);
					}
					else
					{
						prj = new FTProject("");
						cons = this.circ._f2053_(configured_con, this.tools);
					}

					FTComponent[] dist_rule_comps;
					FTComponent[] not_copied_grafcet;
					FindDistRuleComps(configured_con, out dist_rule_comps, out not_copied_grafcet);

					// Collects the ids handed to the dialog: offered connectors (plus their
					// component when _f2ae9_ is set), dist-rule AutoDesignation _f801_ values
					// above zero, and grafcet components that have label1 or label2.
					List<long> leave_relative = new List<long>();
					if (cons != null)
					{
						foreach (FTConnector con in cons)
						{
							if (con._f2b00_ != null && con.component.GraphProps.visible && !con.component._f2a39_)
							{
								leave_relative.Add(con.ID);  //don't show relative
								if (con._f2b00_._f2ae9_)
									leave_relative.Add(con.component.ID);  //don't show component
							}
						}
					}

					if (dist_rule_comps != null && dist_rule_comps.Length > 0)
						foreach (FTComponent dist_rule in dist_rule_comps)
							if (dist_rule.AutoDesignation != null && dist_rule.AutoDesignation._f801_ > 0)
								leave_relative.Add(dist_rule.AutoDesignation._f801_);  //don't show relative

					if (not_copied_grafcet != null && not_copied_grafcet.Length > 0)
						foreach (FTComponent ncgrafcet in not_copied_grafcet)
							if (!string.IsNullOrEmpty(ncgrafcet._f2650_("label1")) ||
								!string.IsNullOrEmpty(ncgrafcet._f2650_("label2")))
								leave_relative.Add(ncgrafcet.ID);  //don't show relative

					#region convert id to relative if necessary
					// Builds a qualified starting name. In project mode a connector entry gets its
					// circuit's _f327a_ as prefix, and a component entry becomes
					// circuit.designation.text, using the _f801_ component when _f2a67_ is set.
					// Example without a project: component K1 and text A give K1.A. Any failure
					// falls back to the plain text.
					string name = this.comboBox_label.Text;
					combo_item configured_label;
					FTCircuit found_circ;
					FTObject obj;
					try
					{
						configured_label = GetComboItemFromLabel(this.comboBox_label.Text);
						if (configured_label != null)
							if (this.prj != null && this.prj.ProjectTree != null && this.prj.ProjectTree._f20a1_(this.circ))
							{
								obj = this.prj._f21dc_(configured_label.id, out found_circ);
								if (obj != null && obj is FTConnector)
									name = this.prj.ProjectTree._f327a_(found_circ) + "." + name;
								obj = this.prj._f21dc_(configured_label.comp_id, out found_circ);
								if (obj != null && obj is FTComponent)
								{
									FTComponent lbl = (FTComponent)obj;
									if (lbl.AutoDesignation != null && lbl.AutoDesignation._f2a67_)
										lbl = this.prj._f3e2_(lbl.AutoDesignation._f801_, out found_circ);
									name = this.prj.ProjectTree._f327a_(found_circ) + "." + lbl.designation + "." + name;
								}
							}
							else if (configured_label.comp_id > 0)
							{
								FTComponent comp = this.circ._f3e2_(configured_label.comp_id);
								if (comp != null)
								{
									FTComponent lbl = comp;
									if (lbl.AutoDesignation != null && lbl.AutoDesignation._f2a67_)
										lbl = this.circ._f3e2_(lbl.AutoDesignation._f801_);
									name = lbl.designation + "." + name;
								}
							}
					}
					catch { name = this.comboBox_label.Text; }
					#endregion //convert id to relative if necessary

					BrowseObjectsCtrl.BrowseAttribs dlg = new BrowseObjectsCtrl.BrowseAttribs(prj, this.circ, null, true, false, false, false, true, name, this.curr_lbl_target_id, leave_relative.ToArray(), null);
					if (dlg.ShowDialog(this) == DialogResult.OK && dlg._f6d_ != null)
					{
						// Removes everything up to and including the first dot found after
						// position 0, then one leading dot: C1.K1.A becomes K1.A, and .A becomes
						// A.
						int tmp = dlg._f6d_.IndexOf('.');
						if (tmp > 0)
							dlg._f6d_ = dlg._f6d_.Remove(0, tmp + 1);
						if (dlg._f6d_.StartsWith("."))
							dlg._f6d_ = dlg._f6d_.Substring(1);
						// Setting Text fires TextChanged, which may retarget; the next line then
						// sets the target from the dialog's _f91c_, mapped to a connector id.
						this.comboBox_label.Text = dlg.SelectedValue;
						this.curr_lbl_target_id = FindCompPinIdFromLabelId(dlg._f91c_);
						this.checkBox_link.Checked = true;
						this.checkBox_link.Enabled = true;
					}
				}
			}
			catch { }
			if (this.activate_callback != null)
				this.activate_callback(false);
		}  //Browse label button

		//Find target
		private void button_findtarget_Click(object sender, System.EventArgs e)
		{
			// Runs before the try, so it happens ahead of the lookup and its exceptions are not
			// caught here.
			if (this.button_apply_callback != null)
				this.button_apply_callback(sender, e);
			try
			{
				if (this.open_component_properties_callback != null)
				{
					FTCircuit circ = this.circ;
					// Tries the connector behind the combo entry first, then the component named
					// by comp_id. If the object found lives in another circuit, the host is asked
					// to show that circuit before the properties open.
					FTConnector con = GetConnector(out circ);
					if (con != null && con.component != null)
					{
						if ((object)circ != (object)this.circ)
							this.set_circuit_view_callback(circ);
						this.open_component_properties_callback(circ, con.component);
					}
					else
					{
						FTComponent comp = GetComponent(out circ);
						if (comp != null)
						{
							if ((object)circ != (object)this.circ)
								this.set_circuit_view_callback(circ);
							this.open_component_properties_callback(circ, comp);
						}
					}
				}
			}
			catch { }	
		}  //Find target
		#endregion

		//Link checkbox
		private void checkBox_link_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking link retargets to the connector that matches the combo text, if there is
			// one. Unchecking keeps curr_lbl_target_id, but SetProperties then resets the stored
			// link because the box is off.
			if (this.checkBox_link.Checked)
			{
				FTCircuit circ = this.circ;
				FTConnector tgt = GetConnector(out circ);
				if (tgt != null)
					this.curr_lbl_target_id = tgt.ID;
			}
			this.button_findtarget.Enabled = this.checkBox_link.Checked;
		}
	}
}
